/*
 * Drives scripts a frame or a sent message at a time and checks what they change: dialog text and
 * its show flag, an animator flag, positions moved by an attractor and a carpet, a bridge's scale
 * and a billboard's rotation.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EngineJobsTests : Scene
{
    [Fact]
    public void GameManagerTypesTheCrashMessageThenHidesItAndANewMessageReplacesOneTyping()
    {
        const string crash = "Your starship has crashed, collect the 5 missing parts and craft the key to come back home.";
        var dialog = Add<Dialog>("Dialog");
        dialog.text = With<Text>(dialog);
        dialog.animator = With<Animator>(dialog);
        // With both durations at one frame's 0.5 seconds, the checks expect one more character per
        // frame, so "Yo" appears after two frames.
        dialog.charDisplayDuree = dialog.displayDureePerChar = 0.5f;
        Add<GameManager>();
        Run(2);
        Assert.Equal("Yo", dialog.text.text);
        Run(crash.Length - 2);
        Assert.Equal(crash, dialog.text.text);
        Run(crash.Length);
        Assert.True(dialog.animator.GetBool("show"));
        Run(1);
        Assert.False(dialog.animator.GetBool("show"));

        dialog.DisplayMessage("Hello");
        Run(1);
        // "Ok" is sent while "Hello" is still typing, and four frames later only "Ok" is expected,
        // already hidden.
        dialog.DisplayMessage("Ok");
        Run(4);
        Assert.Equal("Ok", dialog.text.text);
        Assert.False(dialog.animator.GetBool("show"));
    }

    [Fact]
    public void ActiveTargetIsActiveWhileAnyResourceIsInside()
    {
        var target = Add<ActiveTarget>();
        target.target = With<Animator>(target);
        // The rock has no Resource component, so only the two resources count, and active is
        // expected to stay on until the second one leaves.
        Collider first = With<Collider>(Add<Resource>()), second = With<Collider>(Add<Resource>()), rock = Add<Collider>();
        foreach(var c in new[] { first, second, rock }) target.SendMessage("OnTriggerEnter", c);
        target.SendMessage("OnTriggerExit", first);
        Assert.True(target.target.GetBool("active"));
        target.SendMessage("OnTriggerExit", second);
        Assert.False(target.target.GetBool("active"));
    }

    [Fact]
    public void AttractorPullsOnlyUnparentedResources()
    {
        var attractor = Add<Attractor>();
        attractor.strength = 0.5f;
        attractor.transform.position = new Vector3(8, 0, 0);
        Collider free = With<Collider>(Add<Resource>()), held = With<Collider>(Add<Resource>());
        held.transform.parent = new GameObject("player").transform;
        // Run leaves Time.deltaTime at 0.5 for the messages sent after it.
        Run(1);
        attractor.SendMessage("OnTriggerStay", free);
        attractor.SendMessage("OnTriggerStay", held);
        // The free resource at the origin is expected a quarter of the way to x 8. The one
        // parented to "player" stays put.
        Assert.Equal(new Vector3(2, 0, 0), free.transform.position);
        Assert.Equal(Vector3.zero, held.transform.position);
    }

    [Fact]
    public void RollingCarpetMovesUnparentedObjectsOfItsLayersAlongItsForward()
    {
        var carpet = Add<RollingCarpet>();
        carpet.speed = 2;
        carpet.layermask = 1 << 3;
        var objects = new[] { new GameObject("") { layer = 3 }, new GameObject("") { layer = 3 }, new GameObject("") { layer = 4 } };
        objects[1].transform.parent = objects[2].transform;
        Run(1);
        foreach(var o in objects) carpet.SendMessage("OnCollisionStay", new Collision { gameObject = o });
        // With deltaTime at 0.5 and speed 2, the free layer-3 object is expected at z 1. The
        // parented one and the layer-4 one stay at 0.
        Assert.Equal(new[] { 1f, 0, 0 }, objects.Select(o => o.transform.position.z));
    }

    [Fact]
    public void BridgeGrowsFromItsSupportedEndUntilTheOtherEndHasGround()
    {
        var bridge = With<Bridge>(Add<Rigidbody>());
        bridge.mask = 1 << 3;
        // Size-1 ground boxes at y -1 sit under x -0.5 and x 4.5; the first is under end1.
        foreach(var x in new[] { -0.5f, 4.5f }) {
            var ground = Add<Collider>();
            ground.gameObject.layer = 3;
            ground.transform.position = new Vector3(x, -1, 0);
        }
        bridge.extremity1 = new GameObject("end1").transform;
        bridge.extremity2 = new GameObject("end2").transform;
        bridge.extremity1.position = new Vector3(-0.5f, 0, 0);
        bridge.extremity2.position = new Vector3(0.5f, 0, 0);
        bridge.extremity1.parent = bridge.extremity2.parent = bridge.transform;
        bridge.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("") { layer = 4 } });
        Run(5);
        Assert.Equal(1, bridge.transform.localScale.x);
        bridge.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("") { layer = 3 } });
        Run(20);
        Assert.Equal(4.5f, bridge.transform.localScale.x);
        Assert.Equal(new Vector3(-0.5f, 0, 0), bridge.extremity1.position);
    }

    [Fact]
    public void BillboardTakesTheCameraRotation()
    {
        var camera = Add<Camera>("MainCamera");
        camera.transform.LookAt(new Vector3(1, 2, 3), Vector3.right);
        var billboard = Add<Billboard>();
        Run(1);
        var axis = new Vector3(1, 2, 3);
        // Rotations are compared through their effect on one vector to three decimals, because q
        // and -q give the same rotation.
        for(int i = 0; i < 3; i++) Assert.Equal((camera.transform.rotation * axis)[i], (billboard.transform.rotation * axis)[i], 3);
    }
}
