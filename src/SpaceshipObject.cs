/*
 * Marks an object as a ship part and links it to its SpaceshipPart asset, which Spaceship uses to
 * pick the slot.
 */
using UnityEngine;

public class SpaceshipObject : MonoBehaviour
{
    [SerializeField] public SpaceshipPart spaceshipPart;
}
