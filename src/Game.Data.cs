using UnityEngine;
using System;

public partial class Game : MonoBehaviour
{
    /// <summary>
    /// Fills the stage and horse tables and the player's starting progress. Its body runs once per
    /// process: initRaceStart calls it again after loadGame, and a second run would wipe that
    /// progress.
    /// </summary>
    public static void initGameData()
    {
        if (dataInited == 1) return;
        dataInited = 1;
        hStageM = new int[H_STAGE_MAX];
        hStageD = new int[H_STAGE_MAX];
        hStageG = new int[H_STAGE_MAX];
        hStageF = new int[H_STAGE_MAX];
        mapid = new int[H_STAGE_MAX];
        // Stages 1-15 sit on the earth map and 16-30 on the Pandora map, four points a row.
        mapx = new int[] { 0, 90, 180, 270, 270, 180, 90, 0, 0, 90, 180, 270, 270, 180, 90,
                           0, 90, 180, 270, 270, 180, 90, 0, 0, 90, 180, 270, 270, 180, 90 };
        mapy = new int[] { 180, 180, 180, 180, 270, 270, 270, 270, 360, 360, 360, 360, 450, 450, 450,
                           170, 170, 170, 170, 260, 260, 260, 260, 350, 350, 350, 350, 530, 530, 530 };
        mapname = new string[] { "Green Meadow", "Old Farm", "River Bank", "Pine Forest", "Sand Dunes",
                                 "Red Canyon", "Salt Flats", "Rice Fields", "Great Wall", "Snow Pass",
                                 "Jungle Trail", "Volcano Rim", "Ice Lake", "Desert Oasis", "Summit Road",
                                 "Floating Rocks", "Glow Woods", "Crystal Bay", "Giant Roots", "Sky Bridge",
                                 "Mist Valley", "Blue Marsh", "Thunder Plain", "Spore Fields", "Stone Arch",
                                 "Fire Falls", "Moon Lake", "Shadow Pass", "Star Ridge", "Soul Tree" };
        for (int i = 0; i < H_STAGE_MAX; i++)
        {
            hStageM[i] = 300 + 20 * i;
            hStageD[i] = 100 * (i + 1);
            hStageG[i] = 600 + 300 * i;
            hStageF[i] = 2 + i / 5;
            mapid[i] = 1;
        }
        mySpeed = new float[MY_HORSE_MAX];
        mySpeed_def = new float[MY_HORSE_MAX];
        mySpeed_max = new float[MY_HORSE_MAX];
        mySpeedPower = new float[MY_HORSE_MAX];
        mySpeedPower_def = new float[MY_HORSE_MAX];
        mySpeedPower_max = new float[MY_HORSE_MAX];
        myRecovery = new float[MY_HORSE_MAX];
        myRecovery_def = new float[MY_HORSE_MAX];
        myRecovery_max = new float[MY_HORSE_MAX];
        myStamina = new float[MY_HORSE_MAX];
        myStamina_def = new float[MY_HORSE_MAX];
        myStamina_max = new float[MY_HORSE_MAX];
        horsetame = new int[MY_HORSE_MAX];
        horsetame_max = new int[MY_HORSE_MAX];
        horsewinprice = new int[MY_HORSE_MAX];
        myhorsefood = new int[MY_HORSE_MAX];
        buyHorse = new int[MY_HORSE_MAX];
        for (int i = 0; i < MY_HORSE_MAX; i++)
        {
            // Defaults and spans are short sums of powers of two, so each purchase's tenth of the
            // span adds up exactly in float and ten purchases land on the max.
            mySpeed_def[i] = 0.15625f + 0.03125f * i;
            mySpeed_max[i] = mySpeed_def[i] + 0.1171875f;
            mySpeedPower_def[i] = 0.125f + 0.0078125f * i;
            mySpeedPower_max[i] = mySpeedPower_def[i] + 0.078125f;
            myRecovery_def[i] = 0.0078125f + 0.0009765625f * i;
            myRecovery_max[i] = myRecovery_def[i] + 0.009765625f;
            // Stamina is how fast a rush wears off, so its max lies below its default.
            myStamina_def[i] = 0.001220703125f - 0.0000457763671875f * i;
            myStamina_max[i] = myStamina_def[i] - 0.000457763671875f;
            mySpeed[i] = mySpeed_def[i];
            mySpeedPower[i] = mySpeedPower_def[i];
            myRecovery[i] = myRecovery_def[i];
            myStamina[i] = myStamina_def[i];
            horsetame_max[i] = 1000 + 300 * i;
        }
        buyHorse[0] = 1;
        myMoney = H_MONEY_DEF;
        myFood = H_FOOD_DEF;
        openStage = 1;
    }

