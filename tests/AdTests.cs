/*
 * Checks the path from the ad tool to the app's activity and back. Each tool button should leave
 * one named call on UnityPlayer.currentActivity. A rewarded video, which the activity answers at
 * once by messaging AndroidObj, should run the callback kept for its type. The last two tests
 * build a level and watch GameManager and playerHealth use the revive, extra-time and extra-health
 * videos.
 */
using System.Linq;
using com.unity3d.player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdTests : World
{
    /// <summary>
    /// currentActivity is one static object shared by every test, so each test starts by emptying
    /// its call list.
    /// </summary>
    public AdTests() => UnityPlayer.currentActivity.calls.Clear();

    /// <summary>
    /// An array copy, so Assert.Equal compares the recorded calls in their order.
    /// </summary>
    static string[] Calls => UnityPlayer.currentActivity.calls.ToArray();

    [Fact]
    public void ToolReachesTheAppAndRunsTheCallbackOfAWatchedVideo()
    {
        int rewarded = 0;
        AndroidTool tool = AndroidTool.single;
        tool.ShowInterstitialAd();
        tool.KeFu();
        tool.MoreGame();
        tool.YinSiButton();
        tool.ExitCallBack();
        // Car goes out as index 7, and the video answers inside this call, so rewarded is already
        // 1 when the asserts run.
        tool.CallAdEvent(AndroidToolEnum.Car, () => rewarded++);

        Assert.Equal(new[] { "ChaPing", "KeFu", "MoreGame", "YinSi", "Quit", "GameVideo1 7" }, Calls);
        Assert.Equal(1, rewarded);
        Assert.Same(tool, AndroidTool.single);
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void ToolKeepsOneCallbackATypeAndThrowsForAnUnsetOrUnknownOne()
    {
        int first = 0, second = 0;
        AndroidTool.AdCallBack replaced = () => first++;
        AndroidTool tool = AndroidTool.single;
        // The second Skip callback replaces the first, yet both ran once, because each video
        // answered inside its own CallAdEvent before any replacing.
        tool.CallAdEvent(AndroidToolEnum.Skip, replaced);
        tool.CallAdEvent(AndroidToolEnum.Skip, () => second++);
        Assert.Equal((1, 1), (first, second));

        // The Stage1 video answers at once, so first reaches 2; after RemoveEvent, a later answer
        // for index 2 finds no callback and only logs an error naming Stage1.
        tool.CallAdEvent(AndroidToolEnum.Stage1, replaced);
        tool.RemoveEvent(AndroidToolEnum.Stage1, replaced);
        tool.SendMessage("AdSuccessCallBack", "2");
        // An index with no type, and then a missing argument, each end as one more logged error
        // rather than a callback.
        tool.SendMessage("AdSuccessCallBack", "99");
        tool.SendMessage("AdSuccessCallBack");

        Assert.Equal(2, first);
        Assert.Equal(3, Debug.errors.Count);
        Assert.Contains("Stage1", Debug.errors[0]);
        Assert.Contains("KeyNotFound", Debug.errors[1]);
        Assert.Contains("None", Debug.errors[2]);
    }

    /// <summary>
    /// Wires a GameManager and a player tagged Player, then runs a tenth of a second so both have
    /// started before the test acts.
    /// </summary>
    GameManager Level(out playerHealth health)
    {
        GameObject g = Obj("GameManager");
        GameManager gm = Add<GameManager>(g, m =>
        {
            m.pnWait = Ui<Image>("wait").gameObject;
            m.dailGamePlay = Obj("play");
            m.dailGameOver = Obj("over");
            m.FuhuoPanel = Obj("revive");
            m.msnPanel = Ui<RectTransform>("brief");
            m.gameMsgs = Ui<Text>("msg");
            m.m_text = Ui<Text>("timer");
        });
        health = Add<playerHealth>(Obj("player", tag: "Player"), h => h.healthBar = Ui<Image>("bar"));
        Activate(gm);
        Activate(health);
        Frames(0.1f);
        return gm;
    }

    [Fact]
    public void RevivingAfterAVideoRestoresTimeAndHealth()
    {
        GameManager gm = Level(out playerHealth health);
        health.DamagePlayer(4);
        // 121 seconds outruns the level's 120-second clock.
        Frames(121);
        Assert.True(gm.FuhuoPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { "ChaPing" }, Calls);

        // Reviving sets the clock back to 120 and raises FUHUO only briefly; within half a second
        // health is refilled to 10.
        gm.OKfuhuo();
        Assert.False(gm.FuhuoPanel.activeSelf);
        Assert.Equal(120, gm.m_leftTime);
        Assert.True(gm.FUHUO);
        Frames(0.5f);
        Assert.False(gm.FUHUO);
        Assert.Equal(10, health.count);
        Assert.Equal(1, health.healthBar.fillAmount, 2);
        Assert.Equal("1:59", gm.m_text.text);
    }

    [Fact]
    public void VideosAddTimeAndHealth()
    {
        GameManager gm = Level(out playerHealth health);
        health.DamagePlayer(4);
        // Each button goes through a rewarded video (indexes 10 and 11) that answers at once;
        // about 119.9 seconds left plus 100 gives the 219.8 to 220 range.
        gm.AddLeftTime();
        gm.AddHP();
        Assert.Equal(new[] { "GameVideo1 10", "GameVideo1 11" }, Calls);
        Assert.InRange(gm.m_leftTime, 219.8f, 220);
        Assert.Equal(10, health.count);
    }
}
