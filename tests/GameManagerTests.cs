/*
 * Runs GameManager through pause, settings, time-up, level-complete, next-level, replay and
 * main-menu buttons. Its six dialogs are read as a string of 1 for active and 0 for inactive, in
 * the order pause, gameplay, game over, level complete, settings, revive. Level runs one start-up
 * frame and empties Ads, so each test sees only the ads its own steps request.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Look;

public class GameManagerTests : World
{
    /// <summary>
    /// Static, so Shown reads the dialogs of the latest Build, including one made by the registered
    /// GamePlay scene.
    /// </summary>
    static GameObject[] dialogs;
    static string Shown => Bits(dialogs);

    static GameManager Build()
    {
        Make<JumpansSpeedControll>(j => j.money = Ui<Text>());
        var p = dialogs = Objs(6, false);
        return Make<GameManager>(g =>
        {
            (g.dailPause, g.dailGamePlay, g.dailGameOver, g.dialLevelComplete, g.pnSetting, g.FuhuoPanel) = (p[0], p[1], p[2], p[3], p[4], p[5]);
            (g.pnWait, g.msnPanel, g.m_text) = (Ui<Image>().gameObject, Add<RectTransform>(Obj()), Ui<Text>());
        });
    }

    static GameManager Level() { var gm = Build(); Engine.Frame(); Ads.Clear(); return gm; }

    [Fact]
    public void CountdownAndPause()
    {
        var gm = Level();
        gm.BtnPause();
        Assert.Equal((0f, "100000", "ChaPing"), (Time.timeScale, Shown, Ads.Single()));
        Frames(5);
        Assert.Equal("1:59", gm.m_text.text);
        gm.BtnResume();
        Assert.Equal((1f, "010000"), (Time.timeScale, Shown));
        // While paused for 5 s the clock stays at 1:59; 44.5 s after resuming about 75.5 s are
        // left, shown as 1:15.
        Frames(44.5f);
        Assert.Equal("1:15", gm.m_text.text);
    }

    [Fact]
    public void SettingsSlowTime()
    {
        var gm = Level();
        foreach (var choose in new System.Action[] { gm.Steering, gm.Arrows, gm.Accelrometer })
        {
            gm.SettingBtn();
            // Settings slow time to 0.1 over gameplay, and each control choice closes them and
            // restores a time scale of 1.
            Assert.Equal((0.1f, "010010"), (Time.timeScale, Shown));
            choose();
            Assert.Equal((1f, "010000"), (Time.timeScale, Shown));
        }
    }

    [Fact]
    public void TimeUpThenDecline()
    {
        var gm = Level();
        Frames(119.9f);
        Assert.Equal("010000", Shown);
        // Past 120 s the revive dialog opens, time stops and an interstitial is requested.
        Frames(5);
        Assert.Equal(("010001", 0f, "ChaPing"), (Shown, Time.timeScale, Ads.Single()));
        gm.NoFuhuo();
        Assert.Equal(("010000", 1f), (Shown, Time.timeScale));
        // After declining, game over opens between 0.9 and 1.1 s later with a second ad.
        Frames(0.9f);
        Assert.Equal("010000", Shown);
        Frames(0.2f);
        Assert.Equal(("001000", 2), (Shown, Ads.Count));
    }

    [Fact]
    public void LevelCompletePays()
    {
        var gm = Level();
        gm.LevelComplete();
        // Completing the level adds 200 money to the prefs and the money text.
        Assert.Equal((200, "200", "000100", "ChaPing"), (PlayerPrefs.GetInt("money"), JumpansSpeedControll.instance.money.text, Shown, Ads.Single()));
        // The clock stops at completion: 125 s later it still reads 1:59.
        Frames(125);
        Assert.Equal(("000100", "1:59"), (Shown, gm.m_text.text));
    }

    /// <summary>
    /// Mission id, its prefs key, and that key before and after: MilLev and ShotLev step up by one,
    /// ResLev and IntLev go back to 0 from the values given.
    /// </summary>
    [Theory, InlineData(0, "MilLev", 6, 7), InlineData(1, "ResLev", 3, 0), InlineData(2, "ShotLev", 2, 3), InlineData(3, "IntLev", 7, 0)]
    public void NextLevelStepsMission(int mission, string key, int before, int after)
    {
        PlayerPrefs.SetInt("missionId", mission); PlayerPrefs.SetInt(key, before); PlayerPrefs.SetInt("_LevelCounter", 4);
        Preferences.Instance.Level = 2;
        var gm = Level();
        gm.dialLevelComplete.SetActive(true);
        gm.NextBtn();
        // _LevelCounter and Preferences.Instance.Level each go up by one, and the next frame loads
        // the Loading scene.
        Assert.Equal((after, 5, 3, "010000"), (PlayerPrefs.GetInt(key), PlayerPrefs.GetInt("_LevelCounter"), Preferences.Instance.Level, Shown));
        Engine.Frame();
        Assert.Equal("Loading", Active);
    }

    [Fact]
    public void ReplayAndMainMenu()
    {
        var gm = Level();
        SceneManager.Register("GamePlay", () => Build());
        // Replay from pause rebuilds GamePlay through the registered builder within 0.06 s and
        // restores time; the new GameManager.instance then goes to MainMenu.
        gm.BtnPause(); gm.BtnReplay(); Frames(0.06f);
        Assert.Equal(("GamePlay", 1f), (Active, Time.timeScale));
        GameManager.instance.BtnMainMenu(); Engine.Frame();
        Assert.Equal("MainMenu", Active);
    }
}
