/*
 * Runs the per-frame race loop: Update scales gameSpeed, keeps the rider, camera, marker and arrow
 * lined up with the lead horse, and swaps two road segments forward. It then runs player input and
 * opponent boosts, and finally decays boosts and regenerates power. Food comes back either from
 * real time elapsed since the saved "xtime" stamp or one unit per 30 ticks of play time, and both
 * paths save myFood to PlayerPrefs. Keys, mouse and touches feed touchPressed, touchReleased and
 * touchMoved, which set the flags (rushFid, ctrlFid, touchUDown, touchDDown, isPause) that
 * myHorseAI reads to steer the chosen mount.
 */
using UnityEngine;
using UnityScript.Lang;

public partial class Game : MonoBehaviour {
	
	//增加食物 
	public static int checkFoodAdd(){
		
		int foodAddCount = 0;
		
		// An unsaved "xtime" reads as 0 from PlayerPrefs, so delt becomes the whole current
		// timestamp and a first run usually fills food to H_FOOD_DEF.
		int lastEnterTime = PlayerPrefs.GetInt("xtime");
		int curEnterTime = k_getTimestamp();
		int delt = curEnterTime - lastEnterTime;
		
		int foodTme = H_FOOD_TIMES;
		int oldfood = myFood;
		
		if(  delt >= foodTme && (myFood < H_FOOD_DEF))
		{
			// delt / foodTme is integer division, so only whole intervals count: if foodTme were
			// 600 and delt 1500, two units are added and the remainder is dropped.
			foodAddCount = UnityBuiltins.parseInt( delt / foodTme);
			
			if( (foodAddCount+myFood) > H_FOOD_DEF )  myFood = H_FOOD_DEF; else myFood += foodAddCount;
			
			// The stamp is reset to now rather than advanced by whole intervals, so the leftover
			// 300 seconds in the example above are lost.
			lastEnterTime = k_getTimestamp();
			
			PlayerPrefs.SetInt("xtime",lastEnterTime);
			
			PlayerPrefs.SetInt("myFood",myFood);
		}
		// Returns the actual gain after clamping. It is 0 when less than one interval has passed
		// or food was already full.
		return (myFood - oldfood);
	}
	
	
	
	/// <summary>
	/// Called from Update on every race frame. It counts H_FOOD_TIMEDEF down once whenever at least
	/// a second of Time.time has passed since times. A longer frame gap still counts as one tick.
	/// The +1 steps with the guard keep myFood from passing H_FOOD_DEF.
	/// </summary>
	public static void checkFoodAdd2(){
		
		
		if( myFood < H_FOOD_DEF ){
			if( (Time.time - times) >= 1 ){
				H_FOOD_TIMEDEF -- ;

				times = Time.time;
				
				if( H_FOOD_TIMEDEF <= 0 ){
					myFood++;
					
					PlayerPrefs.SetInt("myFood",myFood);

					H_FOOD_TIMEDEF = 30;
				}
			}
		}

	}
	
	public virtual float  getz(){
		return hHorse[0].position.z;
	}

