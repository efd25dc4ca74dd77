/*
 * Each late frame, turns this object to share the main camera's facing and up direction.
 */
using UnityEngine;

public class Billboard : MonoBehaviour
{
    void LateUpdate () {
        var camera = Camera.main;
        this.transform.LookAt (transform.position + camera.transform.rotation * Vector3.forward, camera.transform.rotation * Vector3.up);
    }
}
