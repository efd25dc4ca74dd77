using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EngineJobsTests : Scene
{
    const string Crash = "Your starship has crashed, collect the 5 missing parts and craft the key to come back home.";

    [Fact]
    public void GameManagerTypesTheCrashMessageThenHidesItAndANewMessageReplacesOneTyping()
    {
        var dialog = Add<Dialog>("Dialog");
        dialog.text = With<Text>(dialog);
        dialog.animator = With<Animator>(dialog);
        dialog.charDisplayDuree = dialog.displayDureePerChar = 1;
        Add<GameManager>();
        Run(2, 1);
        Assert.Equal("Yo", dialog.text.text);
        Run(Crash.Length - 2, 1);
        Assert.Equal(Crash, dialog.text.text);
        Run(Crash.Length, 1);
        Assert.True(dialog.animator.GetBool("show"));
        Run(1, 1);
        Assert.False(dialog.animator.GetBool("show"));

        dialog.DisplayMessage("Hello");
        Run(1, 1);
        dialog.DisplayMessage("Ok");
        Run(3, 1);
        Assert.Equal("Ok", dialog.text.text);
        Assert.True(dialog.animator.GetBool("show"));
        Run(1, 1);
        Assert.False(dialog.animator.GetBool("show"));
    }

    [Fact]
    public void ActiveTargetIsActiveWhileAnyResourceIsInside()
    {
        var target = Add<ActiveTarget>();
        target.target = With<Animator>(target);
        Collider first = With<Collider>(Add<Resource>()), second = With<Collider>(Add<Resource>()), rock = Add<Collider>();
        foreach(var c in new[] { first, second, rock }) target.gameObject.SendMessage("OnTriggerEnter", c);
        target.gameObject.SendMessage("OnTriggerExit", first);
        target.gameObject.SendMessage("OnTriggerExit", rock);
        Assert.True(target.target.GetBool("active"));
        target.gameObject.SendMessage("OnTriggerExit", second);
        Assert.False(target.target.GetBool("active"));
    }

    [Fact]
    public void AttractorPullsOnlyUnparentedResources()
    {
        var attractor = Add<Attractor>();
        attractor.strength = 0.5f;
        attractor.transform.position = new Vector3(8, 0, 0);
        Collider free = With<Collider>(Add<Resource>()), held = With<Collider>(Add<Resource>());
        held.transform.parent = Add<PickObject>().transform;
        Run(1);
        attractor.gameObject.SendMessage("OnTriggerStay", free);
        attractor.gameObject.SendMessage("OnTriggerStay", held);
        Assert.Equal(new Vector3(2, 0, 0), free.transform.position);
        Assert.Equal(Vector3.zero, held.transform.position);
    }

    [Fact]
    public void RollingCarpetMovesUnparentedObjectsOfItsLayersAlongItsForward()
    {
        var carpet = Add<RollingCarpet>();
        carpet.speed = 2;
        carpet.layermask = 1 << 3;
        GameObject riding = new GameObject("crate") { layer = 3 }, held = new GameObject("held") { layer = 3 }, other = new GameObject("other") { layer = 4 };
        held.transform.parent = other.transform;
        Run(1);
        foreach(var o in new[] { riding, held, other }) carpet.gameObject.SendMessage("OnCollisionStay", new Collision { gameObject = o });
        Assert.Equal(Vector3.forward, riding.transform.position);
        Assert.Equal(Vector3.zero, held.transform.position);
        Assert.Equal(Vector3.zero, other.transform.position);
    }

    [Fact]
    public void BridgeGrowsFromItsSupportedEndUntilTheOtherEndHasGround()
    {
        var bridge = With<Bridge>(Add<Rigidbody>());
        bridge.mask = 1 << 3;
        bridge.extremity1 = new GameObject("end1").transform;
        bridge.extremity2 = new GameObject("end2").transform;
        bridge.extremity1.parent = bridge.extremity2.parent = bridge.transform;
        bridge.extremity1.localPosition = new Vector3(-0.5f, 0, 0);
        bridge.extremity2.localPosition = new Vector3(0.5f, 0, 0);
        foreach(var x in new[] { -1f, 5f }) {
            var ground = Add<Collider>();
            ground.gameObject.layer = 3;
            ground.size = new Vector3(2, 1, 2);
            ground.transform.position = new Vector3(x, -1, 0);
        }
        bridge.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("ball") { layer = 4 } });
        Run(5);
        Assert.Equal(1, bridge.transform.localScale.x);
        bridge.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("ball") { layer = 3 } });
        Run(20);
        Assert.Equal(4.5f, bridge.transform.localScale.x);
        Assert.Equal(new Vector3(-0.5f, 0, 0), bridge.extremity1.position);
        Assert.Equal(new Vector3(4, 0, 0), bridge.extremity2.position);
        Assert.True(bridge.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void BillboardTakesTheCameraRotation()
    {
        var camera = Add<Camera>("MainCamera");
        camera.transform.LookAt(new Vector3(1, 2, 3), Vector3.right);
        var billboard = Add<Billboard>();
        billboard.transform.position = new Vector3(5, 0, 0);
        Run(1);
        Near(camera.transform.forward, billboard.transform.forward);
        Near(camera.transform.rotation * Vector3.up, billboard.transform.rotation * Vector3.up);
    }

    [Fact]
    public void ProgressBarShowsAtTheTargetsScreenPointHidesAndFills()
    {
        Add<Camera>("MainCamera");
        var bar = With<ProgressBar>(Add<Scrollbar>());
        var target = new GameObject("target").transform;
        target.position = new Vector3(0, 0, 10);
        bar.Show(target);
        Assert.Equal(new Vector3(960, 540, 10), bar.transform.position);
        bar.Hide();
        Assert.Equal(new Vector3(0, 1000000, 0), bar.transform.position);
        bar.SetProgress(0.25f);
        Assert.Equal(0.25f, bar.GetComponent<Scrollbar>().size);
    }
}
