/*
 * Each fact starts from Play's fresh state, reaches a race through Race or Running, acts through
 * the host's taps, drags, keys and frames or by moving transforms, then checks statics on Game,
 * MainScene and Horse, plus what was drawn. Race writes its prefs after Play.Fresh, so they land
 * in that fact's own new prefs file before ToMap walks to the map. FinishIn fakes a finish instead
 * of running one out. The last facts call addSpeed, rushSpeed, LoadPowerImage and emHorseAI
 * directly on a running race to pin down their numbers.
 */
using System.Collections.Generic;
using System.Linq;
using EngineHost;
using UnityEngine;
using Xunit;

// The race's jobs played through run/'s scenes, then the rules they rest on.
public class RaceTests
{
    // From the title through the stable and the map into a race, with 100000 to pay the fee.
    static Game Race(int stage = 1, int starslevel = 0, int horse = 0)
    {
        Play.Fresh();
        PlayerPrefs.SetInt("openStage", stage);
        PlayerPrefs.SetInt("starslevel", starslevel);
        PlayerPrefs.SetInt("myMoney", 100000);
        PlayerPrefs.SetInt("xtime", Game.k_getTimestamp());
        // The key is one-based while horse is zero-based: horse 0 marks buyHorse1 as bought.
        PlayerPrefs.SetInt("buyHorse" + (horse + 1), 1);
        Play.ToMap();
        // Set once the map is up: stageSelect is zero-based, so stage 1 selects index 0.
        MainScene.nowHorseId = horse;
        MainScene.stageSelect = stage - 1;
        Play.Press("Race");
        Host.Frames(3);
        Assert.Equal(Scenes.Race, Host.Level);
        return Host.FindComponent<Game>();
    }

    // Past the countdown: the horses run.
    static Game Running(int stage = 1, int starslevel = 0, int horse = 0)
    {
        Game game = Race(stage, starslevel, horse);
        // The countdown shown in the first fact takes 60 + 120 + 60 = 240 frames after Race's 3,
        // so 245 frames is just past go.
        Host.Frames(245);
        Assert.True(Game.gStart);
        return game;
    }

    // The player's mount crosses the line in the given place, and the result panel comes up.
    static void FinishIn(int place)
    {
        // With place - 1 horses counted as finished, the mount becomes the place-th; moving it
        // onto RaceM at its own x makes it cross on the next frame, and the 150 frames let the
        // result panel appear.
        Game.hEnds = place - 1;
        Move(Game.hHorse[0], Game.RaceM, Game.hHorse[0].position.x);
        Host.Frame();
        Assert.Equal(place, Game.hMySort);
        Host.Frames(150);
    }

    // Keeps the analytics events sent to the container it is added to.
    class Analytics : MonoBehaviour
    {
        /// <summary>
        /// Holds each name passed to FlurryLogEvent, in order, so a fact can count the events the
        /// race sends.
        /// </summary>
        public readonly List<string> Events = new List<string>();

        public void FlurryLogEvent(string name) { Events.Add(name); }
    }

    /// <summary>
    /// Keeps y; note that z comes before x in the arguments.
    /// </summary>
    static void Move(Transform t, float z, float x) { t.position = new Vector3(x, t.position.y, z); }

    /// <summary>
    /// Puts the box on the horse's x and z so they meet on the next frame.
    /// </summary>
    static void MoveTo(Transform box, Transform horse) { Move(box, horse.position.z, horse.position.x); }

    // The digits drawn from one number strip on one row.
    static string Number(string strip, int y)
    {
        // Joins the suffixes of every draw on row y whose text is strip + "#", in drawing order:
        // "num1Img#6" gives "6".
        return string.Concat(Host.Screen.Where(d => (int)d.Rect.y == y && d.Text.StartsWith(strip + "#")).Select(d => d.Text.Substring(strip.Length + 1)));
    }

