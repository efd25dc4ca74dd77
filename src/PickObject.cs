using System.Collections.Generic;
using UnityEngine;

public class PickObject : MonoBehaviour
{
    public GameObject pickedObject;
    private List<GameObject> inReach = new List<GameObject>();

    private void OnTriggerEnter(Collider collider)
    {
        if(collider.GetComponent<SpaceshipObject>() != null || collider.GetComponent<Resource>() != null) {
            this.inReach.Add(collider.gameObject);
        }
    }

    private void OnTriggerExit(Collider collider)
    {
        this.inReach.Remove(collider.gameObject);
    }

    private void Update()
    {
        if(!Input.GetButtonDown("Pick")) {
            return;
        }

        // One press drops what is held, or else takes the first object in reach.
        if(this.pickedObject) {
            this.pickedObject.transform.parent = null;
            this.pickedObject = null;
        } else {
            // Parented to the player, a held object goes where the player goes.
            this.pickedObject = this.inReach.Find(o => o);
            if(this.pickedObject) {
                this.pickedObject.transform.parent = transform;
            }
        }
    }
}
