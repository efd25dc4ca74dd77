using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CrafterTests : Scene
{
    readonly ResourceType iron = new ResourceType(), gold = new ResourceType();

    Crafter NewCrafter()
    {
        var crafter = Add<Crafter>();
        crafter.transform.position = new Vector3(3, 0, 0);
        crafter.currentRecipe = new Recipe { name = "Key", result = new GameObject("key") };
        crafter.currentRecipe.ingredients.Add(new Recipe.RecipeElement { type = iron, number = 2 });
        return crafter;
    }

    static GameObject Feed(Crafter crafter, ResourceType type)
    {
        var resource = Add<Resource>();
        resource.type = type;
        crafter.gameObject.SendMessage("OnTriggerEnter", With<Collider>(resource));
        return resource.gameObject;
    }

    [Fact]
    public void CrafterStoresResourcesByTypeAndMakesTheRecipeOnceAllIngredientsAreIn()
    {
        var crafter = NewCrafter();
        crafter.currentRecipe.ingredients.Add(new Recipe.RecipeElement { type = gold, number = 1 });
        var first = Feed(crafter, iron);
        Feed(crafter, iron);
        Feed(crafter, iron);
        Assert.False(first);
        Assert.Equal(3, crafter.storage.Single(e => e.type == iron).number);
        Assert.Single(Engine.objects, o => o.name == "key");

        Feed(crafter, gold);
        Assert.Equal(new Vector3(3, 0, 0), Engine.objects.Last(o => o.name == "key").transform.position);
        Assert.Equal(2, Engine.objects.Count(o => o.name == "key"));
        Assert.Equal(new[] { 1, 0 }, crafter.storage.Select(e => e.number));
    }

    [Fact]
    public void DisplaysShowTheRecipeWhatItNeedsAndWhatIsStored()
    {
        var crafter = NewCrafter();
        var recipe = crafter.currentRecipe;
        crafter.currentRecipe = null;
        var name = With<CurrentRecipeDisplay>(Add<Text>());
        var neededIron = With<NeededResourceCounter>(Add<Text>());
        var neededGold = With<NeededResourceCounter>(Add<Text>());
        var ownedIron = With<OwnedResourceCounter>(Add<Text>());
        name.crafter = neededIron.crafter = neededGold.crafter = ownedIron.crafter = crafter;
        neededIron.type = ownedIron.type = iron;
        neededGold.type = gold;
        var shown = new Component[] { name, neededIron, neededGold, ownedIron }.Select(c => c.GetComponent<Text>());

        Run(1);
        Assert.Equal(new[] { "?", "?", "?", "0" }, shown.Select(t => t.text));
        crafter.currentRecipe = recipe;
        Feed(crafter, iron);
        Run(1);
        Assert.Equal(new[] { "Key", "2", "0", "1" }, shown.Select(t => t.text));
    }
}
