using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectTests : GameTest
{
    [Fact]
    public void BoatMove_MovesAlongLocalDown()
    {
        var boat = Make<BoatMove>(b => b.speed = 2);
        // Speed 2 over 0.5 seconds moves the boat 1 unit down, from y 0 to -1.
        Host.Frame(0.5f);
        Assert.Equal(-1, boat.transform.position.y, 4);
    }

    [Fact]
    public void Tweens_MoveOnceOrPingPong()
    {
        var move = Make<ItweenMoveTo>(m => { m.xPostionToMove = 5; m.time = 1; });
        var finger = Make<TutorialFingerMove>(f => { f.position = new Vector3(0, 3); f.Time = 1; });
        var pulse = Make<Tween_Scale>(s => { s.size = new Vector3(2, 2, 2); s.time = 1; });
        // A frame with no time passed lets the components start their tweens, so the next half
        // second is all tween time and the finger is then halfway to 3.
        Host.Frame(0);
        Host.Frame(0.5f);
        Assert.Equal(1.5f, finger.transform.localPosition.y, 4);

        // At one second every tween is at its target, and the one-way move has removed its iTween.
        Host.Frame(0.5f);
        Assert.Equal(5, move.transform.localPosition.x, 4);
        Assert.Equal(3, finger.transform.localPosition.y, 4);
        Assert.Equal(2, pulse.transform.localScale.z, 4);
        Assert.Null(move.GetComponent<iTween>());

        // Ping-pong runs the next second backwards, returning to y 0 and scale 1.
        Host.Frame(1);
        Assert.Equal(0, finger.transform.localPosition.y, 4);
        Assert.Equal(1, pulse.transform.localScale.x, 4);
    }

    [Fact]
    public void Blood_BlinksForASecondThenStops()
    {
        var blood = Make<bloodPingPong>(b => b.gameObject.AddComponent<Image>());
        blood.StartBlink();
        Host.Frame(0.25f);
        Assert.Equal(0.5f, blood.GetComponent<Image>().color.a, 4);

        Host.Frame(0.5f);
        // 0.25 + 0.5 + 0.25 makes one second; the tween is then halted rather than removed, so it
        // is still found.
        Host.Frame(0.25f);
        Assert.False(blood.GetComponent<iTween>().isRunning);
        Assert.Equal(0, blood.GetComponent<Image>().color.a);
    }

    [Fact]
    public void Lights_FlashOnAndOff()
    {
        var lights = Make<LightsOn>(l => { l.light1 = new GameObject("Light1"); l.light1.AddComponent<Light>(); l.light2 = new GameObject("Light2"); l.light2.AddComponent<Light>(); });
        Host.Frame();
        Host.Frame(0.25f);
        Host.Frame(0.01f);
        Assert.Equal(1.5f, lights.light1.GetComponent<Light>().intensity);

        Host.Frame(0.25f);
        Host.Frame(0.01f);
        Assert.Equal(0, lights.light2.GetComponent<Light>().intensity);
    }

    [Fact]
    public void Magnifier_LargestAndClearestAtTheScreenCentre()
    {
        var camera = new GameObject("Camera").AddComponent<Camera>();
        Magnifier Lens(float x) => Make<Magnifier>(m =>
        {
            m.cam = camera;
            m.CenterScaling = true;
            m.gameObject.AddComponent<Image>();
            m.transform.position = new Vector3(x, 0, 10);
        });
        // The lens at x 0 gets the full 1.8 scale and alpha 1; the one 5 units to the side stays
        // at scale 1 and is partly faded.
        var centre = Lens(0);
        var side = Lens(5);
        Host.Frame();

        Assert.Equal(1.8f, centre.transform.localScale.x, 4);
        Assert.Equal(1, centre.GetComponent<Image>().color.a, 4);
        Assert.Equal(1, side.transform.localScale.x, 4);
        Assert.InRange(side.GetComponent<Image>().color.a, 0.2f, 0.6f);
    }

    [Fact]
    public void Skybox_ChosenAtRandomAndRotated()
    {
        var skies = new List<Material> { new Material { name = "Day" }, new Material { name = "Night" } };
        Make<skyboxchanger>(s => s.skyboxes = skies);
        Assert.Contains(RenderSettings.skybox, skies);

        Make<skyboxmover>(s => s.speed = 2);
        Host.Frame(0.5f);
        Assert.Equal(Time.time * 2, RenderSettings.skybox.GetFloat("_Rotation"));
    }

    [Fact]
    public void DescriptionPopup_ComesByInvoke()
    {
        StartLevel(0, 0);
        // Invoke calls the method by name after one second, so the popup only exists after a
        // one-second frame.
        GameManager.Instance.Invoke("InstanstiateDescriptionPopup", 1);
        Host.Frame(1);
        Assert.NotNull(Find("Description(Clone)"));
    }
}
