/*
 * On start, finds the object tagged "Dialog" and shows the opening objective through its Dialog
 * component.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    private Dialog dialog;

    void Start()
    {
        // An object tagged "Dialog" that carries a Dialog component must exist when Start runs.
        this.dialog = GameObject.FindGameObjectWithTag("Dialog").GetComponent<Dialog>();
        this.dialog.DisplayMessage("Your starship has crashed, collect the 5 missing parts and craft the key to come back home.");
    }
}
