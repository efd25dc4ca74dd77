/*
 * Pulls loose Resource objects that stay in this trigger toward the attractor's position on each
 * physics step.
 */
using UnityEngine;

public class Attractor : MonoBehaviour
{
    [SerializeField] public float strength = 5f;

    private void OnTriggerStay(Collider collider)
    {
        // Objects with a parent, such as held ones, are skipped.
        if(collider.GetComponent<Resource>() != null && collider.transform.parent == null) {
            // The lerp factor is strength times the step time. With strength 5 and a 0.02 s step
            // it is 0.1, so each step covers a tenth of the remaining gap.
            collider.transform.position = Vector3.Lerp(collider.transform.position, transform.position, strength * Time.deltaTime);
        }
    }
}