    [Fact]
    public void RaceButtonLoadsTheRaceChargesOnceAndCountsDown()
    {
        Play.Fresh();
        Play.ToMap();
        Play.Press("Race");
        Host.Frames(3);
        Game game = Host.FindComponent<Game>();
        Assert.Equal(Scenes.Race, Host.Level);
        // The fresh money of 1000 and food of 50 drop by a fee of 100 and 2.
        Assert.Equal(900, PlayerPrefs.GetInt("myMoney", 0));
        Assert.Equal(48, PlayerPrefs.GetInt("myFood", 0));
        Assert.True(Play.Shows("texture", "readyImg"));
        Host.Frames(60);
        Assert.True(Play.Shows("texture", "oneImg"));
        Host.Frames(120);
        Assert.True(Play.Shows("texture", "threeImg"));
        Assert.False(Game.gStart);
        Assert.Equal(0, game.horse2.position.z);
        Host.Frames(60);
        Assert.True(Play.Shows("texture", "goImg"));
        Assert.True(game.horse2.position.z > 0);
        Assert.True(Game.startTime > 0);
        Host.Frames(100);
        // Still 900 and 48 after 100 more frames, so the fee is taken only once.
        Assert.Equal(900, Game.myMoney);
        Assert.Equal(48, Game.myFood);
    }

    [Fact]
    public void ChosenMountRunsAsTheFirstHorseAndTheOthersAreMovedAway()
    {
        Game game = Running(horse: 3);
        // Mount 3 rides horse1 itself with texture 7; the other mounts stay parked below x -50.
        Assert.Same(game.horse1, Game.hHorse[0]);
        Assert.Same(game.hTexture7, game.myHorseMat.mainTexture);
        Assert.Equal(5.7f, game.jiangshi.position.y);
        Assert.Equal(-100, game.horse1Man.position.y);
        Assert.True(game.tiger1.position.x < -50 && game.hrchr1.position.x < -50);
        string[] mounts = { "tiger1", "mybug1", "hrchr1", "drago1" };
        for (int id = 4; id < 8; id++)
        {
            // Each Running call restarts the process state, so the loop plays four separate races.
            game = Running(horse: id);
            Assert.Equal(mounts[id - 4], Game.hHorse[0].name);
            Assert.False(game.horse1.gameObject.active);
            Assert.True(game.horse1.position.x < -50 && game.horse1Man.position.x < -50);
            Assert.True(Game.hHorse[0].position.z > 0);
            Assert.Equal(5, Game.hHorse.Skip(1).Count(h => h.position.z > 0));
        }
    }

    [Fact]
    public void KeysAndTheStripSteerTheMountWithinTheTrack()
    {
        Running();
        Host.KeyDown(KeyCode.UpArrow);
        Host.Frames(400);
        float x = Game.hHorse[0].position.x;
        // Holding Up pushes x down until it stops against the track edge near -6.4.
        Assert.InRange(x, -6.45f, -6.4f);
        Host.KeyUp(KeyCode.UpArrow);
        Host.Drag(100, 620);
        Host.Frames(100);
        Assert.True(Game.hHorse[0].position.x > x + 3);
        // A tap only steers while held: after the release x stays put.
        Host.Tap(100, 490);
        x = Game.hHorse[0].position.x;
        Host.Frames(30);
        Assert.Equal(x, Game.hHorse[0].position.x);
        Host.Drag(100, 490);
        Host.Frames(30);
        Assert.True(Game.hHorse[0].position.x < x - 0.5f);
        // A hold at y 553, between the 490 and 620 holds, leaves x unchanged.
        Host.Drag(100, 553);
        x = Game.hHorse[0].position.x;
        Host.Frames(30);
        Assert.Equal(x, Game.hHorse[0].position.x);
    }

    [Fact]
    public void WhileDizzyTheKeysSwap()
    {
        Running();
        float x = Game.hHorse[0].position.x;
        // One frame with dizzytime set is enough to turn dizzy on.
        Game.dizzytime = 500;
        Host.Frame();
        Assert.True(Game.dizzy);
        Host.KeyDown(KeyCode.UpArrow);
        Host.Frames(20);
        // Up normally lowers x, so a rise here shows the swap.
        Assert.True(Game.hHorse[0].position.x > x + 0.5f);
    }

    [Fact]
    public void RushButtonAndSpaceBoostAtACostOfThreePowerWhichRefills()
    {
        Game game = Running();
        Host.Tap(920, 600);
        // Rush spends 3 of the starting 36 power and gives a boost.
        Assert.InRange(Game.hPower[0], 33, 33.1f);
        Assert.True(Game.hSpeedAdd[0] > 0.1f);
        Host.KeyDown(KeyCode.Space);
        Assert.InRange(Game.hPower[0], 30, 30.1f);
        // 30 power shows level 10, power / 3.
        Assert.True(Play.Shows("texture", "powerImgNum10"));
        Host.Frames(400);
        Assert.InRange(Game.hPower[0], 33, 33.2f);
        Assert.Equal(0, Game.hSpeedAdd[0]);
    }

