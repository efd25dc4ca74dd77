/*
 * Shows a message by typing it into a Text one character at a time. It raises the panel through
 * the animator's "show" bool, holds the full text for a time that grows with its length, then
 * hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Dialog : MonoBehaviour
{
    [SerializeField] public Text text;
    [SerializeField] public Animator animator;
    [SerializeField] public float charDisplayDuree = 0.05f;
    [SerializeField] public float displayDureePerChar = 0.1f;

    public void DisplayMessage(string message)
    {
        // Cancels any message still running, so a new call replaces it.
        StopAllCoroutines();
        StartCoroutine("DisplayMessageCoroutine", message);
    }
    
    public IEnumerator DisplayMessageCoroutine(string message)
    {
        this.animator.SetBool("show", true);
        this.text.text = "";
        foreach(char c in message) {
            this.text.text += c;
            yield return new WaitForSeconds(charDisplayDuree);
        }
        // Holds the finished text in proportion to its length. A 20-character message takes 1 s to
        // type at 0.05 s per character, then stays for 2 s at 0.1 s per character.
        yield return new WaitForSeconds(displayDureePerChar * message.Length);
        this.animator.SetBool("show", false);
    }
}