	/// <summary>
	/// The stage multiplier (15 below stage 10, 7 from then on) is scaled by deltaTime.
	/// advanceFrames runs even outside a race, and a paused race still runs it before returning.
	/// </summary>
	public virtual void  Update (){
		if(MainScene.stageSelect<10)
		{
			gameSpeed=GAME_SPEED * Time.deltaTime * 15;
		}else{
			gameSpeed=GAME_SPEED * Time.deltaTime * 7;
		}
		Debug.Log(MainScene.stageSelect.ToString());
		advanceFrames(); 
		
		if(curState != STATE_RACE){
			
			gambleUpdate();
			return;
		}
		
		if(isPause)return;
		
		
		if(starslevel==1){
			
			Vector3 manPosZ = horse1Man.position;
			manPosZ.z = horse1.position.z + horsemanoffset;
			horse1Man.position = manPosZ;
		}else{
		
			Vector3 manPosZ = horse1Man.position;
			manPosZ.z = horse1.position.z + horsemanoffset;
			horse1Man.position = manPosZ;
		}
		
		
		Vector3 manPosX = horse1Man.position;
		manPosX.x = horse1.position.x;
		horse1Man.position = manPosX;
		
		
		// The camera stays 3 units ahead of hHorse[0] in z, and the arrow follows it at
		// arrowoffset.
		Vector3 camPos = transform.position;
		camPos.z = hHorse[0].position.z + 3;
		transform.position = camPos;
		
		
		Vector3 jiangshiPos = jiangshi.position;
		jiangshiPos.z = horse1.position.z;
		jiangshi.position = jiangshiPos;
		
		jiangshiPos = jiangshi.position;
		jiangshiPos.x = horse1.position.x;
		jiangshi.position = jiangshiPos;
		
		
		Vector3 arrowPos = arrow1.position;
		arrowPos.z = hHorse[0].position.z + arrowoffset.z; 
		arrow1.position = arrowPos;
		
		arrowPos = arrow1.position;
		arrowPos.x = hHorse[0].position.x + arrowoffset.x;
		arrow1.position = arrowPos;
		
		// Placement above runs on every race frame, but the race logic below waits until all three
		// init flags are true.
		if(!gInited || !hInited || !gStart) return;   
		
		Game.checkFoodAdd2();
		roadx ++;
		// nowd counts whole road lengths passed, and z1 is the position inside a two-segment
		// cycle.
		nowd = 	UnityBuiltins.parseInt(getz()/one_road_length);
		
		
		var z1 = getz() % (one_road_length * 2);
		if(z1 > one_road_length){
		
				// This fires while z1 is between 2L-50 and 2L-25, where L is one_road_length. With
				// L=100 and z=170: nowd=1, z1=170, k=170-100+50-100=20, so road1 jumps to z=200
				// ahead of the horse.
				var k=UnityBuiltins.parseInt(z1 - one_road_length +50)-one_road_length;
			if(k>=0 && k<25){
				Vector3 roadPos = road1.position;
				roadPos.z = one_road_length * (1+nowd);
				road1.position = roadPos;
			}
			
		}else{
		
		
			// This mirrors the branch above for the first half of the cycle: road2 moves when z1
			// is between L-50 and L-25.
			var z=UnityBuiltins.parseInt(z1 + 50)-one_road_length;
			
			if(z>=0 && z<25){
			
				Vector3 roadPos = road2.position;
				roadPos.z = one_road_length * (1+ nowd);
				road2.position = roadPos;
				
			}
			
			
		}
		
		
		// Boxes reset on every frame whose truncated z mod 170 equals 60, for example z=230.4.
		if(UnityBuiltins.parseInt(getz() % 170)==60)initBoxPos();
		
		myHorseAI();
		
		emHorseAI();

		// The decay and regen are per frame, not scaled by time: hSpeedAdd falls by hStamina with
		// a floor at 0, and hPower rises by hRecovery with a cap at H_POWER_MAX.
		for(var i=0; i<H_MAX; i++) {
			hSpeedAdd[i] = hSpeedAdd[i] - hStamina[i];
			hPower[i] = hPower[i] + hRecovery[i];
			
			if(hPower[i] > H_POWER_MAX) hPower[i] = H_POWER_MAX;
			if(hSpeedAdd[i] < 0) hSpeedAdd[i] = 0;
		}
		// power image
		LoadPowerImage();
	}
	
