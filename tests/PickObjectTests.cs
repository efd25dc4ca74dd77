/*
 * Checks picking and fitting ship parts. Each part is added with a slot at (0, 3, 0), and triggers
 * are sent by hand. The ship's 2-second action spans four 0.5-second frames.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PickObjectTests : Scene
{
    readonly PickObject player;
    readonly Spaceship ship;
    readonly Scrollbar bar;

    public PickObjectTests()
    {
        Add<Camera>("MainCamera");
        With<ProgressBar>(bar = Add<Scrollbar>("WorldProgressBar"));
        player = With<PickObject>(Add<Collider>("Player"));
        player.transform.position = new Vector3(0, 0, 10);
        ship = Add<Spaceship>();
        ship.actionDuree = 2;
        Run(1);
    }

    SpaceshipObject Part(string name)
    {
        var part = Add<SpaceshipObject>();
        part.spaceshipPart = new SpaceshipPart { name = name };
        var slot = new GameObject(name).transform;
        slot.position = new Vector3(0, 3, 0);
        ship.piecePositions.Add(new Spaceship.PiecePosition { identifier = name, position = slot });
        return part;
    }

    static void Pick()
    {
        Input.Press("Pick");
        Run(1);
    }

    [Fact]
    public void PickTakesAPartInReachThatGoesWithThePlayerAndTheNextPressDropsIt()
    {
        var part = Part("Engine");
        // A collider with neither a SpaceshipObject nor a Resource is never put in reach, so Pick
        // takes nothing.
        player.SendMessage("OnTriggerEnter", Add<Collider>());
        Pick();
        Assert.Null(player.pickedObject);
        player.SendMessage("OnTriggerEnter", With<Collider>(part));
        Pick();
        player.transform.position = new Vector3(5, 0, 10);
        // The part was parented at (0, 0, -10) from the player, so moving the player to (5, 0, 10)
        // carries it to (5, 0, 0).
        Assert.Equal(new Vector3(5, 0, 0), part.transform.position);
        Pick();
        Assert.Null(player.pickedObject);
        Assert.Null(part.transform.parent);
    }

    void Stay(int frames)
    {
        for(int i = 0; i < frames; i++) {
            ship.SendMessage("OnTriggerStay", player.GetComponent<Collider>());
            Run(1);
        }
    }

    [Fact]
    public void HoldingActionForActionDureeFitsTheHeldPartInItsSlot()
    {
        player.pickedObject = Add<Resource>().gameObject;
        Input.Press("Action");
        Stay(3);
        Assert.Equal(0, bar.size);

        var part = Part("Engine");
        player.pickedObject = part.gameObject;
        Input.Press("Action");
        Run(1);
        Stay(1);
        // The stub camera at the origin maps the player at (0, 0, 10) to the screen point (960,
        // 540, 10).
        Assert.Equal(new Vector3(960, 540, 10), bar.transform.position);
        Assert.Equal(0.25f, bar.size);
        Input.Release("Action");
        Run(1);
        Stay(1);
        Assert.Equal(part.gameObject, player.pickedObject);
        Assert.Equal(1000000, bar.transform.position.y);

        Input.Press("Action");
        Stay(5);
        Assert.Equal(1, bar.size);
        Assert.Equal(new Vector3(0, 3, 0), part.transform.position);
        Assert.Null(player.pickedObject);
    }

    [Fact]
    public void FittingFiveDifferentPartsLoadsScene4()
    {
        var engine = Part("Engine");
        foreach(var name in new[] { "Wing", "Cockpit", "Fin" }) ship.AddPiece(Part(name));
        // Fitting the engine twice counts it once, so four distinct parts load nothing and the
        // fifth loads scene 4.
        ship.AddPiece(engine);
        ship.AddPiece(engine);
        Assert.Equal(0, SceneManager.loadedScene);
        ship.AddPiece(Part("Reactor"));
        Assert.Equal(4, SceneManager.loadedScene);
    }
}
