/*
 * Each test starts from Play.Fresh, sets saved values through PlayerPrefs before the scene reads
 * them, and then drives the scene with taps, key presses and frames. It checks the outcome in
 * MainScene's static state, in Game's fields, in the saved values, and in what was drawn. A fresh
 * save holds 1000 gold and 50 food, as the assertions below bear out. Taps are made at fixed
 * 960x640 screen points.
 */
using System.Linq;
using EngineHost;
using UnityEngine;
using Xunit;

// The menu's jobs played through run/'s menu scene at 960x640, then the rules they rest on.
public class MenuTests
{
    /// <summary>
    /// -1 means the key is absent, so a wiped save reads as -1 rather than 0.
    /// </summary>
    static int Money { get { return PlayerPrefs.GetInt("myMoney", -1); } }

    // The centre of a stage's point on its map.
    static void TapStage(int i)
    {
        // Stage points are map coordinates scaled by 0.7236 from a screen origin at x 440, with y
        // 49 for stages 0 to 14 and y 51 from stage 15. For example, mapx 100 lands at x 440 + 72
        // = 512.
        Host.Tap((int)(440 + 0.7236f * Game.mapx[i]), (int)((i < 15 ? 49 : 51) + 0.7236f * Game.mapy[i]));
        Host.Frames(2);
    }

    static void Window(int id)
    {
        Assert.True(MainScene.showWindow, "no window open");
        Assert.Equal(id, MainScene.windowId);
    }

    [Fact]
    public void TitleEscapeQuitsAndDeleteWipesTheSavedProgress()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("myMoney", 5000);
        // Two frames let the title screen come up before the keys are read.
        Host.Frames(2);
        Host.KeyDown(KeyCode.Delete);
        Assert.Equal(-1, Money);
        Assert.False(Host.QuitRequested);
        Host.KeyDown(KeyCode.Escape);
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void StableArrowsCycleTheHorsesAndShowOnlyThatHorsesPanel()
    {
        Play.Fresh();
        Play.ToStable();
        // The left arrow at (50, 155) wraps from horse 0 round to horse 7, and only the chosen
        // horse's panel stays active.
        Host.Tap(50, 155);
        Assert.Equal(7, MainScene.nowHorseId);
        Assert.True(Host.Find("horsePanel7").active);
        Assert.False(Host.Find("horsePanel0").active);
        // Two taps on the right arrow step 7 to 0 to 1. Horse 1 is untamed, so its tame label
        // reads 0 over its max.
        Host.Tap(290, 155);
        Host.Tap(290, 155);
        Host.Frames(1);
        Assert.Equal(1, MainScene.nowHorseId);
        Assert.True(Host.Find("horsePanel1").active);
        Assert.False(Host.Find("horsePanel7").active);
        Assert.True(Play.Shows("label", "0/" + Game.horsetame_max[1]));
        // The row tap opens a window, and while it is open the arrow tap must not change the
        // horse.
        Host.Tap(300, 265);
        Host.Tap(290, 155);
        Assert.Equal(1, MainScene.nowHorseId);
    }

    [Fact]
    public void StableBackReturnsToTheTitle()
    {
        Play.Fresh();
        Play.ToStable();
        Play.Press("Back");
        Host.Frames(60);
        Assert.Equal(MainScene.ST_MAIN, MainScene.state);
        Assert.NotNull(Play.Find("texture", "GUI/titlebig"));
    }