	//加速
	public virtual void  addSpeed ( int hid  ){

			// Each boost costs 3 power. For opponents at an unhandled starslevel, power is spent
			// but no boost is set.
			if(hPower[hid] >= 3 ){
			
					if(hid == 0) hSpeedAdd[hid] = hMySpeedPower;
					else {
						if(starslevel==1)
						{
							// The divisor shrinks as the stage rises: hStage 11 gives 5-1=4, and
							// hStage 20 gives 5-2=3, so hSpeed/3.
							if(hStage<17) hSpeedAdd[hid] = H_ADD_MAX + hSpeed[hid]/(5f-(hStage-6)/5f);
							else if(hStage>=17 && hStage<23) hSpeedAdd[hid] = H_ADD_MAX + hSpeed[hid]/(5f-(hStage-10)/5f);
							else hSpeedAdd[hid] = H_ADD_MAX + hSpeed[hid]/2.6f;
						}
						else if(starslevel==0)
						{
							// For hStage 15 the divisor is 5-13/5=2.4. For hStage 5 it is 5-1=4.
							if(hStage>13) hSpeedAdd[hid] = H_ADD_MAX + hSpeed[hid]/(5f-(hStage-2)/5f);
							else hSpeedAdd[hid] = H_ADD_MAX + hSpeed[hid]/(5f-hStage/5f);
						}
					}
					
					hPower[hid]  -= 3;
				
				}
	}
	
	/// <summary>
	/// dy is measured from the top because callers flip y. Screens wider than 500 use fixed pixel
	/// margins, and narrower ones scale the margins by DrawHelper.Scale.
	/// </summary>
	public virtual void  touchPressed ( int dx , int dy  ){
	
		if( DrawHelper.ScreenWidth > 500){
			if( (dx > DrawHelper.ScreenWidth-rushImg.width/2 - 45) && ( dy > (DrawHelper.ScreenHeight-rushImg.height - 60))){
				// rushTouched latches the rush button so holding it fires once. A release on the
				// right side re-arms it.
				if(rushTouched==false)
				{
					rushFid = 1;
					rushSpeed(); 
					rushTouched=true;
				}
			}
			
			if( (dx > DrawHelper.ScreenWidth-pauseImg.width - 15) && ( dy > 130) &&  (dy < 180)){
				isPause = true;
			}
		} else {
			if( (dx > DrawHelper.ScreenWidth-rushImg.width*DrawHelper.Scale/2 - 45*DrawHelper.Scale) && ( dy > (DrawHelper.ScreenHeight-rushImg.height*DrawHelper.Scale - 60*DrawHelper.Scale))) {
				if(rushTouched==false)
				{
					rushFid = 1;
					rushSpeed();
					rushTouched=true;
				}
			}
			
			if( (dx > DrawHelper.ScreenWidth-pauseImg.width *DrawHelper.Scale- 15*DrawHelper.Scale) && ( dy > 150*DrawHelper.Scale) &&  (dy < 210*DrawHelper.Scale)){
				isPause = true;
			}
		}
		
	}
	
	public virtual void  touchReleased ( int dx , int dy  ){
		rushFid = 0;
		
		// A release in the left steering area recentres control (ctrlFid 2). Any other release
		// re-arms rush, and rushFid clears in every case.
		if( (dx < 300)){
			ctrlFid=2;
			touchDDown=false;
			touchUDown=false;
			isCtrlMode=false;	
		}else 
		rushTouched=false;
	
	}
	
	
	