    [Fact]
    public void HudShowsTimeDistanceLeftPowerMoneyAndFood()
    {
        Running();
        // Moving startTime back 75 makes the clock read 0115, one minute fifteen.
        Game.startTime -= 75;
        Move(Game.hHorse[0], 120.5f, -5);
        Host.Frame();
        Assert.Equal("0115", Number("num2Img", 26));
        Assert.Equal("179", Number("num3Img", 59));
        // Money 99900 and food 48 share row 28, so their digits join into one string.
        Assert.Equal("9990048", Number("num1Img", 28));
        Assert.True(Play.Shows("texture", "powerImgNum12"));
    }

    [Fact]
    public void PowerSpeedFoodAndMoneyBoxesWorkWhereTheMountMeetsThem()
    {
        Game game = Running();
        Transform mount = Game.hHorse[0];
        Game.hPower[0] = 10;
        MoveTo(game.strBox, mount);
        Host.Frame();
        // A power box refills to H_POWER_MAX and is then parked at z -100.
        Assert.Equal(Game.H_POWER_MAX, Game.hPower[0]);
        Assert.Equal(-100, game.strBox.position.z);
        MoveTo(game.speedBox, mount);
        Host.Frame();
        Assert.Equal(Game.H_ADD_MAX * 2, Game.hSpeedAdd[0]);
        MoveTo(game.foodBox, mount);
        Host.Frame();
        Assert.Equal(48 + 3, Game.myFood);
        MoveTo(game.moneyBox, mount);
        Host.Frame();
        Assert.Equal(99900 + 100, Game.myMoney);
        // A money box met by a rival is parked without paying the player.
        MoveTo(game.moneyBox, game.horse4);
        Host.Frame();
        Assert.Equal(-100, game.moneyBox.position.z);
        Assert.Equal(100000, Game.myMoney);
    }

    [Fact]
    public void OnPandoraTheTrapSlowsForAWhileAndTheMushroomDizzies()
    {
        // Stage 16 on starslevel 1 is the Pandora race that places trap and mushroom.
        Game game = Running(stage: 16, starslevel: 1);
        Transform mount = Game.hHorse[0];
        float speed = Game.hSpeed[0];
        MoveTo(game.trapBox, mount);
        Host.Frames(2);
        // The trap takes 0.1 off the speed and it stays off after 492 frames, coming back by frame
        // 502.
        Assert.Equal(speed - 0.1f, Game.hSpeed[0], 5);
        Host.Frames(490);
        Assert.Equal(speed - 0.1f, Game.hSpeed[0], 5);
        Host.Frames(10);
        Assert.Equal(speed, Game.hSpeed[0]);
        MoveTo(game.mushroom, mount);
        Host.Frames(490);
        Assert.True(Game.dizzy);
        Host.Frames(20);
        // The mushroom's dizziness lasts between 490 and 510 frames.
        Assert.False(Game.dizzy);
    }

    [Fact]
    public void ARaceLeftWhileDizzyAndSlowedStartsTheNextOneClear()
    {
        Game game = Running(stage: 16, starslevel: 1);
        MoveTo(game.trapBox, Game.hHorse[0]);
        MoveTo(game.mushroom, Game.hHorse[0]);
        Host.Frame();
        Assert.True(Game.dizzy && Horse.isDropping);
        // Pause at (920,155), then Quit, then Race again, all within one process, so only the
        // game's own reset can clear the statics.
        Host.Tap(920, 155);
        Play.Press(MainScene.Texts[117]);
        Host.Frames(100);
        Play.Press("Race");
        Host.Frames(250);
        Assert.False(Game.dizzy || Horse.isDropping);
        float x = Game.hHorse[0].position.x;
        Host.KeyDown(KeyCode.DownArrow);
        Host.Frames(40);
        // Down raising x shows the keys are no longer swapped.
        Assert.True(Game.hHorse[0].position.x > x + 0.5f);
    }

