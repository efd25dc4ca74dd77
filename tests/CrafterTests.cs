/*
 * Checks the crafter through its trigger handler: fed resources are counted per type, the recipe's
 * result appears once the ingredients are stored, and the displays show the recipe and the counts
 * after a frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CrafterTests : Scene
{
    readonly ResourceType iron = new ResourceType(), gold = new ResourceType();
    readonly Crafter crafter;
    readonly Recipe recipe = new Recipe { name = "Key" };

    public CrafterTests()
    {
        crafter = Add<Crafter>();
        crafter.transform.position = new Vector3(3, 0, 0);
        recipe.result = new GameObject("key");
        recipe.ingredients.Add(new Recipe.RecipeElement { type = iron, number = 2 });
    }

    /// <summary>
    /// Gives a new resource a collider and sends it to the crafter as if it had entered the
    /// trigger. The returned object has already been destroyed.
    /// </summary>
    GameObject Feed(ResourceType type)
    {
        var resource = Add<Resource>();
        resource.type = type;
        crafter.SendMessage("OnTriggerEnter", With<Collider>(resource));
        return resource.gameObject;
    }

    [Fact]
    public void CrafterStoresResourcesByTypeAndMakesTheRecipeOnceAllIngredientsAreIn()
    {
        crafter.currentRecipe = recipe;
        recipe.ingredients.Add(new Recipe.RecipeElement { type = gold, number = 1 });
        Assert.False(Feed(iron));
        Feed(iron);
        Feed(iron);
        // While gold is still needed, three iron give no new key. The single key found is the
        // recipe's own result object, created in the constructor.
        Assert.Equal(3, crafter.storage[0].number);
        Assert.Single(Engine.objects, o => o.name == "key");
        Feed(gold);
        // Gold completes the recipe, so 3 - 2 leaves 1 iron and 1 - 1 leaves 0 gold, and the new
        // key stands at the crafter's (3, 0, 0).
        Assert.Equal(new Vector3(3, 0, 0), Engine.objects.Last(o => o.name == "key").transform.position);
        Assert.Equal(new[] { 1, 0 }, crafter.storage.Select(e => e.number));
    }

    [Fact]
    public void DisplaysShowTheRecipeWhatItNeedsAndWhatIsStored()
    {
        var name = With<CurrentRecipeDisplay>(Add<Text>());
        var neededIron = With<NeededResourceCounter>(Add<Text>());
        var neededGold = With<NeededResourceCounter>(Add<Text>());
        var ownedIron = With<OwnedResourceCounter>(Add<Text>());
        name.crafter = neededIron.crafter = neededGold.crafter = ownedIron.crafter = crafter;
        neededIron.type = ownedIron.type = iron;
        neededGold.type = gold;
        // The query is lazy, so each check reads the texts as they stand at that moment.
        var shown = new Component[] { name, neededIron, neededGold, ownedIron }.Select(c => c.GetComponent<Text>().text);

        Run(1);
        Assert.Equal(new[] { "?", "?", "?", "0" }, shown);
        crafter.currentRecipe = recipe;
        Feed(iron);
        Run(1);
        Assert.Equal(new[] { "Key", "2", "0", "1" }, shown);
    }
}
