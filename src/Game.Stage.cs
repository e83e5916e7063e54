/*
 * Sets up and restarts a horse-racing stage, places pickups along the track and animates the
 * on-screen hints and power gauge. runStage is the entry point: checkFoodAndMoney checks the
 * player's money and food for the stage, and on success initRoad and the static init reset track
 * and race flags before Start runs again. Because init clears gInited and hInited, initGame
 * rebuilds the horse and texture arrays on the next pass. The draw methods read the indexes that
 * advanceFrames moves on each call, so advanceFrames must keep being called for those images to
 * animate.
 */
using UnityEngine;
using System;

public partial class Game : MonoBehaviour
{
	public virtual void rushSpeed ()
	{
		// Rushing needs at least 3 in hPower[0], which is one step on the power gauge that
		// LoadPowerImage shows, and does nothing once the game is over or paused.
		if(!gOver && !isPause && hPower[0] >= 3)
			addSpeed(0);
	}
	
	public virtual void LoadPowerImage ()
	{
		int h = 0;
		// Maps hPower[0] into bands three wide, up to 12 at 36 or more: for example 20 gives 6, so
		// the paths built below are "GUI/Power18" and "GUI/p6". A negative value matches no band
		// and leaves h at 0.
		if(hPower[0]>=36) h = 12;
		else if(hPower[0]>=33 && hPower[0]<36) h = 11;
		else if(hPower[0]>=30 && hPower[0]<33) h = 10;
		else if(hPower[0]>=27 && hPower[0]<30) h = 9;
		else if(hPower[0]>=24 && hPower[0]<27) h = 8;
		else if(hPower[0]>=21 && hPower[0]<24) h = 7;
		else if(hPower[0]>=18 && hPower[0]<21) h = 6;
		else if(hPower[0]>=15 && hPower[0]<18) h = 5;
		else if(hPower[0]>=12 && hPower[0]<15) h = 4;
		else if(hPower[0]>=9 && hPower[0]<12) h = 3;
		else if(hPower[0]>=6 && hPower[0]<9) h = 2;
		else if(hPower[0]>=3 && hPower[0]<6) h = 1;
		else if(hPower[0]>=0 && hPower[0]<3) h = 0;
		// Leaving early when the level is unchanged means textures load only when the gauge
		// crosses a band.
		if(PowerLevel == h) return;
		PowerLevel = h;
		if(powerImgNum[PowerLevel] == null)
			power36Img[PowerLevel] = (Texture2D) Resources.Load("GUI/Power" + System.String.Concat( 3 * PowerLevel), typeof(Texture2D));
		if(powerImgNum[PowerLevel] == null)
			powerImgNum[PowerLevel] = (Texture2D) Resources.Load("GUI/p" + System.String.Concat( PowerLevel), typeof(Texture2D));
	}
	
