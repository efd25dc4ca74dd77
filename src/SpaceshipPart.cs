/*
 * Asset identifying a kind of ship part. Spaceship.AddPiece matches slots against the asset's
 * object name.
 */
using UnityEngine;

[CreateAssetMenu]
public class SpaceshipPart : ScriptableObject
{
    [SerializeField] public string Name;
}
