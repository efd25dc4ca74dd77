/*
 * Tags an object as a resource of the type the crafter counts it under.
 */
using UnityEngine;

public class Resource : MonoBehaviour
{
    [SerializeField] public ResourceType type;
}
