/*
 * Asset describing a craftable recipe: the result prefab, a display name, a description, and a
 * list of ingredient entries, each a count of one resource type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class Recipe : ScriptableObject
{
    [SerializeField] public GameObject result;
    [SerializeField] public string name = "";
    [SerializeField] public string description = "";

    [SerializeField] public List<RecipeElement> ingredients = new List<RecipeElement>();

    /// <summary>
    /// A reference type, so a List Find with no match returns null, which NeededResourceCounter
    /// relies on.
    /// </summary>
    [Serializable]
    public class RecipeElement {
        [SerializeField] public int number;
        [SerializeField] public ResourceType type;
    }
}
