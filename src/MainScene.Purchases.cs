/*
 * Applies the results of store purchases and drives a few shared UI flags for the main scene.
 * buySuccess matches a product string to gold, food, a horse unlock, a tame refill or a gift
 * bundle, stores the result through PlayerPrefs, logs an analytics event and sets a hint. The
 * window state lives in static fields (showWindow, windowId, windowMode, isIndi). openWindow and
 * showIndi set these fields, and buySuccess and buyFailed clear them. drawHint uses up one tick of
 * hintTimes on each call.
 */
using UnityEngine;

public partial class MainScene : MonoBehaviour
{
	/// <summary>
	/// Copies the name-change rectangle as given, with no clamping or validation.
	/// </summary>
	public virtual  void  setChangeNameData( float x  ,  float y  ,  float w  ,  float h ) 
	{
		changeNameX = x;
		changeNameY = y;
		changeNameW = w;
		changeNameH = h;
	}
	
	public virtual  void  AddFood() 
	{
		// Moves 10 food from the shared stock to the currently selected horse.
		Game.myhorsefood[nowHorseId] = Game.myhorsefood[nowHorseId] + 10;
		Game.myFood -= 10;
		// The check runs after the transfer. For example, 15 food drops to 5, which opens window
		// 10 in WM_BACKBUY mode.
		if (Game.myFood < 10)
		{
			openWindow(10, WM_BACKBUY);
		}
		// The key uses the one-based horse number, so nowHorseId 0 writes "my1horsefood".
		PlayerPrefs.SetInt("my" + (nowHorseId + 1) + "horsefood", Game.myhorsefood[nowHorseId]);
		PlayerPrefs.SetInt("myFood", Game.myFood);
	}
	
	public static  void  showIndi() 
	{
		showWindow = true;
		// Window id -1 together with isIndi marks the waiting indicator. buySuccess and buyFailed
		// both reset isIndi.
		windowId = -1;
		isIndi = true;
	}
	
