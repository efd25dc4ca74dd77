/*
 * Every frame, shows the crafter's current recipe name in this object's Text, or "?" when there is
 * no recipe.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrentRecipeDisplay : MonoBehaviour
{
    [SerializeField] public Crafter crafter;
    private Text text;

    public void Awake()
    {
        this.text = GetComponent<Text>();
    }

    private void Update()
    {
        // With no recipe the name cannot be read, so a placeholder is shown instead.
        if(this.crafter.currentRecipe == null) {
            this.text.text = "?";
            return;
        }

        this.text.text = this.crafter.currentRecipe.name;
    }
}
