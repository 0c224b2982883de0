/*
 * Checks the start-up scripts that read prefs and switch objects on: level and mission choice,
 * per-character stats, which character and buttons appear, move buttons, message and death panels,
 * and the tutorial. Bits reads a group of objects as 1 for active and 0 for inactive, and prefs
 * set before Make decide what each script picks when it starts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Look;

public class GameplayTests : World
{
    [Fact]
    public void LevelAndMissionChoice()
    {
        var (sun, night) = (Ui<Light>(), new Material());
        RenderSettings.ambientSkyColor = Color.white;
        Make<MissionAI>(a => (a.mission, a.dirLight, a.nightMode) = (Mission.Mission3, sun, night));
        Preferences.Instance.Level = 3;
        // Level 3 and MilLev 1 pick the third and second of four, an unset ResLev the first,
        // ShotLev 3 the fourth, and IntLev 9, past the end, none.
        PlayerPrefs.SetInt("MilLev", 1); PlayerPrefs.SetInt("ShotLev", 3); PlayerPrefs.SetInt("IntLev", 9);
        // The five managers share only the field name Levels, so it is set by reflection.
        GameObject[] Show<T>() where T : MonoBehaviour { var l = Objs(4); Make<T>(m => typeof(T).GetField("Levels").SetValue(m, l)); return l; }
        var all = new[] { Show<LevelManager>(), Show<MilitaryMisManager>(), Show<RescueManager>(), Show<ShootingManager>(), Show<InteriorManager>() };
        Engine.Frame();
        Assert.Equal("0010 0100 1000 0001 0000", string.Join(" ", all.Select(Bits)));
        // Mission3 switches to night: the light dims to 0.1, the night skybox is used and ambient
        // goes black.
        Assert.Equal((0.1f, night, Color.black), (sun.intensity, RenderSettings.skybox, RenderSettings.ambientSkyColor));
        Engine.Reset(); var t = Objs(3, false);
        // In testing mode TestLevel 2 shows the second level and saves 2 as _Level.
        Make<LevelManager>(m => (m.Levels, m.isTesting, m.TestLevel) = (t, true, 2));
        Engine.Frame();
        Assert.Equal(("010", 2), (Bits(t), PlayerPrefs.GetInt("_Level")));
    }

    [Fact]
    public void StatsComeFromPrefs()
    {
        PlayerPrefs.SetInt("playerId", 2); PlayerPrefs.SetFloat("fly2", 5);
        var p = Objs(3, false);
        var (m, f) = (p.Select(g => Add<MoveBehaviour>(g)).ToArray(), p.Select(g => Add<FlyBehaviour>(g)).ToArray());
        (float, float, float) Stats(int i) => (m[i].sprintSpeed, m[i].jumpHeight, f[i].flyMaxVerticalAngle);
        // playerId 2 shows only the third character, before any frame runs.
        var gp = Make<CahractorOnInGP>(c => c.players = p);
        Assert.Equal("001", Bits(p));
        Engine.Frame();
        Assert.Equal((1.2f, 12f, 30f), Stats(2));
        // SpeedUp(1) raises the current sprint from 1.2 to 1.5, writes speed prefs for characters
        // 2 and 1 (5 and 4), and sets character 0's stats.
        gp.SpeedUp(1);
        Assert.Equal((1.5f, 5f, 4f, (2f, 1.5f, 60f)), (m[2].sprintSpeed, PlayerPrefs.GetFloat("speed2"), PlayerPrefs.GetFloat("speed1"), Stats(0)));
    }

    [Fact]
    public void ThirdCharacterShownPlacedGetsButtons()
    {
        PlayerPrefs.SetInt("playerId", 2);
        // Four groups of three objects and, for i = 4, one of two; with playerId 2 the third of
        // each group of three turns on, and both Player3Button buttons.
        var s = Enumerable.Range(0, 5).Select(i => Objs(3 - i / 4, false)).ToArray();
        var hero = Objs(3).Select(g => g.transform).ToArray();
        var spawn = One().transform;
        spawn.position = Vector3.forward;
        Make<charactorInGamePlay>(c => c.charactors = s[0]);
        Make<fireBtnOnOff>(f => (f.fireBtn, f.civilianLife, f.carthrough) = (s[1], s[2], s[3]));
        Make<Player3Button>(b => b.Buttons = s[4]);
        Make<CarPositionSc>(c => (c.hero, c.levelsSpawn) = (hero, spawn));
        Engine.Frame();
        // Only the current character is moved to the spawn at z = 1.
        Assert.Equal(("001,001,001,001,11", 1f, 0f), (string.Join(",", s.Select(Bits)), hero[2].position.z, hero[1].position.z));
    }

    [Fact]
    public void MoveButtonsFollowFlyHoldWalks()
    {
        PlayerPrefs.SetInt("playerId", 1);
        var (h, b) = (Objs(3), Objs(2, false));
        var anim = h.Select(g => Add<Animator>(g)).ToArray();
        Make<FlyMove>(f => (f.Player1, f.Player2, f.Player3, f.FlyMoveButton, f.RunMoveButton) = (h[0], h[1], h[2], b[0], b[1]));
        var walk = Make<PlayerMove>(p => (p.Player1, p.Player2, p.Player3) = (h[0], h[1], h[2]));
        (string, float, float, float) Seen() => (Bits(b), System.MathF.Round(h[1].transform.position.z, 3), anim[1].GetFloat("Speed"), h[0].transform.position.z);
        // Only the current character's Fly flag counts: with playerId 1, Fly on character 0 still
        // shows the run button.
        anim[0].SetBool("Fly", true); Engine.Frame();
        Assert.Equal(("01", 0f, 0f, 0f), Seen());
        // Holding for a second walks character 1 forward 1.2 units with animator Speed 0.4, while
        // character 0 stays put.
        anim[1].SetBool("Fly", true); walk.OnPointerDown(null); Frames(1);
        Assert.Equal(("10", 1.2f, 0.4f, 0f), Seen());
        // Pointer exit ends the walk: Speed drops to 0 and the position holds.
        walk.OnPointerExit(null); Frames(1);
        Assert.Equal(("10", 1.2f, 0f, 0f), Seen());
    }

    [Fact]
    public void MessageAndDeathPanelHide()
    {
        var msg = Make<MsgScript>(m => (m.Messag, m.msgText, m.MsgPanel) = ("Run", Ui<Text>(), One(false)));
        var death = Ui<deathPanelOff>().gameObject;
        // The death panel hides between 2.9 and 3.1 s; the message shows from the start and hides
        // between 7.9 and 8.1 s.
        Frames(2.9f);
        Assert.Equal((true, true, "Run"), (On(death), On(msg.MsgPanel), msg.msgText.text));
        Frames(0.2f);
        Assert.False(On(death));
        Frames(4.8f);
        Assert.True(On(msg.MsgPanel));
        Frames(0.2f);
        Assert.False(On(msg.MsgPanel));
    }

    [Fact]
    public void TutorialOnceHelpLocks35s()
    {
        // Every public GameObject field gets an object named after it, so Shown lists the active
        // hints by field name in the order GetFields returns them.
        var hints = typeof(TutorialSc).GetFields().Where(f => f.FieldType == typeof(GameObject)).ToArray();
        TutorialSc New() => Make<TutorialSc>(t => { foreach (var f in hints) f.SetValue(t, Obj(f.Name)); t.HelpBtn = Ui<Button>(); });
        var t = New();
        string Shown() => string.Join(" ", hints.Where(f => On((GameObject)f.GetValue(t))).Select(f => f.Name));
        // Steps start by 1.5 s and change every 3 s, with tutorialPanel up throughout.
        Frames(1.5f);
        foreach (var s in new[] { "aim", "fire", "aim", "doorBean", "cameraRotate zoomInOut", "doorBean", "punch", "sprint joyStick", "jump sprint joyStick", "fly" })
        {
            Assert.Equal(s + " tutorialPanel", Shown());
            Frames(3);
        }
        // After the ten steps everything hides and the tutorial pref is 1.
        Assert.Equal(("", 1), (Shown(), PlayerPrefs.GetInt("tutorial")));
        // The pref outlives Engine.Reset here, so a fresh TutorialSc shows nothing.
        Engine.Reset(); t = New(); Frames(1);
        Assert.Equal("", Shown());
        // Help replays the first step and locks its button for between 34.9 and 35.1 s.
        t.Help();
        Assert.Equal(("aim tutorialPanel", false), (Shown(), t.HelpBtn.interactable));
        Frames(34.9f);
        Assert.False(t.HelpBtn.interactable);
        Frames(0.2f);
        Assert.True(t.HelpBtn.interactable);
    }
}
