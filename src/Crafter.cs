/*
 * Resources that enter the trigger are counted per type and their objects destroyed. Whenever the
 * counts cover every ingredient of the current recipe, the ingredients are subtracted and the
 * recipe's result is spawned at the crafter. Leftovers carry over, so 3 iron against a 2-iron
 * recipe leaves 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Crafter : MonoBehaviour
{
    [SerializeField] public Recipe currentRecipe;
    [SerializeField] public List<StorageElement> storage = new List<StorageElement>();

    [Serializable]
    public class StorageElement {
        [SerializeField] public int number;
        [SerializeField] public ResourceType type;
    }

    private void OnTriggerEnter(Collider collider)
    {
        Resource resource = collider.GetComponent<Resource>();
        // Anything without a Resource component is ignored: it is neither stored nor destroyed.
        if(resource == null) {
            return;
        }

        // Each type has a single entry, which the resource counters read.
        StorageElement element = this.storage.Find(e => e.type == resource.type);
        if(element == null) {
            element = new StorageElement { type = resource.type };
            this.storage.Add(element);
        }
        element.number++;
        Destroy(collider.gameObject);

        // The recipe is made as soon as the storage holds all its ingredients.
        if(this.currentRecipe != null && this.currentRecipe.ingredients.TrueForAll(i => this.storage.Find(e => e.type == i.type)?.number >= i.number)) {
            foreach(Recipe.RecipeElement ingredient in this.currentRecipe.ingredients) {
                // Find cannot return null here, because the check above fails for any ingredient
                // that has no entry.
                this.storage.Find(e => e.type == ingredient.type).number -= ingredient.number;
            }
            Instantiate(this.currentRecipe.result, transform.position, Quaternion.identity);
        }
    }
}
