/*
 * Moves each horse forward and applies race events, working only on static Game state shared by
 * all horses. During STATE_RACE, once the race has started, both inits are done and the game is
 * not paused, each horse finds its index k from its object name. It then advances by (hSpeed +
 * hSpeedAdd) * Game.gameSpeed and checks for the finish line and for nearby pickups. The trap
 * fields here are static as well, so one trap slows one horse at a time. Only horse 0 runs the
 * timer countdowns and the payouts.
 */
using UnityEngine;

[System.Serializable]
public class Horse
	:
	MonoBehaviour
{
    public Transform strBox;
    public Transform speedBox;
    public Transform foodBox;
    public Transform moneyBox;
    public Transform mushroom;
    public Transform trapBox;
    public AudioSource myAudio;
    public AudioSource getAudio;
    [System.NonSerialized]
    public static int drtime = 0;
    [System.NonSerialized]
    public static bool isDropping = false;
    [System.NonSerialized]
    public static int trappedHorse = 0;
    [System.NonSerialized]
    public static float savedSpeed = 0;
    [System.NonSerialized]
    public static float temphsad = 0;
    
    /// <summary>
    /// This mirrors GamePDL.dizzychange but works on the static Game state, so only the player's
    /// horse calls it, once a frame.
    /// </summary>
    public static void  dizzychange()
	{
		if (Game.dizzytime > 0)
		{
			Game.dizzytime--;
			Game.dizzy = true;
		}
		else
		{
			Game.dizzy = false;
		}
	}

	/// <summary>
	/// Each call while drtime is positive holds the trapped horse at its saved speed minus 0.1. The
	/// first call after drtime reaches 0 restores the saved speed and clears isDropping, which
	/// stops Update from calling again. With drtime set to 500, the slow-down lasts 500 frames of
	/// horse 0.
	/// </summary>
	public virtual void  dropSpeed()
	{
		if (Horse.drtime > 0)
		{
			Horse.drtime--;
			Game.hSpeed[Horse.trappedHorse] = savedSpeed - .1f;
			isDropping = true;
		}
		else
		{
			Game.hSpeed[Horse.trappedHorse] = savedSpeed;
			isDropping = false;
		}
	}

	public virtual void  Update()
	{
		int state = Game.curState;
		if (state == Game.STATE_GAMBLE)
		{
			return;
		}
		if (state == Game.STATE_GAMBLE_RACE)
		{
			return;
		}
		if (state == Game.STATE_RACE)
		{
			if (!Game.gStart || !Game.hInited || !Game.gInited || Game.isPause)
			{
				return;
			}
			// The draw is not used; it only moves the random sequence on, as it always has.
			UnityEngine.Random.Range(.1f, .3f);
			// k is the digit at index 5 of the object name minus one, so a name whose sixth
			// character is 3 gives k = 2. The name must have at least six characters.
			int k = UnityScript.Lang.UnityBuiltins.parseInt(gameObject.transform.name.Substring(5, 1)) - 1;
			// hTimes[k] counts race frames for every horse, but only horse 0 acts on it. On that
			// horse's 20th frame the audio starts, and playOnAwake is then set true so this check
			// fails from then on.
			if ((((Game.hTimes[k] = Game.hTimes[k] + 1) == 20) && k == 0 && !myAudio.playOnAwake))
			{
				myAudio.Play();
				myAudio.playOnAwake = true;
			}
			if (k == 0)
			{
				ParticleEmitter horseEmit = (ParticleEmitter) Game.hHorse[k].GetComponentInChildren(typeof(ParticleEmitter));
				if (Game.hSpeedAdd[k] <= 0)
				{
					horseEmit.emit = false;
				}
				else
				{
					horseEmit.emit = true;
					// Trail size and emission grow with the bonus, so a bonus of 0.05 gives size
					// 2.
					horseEmit.minSize = 1 + Game.hSpeedAdd[k] * 20;
					horseEmit.maxSize = 1 + Game.hSpeedAdd[k] * 20;
					horseEmit.minEmission = 15 + UnityScript.Lang.UnityBuiltins.parseInt(Game.hSpeedAdd[k] * 50);
					horseEmit.maxEmission = 15 + UnityScript.Lang.UnityBuiltins.parseInt(Game.hSpeedAdd[k] * 50);
				}
			}
			Vector3 v = gameObject.transform.position;
            v.z += (Game.hSpeed[k] + Game.hSpeedAdd[k]) * Game.gameSpeed;
            gameObject.transform.position = v;
			{
				// Setting hRunning[k] to 0 makes this run once per horse. hEnds then holds the
				// finishing place, which is 1 for the first horse in.
				if ((((k < 0) || (k >= Game.H_MAX) || gameObject.transform.position.z >= Game.RaceM) && Game.hRunning[k] == 1))
				{
					Game.hRunning[k] = 0;
					Game.hEnds++;
					Game.hSort[k] = Game.hEnds;
					Game.myTimes++;
					if (k == 0)
					{
						Game.getMoney = 0;
						Game.getPts = 0;
						Game.hMySort = Game.hEnds;
						// Prizes by place, traced with a stage prize of 900 at hStage 4: first
						// gets 900 and 12 points, second 450 and 8, third 300 and 4. Points also
						// raise horsetame for the chosen horse, up to horsetame_max, and money
						// adds to its horsewinprice. Fourth or lower gets nothing, but the game
						// still ends and is saved.
						if (Game.hMySort == 1)
						{
							Game.getMoney = Game.hStageG[Game.hStage - 1];
							Game.getPts = Game.hStage * 3;
							Game.myMoney += Game.getMoney;
							Game.my1++;
							Game.myPts += Game.getPts;
							Game.horsetame[MainScene.nowHorseId] = Game.horsetame[MainScene.nowHorseId] + Game.getPts;
							if (Game.horsetame[MainScene.nowHorseId] > Game.horsetame_max[MainScene.nowHorseId])
							{
								Game.horsetame[MainScene.nowHorseId] = Game.horsetame_max[MainScene.nowHorseId];
							}
							Game.horsewinprice[MainScene.nowHorseId] = Game.horsewinprice[MainScene.nowHorseId] + Game.getMoney;
						}
						else if (Game.hMySort == 2)
						{
							Game.getMoney = (Game.hStageG[Game.hStage - 1]) / 2;
							Game.getPts = Game.hStage * 2;
							Game.myMoney += Game.getMoney;
							Game.my2++;
							Game.myPts += Game.getPts;
							Game.horsetame[MainScene.nowHorseId] = Game.horsetame[MainScene.nowHorseId] + Game.getPts;
							if (Game.horsetame[MainScene.nowHorseId] > Game.horsetame_max[MainScene.nowHorseId])
							{
								Game.horsetame[MainScene.nowHorseId] = Game.horsetame_max[MainScene.nowHorseId];
							}
							Game.horsewinprice[MainScene.nowHorseId] = Game.horsewinprice[MainScene.nowHorseId] + Game.getMoney;
						}
						else if (Game.hMySort == 3)
						{
							Game.getMoney = (Game.hStageG[Game.hStage - 1]) / 3;
							Game.getPts = Game.hStage;
							Game.myMoney += Game.getMoney;
							Game.my3++;
							Game.myPts += Game.getPts;
							Game.horsetame[MainScene.nowHorseId] = Game.horsetame[MainScene.nowHorseId] + Game.getPts;
							if (Game.horsetame[MainScene.nowHorseId] > Game.horsetame_max[MainScene.nowHorseId])
							{
								Game.horsetame[MainScene.nowHorseId] = Game.horsetame_max[MainScene.nowHorseId];
							}
							Game.horsewinprice[MainScene.nowHorseId] = Game.horsewinprice[MainScene.nowHorseId] + Game.getMoney;
						}
						Game.overTimes = 0;
						Vector3 v0 = strBox.position;
                        v0.z = 0;
                        strBox.position = v0;
						v0 = speedBox.position;
                        v0.z = 0;
                        speedBox.position = v0;
						v0 = foodBox.position;
                        v0.z = 0;
                        foodBox.position = v0;
						v0 = moneyBox.position;
                        v0.z = 0;
                        moneyBox.position = v0;
						v0 = mushroom.position;
                        v0.z = 0;
                        mushroom.position = v0;
						v0 = trapBox.position;
                        v0.z = 0;
                        trapBox.position = v0;
						Game.gOver = true;
						// A new stage opens only after a top-three finish on the newest open stage
						// below H_STAGE_MAX. At starslevel 1 it also needs openStage above 15, and
						// any other starslevel value opens nothing.
						if (Game.hMySort <= 3 && Game.gOver && Game.hStage == Game.openStage && Game.openStage < Game.H_STAGE_MAX)
						{
							if (Game.starslevel == 0)
							{
								Game.openStage++;
							}
							else if (Game.starslevel == 1 && Game.openStage - 1 > 14)
							{
								Game.openStage++;
							}
						}
						Game.saveGame();
						Resources.UnloadUnusedAssets();
					}
				}
			}
			float distZ;
			float distX;
			// Each pickup is taken when the horse is within 2 units in both z and x. It is then
			// parked at z = -100 behind the field, so it cannot be taken again until something
			// moves it back.
			distZ = Mathf.Abs(gameObject.transform.position.z - strBox.position.z);
			distX = Mathf.Abs(gameObject.transform.position.x - strBox.position.x);
			if (!(distZ > 2) && !(distX > 2))
			{
				Vector3 v0 = strBox.position;
                v0.z = -100;
                strBox.position = v0;
				Game.hPower[k] = Game.H_POWER_MAX;
			}
			distZ = Mathf.Abs(gameObject.transform.position.z - speedBox.position.z);
			distX = Mathf.Abs(gameObject.transform.position.x - speedBox.position.x);
			if (!(distZ > 2) && !(distX > 2))
			{
				Vector3 v0 = speedBox.position;
                v0.z = -100;
                speedBox.position = v0;
				Game.hSpeedAdd[k] = Game.H_ADD_MAX * 2;
			}
			distZ = Mathf.Abs(gameObject.transform.position.z - trapBox.position.z);
			distX = Mathf.Abs(gameObject.transform.position.x - trapBox.position.x);
			if (!(distZ > 2) && !(distX > 2))
			{
				Vector3 v0 = trapBox.position;
                v0.z = -100;
                trapBox.position = v0;
				// A horse still slowed by the last trap gets its speed back before the new one is
				// saved.
				if (isDropping) Game.hSpeed[trappedHorse] = savedSpeed;
				// Game.droptime is set to 160, while this script's own slow-down, drtime, lasts
				// 500 frames.
				Game.droptime = 160;
				drtime = 500;
				Game.dropnumber = k;
				trappedHorse = k;
				isDropping = true;
				savedSpeed = Game.hSpeed[k];
			}
			distZ = Mathf.Abs(gameObject.transform.position.z - mushroom.position.z);
			distX = Mathf.Abs(gameObject.transform.position.x - mushroom.position.x);
			// The mushroom uses a tighter 1-unit window in z.
			if (!(distZ > 1) && !(distX > 2))
			{
				Vector3 v0 = mushroom.position;
                v0.z = -100;
                mushroom.position = v0;
				Game.dizzytime = 500;
			}
			distZ = Mathf.Abs(gameObject.transform.position.z - moneyBox.position.z);
			distX = Mathf.Abs(gameObject.transform.position.x - moneyBox.position.x);
			if (!(distZ > 2) && !(distX > 2))
			{
				Vector3 v0 = moneyBox.position;
                v0.z = -100;
                moneyBox.position = v0;
				if (k == 0)
				{
					Game.myMoney += 100;
				}
			}
			distZ = Mathf.Abs(gameObject.transform.position.z - foodBox.position.z);
			distX = Mathf.Abs(gameObject.transform.position.x - foodBox.position.x);
			if (!(distZ > 2) && !(distX > 2))
			{
				Vector3 v0 = foodBox.position;
                v0.z = -100;
                foodBox.position = v0;
				if (k == 0)
				{
					Game.myFood += (Game.hStageM[Game.hStage - 1]) / 100;
				}
			}
			// The trap and mushroom timers are shared, so one horse counts them down.
			if ((isDropping) && k == 0)
			{
				dropSpeed();
			}
			if (k == 0) dizzychange();
		}
	}
}
