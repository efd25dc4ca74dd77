/*
 * An asset with no fields; resource kinds are told apart by which instance they are.
 */
using UnityEngine;

[CreateAssetMenu]
public class ResourceType : ScriptableObject
{
}
