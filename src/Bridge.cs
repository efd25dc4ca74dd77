/*
 * Extends a bridge across a gap once it lands. A collision with an object on a mask layer starts
 * the growth coroutine. That coroutine casts a ray down from each end. When exactly one end finds
 * ground, the bridge stretches toward the other end until that end also finds ground.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bridge : MonoBehaviour
{
    [SerializeField] public LayerMask mask = 0;
    [SerializeField] public float rayDistance = 3.0f;
    [SerializeField] public float growSpeed = 1.0f;
    [SerializeField] public Transform extremity1;
    [SerializeField] public Transform extremity2;

    /// <summary>
    /// Cached in Awake and made kinematic once growth begins.
    /// </summary>
    private Rigidbody rigidbody;

    public void Awake()
    {
        this.rigidbody = GetComponent<Rigidbody>();
    }

    public void OnCollisionEnter(Collision collision)
    {
        if(mask.Contains(collision.gameObject.layer)) {
            StartCoroutine(ExpandCoroutine());
        }
    }

    public IEnumerator ExpandCoroutine() {
        RaycastHit hit;
        bool extremity1Cast = Physics.Raycast(extremity1.position, transform.TransformDirection(Vector3.down), out hit, rayDistance, mask);
        bool extremity2Cast = Physics.Raycast(extremity2.position, transform.TransformDirection(Vector3.down), out hit, rayDistance, mask);
        // Growth only starts when one ray hits and the other misses; when both or neither hit, the
        // coroutine ends at once.
        if(extremity1Cast != extremity2Cast) {
            // Layer 0 is the default layer. Kinematic mode stops physics from moving the body
            // while the loop sets its position and scale.
            gameObject.layer = 0;
            this.rigidbody.isKinematic = true;
            // The end that found no ground is the one that keeps extending.
            Transform extremity = extremity1Cast ? extremity2 : extremity1;
            do {
                yield return new WaitForEndOfFrame();
                Debug.DrawRay(extremity.position, transform.TransformDirection(Vector3.down) * rayDistance, Color.white);
                // The position moves by half the scale increase, which keeps the grounded end in
                // place for a unit-long mesh. With growSpeed 1 and a 0.02 s frame, scale x grows
                // by 0.02 and the centre shifts 0.01.
                transform.position += (extremity1Cast ? Vector3.right : Vector3.left) * growSpeed * Time.deltaTime / 2.0f;
                transform.localScale += Vector3.right * growSpeed * Time.deltaTime;
            } while(!Physics.Raycast(extremity.position, transform.TransformDirection(Vector3.down), out hit, rayDistance, mask));
        }
    }
}
