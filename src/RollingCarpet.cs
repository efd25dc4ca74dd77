/*
 * Moves colliding objects on the mask's layers along this object's forward axis on each physics
 * step while they stay in contact.
 */
using UnityEngine;

public class RollingCarpet : MonoBehaviour
{
    [SerializeField] public float speed = 1.0f;
    [SerializeField] public LayerMask layermask = 0;

    private void OnCollisionStay(Collision collision)
    {
        // Objects with a parent, such as held ones, are not moved.
        if(layermask.Contains(collision.gameObject.layer) && collision.gameObject.transform.parent == null) {
            // The step is speed times time. With speed 1 and a 0.02 s step, an object moves 0.02
            // units per step.
            collision.gameObject.transform.position = collision.gameObject.transform.position + transform.forward * speed * Time.deltaTime;
        }
    }
}