    [Fact]
    public void StableStartGoesToTheMapOfTheStarsLevel()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("starslevel", 1);
        // With starslevel 1, reaching the map opens the Pandora map on stage 16, not Earth.
        PlayerPrefs.SetInt("openStage", 17);
        Play.ToMap();
        Assert.Equal(MainScene.ST_STAGEPDL, MainScene.state);
        Assert.True(Play.Shows("label", Game.mapname[16]));
    }

    [Fact]
    public void StableStartWithAHorseNotOwnedOpensItsOffer()
    {
        Play.Fresh();
        Play.ToStable();
        Host.Tap(290, 155);
        Host.Frames(1);
        // Horse 1 is not owned, so Start opens its offer (window 7) and stays in the stable state.
        Play.Press("Start");
        Window(7);
        Assert.Equal(MainScene.ST_HORSE, MainScene.state);
    }

    [Fact]
    public void EachPlusRowOpensItsUpgradeWindowWithItsPrice()
    {
        Play.Fresh();
        Play.ToStable();
        // Screen y of the four stat rows, in window order: speed power, speed, recovery and
        // stamina.
        int[] rows = { 265, 316, 365, 412 };
        for (int id = 0; id < 4; id++)
        {
            Host.Tap(300, rows[id]);
            Window(id);
            Assert.NotNull(Play.Find("button", "Buy for 1000 gold"));
            Play.Press("Back");
        }
    }

    [Fact]
    public void UpgradeBuyRaisesTheStatATenthTakesThePriceAndSaves()
    {
        Play.Fresh();
        Play.ToStable();
        // One purchase adds a tenth of the gap between default and max. It spends horse 0's whole
        // 1000-gold price and is saved under the key for horse 0, which ends in 1.
        float step = (Game.mySpeedPower_max[0] - Game.mySpeedPower_def[0]) / 10f;
        Host.Tap(300, 265);
        Play.Press("Buy for 1000 gold");
        Assert.Equal(Game.mySpeedPower_def[0] + step, Game.mySpeedPower[0], 5);
        Assert.Equal(0, Money);
        Assert.Equal(Game.mySpeedPower[0], PlayerPrefs.GetFloat("my1horsespeedpower", 0));
    }

    [Fact]
    public void StaminaUpgradeLowersStaminaTowardItsMax()
    {
        Play.Fresh();
        Play.ToStable();
        Host.Tap(300, 412);
        Window(3);
        Play.Press("Buy for 1000 gold");
        // Stamina's max lies below its default, so each purchase takes a tenth of the gap off
        // rather than adding it.
        Assert.Equal(Game.myStamina_def[0] - (Game.myStamina_def[0] - Game.myStamina_max[0]) / 10f, Game.myStamina[0], 6);
    }

    [Fact]
    public void TenUpgradesFromTheDefaultTrainTenPercentEachAndReachTheMax()
    {
        int[] rows = { 265, 316, 365, 412 };
        foreach (int horse in new[] { 0, 7 })
        {
            Play.Fresh();
            PlayerPrefs.SetInt("myMoney", 1000000);
            // Saved horse keys count from 1, so buyHorse8 owns horse 7, and its price is (7 + 1) *
            // 1000 = 8000 gold.
            PlayerPrefs.SetInt("buyHorse8", 1);
            Play.ToStable();
            if (horse == 7) Host.Tap(50, 155);
            MainScene scene = Host.FindComponent<MainScene>();
            for (int id = 0; id < 4; id++)
            {
                for (int n = 1; n <= 10; n++)
                {
                    Host.Tap(300, rows[id]);
                    Window(id);
                    Play.Press("Buy for " + (horse + 1) * 1000 + " gold");
                    Play.Press("Back");
                    // Each purchase raises the row's rate by 10, so after ten it reads 100.
                    Assert.Equal(n * 10, new[] { scene.a1rate, scene.a2rate, scene.a3rate, scene.a4rate }[id]);
                }
                float[] stat = { Game.mySpeedPower[horse], Game.mySpeed[horse], Game.myRecovery[horse], Game.myStamina[horse] };
                float[] max = { Game.mySpeedPower_max[horse], Game.mySpeed_max[horse], Game.myRecovery_max[horse], Game.myStamina_max[horse] };
                // Exact equality: ten tenths must land on the max with no float drift.
                Assert.Equal(max[id], stat[id]);
                Host.Tap(300, rows[id]);
                // An eleventh tap on a full row opens window 16 instead of the offer.
                Window(16);
                Play.Press("Back");
            }
        }
    }

    [Fact]
    public void UpgradeWithoutTheMoneyOpensTheCashShop()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("myMoney", 999);
        Play.ToStable();
        Host.Tap(300, 316);
        // 999 is one below the price, so the cash shop (window 4) opens and neither stat nor money
        // changes.
        Play.Press("Buy for 1000 gold");
        Window(4);
        Assert.Equal(Game.mySpeed_def[0], Game.mySpeed[0]);
        Assert.Equal(999, Game.myMoney);
    }

    [Fact]
    public void FullStatOpens16AndAHorseNotOwnedOpens9()
    {
        Play.Fresh();
        Play.ToStable();
        Game.myRecovery[0] = Game.myRecovery_max[0];
        Host.Tap(300, 365);
        Window(16);
        Play.Press("Back");
        Host.Tap(290, 155);
        // Horse 1 is not owned, so its row opens window 9 rather than an upgrade.
        Host.Tap(300, 365);
        Window(9);
    }

    [Fact]
    public void CashPackGoesToBillingAndComesBackUnpaid()
    {
        Play.Fresh();
        Play.ToStable();
        Host.Tap(906, 285);
        Window(6);
        Play.Press("10000 gold");
        // The billing stub answers status 3 (unpaid), which the scene reads a frame later. That
        // opens window 14 with Texts[205], and the gold stays at 1000.
        Host.Frames(2);
        Window(14);
        Assert.True(Play.Shows("window", MainScene.Texts[205]));
        Assert.Equal(1000, Game.myMoney);
    }

    [Fact]
    public void APaidPurchaseAddsWhatWasBought()
    {
        Play.Fresh();
        Play.ToStable();
        Host.Tap(906, 350);
        Play.Press("360 food");
        // Status 2 is taken as paid: the 360 food is added to the fresh 50, saved, and the window
        // closes.
        MainScene.purchaseStatus = 2;
        Host.Frames(2);
        Assert.Equal(50 + 360, Game.myFood);
        Assert.Equal(50 + 360, PlayerPrefs.GetInt("myFood", 0));
        Assert.False(MainScene.showWindow);
    }

    [Fact]
    public void FoodForGoldTradesOrOpensTheCashShop()
    {
        Play.Fresh();
        Play.ToStable();
        Host.Tap(906, 350);
        Window(5);
        Assert.NotNull(Play.Find("button", "4500 food"));
        // 500 gold buys 5 food: money goes 1000 to 500, and food goes 50 to 55 and is saved.
        Play.Press("5 food for 500 gold");
        Assert.Equal(500, Game.myMoney);
        Assert.Equal(55, Game.myFood);
        Assert.Equal(55, PlayerPrefs.GetInt("myFood", 0));
        // One gold short of the trade opens the cash shop and leaves food at 55.
        Game.myMoney = 499;
        Host.Frames(1);
        Play.Press("5 food for 500 gold");
        Window(4);
        Assert.Equal(55, Game.myFood);
    }

    [Fact]
    public void OfferGoldButtonBuysTheHorse()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("myMoney", 60000);
        Play.ToStable();
        // Two right taps reach horse 2. Its gold price is 60000 - 10000 = 50000, and ownership is
        // saved as buyHorse3.
        Host.Tap(290, 155);
        Host.Tap(290, 155);
        Host.Frames(1);
        Play.Press("Unlock");
        Window(8);
        Play.Press("goldnewb");
        Assert.False(MainScene.showWindow);
        Assert.Equal(1, PlayerPrefs.GetInt("buyHorse3", 0));
        Assert.Equal(10000, Money);
    }

    [Fact]
    public void OfferWithoutTheMoneyOpensTheCashShopAndRealMoneyComesBackUnpaid()
    {
        Play.Fresh();
        Play.ToStable();
        Host.Tap(50, 155);
        Host.Frames(1);
        Play.Press("Unlock");
        // Horse 7 with only 1000 gold opens offer window 27. Its gold button then opens the cash
        // shop, and its real-money button goes to billing and returns unpaid.
        Window(27);
        Play.Press("goldnewb");
        Window(4);
        Play.Press("Back");
        Play.Press("Unlock");
        Play.Press("dollarnewb");
        Host.Frames(2);
        Window(14);
        Assert.Equal(0, Game.buyHorse[7]);
        // None of these steps may log an error, for example a SendMessage that finds no receiver.
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void OfferCloseButtonClosesIt()
    {
        Play.Fresh();
        Play.ToStable();
        Host.Tap(290, 155);
        Host.Frames(1);
        Play.Press("Unlock");
        Play.Press("close");
        Assert.False(MainScene.showWindow);
    }

    [Fact]
    public void FullTameAndGiftGoToBillingUnpaidAndFullTameOfAHorseNotOwnedOpens9()
    {
        Play.Fresh();
        Play.ToStable();
        // The button at (906, 405) opens window 22. Its Texts[154] choice goes to billing and
        // returns unpaid (window 14). The one at (483, 457) opens window 25, and its buyconsume
        // button does the same.
        Host.Tap(906, 405);
        Window(22);
        Play.Press(MainScene.Texts[154]);
        Host.Frames(2);
        Window(14);
        Play.Press("Back");
        Host.Tap(483, 457);
        Window(25);
        Play.Press("buyconsume");
        Host.Frames(2);
        Window(14);
        Play.Press("Back");
        Host.Tap(290, 155);
        Host.Tap(906, 405);
        // For horse 1, which is not owned, full tame opens window 9 without reaching billing, and
        // neither tame nor gold changes.
        Play.Press(MainScene.Texts[154]);
        Window(9);
        Assert.Equal(0, Game.horsetame[0]);
        Assert.Equal(1000, Game.myMoney);
    }

    [Fact]
    public void EarthMapSelectsOpenStagesAndHintsAtLockedOnes()
    {
        Play.Fresh();
        // openStage 3 leaves stage 3 locked. Tapping it keeps stage 0 selected and shows the
        // Texts[108] hint.
        PlayerPrefs.SetInt("openStage", 3);
        Play.ToMap();
        TapStage(0);
        Assert.Equal(0, MainScene.stageSelect);
        Assert.True(Play.Shows("label", Game.mapname[0]));
        Assert.True(Play.Shows("label", "300 m/2 food"));
        Assert.True(Play.Shows("label", "100 gold"));
        Assert.True(Play.Shows("label", "600 gold"));
        TapStage(3);
        Assert.Equal(0, MainScene.stageSelect);
        Assert.True(Play.Shows("box", MainScene.Texts[108]));
    }

    [Fact]
    public void EarthStarLeadsToPandoraOnlyOnceStage16IsOpen()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("openStage", 15);
        Play.ToMap();
        // The Earth map's star at (515, 110) gives only the hint while openStage is 15. At 16 it
        // moves to Pandora on stage 15 and saves starslevel 1.
        Host.Tap(515, 110);
        Assert.True(Play.Shows("box", MainScene.Texts[108]));
        Host.Frames(80);
        Assert.Equal(MainScene.ST_STAGE, MainScene.state);
        Game.openStage = 16;
        Host.Tap(515, 110);
        Host.Frames(80);
        Assert.Equal(MainScene.ST_STAGEPDL, MainScene.state);
        Assert.Equal(15, MainScene.stageSelect);
        Assert.Equal(1, PlayerPrefs.GetInt("starslevel", 0));
    }

    [Fact]
    public void MapBackReturnsToTheStable()
    {
        Play.Fresh();
        Play.ToMap();
        Play.Press("Back");
        // Eighty frames cover the screen change before the state is read.
        Host.Frames(80);
        Assert.Equal(MainScene.ST_HORSE, MainScene.state);
        Assert.True(Host.Find("horsePanel0").active);
    }

    [Fact]
    public void RaceButtonWithoutTheFoodOrTheFeeOpensTheFoodOrCashShop()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("myFood", 1);
        // xtime set to now stops any food coming back while away. One food is too little to race,
        // so window 18 opens and no level loads.
        PlayerPrefs.SetInt("xtime", Game.k_getTimestamp());
        Play.ToMap();
        Play.Press("Race");
        Host.Frames(3);
        Window(18);
        Assert.Equal(0, Host.Level);
        Play.Press("Back");
        Game.myFood = 50;
        // With food restored, 99 gold is below the fee, so the cash shop opens instead.
        Game.myMoney = 99;
        Play.Press("Race");
        Host.Frames(3);
        Window(4);
        Assert.Equal(0, Host.Level);
    }

    [Fact]
    public void PandoraMapSelectsItsStagesAndItsStarGoesBackToEarth()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("starslevel", 1);
        // openStage 18 leaves stage 19 locked. The Pandora star at (460, 375) returns to Earth on
        // stage 14 and saves starslevel 0.
        PlayerPrefs.SetInt("openStage", 18);
        Play.ToMap();
        TapStage(16);
        Assert.Equal(16, MainScene.stageSelect);
        Assert.True(Play.Shows("label", Game.mapname[16]));
        TapStage(19);
        Assert.Equal(16, MainScene.stageSelect);
        Assert.True(Play.Shows("box", MainScene.Texts[108]));
        Host.Tap(460, 375);
        Host.Frames(80);
        Assert.Equal(MainScene.ST_STAGE, MainScene.state);
        Assert.Equal(14, MainScene.stageSelect);
        Assert.Equal(0, PlayerPrefs.GetInt("starslevel", 1));
    }

    [Fact]
    public void FirstStartOnANewDayAddsTheBonusAndOpensWindow13()
    {
        Play.Fresh();
        // A saved date of yesterday counts as a new day, so the first start adds 200 gold (300 to
        // 500) and 10 food (20 to 30), then opens window 13.
        PlayerPrefs.SetString("Date", System.DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));
        PlayerPrefs.SetInt("myMoney", 300);
        PlayerPrefs.SetInt("myFood", 20);
        PlayerPrefs.SetInt("xtime", Game.k_getTimestamp());
        Play.ToStable();
        Assert.Equal(500, Game.myMoney);
        Assert.Equal(30, Game.myFood);
        Window(13);
    }

    [Fact]
    public void FoodComesBackWhileAwayAndDuringPlay()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("myFood", 40);
        // Two full food periods plus ten seconds away give back two food (40 to 42), not three.
        PlayerPrefs.SetInt("xtime", Game.k_getTimestamp() - 2 * Game.H_FOOD_TIMES - 10);
        Play.ToStable();
        Assert.Equal(42, Game.myFood);
        Window(13);
        Host.Frames(10 * 60);
        Assert.InRange(Game.H_FOOD_TIMEDEF, 15, 25);
        // After ten seconds, at the stub's sixty frames a second, the countdown is drawn as
        // numImg2 digit cells. Joined, those cells must read H_FOOD_TIMEDEF.
        Assert.Equal(Game.H_FOOD_TIMEDEF.ToString(), string.Concat(Host.Screen.Where(d => d.Text.StartsWith("numImg2#")).Select(d => d.Text.Substring(8))));
        Host.Frames(20 * 60);
        // Twenty more seconds outlast a countdown of at most 25, so one food is added during play
        // and saved.
        Assert.Equal(43, Game.myFood);
        Assert.Equal(43, PlayerPrefs.GetInt("myFood", 0));
    }

    [Fact]
    public void ProgressSurvivesARestart()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("myMoney", 20000);
        Play.ToStable();
        Host.Tap(300, 316);
        Play.Press("Buy for 1000 gold");
        Play.Press("Back");
        Host.Tap(290, 155);
        Host.Frames(1);
        Play.Press("Unlock");
        Play.Press("goldnewb");
        float speed = Game.mySpeed[0];
        Play.Restart();
        Play.ToStable();
        // 20000 - 1000 for the speed upgrade - 10000 for horse 1 leaves 9000, and this must be
        // read back after the restart.
        Assert.Equal(9000, Game.myMoney);
        Assert.Equal(1, Game.buyHorse[1]);
        Assert.Equal(speed, Game.mySpeed[0]);
    }
}
