/*
 * A screen-space bar whose Scrollbar size shows a fraction from 0 to 1. Show places it over a
 * world transform, and Hide parks it far above the screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBar : MonoBehaviour
{
    [SerializeField] public float progress;
    private Scrollbar scrollbar;

    public void Awake() {
        this.scrollbar = GetComponent<Scrollbar>();
    }

    public void SetProgress(float progress)
    {
        // The fraction becomes the scrollbar size. Spaceship passes elapsed time over duration, so
        // 1.5 s of 3 s gives 0.5.
        this.scrollbar.size = progress;
    }

    public void Show(Transform targetTransform) {
        // The world position is converted to screen coordinates once per call, so the bar stays
        // where it was placed when the target later moves.
        this.transform.position = Camera.main.WorldToScreenPoint(targetTransform.position);
    }

	public void Hide() {
        this.transform.position = new Vector3(0f, 1000000f, 0f);
    }
}
