/*
 * Tracks which Resource objects are inside this trigger and drives the target Animator's "active"
 * bool, true while at least one is inside. Enter and exit events update the list and then refresh
 * the bool.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActiveTarget : MonoBehaviour
{
    [SerializeField] public Animator target;
    [SerializeField] public LayerMask mask = 0;
    /// <summary>
    /// Holds each Resource object at most once, since entry only adds an object that is not yet
    /// listed. The list's count is the only state the animator flag depends on.
    /// </summary>
    private List<GameObject> insideObjects = new List<GameObject>();

    private void OnTriggerEnter(Collider collider)
    {
        if(collider.GetComponent<Resource>() != null) {
            if(!this.insideObjects.Contains(collider.gameObject)) {
                this.insideObjects.Add(collider.gameObject);
                UpdateActive();
            }
        }
    }

    private void OnTriggerExit(Collider collider)
    {
        if(collider.GetComponent<Resource>() != null) {
            // Exit only changes the list and the animator when the object was recorded on entry.
            if(this.insideObjects.Contains(collider.gameObject)) {
                this.insideObjects.Remove(collider.gameObject);
                UpdateActive();
            }
        }
    }

    private void UpdateActive() {
        this.target.SetBool("active", this.insideObjects.Count > 0);
    }
}
