/*
 * Runs a single-horse endless run. Each frame, Update pins the camera object to horse1, pushes
 * horse1 forward along z and leapfrogs two road pieces ahead of it. It also re-scatters a mushroom
 * and a trap in front of the horse. Steering comes either from the arrow keys in myHorseAI or from
 * touchMoved and touchReleased, and both paths share ctrlState and the up and down flags. The
 * droptime and dizzytime timers are static, so any script can start them, while dropSpeed and
 * dizzychange count them down by one per frame.
 */
using UnityEngine;

[System.Serializable]
public class GamePDL
	:
	MonoBehaviour
{
    public Transform horse1;
    [System.NonSerialized]
    public static bool touchUDown = false;
    [System.NonSerialized]
    public static int[] hRunning = null;
    [System.NonSerialized]
    public static int rushFid = 0;
    public int Mycash = 0;
    public Transform road1 = null;
    public Transform road2 = null;
    [System.NonSerialized]
    public static Transform[] moneyBox = null;
    public Transform mushroom = null;
    public Transform trapBox = null;
    [System.NonSerialized]
    public static GameObject[] obj = null;
    public GameObject moneyPrefab = null;
    [System.NonSerialized]
    public static Transform[] hHorse = null;
    [System.NonSerialized]
    public static int H_MAX = 6;
    public int one_road_length;
    public int target_startz;
    public int roadx = 0;
    public int nowd = 0;
    public int readyTimes = 0;
    [System.NonSerialized]
    public static float camaraZ = 0;
    [System.NonSerialized]
    public static float road1Z = 0;
    [System.NonSerialized]
    public static int droptime = 0;
    [System.NonSerialized]
    public static int dizzytime = 0;
    public GameObject horseLight = null;
    [System.NonSerialized]
    public static Vector3[] horseposition = null;
    public Texture2D main;
    public bool gOver = false;
    public bool dizzy = false;
    public float curBeforeCamaraMoveLength = 0;
    public bool touchDDown;
    public bool isCtrlMode;
    [System.NonSerialized]
    public static int ctrlState = 2;
    public bool rushTouched;
    [System.NonSerialized]
    public static int RTMAX = 300;
    [System.NonSerialized]
    public static float gameSpeed = 2;
    [System.NonSerialized]
    public static float GAME_SPEED = 2;

    /// <summary>
    /// Swallows the first stretch of movement before the object moves. With z = 4 per call, the
    /// first three calls only raise curBeforeCamaraMoveLength to 4, 8 and 12, and from the fourth
    /// call on each call adds 4 to the position's z.
    /// </summary>
    public virtual void  moveTheCamara(float z)
	{
		if (curBeforeCamaraMoveLength < 10)
		{
			curBeforeCamaraMoveLength += z;
		}
		else
		{
			Vector3 v = gameObject.transform.position;
            v.z += z;
            gameObject.transform.position = v;
		}
	}

    public virtual void  Start()
	{
		int count = Random.Range(50, 60);
		moneyBox = new Transform[count];
		int slots = 30;
		obj = new GameObject[count];
		horseposition = new Vector3[H_MAX];
		horseposition[0] = horse1.position;
		// The path load works only in the editor; a player build keeps the prefab the scene gives.
		if (moneyPrefab == null)
			moneyPrefab = (GameObject) Resources.LoadAssetAtPath("Assets/Object/Other/money.mb", typeof(GameObject));
		int j = 0;
		int i;
		float ztmp = 0;
		for (i = 0; i < moneyBox.Length; i++)
		{
			// The first 30 coins get rows 20 units apart, starting 20 ahead of the horse. After
			// that ztmp keeps its last value, horse z + 600, so every extra coin lands between 630
			// and 640 ahead.
			if (j < slots)
			{
				ztmp = (horse1.position.z + 20) + (j * 20);
			}
			obj[i] = (GameObject) GameObject.Instantiate(moneyPrefab, new Vector3(Random.Range(-6, 6), 0.8067284f, Random.Range(ztmp + 30, ztmp + 40)), Quaternion.identity);
			j++;
			moneyBox[i] = obj[i].transform;
			moneyBox[i].localScale = new Vector3(1.447899f, 1.447899f, 1.447899f);
		}
		// One running flag for the single horse; myHorseAI only steers while it is 1.
		hRunning = new int[1];
		hRunning[0] = 1;
		DrawHelper.init();
	}

	public virtual void OnGUI()
	{
		GUI.Label(new Rect(20 * DrawHelper.Scale, 35 * DrawHelper.Scale, 300 * DrawHelper.Scale, 36), "My Money: " + Game.myMoney);
		GUI.Label(new Rect(20 * DrawHelper.Scale, 75 * DrawHelper.Scale, 300 * DrawHelper.Scale, 36), "wo z: " + this.gameObject.transform.position.z);
		GUI.Label(new Rect(20 * DrawHelper.Scale, 115 * DrawHelper.Scale, 300 * DrawHelper.Scale, 36), "wo x: " + this.gameObject.transform.position.x);
		GUI.Label(new Rect(20 * DrawHelper.Scale, 155 * DrawHelper.Scale, 300 * DrawHelper.Scale, 36), "droptime: " + droptime);
		GUI.Label(new Rect(20 * DrawHelper.Scale, 195 * DrawHelper.Scale, 300 * DrawHelper.Scale, 36), "dizzytime: " + dizzytime);
	}

    public virtual void initRoad()
	{
		Vector3 v = road1.position;
        v.z = 180;
        road1.position = v;
	}

	public virtual void initGame()
	{
		// Only the first three characters of the OS string are compared. Desktop platforms run at
		// speed 1 with RTMAX 600, and all others use GAME_SPEED with RTMAX 300.
		string os = SystemInfo.operatingSystem.Substring(0, 3);
		if (os == "Win" || os == "Mac")
		{
			gameSpeed = 1;
			RTMAX = 600;
		}
		else
		{
			gameSpeed = GAME_SPEED;
			RTMAX = 300;
		}
	}

	/// <summary>
	/// Refreshes the speed settings and makes horse1 the only entry of hHorse. It then turns off
	/// the horse's particle trail, places the camera object 3 units ahead, records the start z as a
	/// whole number and scatters the obstacles. It always returns true.
	/// </summary>
	public virtual bool initRaceStart(int stage)
	{
		initGame();
		if (hHorse == null)
		{
			hHorse = new Transform[1];
		}
		hHorse[0] = horse1;
		ParticleEmitter horseEmit = (ParticleEmitter) hHorse[0].GetComponentInChildren(typeof(ParticleEmitter));
		horseEmit.emit = false;
		Vector3 v = gameObject.transform.position;
        v.z = horse1.position.z + 3;
        gameObject.transform.position = v;
		target_startz = (int) getz();
		this.obposition();
		return true;
	}

	public virtual float getz()
	{
		return horse1.position.z;
	}

	public virtual void Update()
	{
		float remz;
		int xtmp;
		int ytmp;
		Vector3 v = gameObject.transform.position;
        v.z = horse1.position.z + 3;
        gameObject.transform.position = v;
		v = horse1.position;
        v.z += 0.05f * gameSpeed;
        horse1.position = v;
		roadx++;
		nowd = UnityScript.Lang.UnityBuiltins.parseInt(getz() / one_road_length);
		remz = getz() % (one_road_length * 2);
		// The horse takes several frames to cross the one-unit window from 60 to 61, for example
		// 20 frames at speed 1. obposition runs on each of those frames, so the obstacles keep
		// being redrawn until the horse leaves the window.
		if (UnityScript.Lang.UnityBuiltins.parseInt(getz() % 170) == 60)
		{
			this.obposition();
		}
		// Road leapfrog, traced with one_road_length 100. At z = 50, remz is 50 and xtmp is 0, so
		// road2 moves to z = 100. At z = 150, nowd is 1, remz is 150 and ytmp is 0, so road1 moves
		// to z = 200. A move fires while the horse is 48 to 50 units from the end of its current
		// two-road half.
		if (remz <= one_road_length)
		{
			xtmp = (int) (remz + 50) - one_road_length;
			if ((xtmp >= 0) && (xtmp < 2))
			{
				int newz = one_road_length * (1 + this.nowd);
				v = road2.position;
                v.z = newz;
                road2.position = v;
			}
		}
		else
		{
			ytmp = (int) ((remz - one_road_length) + 50) - one_road_length;
			if ((ytmp >= 0) && (ytmp < 2))
			{
				int newz = one_road_length * (1 + this.nowd);
				v = road1.position;
                v.z = newz;
                road1.position = v;
			}
		}
		this.myHorseAI();
		this.dropSpeed();
		this.dizzychange();
	}

	public virtual void obposition()
	{
		float lenz = horse1.position.z + 35;
		int xr = Random.Range(-6, 6);
		Vector3 v = mushroom.position;
        v.x = xr;
        mushroom.position = v;
		int xs = Random.Range(-6, 6);
		v = trapBox.position;
        v.x = xs;
        trapBox.position = v;
		float hz = Random.Range(lenz, lenz + 60);
		v = mushroom.position;
        v.z = hz;
        mushroom.position = v;
		float tz = Random.Range(lenz, lenz + 60);
		v = trapBox.position;
        v.z = tz;
        trapBox.position = v;
	}

	public virtual void addSpeed(int hid)
	{
	}

	/// <summary>
	/// While droptime counts down, the speed is forced to 1. After that it goes back to the
	/// platform value that initGame sets.
	/// </summary>
	public virtual void dropSpeed()
	{
		if (GamePDL.droptime > 0)
		{
			GamePDL.droptime--;
			GamePDL.gameSpeed = 1;
		}
		else
		{
			this.initGame();
		}
	}

	public virtual void dizzychange()
	{
		if (GamePDL.dizzytime > 0)
		{
			GamePDL.dizzytime--;
			this.dizzy = true;
		}
		else
		{
			this.dizzy = false;
		}
	}

    public virtual void rushSpeed()
	{
		addSpeed(0);
	}

	/// <summary>
	/// A release in the left 300 pixels ends steering and returns ctrlState to the neutral 2. A
	/// release further right only ends a rush touch, and rushFid is cleared either way.
	/// </summary>
	public virtual void touchReleased(int dx, int dy)
	{
		GamePDL.rushFid = 0;
		if (dx < 300)
		{
			GamePDL.ctrlState = 2;
			this.touchDDown = false;
			GamePDL.touchUDown = false;
			this.isCtrlMode = false;
		}
		else
		{
			this.rushTouched = false;
		}
	}

	public virtual void touchMoved(int dx, int dy)
	{
		if (dx < 250)
		{
			this.isCtrlMode = true;
			// The vertical position inside a 188*Scale-tall control strip, which sits 20*Scale
			// above the bottom edge, maps to five equal bands 0 to 4. Band 2 is neutral, below 2
			// steers down and above 2 steers up.
			float h = dy - (DrawHelper.ScreenHeight - 188 * DrawHelper.Scale - 20 * DrawHelper.Scale);
			float step = 188 * DrawHelper.Scale / 5;
			// With Scale 1 and ScreenHeight 800, the strip starts at 592 and each band is 37.6
			// tall. So dy = 650 gives h = 58 and band 1, which steers down.
			int f = UnityScript.Lang.UnityBuiltins.parseInt(h / step);
			GamePDL.ctrlState = f;
			if (GamePDL.ctrlState < 0)
			{
				GamePDL.ctrlState = 0;
			}
			if (GamePDL.ctrlState > 4)
			{
				GamePDL.ctrlState = 4;
			}
			this.touchDDown = false;
			GamePDL.touchUDown = false;
			// The flags test the unclamped f. This matches the clamped state, because clamping to
			// 0 or 4 keeps each value on the same side of 2.
			if (f < 2)
			{
				this.touchDDown = true;
			}
			if (f > 2)
			{
				GamePDL.touchUDown = true;
			}
		}
	}

	/// <summary>
	/// While dizzy, the arrow keys work the other way round: Down sets ctrlState 0 and the down
	/// flag, where the normal branch uses Up. Only one key press is taken per frame, Space first.
	/// Releases are checked separately, so a press and a release in the same frame both apply.
	/// </summary>
	public virtual void myHorseAI()
	{
		if (this.gOver)
		{
			GamePDL.rushFid = 0;
			GamePDL.ctrlState = 2;
			return;
		}
		if (this.dizzy)
		{
			if (Input.GetKeyDown(KeyCode.Space))
			{
				GamePDL.rushFid = 1;
				this.rushSpeed();
			}
			else if (Input.GetKeyDown(KeyCode.DownArrow))
			{
				GamePDL.ctrlState = 0;
				this.touchDDown = true;
			}
			else if (Input.GetKeyDown(KeyCode.UpArrow))
			{
				GamePDL.ctrlState = 4;
				GamePDL.touchUDown = true;
			}
			if (Input.GetKeyUp(KeyCode.Space))
			{
				GamePDL.rushFid = 0;
			}
			if (Input.GetKeyUp(KeyCode.DownArrow))
			{
				this.touchDDown = false;
				GamePDL.ctrlState = 2;
			}
			if (Input.GetKeyUp(KeyCode.UpArrow))
			{
				GamePDL.touchUDown = false;
				GamePDL.ctrlState = 2;
			}
		}
		else
		{
			if (Input.GetKeyDown(KeyCode.Space))
			{
				GamePDL.rushFid = 1;
				this.rushSpeed();
			}
			else if (Input.GetKeyDown(KeyCode.UpArrow))
			{
				GamePDL.ctrlState = 0;
				this.touchDDown = true;
			}
			else if (Input.GetKeyDown(KeyCode.DownArrow))
			{
				GamePDL.ctrlState = 4;
				GamePDL.touchUDown = true;
			}
			if (Input.GetKeyUp(KeyCode.Space))
			{
				GamePDL.rushFid = 0;
			}
			if (Input.GetKeyUp(KeyCode.UpArrow))
			{
				this.touchDDown = false;
				GamePDL.ctrlState = 2;
			}
			if (Input.GetKeyUp(KeyCode.DownArrow))
			{
				GamePDL.touchUDown = false;
				GamePDL.ctrlState = 2;
			}
		}
		// touchUDown raises x until it reaches 6 and touchDDown lowers it until -6.4. Each moves
		// by 0.05 * gameSpeed per frame, and only while hRunning[0] is 1.
		if (GamePDL.touchUDown)
		{
			if (!(horse1.position.x >= 6) && GamePDL.hRunning[0] == 1)
			{
				Vector3 v = horse1.position;
                v.x += 0.05f * gameSpeed;
                horse1.position = v;
			}
		}
		if (this.touchDDown)
		{
			if (!(horse1.position.x <= -6.4f) && GamePDL.hRunning[0] == 1)
			{
				Vector3 v = horse1.position;
                v.x -= 0.05f * gameSpeed;
                horse1.position = v;
			}
		}
	}
}