    /// <summary>
    /// Reads the saved progress; a missing key keeps the value in memory.
    /// </summary>
    public static void loadGame()
    {
        myMoney = PlayerPrefs.GetInt("myMoney", myMoney);
        myFood = PlayerPrefs.GetInt("myFood", myFood);
        myTimes = PlayerPrefs.GetInt("myTimes", myTimes);
        starslevel = PlayerPrefs.GetInt("starslevel", starslevel);
        failstime = PlayerPrefs.GetInt("failstime", failstime);
        openStage = PlayerPrefs.GetInt("openStage", openStage);
        myPts = PlayerPrefs.GetInt("myPts", myPts);
        my1 = PlayerPrefs.GetInt("my1", my1);
        my2 = PlayerPrefs.GetInt("my2", my2);
        my3 = PlayerPrefs.GetInt("my3", my3);
        for (int i = 0; i < MY_HORSE_MAX; i++)
        {
            string horse = "my" + (i + 1) + "horse";
            if (i > 0) buyHorse[i] = PlayerPrefs.GetInt("buyHorse" + (i + 1), buyHorse[i]);
            horsetame[i] = PlayerPrefs.GetInt(horse + "tame", horsetame[i]);
            myhorsefood[i] = PlayerPrefs.GetInt(horse + "food", myhorsefood[i]);
            horsewinprice[i] = PlayerPrefs.GetInt(horse + "winprice", horsewinprice[i]);
            mySpeed[i] = PlayerPrefs.GetFloat(horse + "speed", mySpeed[i]);
            mySpeedPower[i] = PlayerPrefs.GetFloat(horse + "speedpower", mySpeedPower[i]);
            myRecovery[i] = PlayerPrefs.GetFloat(horse + "recovery", myRecovery[i]);
            myStamina[i] = PlayerPrefs.GetFloat(horse + "stamina", myStamina[i]);
        }
    }

    public static void saveGame()
    {
        PlayerPrefs.SetInt("myMoney", myMoney);
        PlayerPrefs.SetInt("myFood", myFood);
        PlayerPrefs.SetInt("myTimes", myTimes);
        PlayerPrefs.SetInt("starslevel", starslevel);
        PlayerPrefs.SetInt("failstime", failstime);
        PlayerPrefs.SetInt("openStage", openStage);
        PlayerPrefs.SetInt("myPts", myPts);
        PlayerPrefs.SetInt("my1", my1);
        PlayerPrefs.SetInt("my2", my2);
        PlayerPrefs.SetInt("my3", my3);
        for (int i = 0; i < MY_HORSE_MAX; i++)
        {
            string horse = "my" + (i + 1) + "horse";
            if (i > 0) PlayerPrefs.SetInt("buyHorse" + (i + 1), buyHorse[i]);
            PlayerPrefs.SetInt(horse + "tame", horsetame[i]);
            PlayerPrefs.SetInt(horse + "food", myhorsefood[i]);
            PlayerPrefs.SetInt(horse + "winprice", horsewinprice[i]);
            PlayerPrefs.SetFloat(horse + "speed", mySpeed[i]);
            PlayerPrefs.SetFloat(horse + "speedpower", mySpeedPower[i]);
            PlayerPrefs.SetFloat(horse + "recovery", myRecovery[i]);
            PlayerPrefs.SetFloat(horse + "stamina", myStamina[i]);
        }
    }