    [Fact]
    public void BoxesRePlaceAheadAsTheRaceGoesOnAndEarthParksTrapAndMushroom()
    {
        Game game = Running();
        Move(Game.hHorse[0], 60.5f, -5);
        Host.Frame();
        foreach (Transform box in new[] { game.strBox, game.speedBox, game.moneyBox })
        {
            // At mount z 60.5 each box lands 35 to 95 ahead, inside x -6 to 5.
            Assert.InRange(box.position.z, 95.5f, 155.5f);
            Assert.InRange(box.position.x, -6, 5);
        }
        // On stage 1 the trap and mushroom stay parked.
        Assert.Equal(-100, game.trapBox.position.z);
        Assert.Equal(-100, game.mushroom.position.x);
        game = Running(stage: 16, starslevel: 1);
        Move(Game.hHorse[0], 60.5f, -5);
        Host.Frame();
        Assert.InRange(game.trapBox.position.z, 95.5f, 155.5f);
        Assert.InRange(game.mushroom.position.z, 95.5f, 155.5f);
    }

    [Fact]
    public void RivalsBoostOnTheirOwnAndEveryHorseFinishesOnce()
    {
        Running();
        float rivalBoost = 0;
        // Runs until all H_MAX horses finish, with 20000 frames as a stop.
        for (int f = 0; f < 20000 && Game.hEnds < Game.H_MAX; f++)
        {
            Host.Frame();
            rivalBoost = System.Math.Max(rivalBoost, Game.hSpeedAdd.Skip(1).Max());
        }
        // A rival's boost above H_ADD_MAX shows rivals boost without the player.
        Assert.True(rivalBoost > Game.H_ADD_MAX);
        // Places are a permutation of 1 to 6, so no horse is placed twice; hRunning all 0 means
        // every horse stopped.
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, Game.hSort.OrderBy(p => p));
        Assert.All(Game.hRunning, r => Assert.Equal(0, r));
        Host.Frames(100);
        // Still H_MAX after 100 more frames, so no finish is counted twice.
        Assert.Equal(Game.H_MAX, Game.hEnds);
    }

    [Fact]
    public void FinishPlacesEarnTheStagePrizeWholeHalfOrAThird()
    {
        // Stage 1's prize of 600, then half and a third; fourth gets nothing.
        int[] prize = { 600, 300, 200, 0 };
        for (int place = 1; place <= 4; place++)
        {
            Running();
            // One below the maximum, so a podium place shows as the tame reaching horsetame_max.
            Game.horsetame[0] = Game.horsetame_max[0] - 1;
            FinishIn(place);
            Assert.Equal(99900 + prize[place - 1], Game.myMoney);
            // Points are 3, 2 and 1 for the podium; my2 counts second places.
            Assert.Equal(place <= 3 ? 4 - place : 0, Game.myPts);
            Assert.Equal(Game.horsetame_max[0] - (place <= 3 ? 0 : 1), Game.horsetame[0]);
            Assert.Equal(place <= 3 ? 2 : 1, Game.openStage);
            Assert.Equal(place == 2 ? 1 : 0, Game.my2);
            Assert.Equal(Game.myMoney, PlayerPrefs.GetInt("myMoney", 0));
        }
    }

    [Fact]
    public void OnlyTheNewestOpenStageUnlocksTheNextAndPandoraOnlyOnceEarthIsDone()
    {
        Running(stage: 3);
        // hStage 2 while openStage is 3: the win leaves openStage at 3.
        Game.hStage = 2;
        FinishIn(1);
        Assert.Equal(3, Game.openStage);
        Running(stage: 16, starslevel: 1);
        // Forcing openStage to 15 on a Pandora race keeps it at 15 even after a win.
        Game.openStage = 15;
        Game.hStage = 15;
        FinishIn(1);
        Assert.Equal(15, Game.openStage);
        Running(stage: 16, starslevel: 1);
        // Left at 16 from Race, a second place on Pandora unlocks 17 and saves it.
        FinishIn(2);
        Assert.Equal(17, PlayerPrefs.GetInt("openStage", 0));
    }

    [Fact]
    public void ResultPanelShowsThePlaceAndWinningsAndNextGoesToTheNextStageOnTheMap()
    {
        Game game = Running();
        Analytics analytics = game.flurryContainer.AddComponent<Analytics>();
        FinishIn(1);
        // Exactly one event with this name is recorded for the win.
        Assert.Single(analytics.Events, "win in stage1 in iphone");
        // The place image is zero-based: first place draws sortImg0.
        Assert.True(Play.Shows("texture", "sortImg0"));
        Assert.Contains(Host.Screen, d => d.Text == "num1Img#6");
        Play.Press(MainScene.Texts[119]);
        Host.Frames(3);
        Assert.Equal(Scenes.Menu, Host.Level);
        Assert.Equal(MainScene.ST_STAGE, MainScene.state);
        // The next stage is index 1 on the map, with its name shown.
        Assert.Equal(1, MainScene.stageSelect);
        Assert.True(Play.Shows("label", Game.mapname[1]));
    }

    [Fact]
    public void AgainPaysAgainAndRerunsTheStage()
    {
        Game game = Running();
        FinishIn(4);
        Play.Press(MainScene.Texts[120]);
        // After fourth place on 99900 with no prize, another fee of 100 leaves 99800, and the
        // mount is back at z 0.
        Assert.Equal(99800, Game.myMoney);
        Assert.Equal(0, Game.hHorse[0].position.z);
        Assert.False(Game.gOver);
        Host.Frames(245);
        Assert.True(Game.gStart);
        Assert.True(game.horse3.position.z > 0);
    }

    [Fact]
    public void AgainWithoutTheFoodSendsThePlayerToTheFoodWindow()
    {
        Running();
        FinishIn(4);
        // One food is below the fee of 2, so Again goes to window 18 instead of racing.
        Game.myFood = 1;
        Play.Press(MainScene.Texts[120]);
        Host.Frames(2);
        Assert.Equal(Scenes.Menu, Host.Level);
        Assert.Equal(18, MainScene.windowId);
        Assert.True(MainScene.showWindow);
    }

    [Fact]
    public void QuitReturnsToTheMap()
    {
        Running();
        FinishIn(5);
        Play.Press(MainScene.Texts[117]);
        Host.Frames(2);
        Assert.Equal(Scenes.Menu, Host.Level);
        Assert.Equal(MainScene.ST_STAGE, MainScene.state);
    }

    [Fact]
    public void AfterThreeLossesOnTheFirstStagesTheGiftOfferShows()
    {
        Race();
        // The count is set in both the static and the prefs, so the sixth place makes 3 either
        // way.
        Game.failstime = 2;
        PlayerPrefs.SetInt("failstime", 2);
        Host.Frames(245);
        FinishIn(6);
        Assert.Equal(3, PlayerPrefs.GetInt("failstime", 0));
        Play.Press(MainScene.Texts[121]);
        Host.Frames(2);
        Assert.Equal(Scenes.Menu, Host.Level);
        // The button under Texts[121] opens window 25.
        Assert.Equal(25, MainScene.windowId);
    }

    [Fact]
    public void PauseStopsTheRaceAndResumeGoesOn()
    {
        Running();
        Host.Tap(920, 155);
        Assert.True(Play.Shows("label", MainScene.Texts[116]));
        float z = Game.hHorse[0].position.z;
        Host.Frames(50);
        // z is frozen for 50 frames while paused.
        Assert.Equal(z, Game.hHorse[0].position.z);
        Play.Press(MainScene.Texts[118]);
        Host.Frames(5);
        Assert.True(Game.hHorse[0].position.z > z);
    }

    [Fact]
    public void PauseQuitReturnsToTheMenu()
    {
        Running();
        Host.Tap(920, 155);
        Play.Press(MainScene.Texts[117]);
        Host.Frames(2);
        Assert.Equal(Scenes.Menu, Host.Level);
    }

    [Fact]
    public void FreeRunHorseRunsSteersCollectsCoinsAndTheRoadLeapfrogs()
    {
        Play.Fresh(Scenes.FreeRun);
        Host.Frames(2);
        GamePDL run = Host.FindComponent<GamePDL>();
        GameObject coin = GamePDL.obj[0];
        // Putting the mount 0.5 before the coin collects it on the next frame; Unity's equality
        // then reports the destroyed coin as null.
        Move(run.horse1, coin.transform.position.z - 0.5f, coin.transform.position.x);
        Host.Frame();
        Assert.True(coin == null);
        Assert.Equal(100, Game.myMoney);
        Assert.True(Play.Shows("label", "My Money: 100"));
        float x = run.horse1.position.x;
        Host.KeyDown(KeyCode.DownArrow);
        Host.Frames(10);
        Assert.True(run.horse1.position.x > x);
        Host.KeyUp(KeyCode.DownArrow);
        Move(run.horse1, 129.5f, 0);
        Host.Frames(10);
        // The road pieces leapfrog by 180: at z 129.5 road2 moves to 180, at 309.5 road1 moves to
        // 360.
        Assert.Equal(180, run.road2.position.z);
        Move(run.horse1, 309.5f, 0);
        Host.Frames(10);
        Assert.Equal(360, run.road1.position.z);
        Assert.True(Play.Shows("label", "dizzytime: 0"));
    }

    [Fact]
    public void AddSpeedNeedsThreePowerAndRivalBoostsGrowWithTheStage()
    {
        Game game = Running();
        Game.hPower[0] = 2.9f;
        Game.hSpeedAdd[0] = 0;
        game.addSpeed(0);
        // Below 3 power, addSpeed does nothing; at 3 it spends everything for hMySpeedPower.
        Assert.Equal(0, Game.hSpeedAdd[0]);
        Game.hPower[0] = 3;
        game.addSpeed(0);
        Assert.Equal(Game.hMySpeedPower, Game.hSpeedAdd[0]);
        Assert.Equal(0, Game.hPower[0]);
        Game.hSpeed[1] = 0.3f;
        // Rival boost is 0.1 + speed / a divisor picked by starslevel and stage: with speed 0.3
        // and divisor 4.8 that is 0.1625.
        float[] expected = { 0.1f + 0.3f / 4.8f, 0.1f + 0.3f / 2f, 0.1f + 0.3f / 4f, 0.1f + 0.3f / 3f, 0.1f + 0.3f / 2.6f };
        int[,] cases = { { 0, 1 }, { 0, 17 }, { 1, 11 }, { 1, 20 }, { 1, 23 } };
        for (int i = 0; i < expected.Length; i++)
        {
            Game.starslevel = cases[i, 0];
            Game.hStage = cases[i, 1];
            Game.hPower[1] = 36;
            game.addSpeed(1);
            Assert.Equal(expected[i], Game.hSpeedAdd[1], 5);
            // Each rival boost costs 3 of the 36 power.
            Assert.Equal(33, Game.hPower[1]);
        }
    }

    [Fact]
    public void RushDoesNothingWhilePausedOrAfterTheFinish()
    {
        Game game = Running();
        Game.isPause = true;
        game.rushSpeed();
        // While paused or after the finish rush keeps the power at 36; otherwise it spends 3.
        Assert.Equal(36, Game.hPower[0]);
        Game.isPause = false;
        Game.gOver = true;
        game.rushSpeed();
        Assert.Equal(36, Game.hPower[0]);
        Game.gOver = false;
        game.rushSpeed();
        Assert.Equal(33, Game.hPower[0]);
    }

    [Fact]
    public void LoadPowerImageMapsPowerToLevelsOfThreeAndLoadsAMissingLevel()
    {
        Game game = Running();
        float[] power = { 36, 35.9f, 20, 2.9f };
        // The level is power / 3 rounded down: 35.9 gives 11 and 2.9 gives 0.
        int[] level = { 12, 11, 6, 0 };
        for (int i = 0; i < power.Length; i++)
        {
            Game.hPower[0] = power[i];
            game.LoadPowerImage();
            Assert.Equal(level[i], game.PowerLevel);
        }
        game.powerImgNum[9] = null;
        Game.hPower[0] = 27;
        game.LoadPowerImage();
        // The missing slot 9 is loaded again, for 27 power, from GUI/p9 and GUI/Power27.
        Assert.Equal("GUI/p9", game.powerImgNum[9].name);
        Assert.Equal("GUI/Power27", game.power36Img[9].name);
    }

    [Fact]
    public void RivalsBoostOnlyBelowTheirThresholdAndNotAfterTheFinish()
    {
        Game game = Running();
        Game.hSpeedAdd = new float[Game.H_MAX];
        // With every boost cleared, 500 AI calls boost each rival at least once.
        for (int i = 0; i < 500; i++) game.emHorseAI();
        Assert.True(Game.hSpeedAdd.Skip(1).All(a => a > 0));
        for (int k = 1; k < Game.H_MAX; k++) Game.hSpeedAdd[k] = 1;
        float power = Game.hPower[1];
        for (int i = 0; i < 500; i++) game.emHorseAI();
        // With each boost at 1, a rival spends no power.
        Assert.Equal(power, Game.hPower[1]);
        Game.hSpeedAdd = new float[Game.H_MAX];
        Game.gOver = true;
        for (int i = 0; i < 500; i++) game.emHorseAI();
        // After the finish no horse boosts at all.
        Assert.True(Game.hSpeedAdd.All(a => a == 0));
    }
}
