/*
 * Checks GameManager's briefing panel, its horn and siren buttons, and the tips and more-games
 * buttons. Manager gives the briefing panel a shown position of (300, 200) and the given text;
 * hiding moves the panel to (0, 1500) instead of deactivating it.
 */
using com.unity3d.player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DialogTests : World
{
    GameManager Manager(string briefing = "") => Activate(Add<GameManager>(Obj("GameManager"), m =>
    {
        Add<AudioSource>(m.gameObject);
        m.pnWait = Ui<Image>().gameObject;
        m.dailGamePlay = Obj();
        m.TIPS = Obj();
        m.m_text = Ui<Text>();
        m.gameMsgs = Ui<Text>();
        m.gameMsgs.text = briefing;
        m.msnPanel = Activate(Add<RectTransform>(Obj()));
        m.msnPanel.position = new Vector3(300, 200);
        m.horn = new AudioClip();
        m.siren = new AudioClip();
    }));

    [Fact]
    public void BriefingHidesTenSecondsAfterStartAndShowsTheLastMessageGiven()
    {
        GameManager m = Manager("Rescue the hostages");
        Vector3 shown = new Vector3(300, 200), hidden = new Vector3(0, 1500);
        // The briefing hides between 9.9 and 10.1 s after start.
        Frames(9.9f);
        Assert.Equal(shown, m.msnPanel.position);
        Frames(0.2f);
        Assert.Equal(hidden, m.msnPanel.position);

        m.ShowMsnBriefing();
        Assert.Equal(shown, m.msnPanel.position);
        Assert.Equal("Rescue the hostages", m.gameMsgs.text);
        m.HideMsnBriefingNow();
        Assert.Equal(hidden, m.msnPanel.position);

        // KilledPerson shows the panel again and replaces the briefing, so a later ShowMsnBriefing
        // keeps the new text.
        m.KilledPerson();
        Assert.Equal(shown, m.msnPanel.position);
        m.ShowMsnBriefing();
        Assert.Equal("不，你杀了一个人", m.gameMsgs.text);
    }

    [Fact]
    public void HornSirenTipsAndMoreGamesButtonsReachTheirParts()
    {
        GameManager m = Manager();
        Frames(0.1f);
        m.HornPlay(null);
        m.SirenPlay(null);
        Assert.Equal(new[] { m.horn, m.siren }, m.GetComponent<AudioSource>().played);

        // Emptied here so only the calls of the tips and more-games buttons are compared; the
        // more-games button requests an interstitial first.
        UnityPlayer.currentActivity.calls.Clear();
        m.OpenTips();
        Assert.True(m.TIPS.activeInHierarchy);
        m.BtnMoreGames();
        Assert.Equal(new[] { "ChaPing", "MoreGame" }, UnityPlayer.currentActivity.calls);
    }
}