	public virtual void runStage (int st)
	{
		// A positive result starts the stage, -1 means too little money and -2 too little food.
		int state = checkFoodAndMoney(st);
		if(state > 0){
			// The track, the static race state and Start are reset in this order before the stage
			// starts again.
			initRoad();
			init(st);
			Start();
		}else if(state == -1){
			// Only starslevel 0 and 1 are handled; for any other value a failed check does nothing
			// at all.
			if(starslevel == 0){
				MainScene.state = MainScene.ST_STAGE;
			    backToMenu = true; 
			    Application.LoadLevel(0);
                // The device label in the logged event depends on screen width alone: more than
                // 960 pixels is logged as "ipad", anything else as "iphone".
                if (DrawHelper.ScreenWidth > 960) flurryContainer.SendMessage("FlurryLogEvent", "no money in stage" + (MainScene.stageSelect + 1) + " in ipad");
                else flurryContainer.SendMessage("FlurryLogEvent", "no money in stage" + (MainScene.stageSelect + 1) + " in iphone");
				
				// Window 4 is used for lack of money; the food branches below open window 18
				// instead.
				MainScene.openWindow(4, MainScene.WM_BACK);
				MainScene.startTimes = 0;
			}else if(starslevel == 1){
				// The same handling as the branch above, except that the menu state is set to
				// ST_STAGEPDL.
				MainScene.state = MainScene.ST_STAGEPDL;
				backToMenu = true; 
				Application.LoadLevel(0);
				if (DrawHelper.ScreenWidth > 960) flurryContainer.SendMessage("FlurryLogEvent", "no money in stage" + (MainScene.stageSelect + 1) + " in ipad");
                else flurryContainer.SendMessage("FlurryLogEvent", "no money in stage" + (MainScene.stageSelect + 1) + " in iphone");
				MainScene.openWindow(4, MainScene.WM_BACK);
				MainScene.startTimes = 0;
			}
		}else if(state == -2){
			// These branches differ from the money ones only in the event text and the window
			// number.
			if(starslevel == 0){
				MainScene.state = MainScene.ST_STAGE;
				backToMenu = true;
				Application.LoadLevel(0);
				 if (DrawHelper.ScreenWidth > 960) flurryContainer.SendMessage("FlurryLogEvent", "no food in stage" + (MainScene.stageSelect + 1) + " in ipad");
                else flurryContainer.SendMessage("FlurryLogEvent", "no food in stage" + (MainScene.stageSelect + 1) + " in iphone");
				MainScene.openWindow(18, MainScene.WM_BACK);
				MainScene.startTimes = 0;
			}else if(starslevel == 1){
				MainScene.state = MainScene.ST_STAGEPDL;
				backToMenu = true;
				Application.LoadLevel(0);
				 if (DrawHelper.ScreenWidth > 960) flurryContainer.SendMessage("FlurryLogEvent", "no food in stage" + (MainScene.stageSelect + 1) + " in ipad");
                else flurryContainer.SendMessage("FlurryLogEvent", "no food in stage" + (MainScene.stageSelect + 1) + " in iphone");
				MainScene.openWindow(18, MainScene.WM_BACK);
				MainScene.startTimes = 0;
			}
		}
	}
	public virtual void initRoad ()
	{
		// The two road pieces are put back 90 units apart on z.
		Vector3 pos = road1.position;
		pos.z = 0;
		road1.position = pos;
		pos = road2.position;
		pos.z = -90;
		road2.position = pos;
		myAudio.Stop();
		myAudio.playOnAwake = false;
	}
	public static void  init (int stage)
	{
		// Clearing gInited makes the next initGame call rebuild its arrays instead of returning
		// early.
		hInited = false;
		gInited = false;
		hStage = stage;
		gStart = false;
		
		addfails = false;
		resultLogged = false;
		MainScene.startTimes = 0;
		touchDDown = false;
		touchUDown = false;
		dizzy = false;
		dizzytime = 0;
		// Horse's own static fall state is cleared as well, so nothing from the last race carries
		// over.
		Horse.drtime = 0;
		Horse.isDropping = false;
	}
	public virtual void advanceFrames ()
	{
		curCounter++;
	// Each counter moves its image on once every 7 calls and wraps at the array length: with a
	// count of 15 and three images the index is 2.
	indexOfImg= (int)((curCounter/7)%fingerone.Length);
		curCounter2++;
	indexOfImg1= (int)((curCounter2/7)%fingertwo.Length);
		curCounter3++;
	indexOfImg2= (int)((curCounter3/7)%hsImg1.Length);
		curCounter4++;
	indexOfImg3= (int)((curCounter4/7)%hsImg2.Length);
	}
	
	public virtual void Drawbutton1 ()
	{
		int i;
	i=indexOfImg;
	// Only indexes 0 to 2 are drawn, so any further frames in fingerone show nothing.
	if(i==0)
		DrawHelper.drawSmallScaledImage(fingerone[0],0,(int)(DrawHelper.ScreenHeight - ctrlImg.height*DrawHelper.Scale));
	else if(i==1)
		DrawHelper.drawSmallScaledImage(fingerone[1],0,(int)(DrawHelper.ScreenHeight - ctrlImg.height*DrawHelper.Scale));
	else if(i==2)
		DrawHelper.drawSmallScaledImage(fingerone[2],0,(int)(DrawHelper.ScreenHeight - ctrlImg.height*DrawHelper.Scale));
	}
	
	public virtual void Drawbutton2 ()
	{
		int i;
	i=indexOfImg1;
	// Only the first two frames are drawn, near the bottom-right corner.
	if(i==0)
		DrawHelper.drawSmallScaledImage(fingertwo[0],(int)(DrawHelper.ScreenWidth - rushImg.width*DrawHelper.Scale/2 - 30*DrawHelper.Scale),(int)(DrawHelper.ScreenHeight - rushImg.height*DrawHelper.Scale - 40*DrawHelper.Scale));
	else if(i==1)
		DrawHelper.drawSmallScaledImage(fingertwo[1],(int)(DrawHelper.ScreenWidth - rushImg.width*DrawHelper.Scale/2 - 30*DrawHelper.Scale),(int)(DrawHelper.ScreenHeight - rushImg.height*DrawHelper.Scale - 40*DrawHelper.Scale));
	
	}
	
