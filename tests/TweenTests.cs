/*
 * Checks time-driven scripts by running set stretches of simulated time and reading activity,
 * rotations, fill and materials at each stop. Some of these scripts share static flags, which each
 * test sets or clears itself because World's constructor does not.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Look;

public class TweenTests : World
{

    [Fact]
    public void LoadingBarClimbsToFullThenGamePlayOpens()
    {
        bool built = false;
        SceneManager.Register("GamePlay", () => built = true);
        var bar = Ui<Image>();
        bar.fillAmount = 0;
        var text = Ui<Text>();
        Activate(Add<Loading>(Obj(), l => { l.fillImag = bar; l.testText = text; }));

        // Two seconds fills about half the bar, with the text showing a two-digit percent between
        // 40 and 69. At 2.55 seconds the bar is full, reads "100%" and GamePlay is built.
        Frames(2);
        Assert.InRange(bar.fillAmount, 0.4f, 0.6f);
        Assert.Matches("^[4-6][0-9]%$", text.text);
        Assert.False(built);
        Frames(0.55f);
        Assert.Equal(1, bar.fillAmount);
        Assert.Equal("100%", text.text);
        Assert.True(built);
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CutSceneHandsOverCamerasAndTownWhileLightBlinks()
    {
        GameObject cam1 = Obj(), cam2 = Obj(), player = Obj(), real = Obj(), initial = Obj(), msg = Obj();
        GameObject light = Obj(), c1 = Obj(), c2 = Obj();
        real.SetActive(true);
        light.SetActive(true);
        Activate(Add<cameraOnSc>(Obj(), c => c.camera = cam1));
        Activate(Add<IntialBuildingOnOff>(Obj(), b => { b.initialEnv = initial; b.origionalEnv = real; }));
        Activate(Add<cutSceneWork>(Obj(), c =>
        {
            c.cam1 = cam1; c.cam2 = cam2; c.PlayerCam = player;
            c.RealBuildings = real; c.InititaBuildings = initial; c.Msg = msg;
        }));
        Activate(Add<mainLightOnOff>(Obj(), m => { m.light = light; m.backCircle = c1; m.secondCircle = c2; }));

        // At 1.5 s the first camera and the starter town are on while the real town and the light
        // are off, and the second circle has turned to 150°.
        Frames(1.5f);
        Assert.True(On(cam1) && On(initial));
        Assert.False(On(real) || On(light));
        Assert.Equal(150, c2.transform.localEulerAngles.z, 1);
        Frames(1);
        Assert.True(On(light));
        // At 8.5 s the second camera takes over, with the player camera and the message hidden.
        Frames(6);
        Assert.False(On(cam1));
        Assert.True(On(cam2));
        Assert.False(On(player) || On(msg));
        // At 13.5 s the cut scene ends: the player camera, the real town and the message are back,
        // and the starter town is off.
        Frames(5);
        Assert.False(On(cam2) || On(initial));
        Assert.True(On(player) && On(real) && On(msg));
    }

    [Fact]
    public void SceneryBarsAppearInTurnAndPartsSpinAndSwap()
    {
        GameObject[] left = { Obj(), Obj() }, right = { Obj(), Obj() };
        var ui = Activate(Add<UiManageSc>(Obj(), u => { u.circle = Obj(); u.leftBars = left; u.rightBars = right; u.speed = 60; u.delay = 0.5f; }));
        var img = Activate(Add<ImageRotate>(Obj(), r => r.speed = 90));
        var wheel = Activate(Add<RotationHelper>(Obj(), r => { r.duration = 2; r.rotation = 90; }));
        // count is static, so it is cleared here to keep a value from an earlier test from
        // shifting which water material shows.
        WaterImageMover.count = 0;
        Material m0 = new Material(), m1 = new Material();
        GameObject water = Obj();
        Renderer rend = Add<Renderer>(water);
        Activate(Add<WaterImageMover>(water, w => w.Water = new[] { m0, m1 }));

        Frames(0.25f);
        Assert.Same(m0, rend.material);
        // The bars come in pairs 0.5 s apart: at 0.25 s only the first pair shows, and by 0.95 s
        // both pairs do.
        Assert.True(On(left[0]) && On(right[0]));
        Assert.False(On(left[1]));
        Frames(0.15f);
        Assert.Same(m1, rend.material);
        Frames(0.55f);
        Assert.True(On(left[1]) && On(right[1]));
        Assert.Equal(60, ui.circle.transform.localEulerAngles.z, 1);
        Assert.Equal(90, img.transform.localEulerAngles.z, 1);
        // The wheel is halfway through its 90° over 2 s. It reads the same 45 two seconds later,
        // and by then "Bars" is no longer pending.
        Assert.Equal(45, wheel.transform.localEulerAngles.x, 1);
        Frames(2);
        Assert.Equal(45, wheel.transform.localEulerAngles.x, 1);
        Assert.False(ui.IsInvoking("Bars"));
    }

    [Fact]
    public void WingsFollowFiringAndButtonsHide()
    {
        GameObject wing = Obj(), btn = Obj();
        Activate(Add<wingsAnim>(Obj(), w => w.wing = wing));
        Activate(Add<btnOffWhileFiring>(Obj(), b => b.btns = new[] { btn }));
        // fireChk is static, so the test clears it again before finishing.
        AimBehaviourBasic.fireChk = true;
        Frames(0.1f);
        Assert.True(On(wing));
        // instance is the script's static handle, so the calls act on the script added above.
        btnOffWhileFiring.instance.btnsOn();
        Assert.True(On(btn));
        btnOffWhileFiring.instance.btnsOff();
        Assert.False(On(btn));
        AimBehaviourBasic.fireChk = false;
        Frames(0.1f);
        Assert.False(On(wing));
    }
}
