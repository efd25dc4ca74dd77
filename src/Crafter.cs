using System;
using System.Collections.Generic;
using UnityEngine;

public class Crafter : MonoBehaviour
{
    [SerializeField] public Recipe currentRecipe;
    [SerializeField] public List<StorageElement> storage = new List<StorageElement>();

    [Serializable]
    public class StorageElement {
        [SerializeField] public int number;
        [SerializeField] public ResourceType type;
    }
}