	public virtual void Drawhs1 ()
	{
		int i;
	i=indexOfImg2;
	// Every frame is drawn in the same scaled rectangle near the top-right corner.
	if(i==0)
		GUI.DrawTexture(new Rect(Screen.width - 160*DrawHelper.Scale + 11*DrawHelper.Scale,22*DrawHelper.Scale,117*DrawHelper.Scale,129*DrawHelper.Scale),hsImg1[0]);
	else if(i==1)
		GUI.DrawTexture(new Rect(Screen.width - 160*DrawHelper.Scale + 11*DrawHelper.Scale,22*DrawHelper.Scale,117*DrawHelper.Scale,129*DrawHelper.Scale),hsImg1[1]);
	else if(i==2)
		GUI.DrawTexture(new Rect(Screen.width - 160*DrawHelper.Scale + 11*DrawHelper.Scale,22*DrawHelper.Scale,117*DrawHelper.Scale,129*DrawHelper.Scale),hsImg1[2]);
	}
	
	public virtual void Drawhs2 ()
	{
		int i;
	i=indexOfImg3;
	// The same layout as Drawhs1, with a fourth frame.
	if(i==0)
		GUI.DrawTexture(new Rect(Screen.width - 160*DrawHelper.Scale + 11*DrawHelper.Scale,22*DrawHelper.Scale,117*DrawHelper.Scale,129*DrawHelper.Scale),hsImg2[0]);
	else if(i==1)
		GUI.DrawTexture(new Rect(Screen.width - 160*DrawHelper.Scale + 11*DrawHelper.Scale,22*DrawHelper.Scale,117*DrawHelper.Scale,129*DrawHelper.Scale),hsImg2[1]);
	else if(i==2)
		GUI.DrawTexture(new Rect(Screen.width - 160*DrawHelper.Scale + 11*DrawHelper.Scale,22*DrawHelper.Scale,117*DrawHelper.Scale,129*DrawHelper.Scale),hsImg2[2]);
	else if(i==3)
		GUI.DrawTexture(new Rect(Screen.width - 160*DrawHelper.Scale + 11*DrawHelper.Scale,22*DrawHelper.Scale,117*DrawHelper.Scale,129*DrawHelper.Scale),hsImg2[3]);
	}
	
	
	public virtual void initGame ()
	{
		if(gInited)
			return ;
		// Only the first three characters of the OS string are compared, so desktop systems get
		// speed 1 and an RTMAX of 600, while all others get GAME_SPEED and 300.
		OS = SystemInfo.operatingSystem.Substring(0, 3);
        if (OS == "Win" || OS == "Mac")
        {
			gameSpeed = 1;
			RTMAX = 600;
		} else {
			gameSpeed = GAME_SPEED;
			RTMAX = 300;
		}
		loadGame();
		hTexture = new Texture2D[7];
		hTexture[0] = hTexture1;
		hTexture[1] = hTexture2;
		hTexture[2] = hTexture3;
		hTexture[3] = hTexture4;
		hTexture[4] = hTexture5;
		hTexture[5] = hTexture6;
		hTexture[6] = hTexture7;
		// Slots 0 to 5 are filled here, and the play and rewind loops below walk H_MAX entries of
		// this array.
		hHorse = new Transform[H_MAX];
		hHorse[0] = horse1;
		hHorse[1] = horse2;
		hHorse[2] = horse3;
		hHorse[3] = horse4;
		hHorse[4] = horse5;
		hHorse[5] = horse6;
		gInited = true;
	}
	
	public virtual void initMoneyBox (int stage)
	{
		// The integer overload excludes its upper bound, so 6 to 11 coins are made.
		int count = UnityEngine.Random.Range(6, 12);
		monBox = new Transform[count];
		mobj = new GameObject[count];
		// The path load works only in the editor; a player build keeps the prefab the scene gives.
		if(moneyobj == null)
			moneyobj = (GameObject) Resources.LoadAssetAtPath("Assets/Object/Other/money.mb",typeof(GameObject));
		
		int k = 0;
		float stepZ = 0;
		int h;
		for(h=0;h<monBox.Length;h++){
			// Each coin is put 20 units further along than the one before it: with the horse at z
			// 0, the third coin (k 2) has stepZ 60 and lands between z 80 and 90.
			if(k<30)
				stepZ = horse1.position.z + 20 + k*20;
			Vector3 position = new Vector3(UnityEngine.Random.Range(-6,6),0.8067284f,UnityEngine.Random.Range(stepZ + 20, stepZ + 30));
			GameObject moneyObj = (GameObject)Instantiate(moneyobj, position, Quaternion.identity);
			mobj[h] = moneyObj;
			k += 1;
			monBox[h] = mobj[h].transform;
			// The scale is set on each new instance, whatever scale the prefab has.
			monBox[h].localScale = new Vector3(1.447899f,1.447899f,1.447899f);
		}
	}
	
