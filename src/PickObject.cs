using UnityEngine;

public class PickObject : MonoBehaviour
{
    public GameObject pickedObject;
}
