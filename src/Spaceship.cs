/*
 * Installs carried ship parts. While the player stands in this trigger holding a SpaceshipObject,
 * pressing and holding Action runs ActivateAction, which fills the world progress bar over
 * actionDuree and then calls AddPiece. Releasing Action, holding nothing suitable, or leaving the
 * trigger stops the coroutine and hides the bar. AddPiece snaps the part into its slot, records
 * it, and loads another scene once five distinct pieces are recorded. Start must find the tagged
 * progress bar and player before trigger events use them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spaceship : MonoBehaviour
{
    [SerializeField] public List<SpaceshipObject> pieces = new List<SpaceshipObject>();
    /// <summary>
    /// Slots where installed parts are attached, each matched to a part by identifier.
    /// </summary>
    [SerializeField] public List<PiecePosition> piecePositions = new List<PiecePosition>();

    [Serializable]
    public class PiecePosition {
        [SerializeField] public string identifier;
        [SerializeField] public Transform position;
    }

    [SerializeField] public float actionDuree = 3.0f;
    private ProgressBar progressBar;
    /// <summary>
    /// Seconds the current hold has lasted, reset at each activation.
    /// </summary>
    public float actionTime;
    private PickObject player;
    private bool actionPressed;

    public void Start() {
        this.progressBar = GameObject.FindWithTag("WorldProgressBar").GetComponent<ProgressBar>();
        this.player = GameObject.FindWithTag("Player").GetComponent<PickObject>();
    }

    /// <summary>
    /// The flag becomes true on the frame Action is pressed, stays true while it is held, and
    /// clears on release. OnTriggerStay also clears it once used, and it cannot turn true again
    /// until Action is released and pressed anew.
    /// </summary>
    private void Update() {
        // Kept while Action is held, for the next physics step.
        this.actionPressed = Input.GetButton("Action") && (this.actionPressed || Input.GetButtonDown("Action"));
    }

    private void OnTriggerStay(Collider collider) {
        if(collider.gameObject == player.gameObject) {
            if(player.pickedObject && player.pickedObject.GetComponent<SpaceshipObject>() != null) {
                if(this.actionPressed) {
                    // Clearing the flag here means one press starts only one coroutine.
                    this.actionPressed = false;
                    StartCoroutine("ActivateAction", player.pickedObject.GetComponent<SpaceshipObject>());
                }
                // Releasing Action cancels the coroutine, so the part is only added after an
                // unbroken hold.
                if(!Input.GetButton("Action")) {
                    StopAllCoroutines();
                    this.progressBar.Hide();
                }
            } else {
                // Holding nothing, or something that is not a ship part, cancels any running
                // activation.
                StopAllCoroutines();
                this.progressBar.Hide();
            }
        }
    }

    private void OnTriggerExit(Collider collider) {
        if(collider.gameObject == player.gameObject) {
            StopAllCoroutines();
            this.progressBar.Hide();
        }
    }

    public IEnumerator ActivateAction(SpaceshipObject obj)
    {
        this.progressBar.Show(player.transform);
        this.actionTime = 0.0f;
        // Progress is elapsed time over actionDuree. With the default 3 s, the bar is half full
        // after 1.5 s.
        while(this.actionTime < this.actionDuree) {
            yield return new WaitForEndOfFrame();
            actionTime +=Time.deltaTime;
            this.progressBar.SetProgress(this.actionTime / this.actionDuree);
        }
        this.progressBar.Hide();
        AddPiece(obj);
    }

    public void AddPiece(SpaceshipObject obj) {
        // Matches a slot whose identifier equals the part asset's object name.
        PiecePosition position = this.piecePositions.Find(e => e.identifier == obj.spaceshipPart.name);
        obj.transform.parent = position.position;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        // The same object is counted only once, so reinstalling it adds nothing to the count.
        if(!this.pieces.Contains(obj)) {
            this.pieces.Add(obj);
            if(this.pieces.Count == 5) {
                // The count includes any pieces assigned in the inspector, and the scene is loaded
                // by build index.
                UnityEngine.SceneManagement.SceneManager.LoadScene(4);
            }
        }
        // Drops the part from the player's hands only if it is the object currently held.
        if(this.player.pickedObject == obj.gameObject) {
            this.player.pickedObject = null;
        }
    }
}
