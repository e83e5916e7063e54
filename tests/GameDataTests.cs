/*
 * Checks Game's progress rules directly, without driving the menu. Loading and then initialising
 * again keeps the loaded values. A save followed by a restart gives every saved field back and
 * leaves an unbought horse unbought. checkFoodAndMoney gives -1 when the money is short, -2 when
 * the food is short and 1 when both suffice.
 */
using UnityEngine;
using Xunit;

public class GameDataTests
{
    [Fact]
    public void SecondInitGameDataKeepsLoadedProgress()
    {
        Play.Fresh();
        PlayerPrefs.SetInt("myMoney", 4321);
        PlayerPrefs.SetInt("openStage", 7);
        Game.initGameData();
        Game.loadGame();
        // The second initGameData must not reset what loadGame read, or money would drop back from
        // 4321.
        Game.initGameData();
        Assert.Equal(4321, Game.myMoney);
        Assert.Equal(7, Game.openStage);
    }

    [Fact]
    public void SaveThenLoadGivesTheSameProgressBack()
    {
        Play.Fresh();
        Game.initGameData();
        Game.myMoney = 777;
        Game.myFood = 12;
        Game.openStage = 5;
        Game.starslevel = 1;
        Game.my2 = 3;
        Game.buyHorse[6] = 1;
        Game.horsetame[6] = 250;
        Game.mySpeed[6] = Game.mySpeed_max[6];
        Game.myStamina[6] = Game.myStamina_max[6];
        Game.saveGame();
        Play.Restart();
        Game.initGameData();
        Game.loadGame();
        Assert.Equal(777, Game.myMoney);
        Assert.Equal(12, Game.myFood);
        Assert.Equal(5, Game.openStage);
        Assert.Equal(1, Game.starslevel);
        Assert.Equal(3, Game.my2);
        Assert.Equal(1, Game.buyHorse[6]);
        Assert.Equal(250, Game.horsetame[6]);
        Assert.Equal(Game.mySpeed_max[6], Game.mySpeed[6]);
        Assert.Equal(Game.myStamina_max[6], Game.myStamina[6]);
        // Horse 5 was never bought, so loading must not mark it owned by spilling horse 6's data
        // onto it.
        Assert.Equal(0, Game.buyHorse[5]);
    }

    [Fact]
    public void CheckFoodAndMoneyAsksForTheFeeFirstThenTheFoodCharged()
    {
        Play.Fresh();
        Game.initGameData();
        // One gold below stage 0's fee gives -1, even with 100 food.
        Game.myMoney = Game.hStageD[0] - 1;
        Game.myFood = 100;
        Assert.Equal(-1, Game.checkFoodAndMoney(1));
        Game.myMoney = Game.hStageD[0];
        Assert.Equal(1, Game.checkFoodAndMoney(1));
        // With horse 2 the food needed is more than hStageF[0] + 1: that amount still gives -2,
        // while hStageF[0] + 2 passes.
        MainScene.nowHorseId = 2;
        Game.myFood = Game.hStageF[0] + 1;
        Assert.Equal(-2, Game.checkFoodAndMoney(1));
        Game.myFood = Game.hStageF[0] + 2;
        Assert.Equal(1, Game.checkFoodAndMoney(1));
    }
}
