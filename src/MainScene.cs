/*
 * Holds shared state for the main menu scene and gets it ready when the scene starts. Start loads
 * the text table, loads the stage, resets the intro offsets, sets up game data and the save, then
 * picks the stage selected on first entry. On the first Start of a process it also updates a
 * launch counter in PlayerPrefs and sends start events to the analytics object. Most fields are
 * static, so they keep their values when the scene reloads, and other parts of this partial class
 * and other classes read them.
 */
using UnityEngine;

[System.Serializable]
public partial class MainScene : MonoBehaviour
{
    /// <summary>
    /// Horizontal positions for four horses. The fourth value falls between the first two rather
    /// than after the third. Unity does not serialize static fields, so HideInInspector has no
    /// effect on any static field here.
    /// </summary>
    [HideInInspector]public static int horse1x = 60;
    [HideInInspector]public static int horse2x = 380;
    [HideInInspector]public static int horse3x = 680;
    [HideInInspector]public static int horse4x = 180;

    /// <summary>
    /// Starting Y offsets copied into the counters below. Start resets only mainTimes and
    /// mainTimes1 to MAIN_INIT_Y, so horseTimes and stageTimes keep whatever value they last had.
    /// </summary>
    [HideInInspector]public static int MAIN_INIT_Y = -400;
    [HideInInspector]public static int HORSE_INIT_Y = -560;
    [HideInInspector]public static int STAGE_INIT_Y = -500;

    [HideInInspector]public static int mainTimes = MAIN_INIT_Y;
    [HideInInspector]public static int mainTimes1 = MAIN_INIT_Y;
    [HideInInspector]public static int horseTimes = HORSE_INIT_Y;
    [HideInInspector]public static int stageTimes = STAGE_INIT_Y;

    /// <summary>
    /// Action codes stored in stateAction. SA_IN has no initializer, so it is 0, the value Start
    /// gives stateAction.
    /// </summary>
    [HideInInspector]public static int SA_OUT = 1;
    [HideInInspector]public static int SA_BET = 2;
    [HideInInspector]public static int SA_BACK = 3;

    /// <summary>
    /// State codes. ST_MAIN has no initializer and is therefore 0.
    /// </summary>
    [HideInInspector]public static int ST_HORSE = 1;
    [HideInInspector]public static int ST_STAGE = 2;
    [HideInInspector]public static int ST_STABLE = 3;
    [HideInInspector]public static int ST_STAGEPDL = 4;

    /// <summary>
    /// Window modes. WM_BACK defaults to 0, and windowMode starts as WM_BACKBUY.
    /// </summary>
    [HideInInspector]public static int WM_YESNO = 1;
    [HideInInspector]public static int WM_BACKBUY = 2;
    [HideInInspector]public static int WM_OK = 3;
    [HideInInspector]public static int WM_DECLARE = 4;
    [HideInInspector]public static int windowMode = WM_BACKBUY;

    [HideInInspector]public static int windowHeight = 500;
    [HideInInspector]public static int windowWidth = 400;
	[HideInInspector]public static string hintText = "";

	[HideInInspector]public static bool showpress = true;
	[HideInInspector]public static string infostr = "";
	[HideInInspector]public static bool isfristgomenu = true;

    //主界面图片
    public Texture2D mainBgImg;
    public Texture2D titleImg;

	/// <summary>
	/// Textures, skins and render targets assigned in the inspector, since public instance fields
	/// of a MonoBehaviour are serialized.
	/// </summary>
	public Texture2D horsebgImg;
	public Texture2D chainImg;
	public Texture2D dlgImg;
	public Texture2D infoImg;
	public Texture2D addImg;
	public Texture2D winsImg;
	public Texture2D numImg;
	public Texture2D numImg2;
	public Texture2D info2Img;
	public Texture2D starImg;
	public Texture2D prevImg;
	public Texture2D nextImg;
	public Texture2D mapImg;
	public Texture2D mainImg;
	public Texture2D titleBigImg;
	public Texture2D stageInfoImg;
	public Texture2D pointImg;
	public Texture2D flagImg;
	public Texture2D dollerImg;
	public Texture2D foodImg;
	public Texture2D[] iImg;

	public GUISkin horse_skin;
	public GUISkin hosre_skin1;
	public GUISkin hosre_skin2;
	public GUISkin hosre_skin3;
	public RenderTexture[] horseRender;
	
	public Texture2D indiImg;
	public Texture2D gcxImg;
	public Texture2D gcImg;
	public Texture2D freexImg;
	public Texture2D freeImg;
	public static string curName = "";

	public Texture2D facebookImg;
	public Texture2D facebookImg1;
	public Texture2D twitterImg;
	public Texture2D twitterImg1;
	public Texture2D mailImg;
	public Texture2D mailImg1;

	public Texture2D bianzi;
	public Texture2D locked;
	public Texture2D modeselect;

	public Texture2D biggift;
	public Texture2D bigxgift;

	public Texture2D gift1;
	public Texture2D gift2;
	public Texture2D gift3;
	public Texture2D gift4;
	public Texture2D gift5;
	public Texture2D giftpic;
	public Texture2D close;
	public Texture2D goldnewb;
	public Texture2D dollarnewb;
	public Texture2D buyconsume;
	
