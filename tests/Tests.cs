// Each test starts a first launch of the example's scene and clicks as a user would. The tests share
// the scene and PlayerPrefs, so they sit in one class and run one at a time.
using UnityEngine;
using Xunit;

public class Tests
{
    public Tests()
    {
        // Clearing first makes each test a first launch, so GameController's Start falls back to
        // the scene's 100 coins and 30 gems rather than balances an earlier test saved.
        PlayerPrefs.DeleteAll();
        Host.Load();
    }

    [Fact]
    public void MenuOpensWithTouchOff()
    {
        string screen = Host.Do("menu");
        // The menu object starts at 900,0 in Load; opening it must bring it to 0,0.
        Assert.Contains("panelMain=shown at 0,0", screen);
        Assert.Contains("inputTouch=False", screen);
        Assert.EndsWith("sound: button", screen);
    }

    [Fact]
    public void TabsSlidePanelAndCloseGivesTouchBack()
    {
        Host.Do("menu");
        // The clicked tab turns white and the other two stay teal; each tab slides panel4 to its
        // own x.
        Assert.Contains("panel4=shown at -930,-181 g=0,204,195 255,255,255 0,204,195", Host.Do("egg"));
        Assert.Contains("panel4=shown at -5,-181 g=255,255,255 0,204,195 0,204,195", Host.Do("powerup"));
        string screen = Host.Do("close");
        Assert.Contains("panelMain=shown at 900,0 panel4=shown at 0,-181 g=0,204,195 0,204,195 0,204,195", screen);
        Assert.Contains("inputTouch=True", screen);
    }

    [Fact]
    public void ShopTabShowsEachStoreRowsPrice()
    {
        // The store has its prices from Load onward, yet before the shop tab is clicked the price
        // text is still empty.
        Assert.Contains("store 180: title=\"Pinch of Gems\" description=\"Get 180 Gems\" priceText=\"\"", Host.Screen());
        string screen = Host.Do("shop");
        Assert.Contains("panel4=shown at -1810,-181", screen);
        string[] rows = { "180: title=\"Pinch of Gems\" description=\"Get 180 Gems\" priceText=\"$0.99",
            "500: title=\"Pocketful of Gems\" description=\"Get 500 Gems\" priceText=\"$1.99",
            "1200: title=\"Pile of Gems\" description=\"Get 1.2k Gems\" priceText=\"$4.99",
            "3100: title=\"Case of Gems\" description=\"Get 3.1k Gems\" priceText=\"$9.99",
            "6500: title=\"Safe of Gems\" description=\"Get 6.5k Gems\" priceText=\"$19.99",
            "14000: title=\"Mountain of Gems\" description=\"Get 14k Gems\" priceText=\"$39.99",
            "ads: title=\"Ads Remove\" description=\"Remove Ads\" priceText=\"$2.49",
            "treeMoney: title=\"Money Tree\" description=\"Get Tree of Money\" priceText=\"$7.99" };
        foreach (string row in rows)
        {
            Assert.Contains("store " + row, screen);
        }
    }

    [Fact]
    public void UpgradeChargesTheShownPriceAndAppliesItsEffect()
    {
        string screen = Host.Do("buy 1");
        // The trailing space keeps "coins=0" from also matching a value such as "coins=0.5"; the
        // starting 100 coins minus row 1's price of 100 leaves 0.
        Assert.Contains("coins=0 ", screen);
        Assert.Contains("eggPerHen=1.2 ", screen);
        Assert.Contains("description=\"1.2 egg per Hen\" itemPrice=\"110\" priceButtonImage=150,150,150 lavelTxt=\"1 lvl\"", screen);
        Assert.EndsWith("sound: buy", screen);
        // PlayerPrefs outlive the reload, so the bought egg rate is still 1.2 afterwards.
        Host.Do("restart");
        Assert.Contains("eggPerHen=1.2 ", Host.Screen());
    }

    [Fact]
    public void RowUnlockedAtNextBossShowsItsPriceAtStart()
    {
        Assert.Contains("description=\"1Size of Egg\" itemPrice=\"50\" priceButtonImage=255,255,255", Host.Screen());
    }

