/*
 * Turns taps on the main menu, horse stable, and two stage maps into game actions. It also
 * animates and draws the main menu's start button. touchPressed dispatches on state and hit-tests
 * the tap against rectangles built from DrawHelper.ScreenWidth, ScreenHeight and Scale. A hit
 * plays the button sound and then either opens a window, picks a stage or sets a touch flag.
 * touchReleased only completes the start button, and only if the finger lifts inside the same box;
 * it then clears every touch flag. advanceFrames moves the frame counters that Drawbutton reads.
 */
using UnityEngine;

public partial class MainScene : MonoBehaviour
{
	/// <summary>
	/// Hit tests use negated comparisons: a tap counts when it is not left, right, above or below
	/// the box. The state blocks are separate ifs rather than else-ifs, and each block returns
	/// early in some cases so that only one control handles a tap. Most boxes also need showpress
	/// and no open window.
	/// </summary>
	public virtual void touchPressed(int dx, int dy){

		if(state==ST_MAIN){
			// The start box begins 10 scaled pixels left of the point (ScreenWidth-250*Scale)/2
			// and is 0.7 of the start texture's size. It reads start[0], so Drawbutton must have
			// loaded that texture first.
			if(!(dx<= ((DrawHelper.ScreenWidth)-250*DrawHelper.Scale)/2-10*DrawHelper.Scale ) && !(dx>= ((DrawHelper.ScreenWidth)-250*DrawHelper.Scale)/2-10*DrawHelper.Scale+start[0].width*0.7f*DrawHelper.Scale ) && !(dy<=280*DrawHelper.Scale ) && !(dy>=280*DrawHelper.Scale+start[0].height*0.7f*DrawHelper.Scale )){
				starttouched=true;
				buttonAudio();
				// The press only shows the current horse's panel and sets starttouched;
				// touchReleased checks the same box before it sends the login messages.
				MainCamvas.showPanel(nowHorseId,true);
			}
		}
		if(state==ST_HORSE){
			float x0=10*DrawHelper.Scale;
			// The arrows change nowHorseId with wrap-around over 0..7. The previous horse is
			// switched off before the index moves, so only one horse is active at a time. The
			// return stops the stat and window buttons below from handling the same tap. Like
			// those buttons, the arrows take no tap while a window is open.
			if(!showWindow && !(dx<=x0+20*DrawHelper.Scale ) && !(dx>x0+100*DrawHelper.Scale ) && !(dy<=160*DrawHelper.Scale ) && !(dy>=250*DrawHelper.Scale )){
				MainCamvas.showPanel(nowHorseId,false);nowHorseId--;  if(nowHorseId<0)nowHorseId=7;
				MainCamvas.showPanel(nowHorseId,true);buttonAudio();return;
			}else  if(!showWindow && !(dx<=x0+330*DrawHelper.Scale ) && !(dx>x0+420*DrawHelper.Scale ) && !(dy<=160*DrawHelper.Scale ) && !(dy>=250*DrawHelper.Scale )){
				MainCamvas.showPanel(nowHorseId,false);nowHorseId++; if(nowHorseId>7)nowHorseId=0;
				MainCamvas.showPanel(nowHorseId,true);buttonAudio();return;
			}
			int dispOffY2=0;
			// On screens taller than 640 pixels, the stat rows are shifted down by dispOffY. On
			// shorter screens they stay at their base heights.
			if(DrawHelper.ScreenHeight>(640)){dispOffY2=dispOffY;print("dispOffY: "+dispOffY);}
			// The four stat rows sit 62 scaled pixels apart (320, 382, 444, 506). Each hit box is
			// widened 3 pixels above and 6 below the add image. Like the other stable buttons, they
			// take no tap while a window is open.
			if(showpress && !showWindow && !(dx<x0+331*DrawHelper.Scale) && !(dx>x0+381*DrawHelper.Scale+addImg.width*DrawHelper.Scale) && !(dy<dispOffY2+320*DrawHelper.Scale-3*DrawHelper.Scale) && !(dy>dispOffY2+320*DrawHelper.Scale+6*DrawHelper.Scale+addImg.height*DrawHelper.Scale))
			{
				buttonAudio();
				flurryContainer.SendMessage("FlurryLogEvent","addpower");
				// A horse that has not been bought opens window 9 and returns, so the stat windows
				// below are never reached for it.
				if(Game.buyHorse[nowHorseId]<=0){openWindow(9,WM_BACK);return;}
				// The two tests are exact complements, so exactly one of them opens: the buy
				// window 0 while power is below its maximum, or window 16 once it is at or above
				// it.
				if(!(Game.mySpeedPower[nowHorseId]>=Game.mySpeedPower_max[nowHorseId])){openWindow(0,WM_BACKBUY);}
				if(!(Game.mySpeedPower[nowHorseId]<Game.mySpeedPower_max[nowHorseId])){openWindow(16,WM_BACK);}
			}
			if(showpress && !showWindow && !(dx<x0+331*DrawHelper.Scale) && !(dx>x0+381*DrawHelper.Scale+addImg.width*DrawHelper.Scale) && !(dy<dispOffY2+382*DrawHelper.Scale-3*DrawHelper.Scale) && !(dy>dispOffY2+382*DrawHelper.Scale+6*DrawHelper.Scale+addImg.height*DrawHelper.Scale))
			{
				buttonAudio();
				flurryContainer.SendMessage("FlurryLogEvent","addspeed");
				if(Game.buyHorse[nowHorseId]<=0){openWindow(9,WM_BACK);return;}
				if(!(Game.mySpeed[nowHorseId]>=Game.mySpeed_max[nowHorseId])){openWindow(1,WM_BACKBUY);}
				if(!(Game.mySpeed[nowHorseId]<Game.mySpeed_max[nowHorseId])){openWindow(16,WM_BACK);}
			}
			if(showpress && !showWindow && !(dx<x0+331*DrawHelper.Scale) && !(dx>x0+381*DrawHelper.Scale+addImg.width*DrawHelper.Scale) && !(dy<dispOffY2+444*DrawHelper.Scale-3*DrawHelper.Scale) && !(dy>dispOffY2+444*DrawHelper.Scale+6*DrawHelper.Scale+addImg.height*DrawHelper.Scale))
			{
				buttonAudio();
				flurryContainer.SendMessage("FlurryLogEvent","addRecovery");
				if(Game.buyHorse[nowHorseId]<=0){openWindow(9,WM_BACK);return;}
				if(!(Game.myRecovery[nowHorseId]>=Game.myRecovery_max[nowHorseId])){openWindow(2,WM_BACKBUY);}
				if(!(Game.myRecovery[nowHorseId]<Game.myRecovery_max[nowHorseId])){openWindow(16,WM_BACK);}
			}
			if(showpress && !showWindow && !(dx<x0+331*DrawHelper.Scale) && !(dx>x0+381*DrawHelper.Scale+addImg.width*DrawHelper.Scale) && !(dy<dispOffY2+506*DrawHelper.Scale-3*DrawHelper.Scale) && !(dy>dispOffY2+506*DrawHelper.Scale+6*DrawHelper.Scale+addImg.height*DrawHelper.Scale))
			{
				buttonAudio();
				flurryContainer.SendMessage("FlurryLogEvent","addStamina");
				if(Game.buyHorse[nowHorseId]<=0){openWindow(9,WM_BACK);return;}
				if (!(Game.myStamina [nowHorseId] <= Game.myStamina_max [nowHorseId])) {
					openWindow (3, WM_BACKBUY);
				}
				if (!(Game.myStamina [nowHorseId] > Game.myStamina_max [nowHorseId])) {
					openWindow (16, WM_BACK);
				}
			}
			

			//---------------------------------
			if(showpress && !showWindow && !(dx<=DrawHelper.ScreenWidth-120*DrawHelper.Scale ) && !(dx>=DrawHelper.ScreenWidth-20*DrawHelper.Scale ) && !(dy<352*DrawHelper.Scale-10*DrawHelper.Scale) && !(dy>352*DrawHelper.Scale+addImg.height*DrawHelper.Scale+10*DrawHelper.Scale))
			{
				// The right-hand column is 100 scaled pixels wide, ending 20 from the screen edge.
				// Its rows at 352, 422 and 492 are padded 10 pixels above and below the add
				// image's height, and they open windows 6, 5 and 22.
				buttonAudio();
				openWindow(6,WM_BACK);
			}
			if(showpress && !showWindow && !(dx<=DrawHelper.ScreenWidth-120*DrawHelper.Scale ) && !(dx>=DrawHelper.ScreenWidth-20*DrawHelper.Scale ) && !(dy<422*DrawHelper.Scale-10*DrawHelper.Scale) && !(dy>422*DrawHelper.Scale+addImg.height*DrawHelper.Scale+10*DrawHelper.Scale))
			{
				buttonAudio();
				openWindow(5,WM_BACK);
			}
			//---------------------------------
			if(showpress && !showWindow && !(dx<=DrawHelper.ScreenWidth-120*DrawHelper.Scale ) && !(dx>=DrawHelper.ScreenWidth-20*DrawHelper.Scale ) && !(dy<492*DrawHelper.Scale-10*DrawHelper.Scale) && !(dy>492*DrawHelper.Scale+addImg.height*DrawHelper.Scale+10*DrawHelper.Scale))
			{
				buttonAudio();
				openWindow(22,WM_BACK);
			}
			// The gift button only takes taps while the stored "giftbuy" value is 0. Its box is
			// the centred gift image at 0.7 scale, widened 10 pixels left and 20 right, and 120
			// pixels tall from 300 above the bottom edge.
			if(PlayerPrefs.GetInt("giftbuy")==0 && showpress && !showWindow && !(dx<=(DrawHelper.ScreenWidth-biggift.width*0.7f* DrawHelper.Scale)/2-10*DrawHelper.Scale ) && !(dx>=(DrawHelper.ScreenWidth-biggift.width*0.7f* DrawHelper.Scale)/2+biggift.width *0.7f* DrawHelper.Scale+20*DrawHelper.Scale ) && !(dy<=DrawHelper.ScreenHeight-300*DrawHelper.Scale ) && !(dy>=DrawHelper.ScreenHeight-300*DrawHelper.Scale+120*DrawHelper.Scale ))
			{
				buttonAudio();
				gifttouched=true;
				openWindow(25,WM_DECLARE);
			}
		}
		if(state==ST_STAGE){
			// The map texture is loaded on first use; gcX below needs its width to centre the map.
			if(mapImg==null)mapImg = (Texture2D)Resources.Load("GUI/stagemap",typeof(Texture2D));
			// gcX is the left edge of the centred map. With ScreenWidth 800, Scale 1 and a
			// 700-wide map, it is 50.
			float  gcX=(DrawHelper.ScreenWidth-mapImg.width*DrawHelper.Scale)/2;
			float offX=(DrawHelper.ScreenWidth-400*DrawHelper.Scale)/2;
			// Both bottom buttons only need the tap in the lowest 53 scaled pixels; x alone tells
			// them apart. offX centres a 400-wide bar.
			if(showpress && !showWindow && !(dx<=offX+165*DrawHelper.Scale ) && !(dx>=offX+addImg.width*DrawHelper.Scale+180*DrawHelper.Scale ) && !(dy<DrawHelper.ScreenHeight-53*DrawHelper.Scale))
			{
				buttonAudio();
				openWindow(6,WM_BACK);
			}if(showpress && !showWindow && !(dx<=offX+415*DrawHelper.Scale ) && !(dx>=offX+addImg.width*DrawHelper.Scale+430*DrawHelper.Scale ) && !(dy<DrawHelper.ScreenHeight-53*DrawHelper.Scale))
			{
				buttonAudio();
				openWindow(5,WM_BACK);
			}
			// Each exact screen width gets its own y origin for the stage points. Widths 854 and
			// 800 use gcX offsets, while the other branch and the final fallback use 30*Scale.
			// Widths not listed fall to the final branch.
			if(DrawHelper.ScreenWidth==854){
				print("---------854---------");
				for(int i=0;i<15;i++)
					if(showpress && !(dx<gcX-55*DrawHelper.Scale+Game.mapx[i]*DrawHelper.Scale*0.95f-5*DrawHelper.Scale ) && !(dy<gcX-90*DrawHelper.Scale+Game.mapy[i]*DrawHelper.Scale*0.95f-5*DrawHelper.Scale ) && !(dx>gcX-55*DrawHelper.Scale+Game.mapx[i]*DrawHelper.Scale*0.95f+pointImg.width*DrawHelper.Scale+10*DrawHelper.Scale ) && !(dy>gcX-90*DrawHelper.Scale+Game.mapy[i]*DrawHelper.Scale*0.95f+pointImg.height*DrawHelper.Scale+10*DrawHelper.Scale ))
					{
						// The else covers only showHint, so the return after it runs in both
						// cases. The first stage point hit ends touchPressed, and the star button
						// checks below are skipped.
						if(Game.openStage-1>=i)
						{buttonAudio();stageSelect=i;}
						else
							showHint(Texts[108]);return;
					}
			}else if(DrawHelper.ScreenWidth==1024||DrawHelper.ScreenWidth==480||DrawHelper.ScreenWidth==960){
			for(int i=0;i<15;i++)
			if(showpress && !(dx<gcX-55*DrawHelper.Scale+Game.mapx[i]*DrawHelper.Scale*0.95f-5*DrawHelper.Scale ) && !(dy<30*DrawHelper.Scale+Game.mapy[i]*DrawHelper.Scale*0.95f-3*DrawHelper.Scale ) && !(dx>gcX-55*DrawHelper.Scale+Game.mapx[i]*DrawHelper.Scale*0.95f+pointImg.width*DrawHelper.Scale+10*DrawHelper.Scale ) && !(dy>30*DrawHelper.Scale+Game.mapy[i]*DrawHelper.Scale*0.95f-3*DrawHelper.Scale+pointImg.height*DrawHelper.Scale+10*DrawHelper.Scale ))
			{
				if(Game.openStage-1>=i)
				{buttonAudio();stageSelect=i;}
				else
				showHint(Texts[108]);return;
			}
			}else if(DrawHelper.ScreenWidth==800){
				print("---------other---------");
				for(int i=0;i<15;i++)
					if(showpress && !(dx<gcX-55*DrawHelper.Scale+Game.mapx[i]*DrawHelper.Scale*0.95f-5*DrawHelper.Scale ) && !(dy<gcX-55*DrawHelper.Scale+Game.mapy[i]*DrawHelper.Scale*0.95f-5*DrawHelper.Scale ) && !(dx>gcX-55*DrawHelper.Scale+Game.mapx[i]*DrawHelper.Scale*0.95f+pointImg.width*DrawHelper.Scale+10*DrawHelper.Scale ) && !(dy>gcX-55*DrawHelper.Scale+Game.mapy[i]*DrawHelper.Scale*0.95f+pointImg.height*DrawHelper.Scale+10*DrawHelper.Scale ))
					{
						if(Game.openStage-1>=i)
						{buttonAudio();stageSelect=i;}
						else
							showHint(Texts[108]);return;
					}
			}else{
				for(int i=0;i<15;i++)
					if(showpress && !(dx<gcX-55*DrawHelper.Scale+Game.mapx[i]*DrawHelper.Scale*0.95f-5*DrawHelper.Scale ) && !(dy<30*DrawHelper.Scale+Game.mapy[i]*DrawHelper.Scale*0.95f-3*DrawHelper.Scale ) && !(dx>gcX-55*DrawHelper.Scale+Game.mapx[i]*DrawHelper.Scale*0.95f+pointImg.width*DrawHelper.Scale+10*DrawHelper.Scale ) && !(dy>30*DrawHelper.Scale+Game.mapy[i]*DrawHelper.Scale*0.95f-3*DrawHelper.Scale+pointImg.height*DrawHelper.Scale+10*DrawHelper.Scale ))
					{
						if(Game.openStage-1>=i)
						{buttonAudio();stageSelect=i;}
						else
							showHint(Texts[108]);return;
					}
			}
			//--------------------------
			if(DrawHelper.ScreenWidth==1024||DrawHelper.ScreenWidth==960){
				// The star button on the first map sits beside stage point 14, 113 scaled pixels
				// from the top. On 480, 800 and 854 it uses the fixed position x=718 instead.
				if(showpress && !(dx<gcX-55*DrawHelper.Scale+Game.mapx[14]*DrawHelper.Scale*0.95f-3*DrawHelper.Scale +20*DrawHelper.Scale) && !(dy<(131*DrawHelper.Scale+0*DrawHelper.Scale)-18*DrawHelper.Scale) && !(dx>gcX-55*DrawHelper.Scale+Game.mapx[14]*DrawHelper.Scale*0.95f-3*DrawHelper.Scale +20*DrawHelper.Scale+star2.width*DrawHelper.Scale) && !(dy>(131*DrawHelper.Scale+0*DrawHelper.Scale)-18*DrawHelper.Scale+star2.width*DrawHelper.Scale))
				{
					print("---------oh---------");
					// The second map needs openStage of at least 16, which means all 15 first-map
					// stages (0..14) are open.
					if(Game.openStage-1>=15)
					{
						buttonAudio();
						stageSelect=Game.openStage-1;
						// Entering the second map selects the highest open stage, starts the exit
						// transition, and stores starslevel 1 in PlayerPrefs.
						stateAction=SA_OUT;
						stateGo=1;
						Game.starslevel=1;
						PlayerPrefs.SetInt("starslevel",Game.starslevel);
					}
					else{
						showHint(Texts[108]);
						return;
					}
				}
			}else if(DrawHelper.ScreenWidth==480 || DrawHelper.ScreenWidth==800 || DrawHelper.ScreenWidth==854){
				if(showpress && !(dx<718*DrawHelper.Scale) && !(dy<131*DrawHelper.Scale) && !(dx>718*DrawHelper.Scale+star2.width*DrawHelper.Scale) && !(dy>131*DrawHelper.Scale+star2.width*DrawHelper.Scale))
				{
					print("---------oh---------");
					if(Game.openStage-1>=15)
					{
						buttonAudio();
						stageSelect=Game.openStage-1;
						stateAction=SA_OUT;
						stateGo=1;
						Game.starslevel=1;
						PlayerPrefs.SetInt("starslevel",Game.starslevel);
					}
					else{
						showHint(Texts[108]);
						return;
					}
				}
			}else{
				if(showpress && !(dx<gcX-55*DrawHelper.Scale+Game.mapx[14]*DrawHelper.Scale*0.95f-3*DrawHelper.Scale +20*DrawHelper.Scale) && !(dy<(131*DrawHelper.Scale+0*DrawHelper.Scale)-18*DrawHelper.Scale) && !(dx>gcX-55*DrawHelper.Scale+Game.mapx[14]*DrawHelper.Scale*0.95f-3*DrawHelper.Scale +20*DrawHelper.Scale+star2.width*DrawHelper.Scale) && !(dy>(131*DrawHelper.Scale+0*DrawHelper.Scale)-18*DrawHelper.Scale+star2.width*DrawHelper.Scale))
				{
					print("---------oh---------");
					if(Game.openStage-1>=15)
					{
						buttonAudio();
						stageSelect=Game.openStage-1;
						stateAction=SA_OUT;
						stateGo=1;
						Game.starslevel=1;
						PlayerPrefs.SetInt("starslevel",Game.starslevel);
					}
					else{
						showHint(Texts[108]);
						return;
					}
				}
			}
		}
		if(state==ST_STAGEPDL){
			// On the second map, gcX centres PdlImage instead of the first map's texture.
			float gcX=(DrawHelper.ScreenWidth-PdlImage.width*DrawHelper.Scale)/2;
			
			if(DrawHelper.ScreenWidth==1024||DrawHelper.ScreenWidth==960){
				if(showpress && !(dx<=gcX-55*DrawHelper.Scale+30*DrawHelper.Scale) && !(dx>=gcX-55*DrawHelper.Scale+30*DrawHelper.Scale+star1.width*DrawHelper.Scale ) && !(dy<=154*DrawHelper.Scale+306*DrawHelper.Scale ) && !(dy>=154*DrawHelper.Scale+306*DrawHelper.Scale+star1.height*DrawHelper.Scale ))
				{
					buttonAudio();
					// This button returns to the first map. With openStage 20 it picks stage 14,
					// the last first-map stage; with openStage 7 it picks stage 6.
					if(Game.openStage-1>=15)
						stageSelect=14;
					else
						stageSelect=Game.openStage-1;
					stateAction=SA_OUT;
					stateGo=1;
					// starslevel 0 marks the first map, and 1 is set when entering the second;
					// both are saved to PlayerPrefs.
					Game.starslevel=0;
					PlayerPrefs.SetInt("starslevel",Game.starslevel);
				}
			}else if(DrawHelper.ScreenWidth==480 || DrawHelper.ScreenWidth==800 || DrawHelper.ScreenWidth==854){
				if(showpress && !(dx<=80*DrawHelper.Scale) && !(dx>=80*DrawHelper.Scale+star1.width*DrawHelper.Scale ) && !(dy<=154*DrawHelper.Scale+306*DrawHelper.Scale ) && !(dy>=154*DrawHelper.Scale+306*DrawHelper.Scale+star1.height*DrawHelper.Scale ))
				{
					buttonAudio();
					if(Game.openStage-1>=15)
						stageSelect=14;
					else
						stageSelect=Game.openStage-1;
					stateAction=SA_OUT;
					stateGo=1;
					Game.starslevel=0;
					PlayerPrefs.SetInt("starslevel",Game.starslevel);
				}
			}else{
				if(showpress && !(dx<=gcX-55*DrawHelper.Scale+30*DrawHelper.Scale) && !(dx>=gcX-55*DrawHelper.Scale+30*DrawHelper.Scale+star1.width*DrawHelper.Scale ) && !(dy<=154*DrawHelper.Scale+306*DrawHelper.Scale ) && !(dy>=154*DrawHelper.Scale+306*DrawHelper.Scale+star1.height*DrawHelper.Scale ))
				{
					buttonAudio();
					if(Game.openStage-1>=15)
						stageSelect=14;
					else
						stageSelect=Game.openStage-1;
					stateAction=SA_OUT;
					stateGo=1;
					Game.starslevel=0;
					PlayerPrefs.SetInt("starslevel",Game.starslevel);
				}
			}
			// The bottom bar has the same layout and windows as on the first map.
			float  offX=(DrawHelper.ScreenWidth-400*DrawHelper.Scale)/2;
			
			if(showpress && !showWindow && !(dx<=offX+165*DrawHelper.Scale ) && !(dx>=offX+addImg.width*DrawHelper.Scale+180*DrawHelper.Scale ) && !(dy<DrawHelper.ScreenHeight-53*DrawHelper.Scale))
			{
				buttonAudio();
				openWindow(6,WM_BACK);
			}if(showpress && !showWindow && !(dx<=offX+415*DrawHelper.Scale ) && !(dx>=offX+addImg.width*DrawHelper.Scale+430*DrawHelper.Scale ) && !(dy<DrawHelper.ScreenHeight-53*DrawHelper.Scale))
			{
				buttonAudio();
				openWindow(5,WM_BACK);
			}

			if(DrawHelper.ScreenWidth==854){
				// Stages 15..29 are second-map points. The openStage-1>14 test makes every point
				// ignore taps until at least 16 stages are open.
				for(int i=15;i<30;i++)
					if(showpress && !(dx<gcX-55*DrawHelper.Scale+Game.mapx[i]*DrawHelper.Scale*0.95f-5*DrawHelper.Scale ) && !(dy<gcX-80*DrawHelper.Scale+Game.mapy[i]*DrawHelper.Scale*0.95f-5*DrawHelper.Scale ) && !(dx>gcX-55*DrawHelper.Scale+Game.mapx[i]*DrawHelper.Scale*0.95f+pointImg.width*DrawHelper.Scale+10*DrawHelper.Scale ) && !(dy>gcX-80*DrawHelper.Scale+Game.mapy[i]*DrawHelper.Scale*0.95f+pointImg.height*DrawHelper.Scale+10*DrawHelper.Scale ) &&(Game.openStage-1)>14  )
					{
						// Here the braces keep return inside the else. An open stage sets
						// stageSelect and keeps scanning, so a later overlapping open point would
						// replace it.
						if(Game.openStage-1>=i)
						{buttonAudio();stageSelect=i;}
						else
						{showHint(Texts[108]);return;}
					}
			}else if(DrawHelper.ScreenWidth==1024||DrawHelper.ScreenWidth==960){
				for(int i=15;i<30;i++)
					if(showpress && !(dx<gcX-55*DrawHelper.Scale+Game.mapx[i]*DrawHelper.Scale*0.95f-5*DrawHelper.Scale ) && !(dy<30*DrawHelper.Scale+Game.mapy[i]*DrawHelper.Scale*0.95f) && !(dx>gcX-55*DrawHelper.Scale+Game.mapx[i]*DrawHelper.Scale*0.95f+pointImg.width*DrawHelper.Scale+10*DrawHelper.Scale ) && !(dy>30*DrawHelper.Scale+Game.mapy[i]*DrawHelper.Scale*0.95f+pointImg.height*DrawHelper.Scale+10*DrawHelper.Scale ) &&(Game.openStage-1)>14  )
					{
						if(Game.openStage-1>=i)
						{buttonAudio();stageSelect=i;}
						else
						{showHint(Texts[108]);return;}
					}
			}else if(DrawHelper.ScreenWidth==480 || DrawHelper.ScreenWidth==800){
				for(int i=15;i<30;i++)
					if(showpress && !(dx<gcX-55*DrawHelper.Scale+Game.mapx[i]*DrawHelper.Scale*0.95f-5*DrawHelper.Scale ) && !(dy<gcX-55*DrawHelper.Scale+Game.mapy[i]*DrawHelper.Scale*0.95f-5*DrawHelper.Scale ) && !(dx>gcX-55*DrawHelper.Scale+Game.mapx[i]*DrawHelper.Scale*0.95f+pointImg.width*DrawHelper.Scale+10*DrawHelper.Scale ) && !(dy>gcX-55*DrawHelper.Scale+Game.mapy[i]*DrawHelper.Scale*0.95f+pointImg.height*DrawHelper.Scale+10*DrawHelper.Scale ) &&(Game.openStage-1)>14  )
					{
						if(Game.openStage-1>=i)
						{buttonAudio();stageSelect=i;}
						else
						{showHint(Texts[108]);return;}
					}
			}else{
				for(int i=15;i<30;i++)
					if(showpress && !(dx<gcX-55*DrawHelper.Scale+Game.mapx[i]*DrawHelper.Scale*0.95f-5*DrawHelper.Scale ) && !(dy<30*DrawHelper.Scale+Game.mapy[i]*DrawHelper.Scale*0.95f) && !(dx>gcX-55*DrawHelper.Scale+Game.mapx[i]*DrawHelper.Scale*0.95f+pointImg.width*DrawHelper.Scale+10*DrawHelper.Scale ) && !(dy>30*DrawHelper.Scale+Game.mapy[i]*DrawHelper.Scale*0.95f+pointImg.height*DrawHelper.Scale+10*DrawHelper.Scale ) &&(Game.openStage-1)>14  )
					{
						// This fallback branch leaves the loop with break rather than return.
						// Nothing follows the loop in this state, so the handler ends either way.
						if(Game.openStage-1>=i)
						{buttonAudio();stageSelect=i;}
						else
						{showHint(Texts[108]);break;}
					}
			}
		}
	}
	/// <summary>
	/// 80 is the countdown for how long the hint stays shown.
	/// </summary>
	public static void showHint(string msg){hintTimes=80;hintText=msg;}
	/// <summary>
	/// Clears showpress, so every showpress-gated control in touchPressed ignores taps. It also
	/// starts the exit transition and sets presstimes to 50.
	/// </summary>
	public static void startGamelll(){stateAction=SA_OUT;showpress=false;presstimes=50;
	}
	/// <summary>
	/// The three ifs are chained without braces, so the flag reset at the end runs on every release
	/// in any state.
	/// </summary>
	public virtual void touchReleased(int dx, int dy){
		if(state==ST_MAIN)if(!showWindow)if(gcTouched||gcTouched1||gcTouched2||gcTouched3||starttouched||abouttouched||moregamestouched){
			// Start only fires if it was pressed and the release lands inside the same box; a
			// finger dragged out before lifting does nothing.
			if(starttouched)
			if(!(dx<=((DrawHelper.ScreenWidth)-250*DrawHelper.Scale)/2-10*DrawHelper.Scale ) && !(dx>=((DrawHelper.ScreenWidth)-250*DrawHelper.Scale)/2-10*DrawHelper.Scale+start[0].width*0.7f*DrawHelper.Scale ) && !(dy<=280*DrawHelper.Scale ) && !(dy>=280*DrawHelper.Scale+start[0].height*0.7f*DrawHelper.Scale ))
			{
				// Unity's SendMessage calls these methods by name on this game object's
				// components.
				gameObject.SendMessage("ppLoginGame");gameObject.SendMessage("hideMNDirectButtonlll");
			}
		}
		
		// Every flag is cleared, including flags that this file never sets, so no press carries
		// over to the next tap.
		gcTouched=false;gcTouched1=false;gcTouched2=false;gcTouched3=false;starttouched=false;abouttouched=false;moregamestouched=false;
		racetouched=false;bettouched=false;gifttouched=false;freeTouched=false;
		}
	public virtual void advanceFrames(){
		// Each call adds one to every counter, and each image lasts seven calls. Counter 15 gives
		// 15/7 = 2, so index 2 if the cycle is longer than 2. indexOfImg cycles over
		// start.Length-1 images and indexOfImg2 over 4.
		curCounter++;indexOfImg=(int)((curCounter/7)%(start.Length-1));
		//----------------------
		curCounter1++;indexOfImg1=(int)((curCounter1/7)%(flashlight.Length));
		//--------------------
		curCounter2++;indexOfImg2=(int)((curCounter2/7)%(4));
	}
	public virtual void Drawbutton(){
		// The five start textures load when start[0] is still null, and touchPressed's start hit
		// box relies on start[0] being loaded.
		if(start[0]==null){
			start[0] = (Texture2D)Resources.Load("GUI/start1",typeof(Texture2D));
			start[1] = (Texture2D)Resources.Load("GUI/start2",typeof(Texture2D));
			start[2] = (Texture2D)Resources.Load("GUI/start3",typeof(Texture2D));
			start[3] = (Texture2D)Resources.Load("GUI/start4",typeof(Texture2D));
			start[4] = (Texture2D)Resources.Load("GUI/start5",typeof(Texture2D));
		}

		// Drawbutton picks the texture by indexOfImg from advanceFrames. An index outside 0..4
		// draws nothing this frame.
		int imageIndex=indexOfImg;
		if(imageIndex==0)
		DrawHelper.drawSmallScaledImage(start[0],(int)((DrawHelper.ScreenWidth-250*DrawHelper.Scale)/2-60*DrawHelper.Scale), (int)(300*DrawHelper.Scale));
		else if(imageIndex==1)
			DrawHelper.drawSmallScaledImage(start[1],(int)((DrawHelper.ScreenWidth-250*DrawHelper.Scale)/2-60*DrawHelper.Scale), (int)(300*DrawHelper.Scale));
		else if(imageIndex==2)
			DrawHelper.drawSmallScaledImage(start[2],(int)((DrawHelper.ScreenWidth-250*DrawHelper.Scale)/2-60*DrawHelper.Scale), (int)(300*DrawHelper.Scale));
		else if(imageIndex==3)
			DrawHelper.drawSmallScaledImage(start[3],(int)((DrawHelper.ScreenWidth-250*DrawHelper.Scale)/2-60*DrawHelper.Scale), (int)(300*DrawHelper.Scale));
		else if(imageIndex==4)
			DrawHelper.drawSmallScaledImage(start[4],(int)((DrawHelper.ScreenWidth-250*DrawHelper.Scale)/2-60*DrawHelper.Scale), (int)(300*DrawHelper.Scale));

	}

}
