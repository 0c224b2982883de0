/*
 * Exercises the menu scripts: splash and init, level selection and its ads, character pickers,
 * weather, the hint hand and Preferences. Look reads state back: Ads is the list of calls recorded
 * on the player activity, and Bits turns object activity into a 0/1 string, so a whole layout
 * compares in one assert. A mid-test Engine.Reset stands for a relaunch. Only World's constructor
 * deletes PlayerPrefs, so saved values survive that reset.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Look;

static class Look
{
    public static List<string> Ads => com.unity3d.player.UnityPlayer.currentActivity.calls;
    public static string Active => SceneManager.GetActiveScene().name;
    public static bool On(GameObject g) => g.activeInHierarchy;
    /// <summary>
    /// Uses activeInHierarchy, so an active child under an inactive parent reads 0. For example,
    /// three panels with only the first shown give "100".
    /// </summary>
    public static string Bits(IEnumerable<GameObject> l) => string.Concat(l.Select(g => On(g) ? 1 : 0));
    /// <summary>
    /// A null parent leaves the object at the root, because SetParent receives null.
    /// </summary>
    public static GameObject[] Objs(int n, bool on = true, GameObject parent = null, string name = "o") =>
        Enumerable.Range(0, n).Select(i => { var g = new GameObject(name); g.SetActive(on); g.transform.SetParent(parent?.transform); return g; }).ToArray();
    public static GameObject One(bool on = true) => Objs(1, on)[0];
}

public class MenuTests : World
{
    /// <summary>
    /// Builds thirty level buttons, each disabled with one active "_lock" child. Running one frame
    /// lets the startup code apply the saved unlocks, and clearing Ads afterwards leaves only the
    /// calls made by the test's own presses.
    /// </summary>
    static LevelSelection Levels(out AudioSource click)
    {
        click = Make<AudioSource>(a => Add<CanvasMenu>(a.gameObject));
        var s = Make<LevelSelection>(s =>
        {
            s.Levels = Objs(30).Select(g => Add<Button>(g, b => { b.interactable = false; Objs(1, true, g, "_lock"); })).ToArray();
            (s.levelsPanels, s.CaharactorSel, s.dailLevelSelection, s.lockAllBtn) = (Objs(3, false), One(false), One(), One());
        });
        Engine.Frame(); Ads.Clear();
        return s;
    }

    /// <summary>
    /// Reads each button's first child, which is its "_lock" object.
    /// </summary>
    static string Locks(LevelSelection s) => Bits(s.Levels.Select(b => b.transform.GetChild(0).gameObject));

    [Fact]
    public void SplashOpensMainMenuAfterOneSecondAndInitWipesSavedData()
    {
        PlayerPrefs.SetInt("money", 500);
        bool built = false;
        SceneManager.Register("MainMenu", () => built = true);
        Activate(Add<SplashScreen>(Obj()));
        Activate(Add<Init>(Obj()));

        // At 0.9 s the scene is not built yet, while the saved coins are already gone. At 1.1 s it
        // is, so the switch comes at about one second.
        Frames(0.9f);
        Assert.False(built);
        Assert.False(PlayerPrefs.HasKey("money"));
        Frames(0.2f);
        Assert.True(built);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelSelectLocksAndPages()
    {
        var s = Levels(out _);
        // On empty prefs only level 1 shows no lock, yet every button is interactable.
        Assert.Equal("0" + new string('1', 29), Locks(s));
        Assert.True(s.Levels.All(b => b.interactable) && On(s.lockAllBtn));
        Assert.Equal("100", Bits(s.levelsPanels));
        s.ButtonsChangeLevels("back");
        // The pages wrap both ways: back from the first page shows the third, and two nexts from
        // the third reach the second.
        Assert.Equal("001", Bits(s.levelsPanels));
        s.ButtonsChangeLevels("next"); s.ButtonsChangeLevels("next");
        Assert.Equal("010", Bits(s.levelsPanels));
    }

    [Fact]
    public void PressedLevelOpensOrUnlocksAfterAd()
    {
        var s = Levels(out var click);
        s.PressLevel(1);
        // Level 1 is open, so the press plays the click once, sets Level to 1 and shows the
        // character select with no ad.
        Assert.Equal((true, false, 1, 1, 0), (On(s.CaharactorSel), On(s.dailLevelSelection), click.played.Count, Preferences.Instance.Level, Ads.Count));
        s.CaharactorSel.SetActive(false);
        s.PressLevel(7);
        // Level 7 is locked: one "ChaPing" call, after which Level7 is saved as 1 and the select
        // opens.
        Assert.Equal((1, true, "ChaPing"), (PlayerPrefs.GetInt("Level7"), On(s.CaharactorSel), Ads.Single()));
    }

    [Fact]
    public void RewardedAdUnlocksAll()
    {
        string open = new string('0', 30);
        var s = Levels(out _);
        s.lockAllLevel();
        Assert.Equal(("GameVideo1 12", 1, open), (Ads.Single(), PlayerPrefs.GetInt("Level30"), Locks(s)));
        Engine.Reset(); s = Levels(out _);
        // After the relaunch every level is still open and the unlock-all button is hidden, both
        // read from prefs.
        Assert.Equal((false, open), (On(s.lockAllBtn), Locks(s)));
    }

    [Fact]
    public void PickOpensLoadingOrFirstSpace()
    {
        CharactorsIds Pick(int id) => Make<CharactorsIds>(c => (c.id, c.Panel, c.FadeImage) = (id, One(), Add<Image>(One(false))));
        Pick(2).OnClickSelect(); Engine.Frame();
        // Id 2 opens "Space" and id 1 opens "Loading". Both set Level to 1 and save the picked id.
        Assert.Equal(("Space", 1, 2), (Active, Preferences.Instance.Level, PlayerPrefs.GetInt("playerId")));
        Pick(1).OnClickSelect(); Engine.Frame();
        Assert.Equal(("Loading", 1, 1), (Active, Preferences.Instance.Level, PlayerPrefs.GetInt("playerId")));
    }

    [Fact]
    public void CharacterButtonsStepAndSelect()
    {
        PlayerPrefs.SetInt("UnlockCharacter1", 1);
        var cb = Make<CharacterButton>(b => b.Lock = One());
        // Five inactive children under the button, with only the third one shown to start.
        var kids = Objs(5, false, cb.gameObject);
        kids[2].SetActive(true);
        string Seen() => Bits(kids.Skip(2).Append(cb.Lock));
        Ads.Clear();
        cb.ClickPre(); cb.ClickNext(); cb.ClickNext(); cb.ClickNext();
        // Seen covers children 2 to 4 plus Lock. "0011" means the fifth child is shown and locked.
        // One step back gives "0100": the open fourth child, with three ad calls over the five
        // clicks.
        Assert.Equal("0011", Seen());
        cb.ClickPre();
        Assert.Equal(("0100", 3), (Seen(), Ads.Count));
        cb.ClickSelect(); Engine.Frame();
        Assert.Equal(("Loading", 1), (Active, PlayerPrefs.GetInt("playerId")));
    }

    [Fact]
    public void WeatherShowsAndSavesChoice()
    {
        PlayerPrefs.SetInt("Weather", 2);
        GameObject[] m = null;
        // Each of the three children gets one inactive marker, and the saved Weather value 2 is
        // expected to show the third marker.
        var w = Make<WeatherSelect>(w => m = Objs(3, true, w.gameObject).Select(o => Objs(1, false, o)[0]).ToArray());
        Assert.Equal("001", Bits(m));
        w.ClickRain();
        Assert.Equal(("010", 1), (Bits(m), PlayerPrefs.GetInt("Weather")));
    }

    [Fact]
    public void HandHintStaysHidden()
    {
        GameObject[] kids = null;
        Hand New() { var h = Make<Hand>(h => kids = Objs(2, true, h.gameObject)); Engine.Frame(); return h; }
        var h = New();
        Assert.Equal("11", Bits(kids));
        h.HideHand();
        Assert.Equal("10", Bits(kids));
        Engine.Reset(); New();
        // The hint hidden by HideHand stays hidden after a relaunch, so the choice is read back
        // from prefs.
        Assert.Equal("10", Bits(kids));
    }

    [Fact]
    public void PreferencesSaveAllAndResetWipes()
    {
        var p = Preferences.Instance;
        // The -1 default tells a missing key apart from a saved 0.
        string Saved() => string.Join(",", new[] { "_sound", "_Level", "_LevelUnlock", "_score", "Level5" }.Select(k => PlayerPrefs.GetInt(k, -1)));
        PlayerPrefs.SetInt("Level5", 1);
        (p.Level, p.Score) = (4, 9);
        Assert.Equal("1,4,1,9,1", Saved());
        p.Reset();
        // Reset deletes all five keys, including the per-level Level5, and restores Level 0,
        // UnlockLevel 1 and Sound 1.
        Assert.Equal(("-1,-1,-1,-1,-1", 0, 1, 1), (Saved(), p.Level, p.UnlockLevel, p.Sound));
    }
}
