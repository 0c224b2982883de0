/*
 * Tests the character shop, the ad-unlocked character buttons and the upgrade screen, all spending
 * the coins kept under "money". Charactor builds one shop entry with an id, a price and a lock
 * flag. Shop wires those entries into a CharactorSelection whose buyBtn array is indexed like the
 * characters. A mid-test Engine.Reset rebuilds the objects while PlayerPrefs remain, which checks
 * what the shop reads back on a relaunch.
 */
using com.unity3d.player;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests : World
{
    static CharactorsIds Charactor(int id, int price, bool locked)
    {
        GameObject g = Obj("Charactor" + id);
        Add<Button>(g);
        // The lock image is active from the start, so the asserts can see the shop hide or keep
        // it.
        return Activate(Add<CharactorsIds>(g, c => { c.id = id; c.price = price; c.lockCharactor = locked; c.LockImage = Ui<Image>(); }));
    }

    CharactorSelection Shop(CharactorsIds[] chars) => Activate(Add<CharactorSelection>(Obj(), s =>
    {
        s.charactors = System.Array.ConvertAll(chars, c => c.gameObject);
        // buyBtn[i] belongs to charactors[i]. The free character 0 is expected to hide its button,
        // and the locked character 2 to show its own.
        s.buyBtn = new[] { Ui<Button>(), Ui<Button>(), Ui<Button>() };
        s.moneyText = Ui<Text>();
        s.CharactorAmount = Ui<Text>();
        s.buyPanel = Ui<Image>();
        s.InsufficientPanel = Ui<Image>();
    }));

    [Fact]
    public void ShopGivesCoinsOnFirstRunAndBuysThePressedCharacterOnlyWithEnoughCoins()
    {
        var chars = new[] { Charactor(0, 0, false), Charactor(1, 50000, true), Charactor(2, 10000, true) };
        CharactorSelection shop = Shop(chars);
        Frames(0.1f);
        // On empty prefs the first start is expected to grant 30000 coins.
        Assert.Equal("30000", shop.moneyText.text);
        Assert.True(chars[0].GetComponent<Button>().interactable);
        Assert.False(shop.buyBtn[0].gameObject.activeInHierarchy);
        Assert.False(chars[2].GetComponent<Button>().interactable);
        Assert.True(chars[2].LockImage.gameObject.activeInHierarchy);
        Assert.True(shop.buyBtn[2].gameObject.activeInHierarchy);
        // The price label shows 10000, the price of character 2.
        Assert.Equal("10000", shop.CharactorAmount.text);

        shop.Buy(2);
        Assert.True(shop.buyPanel.gameObject.activeInHierarchy);
        shop.BuyOk();
        Assert.False(chars[2].LockImage.gameObject.activeInHierarchy);
        Assert.True(chars[2].GetComponent<Button>().interactable);
        Assert.True(chars[1].lockCharactor);
        // The purchase goes 30000 − 10000 = 20000 coins and saves the id as "UCId2" = 2. Character
        // 1 keeps its lock.
        Assert.Equal(20000, PlayerPrefs.GetInt("money"));
        Assert.Equal("20000", shop.moneyText.text);
        Assert.Equal(2, PlayerPrefs.GetInt("UCId2"));

        shop.Buy(1);
        shop.BuyOk();
        Assert.True(chars[1].lockCharactor);
        Assert.False(shop.buyPanel.gameObject.activeInHierarchy);
        Assert.True(shop.InsufficientPanel.gameObject.activeInHierarchy);
        // Character 1 costs 50000 against 20000 coins, so the buy panel closes, the insufficient
        // panel opens and no coins move.
        Assert.Equal(20000, PlayerPrefs.GetInt("money"));

        Engine.Reset();
        chars = new[] { Charactor(0, 0, false), Charactor(1, 50000, true), Charactor(2, 10000, true) };
        shop = Shop(chars);
        Frames(0.1f);
        // After the relaunch the coins stay at 20000, with no second grant, and character 2 loads
        // unlocked from its saved key.
        Assert.Equal("20000", shop.moneyText.text);
        Assert.False(chars[2].lockCharactor);
    }

    [Fact]
    public void LockedCharacterButtonStartsTheGameOnTheNextPressAfterItsAd()
    {
        UnityPlayer.currentActivity.calls.Clear();
        GameObject select = Obj(), shopPanel = Ui<Image>().gameObject, levels = Obj();
        butBtnIds Button(string name) => Activate(Add<butBtnIds>(Obj(name), b =>
        {
            // The id is the digit at index 6 of the name: "Player1" gives '1' − '0' = 1.
            b.id = name[6] - '0';
            b.lockChara = Ui<Image>().gameObject;
            b.SelectBtn = select;
            b.CharactorSelection = shopPanel;
            b.LevelSelection = levels;
        }));
        butBtnIds one = Button("Player1");
        Frames(0.1f);
        Assert.True(one.lockChara.activeInHierarchy);

        one.onClick();
        Assert.Equal(1, PlayerPrefs.GetInt("playerId"));
        Assert.True(select.activeInHierarchy);
        one.SelectFun();
        Frames(0.1f);
        // The first select on a locked character only plays the "ChaPing" ad and removes the lock.
        // The null scene name shows that no scene was loaded.
        Assert.Equal(new[] { "ChaPing" }, UnityPlayer.currentActivity.calls);
        Assert.False(one.lockChara.activeInHierarchy);
        Assert.Null(SceneManager.GetActiveScene().name);

        butBtnIds again = Button("Player1");
        Frames(0.1f);
        // A fresh button with the same id starts unlocked, so the unlock was saved.
        Assert.False(again.lockChara.activeInHierarchy);
        one.BackBtn();
        Assert.False(shopPanel.activeInHierarchy);
        Assert.True(levels.activeInHierarchy);
        one.SelectFun();
        Frames(0.1f);
        // Once unlocked, select loads "Loading" straight away.
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
    }

    charactorPowers Powers() => Activate(Add<charactorPowers>(Obj(), p =>
    {
        // playerOne is made active by Ui while playerTwo stays inactive, so the screen starts on
        // the first character.
        p.playerOne = Ui<Image>().gameObject;
        p.playerTwo = Obj();
        p.text1 = Ui<Text>().gameObject;
        p.speedSl = Ui<Slider>();
        p.jumpSl = Ui<Slider>();
        p.flySl = Ui<Slider>();
    }));

    [Fact]
    public void UpgradesSpendCoinsForTheShownCharacterAndSlidersShowItsStats()
    {
        PlayerPrefs.SetInt("money", 350);
        charactorPowers p = Powers();
        Frames(0.1f);
        (float, float, float) Sliders() => (p.speedSl.value, p.jumpSl.value, p.flySl.value);
        Assert.Equal((4f, 4f, 4f), Sliders());

        p.FlyIncrease();
        // Each upgrade step costs 100 coins and adds 1 to that character's stat, here 350 → 250
        // and fly1 4 → 5.
        Assert.Equal((5f, 250), (PlayerPrefs.GetFloat("fly1"), PlayerPrefs.GetInt("money")));
        Assert.Equal((4f, 4f, 5f), Sliders());

        p.Next();
        Assert.True(p.playerTwo.activeInHierarchy);
        Assert.False(p.playerOne.activeInHierarchy);
        Assert.Equal((4f, 4f, 4f), Sliders());
        p.JumpIncrease();
        p.speedIncrease();
        Assert.Equal((5f, 5f, 4f), Sliders());
        // Two more steps on character two bring the coins to 150 and then 50, with its speed and
        // jump at 5.
        Assert.Equal(50, PlayerPrefs.GetInt("money"));

        p.FlyIncrease();
        // Fifty coins cannot pay for a step, so nothing is spent and "fly2" is never written.
        Assert.False(PlayerPrefs.HasKey("fly2"));
        Assert.Equal(50, PlayerPrefs.GetInt("money"));

        p.Previous();
        // Going back shows character one's stats again, including the earlier fly 5.
        Assert.Equal((4f, 4f, 5f), Sliders());
    }
}