	public Texture2D numImgsmall1;
	public Texture2D numImgsmall2;
	public Texture2D[] start;
	public Texture2D[] about;
	public Texture2D[] moregames;
	public Texture2D property;
	public Texture2D[] flashlight;
	public Texture2D star1;
	public Texture2D star2;
	public Texture2D trackline;

	public AudioSource btnAudio;

	public Texture2D spanishhorse;
	public Texture2D germanhorse;
	public Texture2D zombiehorse;
	public Texture2D liger;
	public Texture2D eyeworm;

	public Texture2D horse7;
	public Texture2D horse8;
	/// <summary>
	/// Purchase identifiers in groups: items and horses, cash, gold, food, one more item, then
	/// "reg". Both this array and IAPID have 20 entries, so index i in one matches index i in the
	/// other. For example, index 8 "buy10000cash" pairs with 1.
	/// </summary>
	private static readonly string[] BUYITEM = {
		"com.tordavia.horse.giftpackage",
		"buyspanishhorse1plus",
		"buygermanhorse1plus",
		"com.tordavia.horse.zombiehorse",
		"com.tordavia.horse.liger",
		"com.tordavia.horse.eyeworm",
		"com.tordavia.horse.unicorn",
		"com.tordavia.horse.dinosaur",
		
		"buy10000cash",
		"buy36000cash",
		"buy90000cash",
		"buy200000cash",
		
		"buy450000gold",
		
		"buy100food",
		"buy360food",
		"buy900food",
		"buy2000food",
		"buy4500food",
		
		"com.tordavia.horse.fulltame",
		
		"reg",
	};

	/// <summary>
	/// Numeric ids in the same order as BUYITEM; entry 19 pairs "reg" with 100.
	/// </summary>
	private static readonly int[] IAPID = {
		12, 13, 14, 15, 16, 17, 18, 19,
		
		1, 2, 3, 4,
		
		5,
		
		6, 7, 8, 9, 10,
		
		11,
		
		100,
	};

	public static bool buytimes = false;
	public static bool buytime2 = false;
	public static bool buytime3 = false;
	public static bool buytime4 = false;
	public static bool buytime5 = false;
	public static bool buytime6 = false;
	public static bool buytime7 = false;
	public static bool buytime8 = false;
	public static bool buytimegift = false;
	public static bool flurrygold = false;
	public static bool flurryfood = false;
	public static bool flurryh2 = false;
	public static bool flurryh3 = false;
	public static bool flurryh4 = false;
	public static bool flurryh5 = false;
	public static bool flurryh6 = false;
	public static bool flurryh7 = false;
	public static bool flurryh8 = false;
	public static bool flurrygift = false;
	public static GameObject flurryContainer1;
	public static bool stopdrawgift = false;
	public static bool airshiptouched = false;
	public Texture2D PdlImage;
	public Texture2D unstagepoint;
	[HideInInspector]public static int stageSelect = 0;
	
	/// <summary>
	/// The static id is shared across classes and reloads, while nowHorseId1 is a per-instance
	/// serialized value.
	/// </summary>
	[HideInInspector]public static int nowHorseId = 0;	//当前选择的horseID
	public int nowHorseId1 = 0;
	[HideInInspector]public static int startTimes = 0;
	[HideInInspector]public static int indiTimes = 0;
	
	/// <summary>
	/// No initializer, so these start at 0 or false until other code assigns them.
	/// </summary>
	[HideInInspector]public static int state;
	[HideInInspector]public static int stateAction;
	[HideInInspector]public static int stateGo;
	[HideInInspector]public static int SA_IN;
	[HideInInspector]public static int ST_MAIN;
	[HideInInspector]public static bool showWindow;
	[HideInInspector]public static int windowId;
	[HideInInspector]public static int WM_BACK;

	[HideInInspector]public static int todayGetFood = 0;
	[HideInInspector]public static int checkTimes = 0;

	[HideInInspector]public static int hintTimes = 0;
	[HideInInspector]public static int dispOffY;
	
	[HideInInspector]public static int runs = 0;

	[HideInInspector]public static bool touched = false;
	[HideInInspector]public static bool freeTouched = false;
	[HideInInspector]public static bool gcTouched = false;

	[HideInInspector]public static bool gcTouched1 = false;
	[HideInInspector]public static bool gcTouched2 = false;
	[HideInInspector]public static bool gcTouched3 = false;


	[HideInInspector]public static bool gifttouched = false;
	[HideInInspector]public static bool starttouched = false;
	[HideInInspector]public static bool abouttouched = false;
	[HideInInspector]public static bool moregamestouched = false;
	[HideInInspector]public static bool bettouched = false;
	[HideInInspector]public static bool racetouched = false;

	[HideInInspector]public static int presstimes = 0;

	public GameObject GameCenter;
	public GameObject IAP;

	public float AnimOffset1;
	public float AnimOffset2;
	public float AnimOffset3;