    /// <summary>
    /// Whole seconds of the wall clock.
    /// </summary>
    public static int k_getTimestamp()
    {
        return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    /// <summary>
    /// The race scene's start, and the restart that runStage calls. The start positions that the
    /// result's Again button restores are recorded once, before the mount is chosen.
    /// </summary>
    public virtual void Start()
    {
        DrawHelper.init();
        if (!isPosInited)
        {
            isPosInited = true;
            horseposition = new Vector3[] { horse1.position, horse2.position, horse3.position, horse4.position, horse5.position, horse6.position };
            horseman1position = horse1Man.position;
            jiangshiposition = jiangshi.position;
            tigerposition = tiger1.position;
            mybugposition = mybug1.position;
            arrowposition1 = arrow1.position;
            horsemanoffset = horse1Man.position.z - horse1.position.z;
        }
        moveTimes = 0;
        overTimes = 0;
        initRaceStart(hStage);
    }

    public virtual void buttonAudio()
    {
        if (btnAudio != null) btnAudio.Play();
    }

    public virtual int getRanValue(int n)
    {
        return UnityEngine.Random.Range(0, n);
    }

    public virtual int getRanFrom_0_100()
    {
        return UnityEngine.Random.Range(0, 101);
    }

    public virtual void saveGambleData()
    {
        PlayerPrefs.SetInt("curPlayTimes", curPlayTimes);
        for (int i = 0; i < H_MAX; i++)
        {
            PlayerPrefs.SetInt("LUCK_EACH_HORSE" + i, LUCK_EACH_HORSE[i]);
            PlayerPrefs.SetInt("winRace" + i, winRace[i]);
            PlayerPrefs.SetInt("loseRace" + i, loseRace[i]);
            PlayerPrefs.SetFloat("HORSE_RATE" + i, HORSE_RATE[i]);
        }
    }

    public virtual void loadGambleData()
    {
        curPlayTimes = PlayerPrefs.GetInt("curPlayTimes", curPlayTimes);
        for (int i = 0; i < H_MAX; i++)
        {
            LUCK_EACH_HORSE[i] = PlayerPrefs.GetInt("LUCK_EACH_HORSE" + i, LUCK_EACH_HORSE[i]);
            winRace[i] = PlayerPrefs.GetInt("winRace" + i, winRace[i]);
            loseRace[i] = PlayerPrefs.GetInt("loseRace" + i, loseRace[i]);
            HORSE_RATE[i] = PlayerPrefs.GetFloat("HORSE_RATE" + i, HORSE_RATE[i]);
        }
    }

    /// <summary>
    /// Clears the running speed-up state of horse i; the timings its caller has just set stay.
    /// </summary>
    public virtual void initHorseSpeedRelatedWhileGaming(int i)
    {
        CHECK_CUR_TIME[i] = 0;
        CHECK_isNeedToCheckSpeedUp[i] = true;
        CHECK_curCheckingTime[i] = 0;
        ACCEL_CUR_SPEED[i] = 0;
        ACCEL_curAccelSpeed[i] = 0;
    }

    public virtual void gambleUpdate()
    {
        gambleTouch();
    }

    public virtual void gambleOnGUI()
    {
        // The betting mode has no way in: nothing sets curState to a gamble state.
    }

    public virtual void gambleTouchPressed(int dx, int dy)
    {
        // The betting mode has no way in: nothing sets curState to a gamble state.
    }

    public virtual void gambleTouchReleased(int dx, int dy)
    {
        // The betting mode has no way in: nothing sets curState to a gamble state.
    }

    public virtual void initHorseStatusBeforeGamble()
    {
        // The betting mode has no way in: nothing sets curState to a gamble state.
    }

    public virtual void dealWithHorseRateAfterGamble()
    {
        // The betting mode has no way in: nothing sets curState to a gamble state.
    }
}
