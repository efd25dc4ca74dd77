/*
 * Every frame, shows how many units of one resource type the crafter's current recipe needs. It
 * shows "?" with no recipe, "0" when the type is not listed, and otherwise the listed number.
 */
using UnityEngine;
using UnityEngine.UI;

public class NeededResourceCounter : MonoBehaviour
{
    [SerializeField] public Crafter crafter;
    [SerializeField] public ResourceType type;
    private Text text;

    public void Awake()
    {
        this.text = GetComponent<Text>();
    }
    
    public void Update()
    {
        if(this.crafter.currentRecipe == null) {
            this.text.text = "?";
            return;
        }

        // Takes the first ingredient entry of this type. If a recipe lists 3 of it, the text reads
        // "3".
        Recipe.RecipeElement element = this.crafter.currentRecipe.ingredients.Find(e => e.type == this.type);
        if(element == null) {
            this.text.text = "0";
            return;
        }

        this.text.text = element.number.ToString();
    }
}