	public float a1rate;
	public float a2rate;
	public float a3rate;
	public float a4rate;
	public int dafenTime;
	public static bool isnewopen = false;
	[HideInInspector]
	public static bool isIndi;
	public GameObject flurryContainer;

	//游戏中更改马名的窗口X Y W H
	public static 	float changeNameX;
	public static 	float changeNameY;
	public static	float changeNameW;
	public static	float changeNameH;
	
	public static object isChangeNameStart;
	
	//主界面出场
    public int indexOfImg = 0;
    public long curCounter = 0;
    //choose one 
    public int indexOfImg2 = 0;
    public long curCounter2 = 0;
    //剧情图片显示完成
    public int indexOfImg1 = 0;
    public long curCounter1 = 0;
	public Texture2D unicorn;
	public Texture2D dinosaur;
	
	/// <summary>
	/// Static, so it stays set across scene reloads; the three instance flags below start false
	/// again on each new instance.
	/// </summary>
	public static bool isMainStageLoaded = false;
	public bool isHorseStageLoaded = false;
	public bool isearthstageloaded = false;
	public bool ispdlstageloaded = false;
	public static string[] Texts;
	public TextAsset ta;
	
	public static AndroidJavaClass AndroidSender;
	public static bool isSending = false;

	public static string smsStr;
	public static int purchaseStatus;
	public static int isReg;
	
	
	public virtual void Start()
	{		
		checkDateReward();	
		isReg = PlayerPrefs.GetInt("REG",0);

		isReg = 1;

		// Splits only on '\n', so a file with CRLF endings leaves a trailing '\r' on each entry.
		// Every entry is then logged as a warning.
		Texts = ta.text.Split('\n');	
		for(int i = 0;i< Texts.Length;i++)
		{
			Debug.LogWarning(Texts[i]);
		}
		
		// A value of -1 lets the platform use its default frame rate.
		Application.targetFrameRate = -1;
        
		mainstageload();
		
		// The race state is set before the counters are reset and before game data is initialized
		// and loaded.
		Game.curState = Game.STATE_RACE;
        print("Start load");

		Game.hintTimes = 0;
		
		MainScene.mainTimes = MainScene.MAIN_INIT_Y;
		MainScene.mainTimes1 = MainScene.MAIN_INIT_Y;
		MainScene.stateAction = 0;
		
		DrawHelper.init();
		Game.initGameData();
		Game.loadGame();

		// runs is static, so it counts Start calls for the whole process, and the stage choice
		// below runs only when runs is 1.
		runs++;
        
		if(Game.starslevel == 0)
		{
			// With stars level 0 the selection is openStage-1, capped at 14. For example,
			// openStage 20 gives 14 and openStage 5 gives 4.
			if(runs == 1){ if(Game.openStage-1 > 14) stageSelect = 14; else stageSelect = Game.openStage-1; }
		}
		else if(Game.starslevel == 1 && runs == 1)
		{
			// With stars level 1 the selection is at least 15. For example, openStage 20 gives 19
			// and openStage 10 gives 15.
			if(Game.openStage-1 > 14) stageSelect = Game.openStage-1; else stageSelect = 15;
		}

		// isnewopen is set true at the end of Start and is static, so this block runs on the first
		// Start of a process only.
		if(isnewopen == false)
		{
			// Reads 0 when the key is absent. When the incremented count reaches 3 and "isdafened"
			// is not 1, the count goes back to 0 before it is saved; for example, stored 2 becomes
			// 3 and then 0. If "isdafened" is 1, the count keeps growing.
			dafenTime = PlayerPrefs.GetInt("dafenTime");
			dafenTime++;
			if(dafenTime >=3 && PlayerPrefs.GetInt("isdafened") != 1)
			{
				dafenTime = 0;
			}
			
			PlayerPrefs.SetInt("dafenTime",dafenTime);
			// Screen widths above 960 send session key "1" and the iPad event, and all others send
			// "2". SendMessage needs a receiver method on flurryContainer, or Unity logs an error.
			if(DrawHelper.ScreenWidth > 960)
			{
				flurryContainer.SendMessage("StartFlurry1","1");
				flurryContainer.SendMessage("FlurryLogEvent","Start in ipad");
			}
			else
			{
				flurryContainer.SendMessage("StartFlurry2","2");
				flurryContainer.SendMessage("FlurryLogEvent","Start in iphone");
			}
		}
		// Screens taller than 640 get a 30-pixel vertical offset. Otherwise dispOffY keeps its
		// previous static value, which is 0 at first.
		if(DrawHelper.ScreenHeight > 640)
		{
			dispOffY = 30;
		}
		isnewopen = true;
	}
	
	/// <summary>
	/// Plays the click sound if a source is assigned. Setting playOnAwake after Play affects only
	/// later activations of the source, not this playback.
	/// </summary>
	public virtual void buttonAudio()
	{
		if(btnAudio!=null)
		{
			btnAudio.Play();
			btnAudio.playOnAwake = true;
		}
		else{
			print("Audio is null!");
		}
	}
	bool isShowReg = false;
	/// <summary>
	/// Font references assigned in the inspector, like the textures above.
	/// </summary>
	public Font fontBig;
	public Font fontSmall;

	public bool showSent = false;

}