	public virtual void  touchMoved ( int dx , int dy  ){
	
		if( (dx < 250)){
			isCtrlMode=true;
			
			// tempVal is the distance below the strip's top. With Scale 1 and ScreenHeight 640,
			// the top is 432 and bands are 37.6 tall, so dy 520 gives n=2 (neutral) and dy 450
			// gives n=0.
			var tempVal = (dy - ((DrawHelper.ScreenHeight-188*DrawHelper.Scale - 20*DrawHelper.Scale)));
			// The strip has five bands, each 188*Scale/5 tall, starting 208*Scale above the
			// bottom. Band 2 is neutral.
			var ctrlWidth = 188*DrawHelper.Scale/5;
			var n=UnityBuiltins.parseInt(tempVal/ctrlWidth);
			
			ctrlFid=n;
			if(ctrlFid < 0) ctrlFid = 0;
			if(ctrlFid > 4) ctrlFid = 4;
			
			touchDDown = false;
			touchUDown = false;
			
			// The flags come from n, not the clamped ctrlFid, so touches above the strip still
			// count as n<2. Being dizzy swaps which half means up or down.
			if(dizzy==true)
			{
				if(n<2)touchUDown=true;
				if(n>2)touchDDown=true;
			}else{
				if(n<2)touchDDown=true;
				if(n>2)touchUDown=true;
			}
			
		}
		
	}

	
	public virtual void  myHorseAI (){
		
		if(isPause)return;
		
		if(gOver){
			
			rushFid = 0;
			ctrlFid=2;
			return;
			
			
		}
		
		// Being dizzy swaps the arrow keys. Key-up returns ctrlFid to neutral and clears the
		// matching flag.
		if(dizzy==true)
		{
			if(Input.GetKeyDown (KeyCode.Space)){
				rushFid = 1;
				rushSpeed();
			}else if(Input.GetKeyDown (KeyCode.DownArrow)){
				ctrlFid=0;
				touchDDown = true;
			}else if(Input.GetKeyDown (KeyCode.UpArrow)){
				ctrlFid=4;
				touchUDown = true;
			}
			
			if(Input.GetKeyUp (KeyCode.Space)) rushFid = 0;
			
			if(Input.GetKeyUp (KeyCode.DownArrow)){
				touchDDown = false;
				ctrlFid=2;
			}
			if(Input.GetKeyUp (KeyCode.UpArrow)){
				touchUDown = false;
				ctrlFid=2;
			}
		}
		else
		{
			if(Input.GetKeyDown (KeyCode.Space)){
				rushFid = 1;
				rushSpeed();
			}else if(Input.GetKeyDown (KeyCode.UpArrow)){
				ctrlFid=0;
				touchDDown = true;
			}else if(Input.GetKeyDown (KeyCode.DownArrow)){
				ctrlFid=4;
				touchUDown = true;
			}
			
			if(Input.GetKeyUp (KeyCode.Space)) rushFid = 0;
			
			if(Input.GetKeyUp (KeyCode.UpArrow)){
				touchDDown = false;
				ctrlFid=2;
			}
			if(Input.GetKeyUp (KeyCode.DownArrow)){
				touchUDown = false;
				ctrlFid=2;
			}
		}
		
		if(Input.GetMouseButtonDown (0) && !gOver && !isPause) {
			// Mouse and touch y is flipped so it matches the top-origin coordinates the touch
			// handlers expect.
			touchPressed((int)Input.mousePosition.x,(int)(DrawHelper.ScreenHeight - Input.mousePosition.y));
		}
		
		if(Input.GetMouseButtonUp (0) && !gOver && !isPause){
			touchReleased((int)Input.mousePosition.x,(int)(DrawHelper.ScreenHeight - Input.mousePosition.y));
		}
		
		var i=0;
		
		
		for(i=0; i < Input.touchCount; i++){
			
			var t = Input.GetTouch(i);
			
			if ( t.phase == TouchPhase.Began && !gOver && !isPause) {
				touchPressed((int)t.position.x , (int)(DrawHelper.ScreenHeight - t.position.y));
			}
			
			if ( t.phase == TouchPhase.Ended && !gOver && !isPause) {
				touchReleased((int)t.position.x , (int)(DrawHelper.ScreenHeight - t.position.y));
			}
			
			if ( t.phase == TouchPhase.Moved && !gOver && !isPause) {
				touchMoved((int)t.position.x , (int)(DrawHelper.ScreenHeight - t.position.y));
			}
		}
		// nowHorseId picks which transform moves sideways. Each frame's step is 0.05*gameSpeed +
		// hSpeedAdd[0]/3 + 0.1*gameSpeed*horsetame/3000, using 3500 for ids 6 and 7. With
		// gameSpeed 1, no boost and horsetame 1500, the step is 0.1.
		if(MainScene.nowHorseId==4)
		{
				// The x bounds are checked before stepping, so a mount can end up one step past 6
				// or -6.4. Movement happens only while hRunning[0] is 1.
				if(touchUDown) if ( !(tiger1.position.x >= 6) && (hRunning[0] == 1) ){
						
						Vector3 tigerPos = tiger1.position;
						tigerPos.x = tiger1.position.x + (0.05f*gameSpeed + hSpeedAdd[0]/3 + 0.05f*gameSpeed*2 * horsetame[MainScene.nowHorseId] / 3000);
						tiger1.position = tigerPos;
				}
				
				if(touchDDown) if(  !(tiger1.position.x <= -6.4f ) && (hRunning[0] == 1) ){
						
						Vector3 tigerPos = tiger1.position;
						tigerPos.x = tiger1.position.x - ( 0.05f*gameSpeed + hSpeedAdd[0]/3 + 0.05f*gameSpeed*2 * horsetame[MainScene.nowHorseId] / 3000);
						tiger1.position = tigerPos;
				
				}
				
		}else if(MainScene.nowHorseId==5){
			if(touchUDown) if ( !(mybug1.position.x >= 6) && (hRunning[0] == 1) ){
					
					Vector3 bugPos = mybug1.position;
					bugPos.x = mybug1.position.x + (0.05f*gameSpeed + hSpeedAdd[0]/3 + 0.05f*gameSpeed*2 * horsetame[MainScene.nowHorseId] / 3000);
					mybug1.position = bugPos;
			}
			
			if(touchDDown) if(  !(mybug1.position.x <= -6.4f ) && (hRunning[0] == 1) ){
					
					Vector3 bugPos = mybug1.position;
					bugPos.x = mybug1.position.x - ( 0.05f*gameSpeed + hSpeedAdd[0]/3 + 0.05f*gameSpeed*2 * horsetame[MainScene.nowHorseId] / 3000);
					mybug1.position = bugPos;
			
			}
		}
		 else if(MainScene.nowHorseId == 6)
		{
			
			if(touchUDown) if ( !(hrchr1.position.x >= 6) && (hRunning[0] == 1) ){
					
					Vector3 hrchrPos = hrchr1.position;
					hrchrPos.x = hrchr1.position.x + (0.05f*gameSpeed + hSpeedAdd[0]/3 + 0.05f*gameSpeed*2 * horsetame[MainScene.nowHorseId] / 3500);
					hrchr1.position = hrchrPos;
			}
			
			if(touchDDown) if(  !(hrchr1.position.x <= -6.4f ) && (hRunning[0] == 1) ){
					
					Vector3 hrchrPos = hrchr1.position;
					hrchrPos.x = hrchr1.position.x - ( 0.05f*gameSpeed + hSpeedAdd[0]/3 + 0.05f*gameSpeed*2 * horsetame[MainScene.nowHorseId] / 3500);
					hrchr1.position = hrchrPos;
			
			}
			
		}
		else if(MainScene.nowHorseId == 7)
		{
			if(touchUDown) if ( !(drago1.position.x >= 6) && (hRunning[0] == 1) ){
					
					Vector3 dragoPos = drago1.position;
					dragoPos.x = drago1.position.x + (0.05f*gameSpeed + hSpeedAdd[0]/3 + 0.05f*gameSpeed*2 * horsetame[MainScene.nowHorseId] / 3500);
					drago1.position = dragoPos;
			}
			
			if(touchDDown) if(  !(drago1.position.x <= -6.4f ) && (hRunning[0] == 1) ){
					
					Vector3 dragoPos = drago1.position;
					dragoPos.x = drago1.position.x - ( 0.05f*gameSpeed + hSpeedAdd[0]/3 + 0.05f*gameSpeed*2 * horsetame[MainScene.nowHorseId] / 3500);
					drago1.position = dragoPos;
			
			}
			
		}
		
		else
		{
				if(touchUDown) if ( !(horse1.position.x >= 6) && (hRunning[0] == 1) ){
						
						Vector3 horsePos = horse1.position;
						horsePos.x = horse1.position.x + (0.05f*gameSpeed + hSpeedAdd[0]/3 + 0.05f*gameSpeed*2 * horsetame[MainScene.nowHorseId] / 3000);
						horse1.position = horsePos;
				}
				
				if(touchDDown) if(  !(horse1.position.x <= -6.4f ) && (hRunning[0] == 1) ){
						
						Vector3 horsePos = horse1.position;
						horsePos.x = horse1.position.x - ( 0.05f*gameSpeed + hSpeedAdd[0]/3 + 0.05f*gameSpeed*2 * horsetame[MainScene.nowHorseId] / 3000);
						horse1.position = horsePos;
				
				}
		
		}


	}
	