	public static  void  buySuccess( string item ) 
	{
		isIndi = false;
		int gold = 0;
		int food = 0;
		
		// Each product string is tested in turn. Only the gold or food amount is picked here, and
		// nothing is granted until the buytimes gate below passes.
		if (item == "buy10000cash")
		{
			gold = 10000;
		}
		
		if (item == "buy36000cash")
		{
			gold = 36000;
		}
		
		if (item == "buy90000cash")
		{
			gold = 90000;
		}
		
		if (item == "buy200000cash")
		{
			gold = 200000;
		}
		
		if (item == "buy450000gold")
		{
			gold = 450000;
		}
		
		if (item == "buy100food")
		{
			food = 100;
		}
		
		if (item == "buy360food")
		{
			food = 360;
		}
		
		if (item == "buy900food")
		{
			food = 900;
		}
		
		if (item == "buy2000food")
		{
			food = 2000;
		}
		
		if (item == "buy4500food")
		{
			food = 4500;
		}
		
		// Registration is handled before the buytimes check, so it takes effect even when that
		// check returns early.
		if (item == "reg")
		{
			PlayerPrefs.SetInt("REG", 1);
			isReg = 1;
			showpress = true;
			showHint(Texts[207]);
		}
		flurryContainer1 = Resources.Load("Flurry/flurry") as GameObject;
		// When buytimes is false, the method returns with no grant and no save, and showWindow
		// keeps its value. Clearing buytimes next means a repeated call grants nothing until the
		// flag is set true again.
		if (!buytimes)
		{
			return ;
		}
		buytimes = false;
		if (gold != 0)
		{
			Game.myMoney += gold;
			PlayerPrefs.SetInt("myMoney", Game.myMoney);
			// Screens wider than 960 get the "ipad" label in the event name, and all others get
			// "iphone".
			if (DrawHelper.ScreenWidth > 960)
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get " + gold + "gold in ipad");
			}
			else
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get " + gold + "gold in iphone");
			}
			// The hint is built as Texts[213] + amount + Texts[215]. Food uses Texts[214] instead.
			showHint(Texts[213] + gold + Texts[215]);
		}
		
		if (food != 0)
		{
			Game.myFood += food;
			PlayerPrefs.SetInt("myFood", Game.myFood);
			if (DrawHelper.ScreenWidth > 960)
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get " + food + "food in ipad");
			}
			else
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get " + food + "food in iphone");
			}
			showHint(Texts[213] + food + Texts[214]);
		}
		
		if (item == "buyspanishhorse1plus")
		{
			// Each horse product sets buyHorse at index n to 1 and saves it under "buyHorse" +
			// (n+1). Here index 1 becomes "buyHorse2". It also raises the matching buytime flag.
			Game.buyHorse[1] = 1;
			PlayerPrefs.SetInt("buyHorse2", Game.buyHorse[1]);
			if (DrawHelper.ScreenWidth > 960)
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get horse2 in ipad");
			}
			else
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get horse2 in iphone");
			}
			showHint(Texts[209]);
			buytime2 = true;
		}
		
		if (item == "buygermanhorse1plus")
		{
			Game.buyHorse[2] = 1;
			PlayerPrefs.SetInt("buyHorse3", Game.buyHorse[2]);
			if (DrawHelper.ScreenWidth > 960)
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get horse3 in ipad");
			}
			else
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get horse3 in iphone");
			}
			showHint(Texts[209]);
			buytime3 = true;
		}
		
		if (item == "com.tordavia.horse.zombiehorse")
		{
			Game.buyHorse[3] = 1;
			PlayerPrefs.SetInt("buyHorse4", Game.buyHorse[3]);
			if (DrawHelper.ScreenWidth > 960)
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get horse4 in ipad");
			}
			else
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get horse4 in iphone");
			}
			showHint(Texts[209]);
			buytime4 = true;
		}
		
		if (item == "com.tordavia.horse.fulltame")
		{
			// Fills the current horse's tame value to its maximum and saves it under the one-based
			// key.
			Game.horsetame[nowHorseId] = Game.horsetame_max[nowHorseId];
			PlayerPrefs.SetInt("my" + (nowHorseId + 1) + "horsetame", Game.horsetame[nowHorseId]);
			if (DrawHelper.ScreenWidth > 960)
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get horsetame" + (nowHorseId + 1) + "in ipad");
			}
			else
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get horsetame" + (nowHorseId + 1) + "in iphone");
			}
			showHint(Texts[209]);
		}
		
		if (item == "com.tordavia.horse.liger")
		{
			Game.buyHorse[4] = 1;
			PlayerPrefs.SetInt("buyHorse5", Game.buyHorse[4]);
			if (DrawHelper.ScreenWidth > 960)
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get horse5 in ipad");
			}
			else
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get horse5 in iphone");
			}
			showHint(Texts[209]);
			buytime5 = true;
		}
		
		if (item == "com.tordavia.horse.eyeworm")
		{
			Game.buyHorse[5] = 1;
			PlayerPrefs.SetInt("buyHorse6", Game.buyHorse[5]);
			if (DrawHelper.ScreenWidth > 960)
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get horse6 in ipad");
			}
			else
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get horse6 in iphone");
			}
			showHint(Texts[209]);
			buytime6 = true;
		}
		
		if (item == "com.tordavia.horse.unicorn")
		{
			Game.buyHorse[6] = 1;
			PlayerPrefs.SetInt("buyHorse7", Game.buyHorse[6]);
			if (DrawHelper.ScreenWidth > 960)
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get horse7 in ipad");
			}
			else
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get horse7 in iphone");
			}
			showHint(Texts[209]);
			buytime7 = true;
		}
		
		if (item == "com.tordavia.horse.dinosaur")
		{
			Game.buyHorse[7] = 1;
			PlayerPrefs.SetInt("buyHorse8", Game.buyHorse[7]);
			if (DrawHelper.ScreenWidth > 960)
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get horse8 in ipad");
			}
			else
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get horse8 in iphone");
			}
			showHint(Texts[209]);
			buytime8 = true;
		}
		
		if (item == "com.tordavia.horse.giftpackage")
		{
			// The bundle unlocks the horse at index 1 and adds 20000 money and 200 food. Those two
			// totals have no SetInt call of their own, so the saveGame call at the end is what
			// follows them.
			Game.buyHorse[1] = 1;
			PlayerPrefs.SetInt("buyHorse2", Game.buyHorse[1]);
			PlayerPrefs.SetInt("giftbuy", 1);
			Game.myMoney += 20000;
			Game.myFood += 200;
			showHint(Texts[209]);
			if (DrawHelper.ScreenWidth > 960)
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get gift in ipad");
			}
			else
			{
				flurryContainer1.SendMessage("FlurryLogEvent", "get gift in iphone");
			}	
		}
		
		// Closes the window and saves, on every path that got past the buytimes gate.
		showWindow = false;
		Game.saveGame();
	}
	
	public static  void  buyFailed() 
	{
		// A failed purchase only clears the indicator and closes the window. No game values
		// change.
		isIndi = false;
		showWindow = false;
	}
	
	public static  void  drawHint() 
	{
		// Each call uses up one tick, so the box is drawn for as many calls as hintTimes held.
		if (hintTimes > 0)
		{
			hintTimes--;
			// The box is centred horizontally: with width 1024 and Scale 1, x = (1024 − 420) / 2 =
			// 302. It sits 80 scaled units above the bottom. Screens 500 or narrower get a 60-unit
			// height instead of 40.
			if (DrawHelper.ScreenWidth > 500)
			{
				GUI.Box(new Rect(((DrawHelper.ScreenWidth - 420 * DrawHelper.Scale)) / 2, (DrawHelper.ScreenHeight - 80 * DrawHelper.Scale), (420 * DrawHelper.Scale), (40 * DrawHelper.Scale)), hintText);
			}
			else
			{
				GUI.Box(new Rect(((DrawHelper.ScreenWidth - 420 * DrawHelper.Scale)) / 2, (DrawHelper.ScreenHeight - 80 * DrawHelper.Scale), (420 * DrawHelper.Scale), (60 * DrawHelper.Scale)), hintText);
			}
		}
	}
	
	public static  void  showMessage( int wid  ,  int wmode  ,  string info ) 
	{
		// The text is stored before the window opens, so it is already set when the window shows.
		infostr = info;
		openWindow(wid, wmode);
	}
	
	public static  void  openWindow( int wid  ,  int wmode ) 
	{
		// The id and mode are set before showWindow is raised.
		windowId = wid;
		windowMode = wmode;
		showWindow = true;
	}
	
}