    [Fact]
    public void ProductionObjectPaysEveryTwoSecondsAtItsBoughtValue()
    {
        Host.Do("buy o0");
        Host.Do("buy o0");
        string screen = Host.Do("buy o0");
        // The three purchases cost 33.1 in all: 100 - 33.1 = 66.9.
        Assert.Contains("coins=66.9 ", screen);
        Assert.Contains("myObject=shown", screen);
        // At 0.25 s a frame, 1.75 s is seven frames, so the timer reaches 1.75 and has not yet
        // paid.
        Assert.Contains("coins=66.9 ", Host.Do("wait 1.75"));
        // One more frame brings the timer to 2, and it pays 1.5: 66.9 + 1.5 = 68.4.
        Assert.Contains("coins=68.4 ", Host.Do("wait 0.25"));
        Host.Do("restart");
        // After the reload the object still pays 1.5 per two seconds: 68.4 + 1.5 = 69.9.
        Assert.Contains("coins=69.9 ", Host.Do("wait 2"));
    }

    [Fact]
    public void LevelBoughtIsShownAfterReloadWithTheBalancePaid()
    {
        // The screen returned is already the reloaded scene, since Do loads scene 0 when a click
        // asks for it; 100 - 50 = 50 coins.
        string screen = Host.Do("coins 1");
        Assert.Contains("level shown: Desert", screen);
        Assert.Contains("coins=50 gems=30 lavel=1 ", screen);
        Assert.Contains("button1Image=230,114,255 hidden button2Image=230,114,255 hidden", screen);
        screen = Host.Do("restart");
        Assert.Contains("level shown: Desert", screen);
        Assert.Contains("coins=50 gems=30 lavel=1 ", screen);

        // A second first launch, to buy the same level with gems instead: 30 - 10 = 20.
        PlayerPrefs.DeleteAll();
        Host.Load();
        screen = Host.Do("gems 1");
        Assert.Contains("level shown: Desert", screen);
        Assert.Contains("coins=100 gems=20 lavel=1 ", screen);
    }

    [Fact]
    public void ClickRefusedForLevelOrCoinsChangesNothing()
    {
        // With 0 seconds the wait loop runs no frame, so this only refreshes the rows and gives a
        // baseline screen.
        string before = Host.Do("wait 0");
        Assert.Contains("itemPrice=\"4Lvl\"", before);
        Assert.Contains("blockLvl=\"5 Lvl Required\"", before);
        Assert.Equal(before, Host.Do("buy o2"));
        // Enough coins and gems do not pass the level requirement.
        GameController controller = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        // The fields are set directly, not saved; a plain click does not reload, so they hold for
        // the two clicks below.
        controller.coins = 5000;
        controller.gems = 500;
        before = Host.Do("wait 0");
        Assert.Equal(before, Host.Do("coins 2"));
        Assert.Equal(before, Host.Do("gems 2"));
    }

    [Fact]
    public void NumbersAreAbbreviated()
    {
        Assert.Equal("0.2", AbbrevationUtility.AbbreviateNumber(0.2f));
        Assert.Equal("121", AbbrevationUtility.AbbreviateNumber(121.0001f));
        Assert.Equal("999.5", AbbrevationUtility.AbbreviateNumber(999.5f));
        Assert.Equal("1.2k", AbbrevationUtility.AbbreviateNumber(1200));
        Assert.Equal("14k", AbbrevationUtility.AbbreviateNumber(14000));
        Assert.Equal("2.5m", AbbrevationUtility.AbbreviateNumber(2500000));
        Assert.Equal("3b", AbbrevationUtility.AbbreviateNumber(3e9f));
        Assert.Equal("4t", AbbrevationUtility.AbbreviateNumber(4e12f));
        // The letters stop at "t", so 4e15 divides down only to 4000 and keeps that.
        Assert.Equal("4000t", AbbrevationUtility.AbbreviateNumber(4e15f));
    }
}