	/// <summary>
	/// Index 0 is the player, so only opponents roll for boosts.
	/// </summary>
	public virtual void  emHorseAI (){
		if(gOver)return;  

		for(var i=1; i<H_MAX; i++) {
			
			// Random.value*20 truncates to 10 for about one value in 20, so an opponent with no
			// boost left takes one about once per 20 frames.
			if(hSpeedAdd[i] <= 0 && UnityBuiltins.parseInt(Random.value*20) == 10 ){
				addSpeed(i);
				} 
			
			// This second roll, about 1 in 50, fires while the boost is below a threshold that
			// grows with luck and stage. Both rolls can fire in one frame if power allows.
			if( hSpeedAdd[i] < (0.05f+hLuck[i] +Random.value/10 + hStage*0.005f) && UnityBuiltins.parseInt(Random.value*50) == 10){
				
				addSpeed(i);
				
				}

		}
	}


	public virtual void  addfail (){
	}
	
	public virtual void  openWindow1 (){
	
	
		// The skin not selected gets its window font size and content offset changed.
		if(DrawHelper.ScreenWidth < 500)
		{
			GUI.skin = hosre_skin3;
			hosre_skin2.window.fontSize = 16;
			var p1 = hosre_skin2.window.contentOffset;
			p1.y = 16;
			
			hosre_skin2.window.contentOffset = p1;
		}else
		{
			GUI.skin = hosre_skin2;
			hosre_skin3.window.fontSize = 32;
			var p = hosre_skin3.window.contentOffset;
			p.y = 32;
			hosre_skin3.window.contentOffset = p;
		}
		
		if( DrawHelper.ScreenWidth > 960 ){
			// giftpic is loaded from Resources on first use and then reused.
			if (giftpic == null) giftpic = (Texture2D)Resources.Load("GUI/giftpic1", typeof(Texture2D));
			// The window is giftpic scaled by 1.5*Scale and centred. Screens wider than 960 move
			// it 80*Scale lower.
			WindowCenterX = (int)((DrawHelper.ScreenWidth-giftpic.width*DrawHelper.Scale*1.5f)/2);
			WindowCenterY = (int)((DrawHelper.ScreenHeight-giftpic.height*DrawHelper.Scale*1.5f)/2+80*DrawHelper.Scale);
			GUI.Window (0, new Rect (WindowCenterX,WindowCenterY,giftpic.width*DrawHelper.Scale*1.5f,giftpic.height*DrawHelper.Scale*1.5f), windowId => DoWindow1(),giftpic);
		}else{
			Debug.Log(11111);
			if (giftpic == null) giftpic = (Texture2D)Resources.Load("GUI/giftpic1", typeof(Texture2D));
			WindowCenterX = (int)((DrawHelper.ScreenWidth-giftpic.width*DrawHelper.Scale*1.5f)/2);
			WindowCenterY = (int)((DrawHelper.ScreenHeight-giftpic.height*DrawHelper.Scale*1.5f)/2);
			GUI.Window (0, new Rect (WindowCenterX,WindowCenterY,giftpic.width*DrawHelper.Scale*1.5f,giftpic.height*DrawHelper.Scale*1.5f), windowId => DoWindow1(),giftpic);
		}
	}
	
	public virtual void  DoWindow1 (){}
}
