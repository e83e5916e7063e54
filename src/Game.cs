/*
 * Runs the betting race mode of the game, and holds the tuning constants and static state that the
 * rest of the partial class shares. Because most fields are static, their values outlive any
 * single instance and are visible to every method that reads them. gambleStart calls
 * initGambleOnlyFirstTime first, which allocates the arrays and screen layout, and then
 * initGambleBeforeGame, which resets stakes and horse positions for one race; reversing that order
 * would index arrays that do not exist yet. Before a race, initHorseSpeedRelatedBeforeGamble uses
 * stakes, odds and a drawn set of race numbers to decide each horse's timing, and the pacing
 * values are kept in PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public partial class Game : MonoBehaviour
{
    /// <summary>
    /// Race time limit; initGambleBeforeGame sets it back to 300 before every betting race,
    /// whatever a previous race changed it to.
    /// </summary>
    public static int RTMAX = 300;
    public static float gameSpeed = 2;
    public static float GAME_SPEED = 3;
    public static int ctrlFid = 2; //1:操控 2：控制
    public static int RaceM = 300;
    public static string OS = "";

    //佣兵具体信息
    public static int H_MONEY_DEF = 1000;
    public static int H_FOOD_DEF = 50;
    public static int H_FOOD_TIMES = 300;
    public static int H_FOOD_TIMEDEF = 30;
    public static int MY_HORSE_MAX = 8;
    public static int openStage = 1;
    public static float H_ADD_MAX = 0.1f;
    public static float H_SPEED_BASE = 0.15f;
    public static int H_MAX = 6;
    public static int H_POWER_MAX = 36;
    public static float hMySpeedPower = 0.9f;
    public static int hStage = 1;
    public static int H_STAGE_MAX = 30;

    //状态控制
    public static int curState = 1;
    /// <summary>
    /// Values that curState is compared against; the betting flow moves through the last three.
    /// </summary>
    public static int STATE_RACE = 1;
    public static int STATE_GAMBLE = 2;
    public static int STATE_GAMBLE_RACE = 3;
    public static int STATE_GAMBLE_RESULT = 4;

    public static int price = 100;
    public static int foods = 10;
    public static string hintText = "";

    public static int BUTTON_OK = 1;
    public static int BUTTON_BACK = 2;
    public static int BUTTON_OK_BACK = 3;

    public static int STEP_1 = 1;
    public static int STEP_2 = 2;
    public static int STEP_3 = 3;
    public static int STEP_4 = 4;
    public static int STEP_5 = 5;

    public Transform horse1;
    public Transform horse2;
    public Transform horse3;
    public Transform horse4;
    public Transform horse5;
    public Transform horse6;
    public Transform horse1Man;
    public Transform jiangshi;
    public Transform tiger1;
    public Transform mybug1;
    public Transform hrchr1;
    public Transform drago1;
    public Texture2D hTexture1;
    public Texture2D hTexture2;
    public Texture2D hTexture3;
    public Texture2D hTexture4;
    public Texture2D hTexture5;
    public Texture2D hTexture6;
    public Texture2D hTexture7;
    public Material myHorseMat;
    public GUISkin guanggaoskin;
    public Transform road1;
    public Transform road2;
    public Transform startLine;
    public Transform finishLine;
    public GUISkin horse_skin;
    public GUISkin horse_skin1;
    public Texture2D barImg;
    public Texture2D hicon1Img;
    public Texture2D hicon2Img;
    public Texture2D[] power36Img;
    public Texture2D[] powerImgNum;
    public Texture2D hsImg;
    public Texture2D[] hsImg1;
    public Texture2D[] hsImg2;
    public Texture2D tdImg;
    public Texture2D foodImg;
    public Texture2D resultImg;
    public Texture2D resultImg1;
    public Texture2D[] sortImg;
    public AudioSource myAudio;
    public AudioSource bianziAudio;
    public AudioSource horseAudio;
    public AudioSource btnAudio;
    public Transform strBox;
    public Transform speedBox;
    public Transform foodBox;
    public Transform moneyBox;
    public GameObject[] mobj;
    public GameObject moneyobj;
    public Transform[] monBox;
    public Transform mushroom;
    public Transform trapBox;
    public Texture2D readyImg;
    public Texture2D oneImg;
    public Texture2D twoImg;
    public Texture2D threeImg;
    public Texture2D goImg;
    public Texture2D num1Img;
    public Texture2D num2Img;
    public Texture2D num3Img;
    public Texture2D dollerImg;
    public Texture2D mhImg;
    public Texture2D finishImg;
    public Texture2D failedImg;
    public Texture2D winsImg;
    public Texture2D rushImg;
    public Texture2D ctrlImg;
    public Texture2D pauseImg;
    public Texture2D rushImg1;
    public Texture2D ctrlImg1;
    public Texture2D winsImg1;
    public Texture2D[] fingerone;
    public Texture2D[] fingertwo;
    /// <summary>
    /// Static arrays such as this one stay null until code assigns them, so any reader must run
    /// after the matching setup.
    /// </summary>
    public static int[,] phorse;
    public static bool addfails;
    public static bool resultLogged;
    public static bool racewin;
    public GameObject flurryContainer;
    public Texture2D giftpic;

    //-------------变量声明---------------------
    public int one_road_length;
    public int target_startz;  //开始格子的z坐标
    public int roadx;	//每个道路的x差距
    public int nowd;
    public int readyTimes;
    public int level;
    public static bool isPause;
    public static bool fireup = true;
    public static int rushFid;
    public static bool isCtrlMode;
    public bool rushTouched;
    public static bool touchUDown;
    public static bool touchDDown;
    public static bool hInited;
    public static bool gInited;
    public static bool gOver;
    public static bool gStart;
    public static int getMoney;
    public static int getPts;
    public static int gTimes;
    public static int startTime;
    public static int overTimes;
    public static float times;
    public static int runTimes;
    public static bool dizzy;
    public static int dizzytime;
    public static int droptime;
    public static int dropnumber;

    /// <summary>
    /// These per-horse arrays are only declared here; none of the code shown here allocates them.
    /// </summary>
    public static int[] myhorsefood;
    public static int[] myhorsefood_def;
    public static int[] myhorsefood_max;

    public static int[] mapx;
    public static int[] mapy;
    public static int[] mapid;
    public static string[] mapname;


    public static float[] mySpeed_max;
    public static float[] myRecovery_max;
    public static float[] myStamina_max;
    public static float[] mySpeedPower_max;

    public static float[] mySpeed_def;
    public static float[] myRecovery_def;
    public static float[] myStamina_def;
    public static float[] mySpeedPower_def;

    public static int dataInited;
    public static int dataInitedtonewhorse;
    public static int dataInited3;
    public static int dataInited4;
    public static int dataInited5;



    public static int starslevel;

    public static int myPts;
    public static int myMoney;
    public static int myFood;

    public static int failstime;
    public static int my1;
    public static int my2;
    public static int my3;
    public static int my4;
    public static int my5;
    public static int my6;


    public static int myTimes; //比赛的场数
    public static int moveTimes; //当前比赛进行的时间

    public static float[] mySpeed;
    public static float[] myRecovery;
    public static float[] myStamina;
    public static float[] mySpeedPower;

    public static int[] buyHorse;
    public static string[] horsename;
    public static int[] horsenamed; //佣兵命名了没
    public static string[] horsesex;
    public static string[] horsehometown;
    public static int[] horsetame;
    public static int[] horsetame_max;
    public static int[] horsewinprice;

    public static float[] hSpeed;
    public static float[] tempSpeed;
    public static float[] hSpeedAdd;

	public static float[] hPower;
    public static float[] hStamina;
    public static float[] hRecovery;

    public static float[] hResId;

    public static int[] hTimes;	//比赛的次数
    public static int[] hLuck;	//幸运值

    public static int[] hSort;	//佣兵名次
    public static int[] hRunning;	//佣兵状态
    public static int hEnds;	//结束的马数
    public static int hMySort;	//玩家的名次
    public static Texture2D[] hTexture;
    public static Transform[] hHorse;
    public static int[] hStageM;	//佣兵中奖金额
    public static int[] hStageD;	//佣兵大奖
    public static int[] hStageG;	//佣兵进入下一关概率
    public static int[] hStageF;	//佣兵第一名概率

    public static bool hStageDataInited;
	
	
    public Texture2D imgReduce;
    public Texture2D imgAdd;
    public GameObject horseLight;
    public GUISkin hosre_skin2;
    public GUISkin hosre_skin3;

    //#######################状态2（佣兵下注以及佣兵赛马）进行初始化的数据################
    public static bool isReadyForGambleHorse;
    /// <summary>
    /// The betting setup below allocates its arrays with H_MAX entries, one slot per horse, for
    /// horses 0 to 5.
    /// </summary>
    public static int nowHorseId;
    /// <summary>
    /// Odds for each horse; a new install starts every horse at 3, and getCurBigrate counts a
    /// staked horse as a long shot only when its odds are above 3.5.
    /// </summary>
    public static float[] HORSE_RATE;
    public static int curHorse;
    /// <summary>
    /// Holds a byte per horse and is zeroed during first setup.
    /// </summary>
    public static byte[] curRateSort;
    public static float[] HORSE_RATE_TEMP;
    public static int HORSE_TOTAL_RATE;
    /// <summary>
    /// Money and food wagered on each horse; initGambleBeforeGame zeroes both before every race,
    /// and the getCurBig… helpers read them to find the favoured bet.
    /// </summary>
    public static int[] curStake;
    public static int[] curFoodStake;

    public static int curRaceTrack;
    /// <summary>
    /// Win and loss counts per horse; manualControlGamble adds them for the current horse to decide
    /// whether that horse has enough history.
    /// </summary>
    public static int[] winRace;
    public static int[] loseRace;
    public static string[] GAMBLE_STRING;
    public static string[] GAMBLE_RESULT_STRING;
    public static int[] POS_GAMBLE_X;
    public static int[] POS_GAMBLE_RESULT_X;
    public static int[] POS_GAMBLE_Y;

    /// <summary>
    /// Set once the first-time branch of initGambleOnlyFirstTime has run, so later calls skip
    /// allocation and only relink the horse transforms.
    /// </summary>
    public static bool isGambleDataInited;
    public static int winW;
    public static int winH;
    public static int WindowCenterX;
    public static int WindowCenterY;
    public static int winOffset;
    /// <summary>
    /// Window slide offsets in screen pixels, derived from DrawHelper.Scale; see
    /// initGambleOnlyFirstTime for a worked example.
    /// </summary>
    public static int MAX_WIN_OFFSET;
    public static int MIN_WIN_OFFSET;
    public static int MID_WIN_OFFSET;

    public static float BASE_SPEED;
    public static int CHECK_BASE_TIME;
    /// <summary>
    /// Per-horse pacing timers; initHorseSpeedRelatedBeforeGamble fills the base and extra times
    /// from CHECK_BASE_TIME and each horse's luck.
    /// </summary>
    public static int[] CHECK_BASE_TIME_EACH_HORSE;

    public static int[] CHECK_EXTRA_RAN_TIME;
    public static int[] CHECK_CUR_TIME;

    public static bool[] CHECK_isNeedToCheckSpeedUp;
    public static int[] CHECK_curCheckingTime;

    public static float ACCEL_BASE_SPEED;
    /// <summary>
    /// Extra acceleration per horse, scaled by luck: with luck 10 it is 0.255 × 10 / 100 = 0.0255.
    /// </summary>
    public static float[] ACCEL_EXTRA_RAN_SPEED;

    public static float[] ACCEL_CUR_SPEED;
    public static float[] ACCEL_curAccelSpeed;
    public static float ACCEL_SPEED_DOWN;

    public static bool[] IS_ACCEL_STATE;
    public static int TOTAL_LUCK_POINT;
    /// <summary>
    /// Luck per horse, set to 10 on a new install; it divides by TOTAL_LUCK_POINT (100) to scale
    /// both the extra time and the extra acceleration.
    /// </summary>
    public static int[] LUCK_EACH_HORSE;

    /// <summary>
    /// Fixed odds ladder from 1.5 to 4.0 in steps of 0.5, indexed by rank.
    /// </summary>
    public static float[] RATE_SORT;
    public static int TOTAL_RACE_LENGTH;

    public static int[] curHorseSort;
    public static int curGambleTime;

    /// <summary>
    /// Count of races played; taken modulo MAX_PLAY_TIMES (20), it gives the race's place in the
    /// current cycle.
    /// </summary>
    public static int curPlayTimes;
    public static int RAN_GAMBLE_INDEX;
    public static int MIN_LUCK_VALUE;
    public static int MAX_LUCK_VALUE;
    /// <summary>
    /// RAN_GAMBLE_INDEX (4) distinct race numbers drawn within a cycle of MAX_PLAY_TIMES;
    /// isCurGambleRaceNeedToCheck matches the current race against them.
    /// </summary>
    public static int[] curGambleIndex;
    public static int MAX_PLAY_TIMES;

    public static int horseShowPanelW;
    public static int horseShowPanelH;

    public static int isGambleDataSaved;
    public static float strBoxZ;
    public static float speedBoxZ;
    public static float foodBoxZ;
    public static float moneyBoxZ;
    public static float mushroomZ;
    public static float trapBoxZ;
    public static float camaraZ;
    public static float road1Z;
    public static float road2Z;
    public static int hintTimes;

    public static int curButtonType;
    public static int BUTTON_W;
    public static int BUTTON_H;
    public static bool isGamblePause;



    public static int curGambleWinShowStep;
    public static int STEP_0;
    public static int curGambleWinShowSpeed;
    public static bool is321Over;
    /// <summary>
    /// Starting positions of the six horses, captured once at first setup so that every later race
    /// can put the horses back on their marks.
    /// </summary>
    public static Vector3[] gamblehorseposition;
    public static Vector3[] horseposition;
    public static Vector3 horseman1position;
    public static Vector3 jiangshiposition;
    public static Vector3 tigerposition;
    public static Vector3 mybugposition;
    public static Vector3 arrowposition;
    public static int gambletimes;
    public static int biaozhi;
    public Transform arrow;

    public static Vector3 arrowposition1;
    public static Vector3 arrowoffset;
    public static float horsemanoffset;
    public Transform arrow1;
    public Texture2D num1Imgsmall;
    public Texture2D num2Imgsmall;
    public Texture2D num3Imgsmall;
    public static int unusual;
    public float curBeforeCamaraMoveLength;



    public static int lastFinalTime;

    public GameObject jiantou2;
    public GameObject jiantou3;
    public bool isPosInited;
    public bool myIsPause;
    public static bool backToMenu;
    public static int mmTemp;
    public static int ssTemp;
    public int PowerLevel = -1;
    public int indexOfImg;
    public long curCounter;
    public int indexOfImg1;
    public long curCounter2;
    public int indexOfImg2;
    public long curCounter3;
    public int indexOfImg3;
    public long curCounter4;
    public string myStr = "init";








    /// <summary>
    /// Puts the result display back to its first step with the countdown not yet finished; it is
    /// called at the start of each betting session.
    /// </summary>
    public virtual void initGambleWinShow()
    {
        is321Over = false;
        curGambleWinShowStep = STEP_0;
    }
    /// <summary>
    /// Prepares one betting race: stops and rewinds the horses, zeroes all stakes, and restores
    /// speed and timer defaults. It also returns each horse to its saved start, then reloads pacing
    /// data and the player's money, food and race count from PlayerPrefs. It needs curStake,
    /// curFoodStake, hHorse and gamblehorseposition to be allocated already, which
    /// initGambleOnlyFirstTime does.
    /// </summary>
    public virtual void initGambleBeforeGame()
    {
        jiantou2.active = true;
        isGamblePause = false;
        setAllHorseRewind();
        setAllHorsePlay(false);
        initHorseStatusBeforeGamble();
        int i;
        // Moves the highlight light to z = -300, out along the track axis, before the player
        // selects a horse.
        int z = -300;
        Vector3 pos = horseLight.transform.position;
        pos.z = z;
        horseLight.transform.position = pos;
        for (i = 0; i < H_MAX; i++)
        {
            curStake[i] = 0;
            curFoodStake[i] = 0;
        }
        RTMAX = 300;
        moveTimes = 0;
        BASE_SPEED = 0.6f;
        // Snaps the horses back to the positions captured during first setup, so the previous
        // race's finish does not carry over.
        for (i = 0; i < H_MAX; i++)
            hHorse[i].position = gamblehorseposition[i];
        loadGambleData();
        // PlayerPrefs.GetInt gives 0 for a key that was never written, so a fresh install starts
        // with no money, food or races.
        myMoney = PlayerPrefs.GetInt("myMoney");
        myFood = PlayerPrefs.GetInt("myFood");
        myTimes = PlayerPrefs.GetInt("myTimes");
    }
    /// <summary>
    /// Resets the result display, selection and betting count every time it runs. On the first call
    /// it also builds the screen layout, allocates and zeroes every per-horse betting array, and
    /// then either seeds or loads the saved pacing data. Later calls only relink hHorse to the
    /// scene's six horse transforms, because scene objects can change between loads while the
    /// static arrays stay allocated.
    /// </summary>
    public virtual void initGambleOnlyFirstTime()
    {
        initGambleWinShow();
        curHorse = 0;
        gambletimes = 0;
        PlayerPrefs.SetInt("gambletimes", gambletimes);
        // The setup branch runs while isGambleDataInited is unset.
        if (isGambleDataInited)
        {
            // The slide offset starts at its maximum, the same starting value the first-time
            // branch uses.
            winOffset = MAX_WIN_OFFSET;
            hHorse[0] = horse1;
            hHorse[1] = horse2;
            hHorse[2] = horse3;
            hHorse[3] = horse4;
            hHorse[4] = horse5;
            hHorse[5] = horse6;
        }
        else
        {
            isGambleDataInited = true;
            isGamblePause = false;
            horseShowPanelW = 500;
            horseShowPanelH = 35;
            one_road_length = 90;
            DrawHelper.init();
            winW = 600;
            winH = 590;
            // Layout depends on DrawHelper.Scale, so DrawHelper.init must run first. With Scale 1,
            // MIN is 15, MID is 45, MAX is 600 + 15 = 615, and on a 1280-pixel-wide screen
            // WindowCenterX is (1280 - 600) / 2 = 340.
            MIN_WIN_OFFSET = (int)(15 * DrawHelper.Scale);
            MID_WIN_OFFSET = MIN_WIN_OFFSET * 3;
            MAX_WIN_OFFSET = (int)(winW * DrawHelper.Scale + MIN_WIN_OFFSET);
            winOffset = MAX_WIN_OFFSET;
            WindowCenterX = (int)((DrawHelper.ScreenWidth - winW * DrawHelper.Scale) / 2);
            WindowCenterY = (int)((DrawHelper.ScreenHeight - winH * DrawHelper.Scale) / 2);
            BUTTON_W = (int)(200 * DrawHelper.Scale);
            BUTTON_H = (int)(60 * DrawHelper.Scale);
            // hHorse is allocated only when null, so an array left from an earlier scene is reused
            // and its entries are overwritten.
            if (hHorse == null)
                hHorse = new Transform[H_MAX];
            hHorse[0] = horse1;
            hHorse[1] = horse2;
            hHorse[2] = horse3;
            hHorse[3] = horse4;
            hHorse[4] = horse5;
            hHorse[5] = horse6;
            // Each horse's position at this moment becomes its permanent race start for the
            // session.
            gamblehorseposition = new Vector3[H_MAX];
            for (int i = 0; i < H_MAX; i++) //save the status
                gamblehorseposition[i] = hHorse[i].position;

            HORSE_TOTAL_RATE = 21;
            HORSE_RATE = new float[H_MAX];
            curHorse = 0;
            curRateSort = new byte[H_MAX];
            HORSE_RATE_TEMP = new float[H_MAX];
            GAMBLE_STRING = new string[4];
            GAMBLE_STRING[0] = "History";
            GAMBLE_STRING[1] = "Odds";
            GAMBLE_STRING[2] = "Stake";
            GAMBLE_STRING[3] = "My Cash";
            GAMBLE_RESULT_STRING = new string[6];
            GAMBLE_RESULT_STRING[0] = "NO.";
            GAMBLE_RESULT_STRING[1] = "Odds";
            GAMBLE_RESULT_STRING[2] = "Stack";
            GAMBLE_RESULT_STRING[3] = " + ";
            GAMBLE_RESULT_STRING[4] = " - ";
            GAMBLE_RESULT_STRING[5] = "Final Statistics:";
            curStake = new int[H_MAX];
            curFoodStake = new int[H_MAX];
            POS_GAMBLE_X = new int[7];
            POS_GAMBLE_X[0] = 25;
            POS_GAMBLE_X[1] = 130;
            POS_GAMBLE_X[2] = 260;
            POS_GAMBLE_X[3] = 415;
            POS_GAMBLE_X[4] = 510;
            POS_GAMBLE_X[5] = 35;
            POS_GAMBLE_X[6] = 200;

            POS_GAMBLE_RESULT_X = new int[4];
            POS_GAMBLE_RESULT_X[0] = 15;
            POS_GAMBLE_RESULT_X[1] = 100;
            POS_GAMBLE_RESULT_X[2] = 210;
            POS_GAMBLE_RESULT_X[3] = 280;

            POS_GAMBLE_Y = new int[4];
            POS_GAMBLE_Y[0] = 80;
            POS_GAMBLE_Y[1] = 70;
            POS_GAMBLE_Y[2] = 65;
            POS_GAMBLE_Y[3] = 50;

            winRace = new int[H_MAX];
            loseRace = new int[H_MAX];
            TOTAL_RACE_LENGTH = 500;
            BASE_SPEED = 0.6f;
            ACCEL_BASE_SPEED = 0.255f;
            CHECK_BASE_TIME = 100;
            TOTAL_LUCK_POINT = 100;
            RAN_GAMBLE_INDEX = 4;
            MIN_LUCK_VALUE = 10;
            MAX_LUCK_VALUE = 15;
            // RAN_GAMBLE_INDEX is set just above, so the index array always has 4 slots.
            curGambleIndex = new int[RAN_GAMBLE_INDEX];
            MAX_PLAY_TIMES = 20;
            ACCEL_SPEED_DOWN = 0.0007f;
            CHECK_BASE_TIME_EACH_HORSE = new int[H_MAX];
            CHECK_EXTRA_RAN_TIME = new int[H_MAX];
            CHECK_CUR_TIME = new int[H_MAX];
            CHECK_isNeedToCheckSpeedUp = new bool[H_MAX];
            CHECK_curCheckingTime = new int[H_MAX];
            ACCEL_EXTRA_RAN_SPEED = new float[H_MAX];
            ACCEL_CUR_SPEED = new float[H_MAX];
            ACCEL_curAccelSpeed = new float[H_MAX];
            LUCK_EACH_HORSE = new int[H_MAX];
            IS_ACCEL_STATE = new bool[H_MAX];
            curHorseSort = new int[H_MAX];
            RATE_SORT = new float[H_MAX];
            // Clears the pacing timers and flags; every horse starts wanting a speed-up check and
            // outside acceleration.
            for (int i = 0; i < H_MAX; i++)
            {
                CHECK_BASE_TIME_EACH_HORSE[i] = 0;
                CHECK_EXTRA_RAN_TIME[i] = 0;
                CHECK_CUR_TIME[i] = 0;
                CHECK_isNeedToCheckSpeedUp[i] = true;
                CHECK_curCheckingTime[i] = 0;
                ACCEL_EXTRA_RAN_SPEED[i] = 0;
                ACCEL_CUR_SPEED[i] = 0;
                ACCEL_curAccelSpeed[i] = 0;
                IS_ACCEL_STATE[i] = false;
                curHorseSort[i] = 0;
                curRateSort[i] = 0;
            }
            RATE_SORT[0] = 1.5f;
            RATE_SORT[1] = 2.0f;
            RATE_SORT[2] = 2.5f;
            RATE_SORT[3] = 3.0f;
            RATE_SORT[4] = 3.5f;
            RATE_SORT[5] = 4.0f;
            // A stored 0 means pacing data was never saved on this device, so defaults are seeded;
            // any other value loads the saved data.
            isGambleDataSaved = PlayerPrefs.GetInt("isGambleDataSaved");
            if (isGambleDataSaved == 0)//若不存在保存的数据（证明这个电话从来没有运行过这一段代码）
            {
                isGambleDataSaved = 1;
                PlayerPrefs.SetInt("isGambleDataSaved", isGambleDataSaved);
                curPlayTimes = 0;
                PlayerPrefs.SetInt("curPlayTimes", curPlayTimes);
                // Every horse starts with luck 10, no wins or losses, and odds of 3, and the data
                // is written back through saveGambleData.
                for (int i = 0; i < H_MAX; i++)
                {
                    LUCK_EACH_HORSE[i] = 10;
                    winRace[i] = 0;
                    loseRace[i] = 0;
                    HORSE_RATE[i] = 3;
                    saveGambleData();
                }
            }
            else
                loadGambleData();



        }
    }
    /// <summary>
    /// Entry point for the betting mode. It runs first-time setup and then per-race setup, restarts
    /// the betting counter, adjusts the odds, and saves the pacing data.
    /// </summary>
    public virtual void gambleStart()
    {
        initGambleOnlyFirstTime();
        initGambleBeforeGame();
        gambletimes = 0;
        PlayerPrefs.SetInt("gambletimes", gambletimes);
        dealWithHorseRateAfterGamble();
        saveGambleData();
    }
    /// <summary>
    /// Reads the primary mouse button or a touch and passes press and release events to the betting
    /// handlers separately.
    /// </summary>
    public virtual void gambleTouch()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Unity's mouse y grows upward from the bottom, so it is subtracted from
            // DrawHelper.ScreenHeight to give a downward-growing y like the GUI layout uses.
            gambleTouchPressed((int)Input.mousePosition.x, (int)(DrawHelper.ScreenHeight - Input.mousePosition.y));
        }
        if (Input.GetMouseButtonUp(0))
            gambleTouchReleased((int)Input.mousePosition.x, (int)(DrawHelper.ScreenHeight - Input.mousePosition.y));
    }
    /// <summary>
    /// Sets the finish line and each horse's pacing just before a betting race. Each horse's extra
    /// check time grows with luck, and it drops a whole CHECK_BASE_TIME when the rule chooses that
    /// horse.
    /// </summary>
    public virtual void initHorseSpeedRelatedBeforeGamble()//初始化在赌局之前需要初始化的数据
    {
        // New race numbers are drawn at races 0, 20, 40 and so on, at the start of each cycle of
        // MAX_PLAY_TIMES.
        if (curPlayTimes == 0 || curPlayTimes % MAX_PLAY_TIMES == 0)
        {
            getCurGambleIndex();
        }
        int i;
        // The finish line is placed at TOTAL_RACE_LENGTH (500) along z.
        float z = TOTAL_RACE_LENGTH;
        Vector3 pos = finishLine.position;
        pos.z = z;
        finishLine.position = pos;
        curBeforeCamaraMoveLength = 0;
        for (i = 0; i < H_MAX; i++)
        {
            CHECK_BASE_TIME_EACH_HORSE[i] = CHECK_BASE_TIME;
            // The first term is 0 only when manual control applies, the horse holds the largest
            // money or food stake, it is the getCurBigrate horse, and a 0 to 100 roll beats 30;
            // otherwise it is CHECK_BASE_TIME. The luck term uses integer division, so with luck
            // 10 the result is 0 + 10 = 10 or 100 + 10 = 110.
            CHECK_EXTRA_RAN_TIME[i] =
          ((manualControlGamble() && (i == getCurBigStack() && getCurBigStack() > 0 || i == getCurBigFoodStack() && getCurBigFoodStack() > 0) &&
			(i == getCurBigrate() && getRanFrom_0_100() > 30)) ? 0 : CHECK_BASE_TIME) +
                CHECK_BASE_TIME * LUCK_EACH_HORSE[i] / TOTAL_LUCK_POINT;
            ACCEL_EXTRA_RAN_SPEED[i] = ACCEL_BASE_SPEED * LUCK_EACH_HORSE[i] / TOTAL_LUCK_POINT;
            // Called last for each horse, once that horse's extra time and speed are set.
            initHorseSpeedRelatedWhileGaming(i);
        }
    }
    /// <summary>
    /// Decides whether this race is one to steer. If the selected horse has run fewer than 2 races
    /// it always returns true; otherwise the race number must be one of the drawn indices and a
    /// draw over RAN_GAMBLE_INDEX must return 0.
    /// </summary>
    public virtual bool manualControlGamble()
    {
        // Uses curHorse, the horse the player selected, not the horse being paced in the caller's
        // loop.
        int sn = winRace[curHorse] + loseRace[curHorse];
        return (sn >= 2 ? (isCurGambleRaceNeedToCheck() && getRanValue(RAN_GAMBLE_INDEX) == 0) : true);
    }

    /// <summary>
    /// True when curPlayTimes, counted within its cycle of MAX_PLAY_TIMES races, matches any of
    /// the drawn race numbers.
    /// </summary>
    public virtual bool isCurGambleRaceNeedToCheck() //若这一场是需要我们亲自控制的则返回true
    {
        for (int i = 0; i < RAN_GAMBLE_INDEX; i++)
            if (curGambleIndex[i] == curPlayTimes % MAX_PLAY_TIMES)
                return true;
        return false;
    }
    /// <summary>
    /// Fills curGambleIndex with distinct draws from getRanValue(MAX_PLAY_TIMES). A draw that
    /// matches an earlier slot is discarded and drawn again until it is unique.
    /// </summary>
    public virtual void getCurGambleIndex()
    {
        int i;
        // -1 marks a slot as not yet filled and drives the while loop below.
        for (i = 0; i < RAN_GAMBLE_INDEX; i++)
            curGambleIndex[i] = -1;
        bool canContinue = false; ;
        for (i = 0; i < RAN_GAMBLE_INDEX; i++)
        {
            while (curGambleIndex[i] == -1)
            {
                curGambleIndex[i] = (int)getRanValue(MAX_PLAY_TIMES);
                for (int j = 0; j < i; j++)
                    if (curGambleIndex[i] == curGambleIndex[j])
                        canContinue = true;
                // A duplicate sets canContinue, which resets the slot to -1 so the while loop
                // draws again; the flag is cleared for the next attempt.
                if (canContinue)
                {
                    curGambleIndex[i] = -1;
                    canContinue = false;
                }
            }
        }
    }
    /// <summary>
    /// Returns the last staked horse whose odds are above 3.5, checking money and food stakes. It
    /// returns 0 both when horse 0 qualifies and when no horse does.
    /// </summary>
    public virtual int getCurBigrate()
    {
        int index = 0;
        // Later matches overwrite earlier ones, so with long-shot stakes on horses 1 and 4 the
        // result is 4.
        for (int i = 0; i < H_MAX; i++)
            if (curStake[i] > 0 || curFoodStake[i] > 0)
                if (!(HORSE_RATE[i] <= 3.5f))
                    index = i;

        return index;
    }
    /// <summary>
    /// Returns the horse with the largest money stake, or -1 if every stake is 0. The strict
    /// comparison keeps the first of tied horses: stakes {0, 50, 50, 20, 0, 0} give 1.
    /// </summary>
    public virtual int getCurBigStack()
    {
        int maxValue = 0;
        int maxIndex = -1;
        for (int i = 0; i < H_MAX; i++)
            if (maxValue < curStake[i])
            {
                maxValue = curStake[i];
                maxIndex = i;
            }
        return maxIndex;

    }
    /// <summary>
    /// Same search as getCurBigStack over food stakes: -1 when no food was staked, and the first
    /// horse wins ties.
    /// </summary>
    public virtual int getCurBigFoodStack()
    {
        int maxValue = 0;
        int maxIndex = -1;
        for (int i = 0; i < H_MAX; i++)
            if (maxValue < curFoodStake[i])
            {
                maxValue = curFoodStake[i];
                maxIndex = i;
            }
        return maxIndex;

    }
}