	public virtual void initBoxPos ()
	{
		if(gOver)
			return ;
		// Every pickup gets a z between 35 and 95 units ahead of the first horse.
		float nearZ = hHorse[0].position.z + 35;
		Vector3 pos = strBox.position;
		pos.x = UnityEngine.Random.Range(-6, 6);
		strBox.position = pos;
		pos = moneyBox.position;
		pos.x = UnityEngine.Random.Range(-6, 6);
		moneyBox.position = pos;
		pos = foodBox.position;
		pos.x = UnityEngine.Random.Range(-6, 6);
		foodBox.position = pos;
		pos = speedBox.position;
		pos.x = UnityEngine.Random.Range(-6, 6);
		speedBox.position = pos;
		// On starslevel 0 the trap and mushroom are moved far off the track, to -100 on each axis,
		// rather than placed.
		if(starslevel == 0){
			pos = trapBox.position;
			pos.x = -100;
			trapBox.position = pos;
			pos = mushroom.position;
			pos.x = -100;
			mushroom.position = pos;
			pos = trapBox.position;
			pos.y = -100;
			trapBox.position = pos;
			pos = mushroom.position;
			pos.y = -100;
			mushroom.position = pos;
			pos = trapBox.position;
			pos.z = -100;
			trapBox.position = pos;
			pos = mushroom.position;
			pos.z = -100;
			mushroom.position = pos;
		}else{
			pos = trapBox.position;
			pos.x = UnityEngine.Random.Range(-5, 5);
			trapBox.position = pos;
			pos = mushroom.position;
			pos.x = UnityEngine.Random.Range(-4, 4);
			mushroom.position = pos;
			pos = trapBox.position;
			pos.z = UnityEngine.Random.Range(nearZ, nearZ + 60);
			trapBox.position = pos;
			pos = mushroom.position;
			pos.z = UnityEngine.Random.Range(nearZ, nearZ + 60);
			mushroom.position = pos;
		}
		pos = strBox.position;
		pos.z = UnityEngine.Random.Range(nearZ, nearZ + 60);
		strBox.position = pos;
		pos = speedBox.position;
		pos.z = UnityEngine.Random.Range(nearZ, nearZ + 60);
		speedBox.position = pos;
		pos = moneyBox.position;
		pos.z = UnityEngine.Random.Range(nearZ, nearZ + 60);
		moneyBox.position = pos;
		// The range (1,5) gives 1 to 4, so the food box is moved forward on only about one call in
		// four and otherwise keeps its z.
		if(UnityEngine.Random.Range(1,5) == 2){
			pos = foodBox.position;
			pos.z = UnityEngine.Random.Range(nearZ, nearZ + 60);
			foodBox.position = pos;
		}
	}
	
	public static  void setHorsePlay (int hid, bool play)
	{
		if(play){
			// Playing sets loop mode so the running animation keeps repeating.
			hHorse[hid].animation.Play();
			hHorse[hid].animation.wrapMode = WrapMode.Loop;
		}else{
			hHorse[hid].animation.Stop();
		}
	}
	
	public static  void setAllHorsePlay (bool play)
	{
		int i;
		for(i=0;i<H_MAX;i++)
			setHorsePlay(i, play);
	}
	
	public static  void setAllHorseRewind ()
	{
		int i;
		for(i=0;i<H_MAX;i++)
			hHorse[i].animation.Rewind();
	}
	
	public static  int checkFoodAndMoney (int stage)
	{
		// Stages are numbered from 1, so stage 1 reads entry 0 of the cost arrays. Money is
		// checked first, so a player short of both gets -1.
		if(myMoney - hStageD[stage-1] < 0){
			Debug.Log("Your don't have enugh money!");
			return -1;
		}
		// The food cost grows with the horse's id, as initRaceStart charges it: a stage needing 5
		// food with horse id 2 needs 7.
		if(myFood - (hStageF[stage-1] + MainScene.nowHorseId) < 0){
			Debug.Log("Your don't have enugh food!");
			return -2;
		}
		return 1;
	}
}
