// The engine's part: builds each scene the game loads by name from the game's own classes, runs
// the frames, and presses the buttons a player would, printing what the game shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static LevelSelection levels;
    static CharactorsIds character;
    static Image loadingBar;
    static GameManager game;
    static JumpansSpeedControll coins;
    static string scene;

    static void Main()
    {
        SceneManager.Register("SplashScene", () => Build<SplashScreen>("Splash"));
        SceneManager.Register("MainMenu", MainMenu);
        SceneManager.Register("Loading", () => loadingBar = Build<Loading>("Loading", l =>
        {
            l.fillImag = Build<Image>("Bar", i => i.fillAmount = 0);
            l.testText = Build<Text>("Percent");
        }).fillImag);
        SceneManager.Register("GamePlay", GamePlay);

        SceneManager.LoadScene("SplashScene");
        Until(() => levels != null);
        Engine.Frame();
        Console.WriteLine("Level 2 is " + (levels.Levels[1].transform.Find("_lock").gameObject.activeSelf ? "locked" : "open"));
        levels.PressLevel(2);
        Console.WriteLine("Level chosen: " + Preferences.Instance.Level + "; character select open: " + levels.CaharactorSel.activeSelf);
        character.OnClickSelect();
        Until(() => loadingBar != null);
        float shown = -1;
        Until(() =>
        {
            if (loadingBar && loadingBar.fillAmount >= shown + 0.25f) Console.WriteLine("Loading " + (shown = loadingBar.fillAmount).ToString("P0"));
            return game != null;
        });
        Engine.Run(3);
        Show("Timer " + game.m_text.text);
        game.BtnPause();
        Engine.Run(1);
        Show("Paused; timer still " + game.m_text.text);
        game.BtnResume();
        Engine.Run(2);
        Show("Resumed; timer " + game.m_text.text);
        game.LevelComplete();
        Show("Level complete; coins " + coins.money.text);
        game.NextBtn();
        game = null;
        Until(() => game != null);
        Engine.Run(1);
        Show("Level " + Preferences.Instance.Level + "; timer " + game.m_text.text);
    }

    static void MainMenu()
    {
        Build<CanvasMenu>("Canvas", c => c.gameObject.AddComponent<AudioSource>());
        var select = new GameObject("CharacterSelect");
        select.SetActive(false);
        character = Build<CharactorsIds>("Player0", c =>
        {
            c.transform.SetParent(select.transform);
            c.LockImage = Build<Image>("Lock");
            c.Panel = select;
            c.FadeImage = Build<Image>("Fade");
        });
        levels = Build<LevelSelection>("LevelSelection", l =>
        {
            l.dailLevelSelection = l.gameObject;
            l.CaharactorSel = select;
            l.lockAllBtn = new GameObject("UnlockAll");
            l.levelsPanels = new[] { new GameObject("Panel1") };
            l.Levels = Enumerable.Range(1, 3).Select(i => Build<Button>("Level" + i, b =>
                new GameObject("_lock").transform.SetParent(b.transform))).ToArray();
        });
    }

    static void GamePlay()
    {
        coins = Build<JumpansSpeedControll>("Coins", j => j.money = Build<Text>("Money"));
        game = Build<GameManager>("GameManager", g =>
        {
            g.gameObject.AddComponent<AudioSource>();
            g.pnWait = Build<Image>("Wait").gameObject;
            g.dailGamePlay = new GameObject("PlayDialog");
            g.dailPause = new GameObject("PauseDialog");
            g.dailGameOver = new GameObject("GameOverDialog");
            g.dialLevelComplete = new GameObject("LevelCompleteDialog");
            g.FuhuoPanel = new GameObject("RevivePanel");
            g.pnSetting = new GameObject("Settings");
            g.TIPS = new GameObject("Tips");
            foreach (GameObject d in new[] { g.dailPause, g.dailGameOver, g.dialLevelComplete, g.FuhuoPanel, g.pnSetting, g.TIPS }) d.SetActive(false);
            g.msnPanel = Build<RectTransform>("Briefing");
            g.gameMsgs = Build<Text>("BriefingText", t => t.text = "Reach the goal before the time runs out");
            g.m_text = Build<Text>("Timer");
        });
        Build<LevelManager>("Levels", l => l.Levels = Enumerable.Range(1, 5).Select(i => new GameObject("Level" + i)).ToArray());
    }

    /// <summary>An object holding one component whose fields are set before it wakes, as a scene loads them.</summary>
    static T Build<T>(string name, Action<T> set = null) where T : Component
    {
        var g = new GameObject(name);
        g.SetActive(false);
        T c = g.AddComponent<T>();
        set?.Invoke(c);
        g.SetActive(true);
        return c;
    }

    static void Until(Func<bool> done)
    {
        for (int i = 0; i < 3000 && !done(); i++)
        {
            Engine.Frame();
            if (SceneManager.GetActiveScene().name != scene) Console.WriteLine("Scene opened: " + (scene = SceneManager.GetActiveScene().name));
        }
    }

    static void Show(string line)
    {
        string dialogs = string.Join(", ", Engine.Objects.Where(g => g.name.EndsWith("Dialog") && g.activeSelf).Select(g => g.name));
        Console.WriteLine(line + (dialogs == "" ? "" : " [" + dialogs + "]"));
    }
}
