public partial class MainScene : UnityEngine.MonoBehaviour {
	/// <summary>
	/// Draws the controls of the popup window chosen by the windowId field; the wid argument is not
	/// read. With Unity's immediate-mode GUI this runs on every GUI event. GUI.Button returns true
	/// only in the event where the button is clicked, so each purchase or stat change below happens
	/// once per click. Each block is a separate if on windowId. Id 25 has two blocks: its buy
	/// button is drawn first and its close button near the end.
	/// </summary>
	public virtual void DoWindow (int wid) {
		int buttonX;
		int buttonY;
		bool full;
		// full is set only for windows 0 to 3, when the current horse's chosen stat equals its
		// maximum. Later buttons are guarded with full == false, so a maxed stat hides the raise
		// button. For every other window full stays false.
		full = false;
		// The equality test works because the speed power, speed and recovery raises below clamp
		// an overshoot to exactly the max value. After the purchase that reaches the cap, this
		// check turns true on the next GUI event.
		if (windowId == 0 && Game.mySpeedPower[nowHorseId] == Game.mySpeedPower_max[nowHorseId]) {
			full = true;
		} else { 
			if (windowId == 1 && Game.mySpeed[nowHorseId] == Game.mySpeed_max[nowHorseId]) {
				full = true;
			} else { 
				if (windowId == 2 && Game.myRecovery[nowHorseId] == Game.myRecovery_max[nowHorseId]) {
					full = true;
				} else { 
					if (windowId == 3 && Game.myStamina[nowHorseId] == Game.myStamina_max[nowHorseId]) {
						full = true;
					}
				}
			}
		}
		// The gift window places its buy button at the bottom-right corner of the gift picture.
		// Both branches compute the corner the same way and differ only in the 480-wide nudge and
		// the analytics text.
		if (windowId == 25) {
			if (DrawHelper.ScreenWidth > 960) {
				// Corner position: the picture size minus the button size, both scaled. For
				// example, a 600x400 picture with a 200x80 button at Scale 1 puts the button at
				// (400, 320).
				buttonX = ((int)((giftpic.width * DrawHelper.Scale) - (buyconsume.width * DrawHelper.Scale)));
				buttonY = ((int)((giftpic.height * DrawHelper.Scale) - (buyconsume.height * DrawHelper.Scale)));
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(buttonX, buttonY, (buyconsume.width * DrawHelper.Scale), (buyconsume.height * DrawHelper.Scale)), buyconsume)) {
					buttonAudio();
					// The purchase goes through sendSMS with a product identifier, and buytimes is
					// set to true. The analytics event goes through SendMessage on
					// flurryContainer, naming the method FlurryLogEvent as a string.
					sendSMS("com.tordavia.horse.giftpackage");
					buytimes = true;
					flurryContainer.SendMessage("FlurryLogEvent", "buy gift in ipad");
					// Clearing the field drops this script's reference to the picture first, so
					// UnloadUnusedAssets can release it if nothing else holds it. Doing these two
					// steps in the other order would keep the texture loaded.
					giftpic = null;
					UnityEngine.Resources.UnloadUnusedAssets();
				}
			} else {
				buttonX = ((int)((giftpic.width * DrawHelper.Scale) - (buyconsume.width * DrawHelper.Scale)));
				buttonY = ((int)((giftpic.height * DrawHelper.Scale) - (buyconsume.height * DrawHelper.Scale)));
				// On a 480-wide screen the button is moved 15 left and 10 down. In the example
				// above it would land at (385, 330).
				if (DrawHelper.ScreenWidth == 480) {
					buttonX -= 15;
					buttonY += 10;
				}
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(buttonX, buttonY, (buyconsume.width * DrawHelper.Scale), (buyconsume.height * DrawHelper.Scale)), buyconsume)) {
					buttonAudio();
					sendSMS("com.tordavia.horse.giftpackage");
					buytimes = true;
					flurryContainer.SendMessage("FlurryLogEvent", "buy gift in iphone");
					giftpic = null;
					UnityEngine.Resources.UnloadUnusedAssets();
				}
			}
		}
		// Windows 0 to 3 are the stat-raise windows: speed power, speed, recovery and stamina,
		// matching the full test above. The window is sized 450x550 in unscaled units.
		if (windowId <= 3) {
			windowHeight = ((int)(550 * DrawHelper.Scale));
			windowWidth = ((int)(450 * DrawHelper.Scale));
			// buttonX starts as the left edge of the window when centred on screen. At 800 wide
			// and Scale 1, this is (800 - 450) / 2 = 175, and the 800 case then subtracts 9 to
			// give 166.
			buttonX = ((DrawHelper.ScreenWidth - windowWidth) / 2);
			buttonY = ((int)((((DrawHelper.ScreenHeight - windowHeight) - (50 * DrawHelper.Scale)) / 2)));
			// The 480, 854 and 800 widths keep the centred value, with small fixed pixel shifts.
			// Every other width uses the formula from the 1024 branch.
			if (DrawHelper.ScreenWidth == 480) {
			} else { 
				if (DrawHelper.ScreenWidth == 854) {
					buttonX -= 35;
				} else { 
					if (DrawHelper.ScreenWidth == 800) {
						buttonX -= 9;
					} else { 
						// The value 49*Scale + windowWidth/2 + 18*Scale is chosen so that the
						// rect's x below (buttonX - windowWidth/2 - 18*Scale) comes back to about
						// 49*Scale. Integer truncation of windowWidth/2 and of the cast can shift
						// it slightly. This matches the 49*Scale left edge used by the store
						// windows.
						if (DrawHelper.ScreenWidth == 1024) {
							buttonX = ((int)(((49 * DrawHelper.Scale) + (windowWidth / 2)) + (18 * DrawHelper.Scale)));
						} else { 
							if (DrawHelper.ScreenWidth == 960) {
								buttonX = ((int)(((49 * DrawHelper.Scale) + (windowWidth / 2)) + (18 * DrawHelper.Scale)));
							} else { 
								buttonX = ((int)(((49 * DrawHelper.Scale) + (windowWidth / 2)) + (18 * DrawHelper.Scale)));
							}
						}
					}
				}
			}
			// full == false is tested first, so a capped stat skips GUI.Button and no button is
			// drawn. The price is (nowHorseId + 1) * 1000: horse 0 costs 1000 and horse 2 costs
			// 3000. The button label is Texts[85], then the price, then Texts[86]. Its y is
			// windowHeight - 105*Scale, which is 445 at Scale 1.
			if ((full == false && UnityEngine.GUI.Button(new UnityEngine.Rect((buttonX - (windowWidth / 2)) - (18 * DrawHelper.Scale), (windowHeight - (105 * DrawHelper.Scale)), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[85] + ((nowHorseId + 1) * 1000) + Texts[86]))) {
				buttonAudio();
				// The money check uses the same price formula as the label. With less money,
				// nothing is raised and the cash store (window 4) opens.
				if (Game.myMoney >= (nowHorseId + 1) * 1000) {
					float amount;
					amount = 0;
					bool raised;
					// raised gates the charge, so money is taken only when a stat was actually
					// raised.
					raised = false;
					if (windowId == 0 && Game.mySpeedPower[nowHorseId] < Game.mySpeedPower_max[nowHorseId]) {
						// Each purchase adds a tenth of the span from the default to the max
						// value, so ten raises from the default reach the cap. For example, with
						// default 20 and max 50 the step is 3. Dividing by 10f keeps any
						// fractional step.
						amount = (Game.mySpeedPower_max[nowHorseId] - Game.mySpeedPower_def[nowHorseId]) / 10f;
						Game.mySpeedPower[nowHorseId] = Game.mySpeedPower[nowHorseId] + amount;
						// An overshoot is clamped to the max. For example, 48 + 3 = 51 becomes 50.
						// This exact value is what the full test at the top compares against.
						if (Game.mySpeedPower_max[nowHorseId] - Game.mySpeedPower[nowHorseId] < 0) {
							Game.mySpeedPower[nowHorseId] = Game.mySpeedPower_max[nowHorseId];
						}
						raised = true;
					}
					// The speed raise follows the same step-and-clamp rule as speed power, using
					// the speed arrays for the same horse index.
					if (windowId == 1 && Game.mySpeed[nowHorseId] < Game.mySpeed_max[nowHorseId]) {
						amount = (Game.mySpeed_max[nowHorseId] - Game.mySpeed_def[nowHorseId]) / 10f;
						Game.mySpeed[nowHorseId] = Game.mySpeed[nowHorseId] + amount;
						if (Game.mySpeed_max[nowHorseId] - Game.mySpeed[nowHorseId] < 0) {
							Game.mySpeed[nowHorseId] = Game.mySpeed_max[nowHorseId];
						}
						raised = true;
					}
					// The recovery raise follows the same step-and-clamp rule, using the recovery
					// arrays.
					if (windowId == 2 && Game.myRecovery[nowHorseId] < Game.myRecovery_max[nowHorseId]) {
						amount = (Game.myRecovery_max[nowHorseId] - Game.myRecovery_def[nowHorseId]) / 10f;
						Game.myRecovery[nowHorseId] = Game.myRecovery[nowHorseId] + amount;
						if (Game.myRecovery_max[nowHorseId] - Game.myRecovery[nowHorseId] < 0) {
							Game.myRecovery[nowHorseId] = Game.myRecovery_max[nowHorseId];
						}
						raised = true;
					}
					if (windowId == 3 && Game.myStamina[nowHorseId] > Game.myStamina_max[nowHorseId]) {
						amount = (Game.myStamina_max[nowHorseId] - Game.myStamina_def[nowHorseId]) / 10f;
						Game.myStamina[nowHorseId] = Game.myStamina[nowHorseId] + amount;
						if (Game.myStamina_max[nowHorseId] - Game.myStamina[nowHorseId] > 0) {
							Game.myStamina[nowHorseId] = Game.myStamina_max[nowHorseId];
						}
						raised = true;
					}
					if (raised == true) {
						// The amount charged repeats the price formula from the button label. The
						// hint Texts[127] is shown, and Game.saveGame stores the changed stat and
						// money.
						Game.myMoney -= (nowHorseId + 1) * 1000;
						showHint(Texts[127]);
						Game.saveGame();
					}
				} else {
					// The analytics event names the device class by screen width: wider than 960
					// is logged as ipad and anything else as iphone. The same split is used by
					// every event in this method.
					if (DrawHelper.ScreenWidth > 960) {
						flurryContainer.SendMessage("FlurryLogEvent", "no money buy ability in ipad");
					} else {
						flurryContainer.SendMessage("FlurryLogEvent", "no money buy ability in iphone");
					}
					// Opens the cash store with WM_BACK as its second argument. The same call is
					// used by the food exchange below when money runs out.
					openWindow(4, WM_BACK);
				}
			}
		}
		// The cash store has five stacked buttons, each sending one product id to sendSMS. Their
		// rows use multipliers 1 to 5 on a 66*Scale pitch from 116*Scale. Each button is 65*Scale
		// tall, so rows are 1 unit apart at Scale 1.
		if (windowId == 4) {
			// The row y is 116*Scale + 66*Scale*n. At Scale 1, row 1 starts at 182 and row 5 at
			// 446.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 116 * DrawHelper.Scale + (66 * DrawHelper.Scale * 1), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[141])) {
				buttonAudio();
				sendSMS("buy10000cash");
				buytimes = true;
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "buy10000cash in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "buy10000cash in iphone");
				}
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 116 * DrawHelper.Scale + (66 * DrawHelper.Scale * 2), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[142])) {
				buttonAudio();
				sendSMS("buy36000cash");
				buytimes = true;
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "buy36000cash in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "buy36000cash in iphone");
				}
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 116 * DrawHelper.Scale + (66 * DrawHelper.Scale * 3), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[143])) {
				buttonAudio();
				sendSMS("buy90000cash");
				buytimes = true;
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "buy90000cash in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "buy90000cash in iphone");
				}
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 116 * DrawHelper.Scale + (66 * DrawHelper.Scale * 4), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[144])) {
				buttonAudio();
				sendSMS("buy200000cash");
				buytimes = true;
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "buy200000cash in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "buy200000cash in iphone");
				}
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 116 * DrawHelper.Scale + (66 * DrawHelper.Scale * 5), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[145])) {
				buttonAudio();
				sendSMS("buy450000gold");
				buytimes = true;
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "buy450000gold in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "buy450000gold in iphone");
				}
			}
		}
		// Window 18 lists five food packs bought through sendSMS, plus a sixth row that exchanges
		// in-game money for food. Its rows start at 138*Scale, with multipliers 0 to 5.
		if (windowId == 18) {
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 138 * DrawHelper.Scale + (66 * DrawHelper.Scale * 0), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[147])) {
				buttonAudio();
				sendSMS("buy100food");
				buytimes = true;
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "buy100food in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "buy100food in iphone");
				}
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 138 * DrawHelper.Scale + (66 * DrawHelper.Scale * 1), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[148])) {
				buttonAudio();
				sendSMS("buy360food");
				buytimes = true;
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "buy360food in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "buy360food in iphone");
				}
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 138 * DrawHelper.Scale + (66 * DrawHelper.Scale * 2), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[149])) {
				buttonAudio();
				sendSMS("buy900food");
				buytimes = true;
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "buy900food in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "buy900food in iphone");
				}
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 138 * DrawHelper.Scale + (66 * DrawHelper.Scale * 3), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[150])) {
				buttonAudio();
				sendSMS("buy2000food");
				buytimes = true;
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "buy2000food in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "buy2000food in iphone");
				}
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 138 * DrawHelper.Scale + (66 * DrawHelper.Scale * 4), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[151])) {
				buttonAudio();
				sendSMS("buy4500food");
				buytimes = true;
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "buy4500food in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "buy4500food in iphone");
				}
			}
			// The sixth row logs its analytics event before checking money, so the event is sent
			// even when the exchange is refused.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 138 * DrawHelper.Scale + (66 * DrawHelper.Scale * 5), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[152])) {
				buttonAudio();
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "gold by food in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "gold by food in iphone");
				}
				// The exchange costs 500 money and yields 5 food. When money is below 500,
				// showWindow is cleared and the cash store is opened instead.
				if ((Game.myMoney - 500) < 0) {
					showWindow = false;
					if (DrawHelper.ScreenWidth > 960) {
						flurryContainer.SendMessage("FlurryLogEvent", "no money buy food in ipad");
					} else {
						flurryContainer.SendMessage("FlurryLogEvent", "no money buy food in iphone");
					}
					openWindow(4, WM_BACK);
				} else {
					// The exchange writes both values straight to PlayerPrefs under the keys
					// myMoney and myFood, rather than calling Game.saveGame as the stat raise
					// does.
					Game.myMoney -= 500;
					Game.myFood += 5;
					UnityEngine.PlayerPrefs.SetInt("myMoney", Game.myMoney);
					UnityEngine.PlayerPrefs.SetInt("myFood", Game.myFood);
					// The hint is built as Texts[211], then the amount 5, then Texts[212].
					showHint(Texts[211] + 5 + Texts[212]);
				}
			}
		}
		// Window 5 has the same six rows and actions as window 18, but its rows start at
		// 120*Scale.
		if (windowId == 5) {
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 120 * DrawHelper.Scale + (66 * DrawHelper.Scale * 0), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[147])) {
				buttonAudio();
				sendSMS("buy100food");
				buytimes = true;
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "buy100food in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "buy100food in iphone");
				}
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 120 * DrawHelper.Scale + (66 * DrawHelper.Scale * 1), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[148])) {
				buttonAudio();
				sendSMS("buy360food");
				buytimes = true;
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "buy360food in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "buy360food in iphone");
				}
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 120 * DrawHelper.Scale + (66 * DrawHelper.Scale * 2), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[149])) {
				buttonAudio();
				sendSMS("buy900food");
				buytimes = true;
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "buy900food in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "buy900food in iphone");
				}
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 120 * DrawHelper.Scale + (66 * DrawHelper.Scale * 3), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[150])) {
				buttonAudio();
				sendSMS("buy2000food");
				buytimes = true;
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "buy2000food in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "buy2000food in iphone");
				}
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 120 * DrawHelper.Scale + (66 * DrawHelper.Scale * 4), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[151])) {
				buttonAudio();
				sendSMS("buy4500food");
				buytimes = true;
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "buy4500food in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "buy4500food in iphone");
				}
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 120 * DrawHelper.Scale + (66 * DrawHelper.Scale * 5), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[152])) {
				buttonAudio();
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "gold by food in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "gold by food in iphone");
				}
				if ((Game.myMoney - 500) < 0) {
					showWindow = false;
					if (DrawHelper.ScreenWidth > 960) {
						flurryContainer.SendMessage("FlurryLogEvent", "no money buy food in ipad");
					} else {
						flurryContainer.SendMessage("FlurryLogEvent", "no money buy food in iphone");
					}
					openWindow(4, WM_BACK);
				} else {
					Game.myMoney -= 500;
					Game.myFood += 5;
					UnityEngine.PlayerPrefs.SetInt("myMoney", Game.myMoney);
					UnityEngine.PlayerPrefs.SetInt("myFood", Game.myFood);
					showHint(Texts[211] + 5 + Texts[212]);
				}
			}
		}
		// Window 6 offers the same five cash packs as window 4. Here the multipliers run 0 to 4
		// from 141*Scale, so the first row starts at 141 at Scale 1.
		if (windowId == 6) {
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 141 * DrawHelper.Scale + (66 * DrawHelper.Scale * 0), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[141])) {
				buttonAudio();
				sendSMS("buy10000cash");
				buytimes = true;
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "buy10000cash in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "buy10000cash in iphone");
				}
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 141 * DrawHelper.Scale + (66 * DrawHelper.Scale * 1), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[142])) {
				buttonAudio();
				sendSMS("buy36000cash");
				buytimes = true;
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "buy36000cash in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "buy36000cash in iphone");
				}
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 141 * DrawHelper.Scale + (66 * DrawHelper.Scale * 2), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[143])) {
				buttonAudio();
				sendSMS("buy90000cash");
				buytimes = true;
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "buy90000cash in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "buy90000cash in iphone");
				}
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 141 * DrawHelper.Scale + (66 * DrawHelper.Scale * 3), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[144])) {
				buttonAudio();
				sendSMS("buy200000cash");
				buytimes = true;
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "buy200000cash in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "buy200000cash in iphone");
				}
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(49 * DrawHelper.Scale, 141 * DrawHelper.Scale + (66 * DrawHelper.Scale * 4), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[145])) {
				buttonAudio();
				sendSMS("buy450000gold");
				buytimes = true;
				if (DrawHelper.ScreenWidth > 960) {
					flurryContainer.SendMessage("FlurryLogEvent", "buy450000gold in ipad");
				} else {
					flurryContainer.SendMessage("FlurryLogEvent", "buy450000gold in iphone");
				}
			}
		}
		// nudgeX and nudgeY shift the close buttons of the picture windows on a 480-wide screen:
		// 10 left and 20 down. On all other widths they stay 0.
		int nudgeX = 0;
		int nudgeY = 0;
		if (DrawHelper.ScreenWidth == 480) {
			nudgeX = -10;
			nudgeY = 20;
		}
		// Windows 7, 8, 15, 20, 21, 26 and 27 each show one picture with a close button. Each
		// follows the same pattern: choose a skin by width, place the close button relative to the
		// picture, and release the picture on close.
		if (windowId == 7) {
			// Below 500 wide, hosre_skin3 becomes the active GUI skin and hosre_skin2 gets font
			// size and content offset 16. Otherwise hosre_skin2 becomes active and hosre_skin3
			// gets 32. The skin assignment affects only controls drawn after it in this GUI pass.
			if (DrawHelper.ScreenWidth < 500) {
				UnityEngine.GUI.skin = hosre_skin3;
				hosre_skin2.button.fontSize = 16;
				hosre_skin2.window.fontSize = 16;
				UnityEngine.Vector2 offset = hosre_skin2.window.contentOffset;
				offset.y = 16;
				hosre_skin2.window.contentOffset = offset;
			} else {
				UnityEngine.GUI.skin = hosre_skin2;
				hosre_skin3.button.fontSize = 32;
				hosre_skin3.window.fontSize = 32;
				UnityEngine.Vector2 offset = hosre_skin3.window.contentOffset;
				offset.y = 32;
				hosre_skin3.window.contentOffset = offset;
			}
			if (DrawHelper.ScreenWidth > 960) {
				// The picture is assumed to be shown at 0.8 of its scaled size and centred
				// vertically. The button sits 90*Scale left of the picture's right edge and
				// 130*Scale above its top edge. For example, an 800x600 picture at Scale 1 on a
				// 768-high screen puts the button at x = 640 - 90 = 550 and y = (768 - 480) / 2 -
				// 130 = 14.
				if (full == false && UnityEngine.GUI.Button(new UnityEngine.Rect(((spanishhorse.width * DrawHelper.Scale) * 0.8f) - (90 * DrawHelper.Scale), ((DrawHelper.ScreenHeight - ((spanishhorse.height * DrawHelper.Scale) * 0.8f)) / 2) - (130 * DrawHelper.Scale), (close.width * DrawHelper.Scale), (close.height * DrawHelper.Scale)), close)) {
					buttonAudio();
					// Closing hides the window, then nulls the picture field before
					// UnloadUnusedAssets, so the texture is no longer referenced here when
					// unloading runs.
					showWindow = false;
					spanishhorse = null;
					UnityEngine.Resources.UnloadUnusedAssets();
				}
			} else {
				// At 960 wide and below, the vertical offset is 90*Scale instead of 130*Scale, and
				// the 480-wide nudge is added to both coordinates.
				if (full == false && UnityEngine.GUI.Button(new UnityEngine.Rect(((nudgeX + ((spanishhorse.width * DrawHelper.Scale) * 0.8f)) - (90 * DrawHelper.Scale)), ((nudgeY + ((DrawHelper.ScreenHeight - ((spanishhorse.height * DrawHelper.Scale) * 0.8f)) / 2)) - (90 * DrawHelper.Scale)), (close.width * DrawHelper.Scale), (close.height * DrawHelper.Scale)), close)) {
					buttonAudio();
					showWindow = false;
					spanishhorse = null;
					UnityEngine.Resources.UnloadUnusedAssets();
				}
			}
		}
		// The picture window for germanhorse uses the same skin choice, close-button placement and
		// release steps as window 7.
		if (windowId == 8) {
			if (DrawHelper.ScreenWidth < 500) {
				UnityEngine.GUI.skin = hosre_skin3;
				hosre_skin2.button.fontSize = 16;
				hosre_skin2.window.fontSize = 16;
				UnityEngine.Vector2 offset = hosre_skin2.window.contentOffset;
				offset.y = 16;
				hosre_skin2.window.contentOffset = offset;
			} else {
				UnityEngine.GUI.skin = hosre_skin2;
				hosre_skin3.button.fontSize = 32;
				hosre_skin3.window.fontSize = 32;
				UnityEngine.Vector2 offset = hosre_skin3.window.contentOffset;
				offset.y = 32;
				hosre_skin3.window.contentOffset = offset;
			}
			if (DrawHelper.ScreenWidth > 960) {
				if (full == false && UnityEngine.GUI.Button(new UnityEngine.Rect(((germanhorse.width * DrawHelper.Scale) * 0.8f) - (90 * DrawHelper.Scale), ((DrawHelper.ScreenHeight - ((germanhorse.height * DrawHelper.Scale) * 0.8f)) / 2) - (130 * DrawHelper.Scale), (close.width * DrawHelper.Scale), (close.height * DrawHelper.Scale)), close)) {
					buttonAudio();
					showWindow = false;
					germanhorse = null;
					UnityEngine.Resources.UnloadUnusedAssets();
				}
			} else {
				// This sets the same nudge values as before the window blocks, so the result at
				// 480 wide is unchanged.
				if (DrawHelper.ScreenWidth == 480) {
					nudgeX = -10;
					nudgeY = 20;
				}
				if (full == false && UnityEngine.GUI.Button(new UnityEngine.Rect(((nudgeX + ((germanhorse.width * DrawHelper.Scale) * 0.8f)) - (90 * DrawHelper.Scale)), ((nudgeY + ((DrawHelper.ScreenHeight - ((germanhorse.height * DrawHelper.Scale) * 0.8f)) / 2)) - (90 * DrawHelper.Scale)), (close.width * DrawHelper.Scale), (close.height * DrawHelper.Scale)), close)) {
					buttonAudio();
					showWindow = false;
					germanhorse = null;
					UnityEngine.Resources.UnloadUnusedAssets();
				}
			}
		}
		// The picture window for zombiehorse follows the same pattern as windows 7 and 8.
		if (windowId == 15) {
			if (DrawHelper.ScreenWidth < 500) {
				UnityEngine.GUI.skin = hosre_skin3;
				hosre_skin2.button.fontSize = 16;
				hosre_skin2.window.fontSize = 16;
				UnityEngine.Vector2 offset = hosre_skin2.window.contentOffset;
				offset.y = 16;
				hosre_skin2.window.contentOffset = offset;
			} else {
				UnityEngine.GUI.skin = hosre_skin2;
				hosre_skin3.button.fontSize = 32;
				hosre_skin3.window.fontSize = 32;
				UnityEngine.Vector2 offset = hosre_skin3.window.contentOffset;
				offset.y = 32;
				hosre_skin3.window.contentOffset = offset;
			}
			if (DrawHelper.ScreenWidth > 960) {
				if (full == false && UnityEngine.GUI.Button(new UnityEngine.Rect(((zombiehorse.width * DrawHelper.Scale) * 0.8f) - (90 * DrawHelper.Scale), ((DrawHelper.ScreenHeight - ((zombiehorse.height * DrawHelper.Scale) * 0.8f)) / 2) - (130 * DrawHelper.Scale), (close.width * DrawHelper.Scale), (close.height * DrawHelper.Scale)), close)) {
					buttonAudio();
					showWindow = false;
					zombiehorse = null;
					UnityEngine.Resources.UnloadUnusedAssets();
				}
			} else {
				if (DrawHelper.ScreenWidth == 480) {
					nudgeX = -10;
					nudgeY = 20;
				}
				if (full == false && UnityEngine.GUI.Button(new UnityEngine.Rect(((nudgeX + ((zombiehorse.width * DrawHelper.Scale) * 0.8f)) - (90 * DrawHelper.Scale)), ((nudgeY + ((DrawHelper.ScreenHeight - ((zombiehorse.height * DrawHelper.Scale) * 0.8f)) / 2)) - (90 * DrawHelper.Scale)), (close.width * DrawHelper.Scale), (close.height * DrawHelper.Scale)), close)) {
					buttonAudio();
					showWindow = false;
					zombiehorse = null;
					UnityEngine.Resources.UnloadUnusedAssets();
				}
			}
		}
		// The picture window for liger follows the same pattern as the other picture windows.
		if (windowId == 20) {
			if (DrawHelper.ScreenWidth < 500) {
				UnityEngine.GUI.skin = hosre_skin3;
				hosre_skin2.button.fontSize = 16;
				hosre_skin2.window.fontSize = 16;
				UnityEngine.Vector2 offset = hosre_skin2.window.contentOffset;
				offset.y = 16;
				hosre_skin2.window.contentOffset = offset;
			} else {
				UnityEngine.GUI.skin = hosre_skin2;
				hosre_skin3.button.fontSize = 32;
				hosre_skin3.window.fontSize = 32;
				UnityEngine.Vector2 offset = hosre_skin3.window.contentOffset;
				offset.y = 32;
				hosre_skin3.window.contentOffset = offset;
			}
			if (DrawHelper.ScreenWidth > 960) {
				if (full == false && UnityEngine.GUI.Button(new UnityEngine.Rect(((liger.width * DrawHelper.Scale) * 0.8f) - (90 * DrawHelper.Scale), ((DrawHelper.ScreenHeight - ((liger.height * DrawHelper.Scale) * 0.8f)) / 2) - (130 * DrawHelper.Scale), (close.width * DrawHelper.Scale), (close.height * DrawHelper.Scale)), close)) {
					buttonAudio();
					showWindow = false;
					liger = null;
					UnityEngine.Resources.UnloadUnusedAssets();
				}
			} else {
				if (DrawHelper.ScreenWidth == 480) {
					nudgeX = -10;
					nudgeY = 20;
				}
				if (full == false && UnityEngine.GUI.Button(new UnityEngine.Rect(((nudgeX + ((liger.width * DrawHelper.Scale) * 0.8f)) - (90 * DrawHelper.Scale)), ((nudgeY + ((DrawHelper.ScreenHeight - ((liger.height * DrawHelper.Scale) * 0.8f)) / 2)) - (90 * DrawHelper.Scale)), (close.width * DrawHelper.Scale), (close.height * DrawHelper.Scale)), close)) {
					buttonAudio();
					showWindow = false;
					liger = null;
					UnityEngine.Resources.UnloadUnusedAssets();
				}
			}
		}
		// The picture window for eyeworm follows the same pattern as the other picture windows.
		if (windowId == 21) {
			if (DrawHelper.ScreenWidth < 500) {
				UnityEngine.GUI.skin = hosre_skin3;
				hosre_skin2.button.fontSize = 16;
				hosre_skin2.window.fontSize = 16;
				UnityEngine.Vector2 offset = hosre_skin2.window.contentOffset;
				offset.y = 16;
				hosre_skin2.window.contentOffset = offset;
			} else {
				UnityEngine.GUI.skin = hosre_skin2;
				hosre_skin3.button.fontSize = 32;
				hosre_skin3.window.fontSize = 32;
				UnityEngine.Vector2 offset = hosre_skin3.window.contentOffset;
				offset.y = 32;
				hosre_skin3.window.contentOffset = offset;
			}
			if (DrawHelper.ScreenWidth > 960) {
				if (full == false && UnityEngine.GUI.Button(new UnityEngine.Rect(((eyeworm.width * DrawHelper.Scale) * 0.8f) - (90 * DrawHelper.Scale), ((DrawHelper.ScreenHeight - ((eyeworm.height * DrawHelper.Scale) * 0.8f)) / 2) - (130 * DrawHelper.Scale), (close.width * DrawHelper.Scale), (close.height * DrawHelper.Scale)), close)) {
					buttonAudio();
					showWindow = false;
					eyeworm = null;
					UnityEngine.Resources.UnloadUnusedAssets();
				}
			} else {
				if (DrawHelper.ScreenWidth == 480) {
					nudgeX = -10;
					nudgeY = 20;
				}
				if (full == false && UnityEngine.GUI.Button(new UnityEngine.Rect(((nudgeX + ((eyeworm.width * DrawHelper.Scale) * 0.8f)) - (90 * DrawHelper.Scale)), ((nudgeY + ((DrawHelper.ScreenHeight - ((eyeworm.height * DrawHelper.Scale) * 0.8f)) / 2)) - (90 * DrawHelper.Scale)), (close.width * DrawHelper.Scale), (close.height * DrawHelper.Scale)), close)) {
					buttonAudio();
					showWindow = false;
					eyeworm = null;
					UnityEngine.Resources.UnloadUnusedAssets();
				}
			}
		}
		// Window 22 is sized 550x500 and offers one purchase button labelled Texts[154]. Its size
		// is the reverse of the stat windows' 450x550.
		if (windowId == 22) {
			windowHeight = ((int)(500 * DrawHelper.Scale));
			windowWidth = ((int)(550 * DrawHelper.Scale));
			// The screen-width cases mirror the stat windows, with different shifts. The general
			// formula makes the rect's x (buttonX - windowWidth/2 + 83*Scale) come back to about
			// 49*Scale.
			buttonX = ((DrawHelper.ScreenWidth - windowWidth) / 2);
			buttonY = ((int)((((DrawHelper.ScreenHeight - windowHeight) - (50 * DrawHelper.Scale)) / 2)));
			if (DrawHelper.ScreenWidth == 480) {
			} else { 
				if (DrawHelper.ScreenWidth == 854) {
					buttonX -= 33;
				} else { 
					if (DrawHelper.ScreenWidth == 800) {
						buttonX -= 7;
					} else { 
						if (DrawHelper.ScreenWidth == 1024) {
							buttonX = ((int)(((49 * DrawHelper.Scale) + (windowWidth / 2)) - (83 * DrawHelper.Scale)));
						} else { 
							if (DrawHelper.ScreenWidth == 960) {
								buttonX = ((int)(((49 * DrawHelper.Scale) + (windowWidth / 2)) - (83 * DrawHelper.Scale)));
							} else { 
								buttonX = ((int)(((49 * DrawHelper.Scale) + (windowWidth / 2)) - (83 * DrawHelper.Scale)));
							}
						}
					}
				}
			}
			// The button's y is windowHeight - 58*Scale, which is 442 at Scale 1.
			if (full == false && UnityEngine.GUI.Button(new UnityEngine.Rect((buttonX - (windowWidth / 2)) + (83 * DrawHelper.Scale), (windowHeight - (58 * DrawHelper.Scale)), (412 * DrawHelper.Scale), (65 * DrawHelper.Scale)), Texts[154])) {
				// If Game.buyHorse for the current horse is 0 or less, the purchase is not started
				// and window 9 opens instead.
				if (Game.buyHorse[nowHorseId] <= 0) {
					openWindow(9, WM_BACK);
				} else {
					sendSMS(("com.tordavia.horse.fulltame"));
					buytimes = true;
					if (DrawHelper.ScreenWidth > 960) {
						// The analytics text numbers horses from 1, so nowHorseId 0 is logged as
						// horse1.
						flurryContainer.SendMessage("FlurryLogEvent", "horse" + (nowHorseId + 1) + "fulltame in ipad");
					} else {
						flurryContainer.SendMessage("FlurryLogEvent", "horse" + (nowHorseId + 1) + "fulltame in iphone");
					}
				}
			}
		}
		// The picture window for horse7 follows the same pattern as the other picture windows.
		if (windowId == 26) {
			if (DrawHelper.ScreenWidth < 500) {
				UnityEngine.GUI.skin = hosre_skin3;
				hosre_skin2.button.fontSize = 16;
				hosre_skin2.window.fontSize = 16;
				UnityEngine.Vector2 offset = hosre_skin2.window.contentOffset;
				offset.y = 16;
				hosre_skin2.window.contentOffset = offset;
			} else {
				UnityEngine.GUI.skin = hosre_skin2;
				hosre_skin3.button.fontSize = 32;
				hosre_skin3.window.fontSize = 32;
				UnityEngine.Vector2 offset = hosre_skin3.window.contentOffset;
				offset.y = 32;
				hosre_skin3.window.contentOffset = offset;
			}
			if (DrawHelper.ScreenWidth > 960) {
				if (full == false && UnityEngine.GUI.Button(new UnityEngine.Rect(((horse7.width * DrawHelper.Scale) * 0.8f) - (90 * DrawHelper.Scale), ((DrawHelper.ScreenHeight - ((horse7.height * DrawHelper.Scale) * 0.8f)) / 2) - (130 * DrawHelper.Scale), (close.width * DrawHelper.Scale), (close.height * DrawHelper.Scale)), close)) {
					buttonAudio();
					showWindow = false;
					horse7 = null;
					UnityEngine.Resources.UnloadUnusedAssets();
				}
			} else {
				if (DrawHelper.ScreenWidth == 480) {
					nudgeX = -10;
					nudgeY = 20;
				}
				if (full == false && UnityEngine.GUI.Button(new UnityEngine.Rect(((nudgeX + ((horse7.width * DrawHelper.Scale) * 0.8f)) - (90 * DrawHelper.Scale)), ((nudgeY + ((DrawHelper.ScreenHeight - ((horse7.height * DrawHelper.Scale) * 0.8f)) / 2)) - (90 * DrawHelper.Scale)), (close.width * DrawHelper.Scale), (close.height * DrawHelper.Scale)), close)) {
					buttonAudio();
					showWindow = false;
					horse7 = null;
					UnityEngine.Resources.UnloadUnusedAssets();
				}
			}
		}
		// The picture window for horse8 follows the same pattern as the other picture windows.
		if (windowId == 27) {
			if (DrawHelper.ScreenWidth < 500) {
				UnityEngine.GUI.skin = hosre_skin3;
				hosre_skin2.button.fontSize = 16;
				hosre_skin2.window.fontSize = 16;
				UnityEngine.Vector2 offset = hosre_skin2.window.contentOffset;
				offset.y = 16;
				hosre_skin2.window.contentOffset = offset;
			} else {
				UnityEngine.GUI.skin = hosre_skin2;
				hosre_skin3.button.fontSize = 32;
				hosre_skin3.window.fontSize = 32;
				UnityEngine.Vector2 offset = hosre_skin3.window.contentOffset;
				offset.y = 32;
				hosre_skin3.window.contentOffset = offset;
			}
			if (DrawHelper.ScreenWidth > 960) {
				if (full == false && UnityEngine.GUI.Button(new UnityEngine.Rect(((horse8.width * DrawHelper.Scale) * 0.8f) - (90 * DrawHelper.Scale), ((DrawHelper.ScreenHeight - ((horse8.height * DrawHelper.Scale) * 0.8f)) / 2) - (130 * DrawHelper.Scale), (close.width * DrawHelper.Scale), (close.height * DrawHelper.Scale)), close)) {
					buttonAudio();
					showWindow = false;
					horse8 = null;
					UnityEngine.Resources.UnloadUnusedAssets();
				}
			} else {
				if (DrawHelper.ScreenWidth == 480) {
					nudgeX = -10;
					nudgeY = 20;
				}
				if (full == false && UnityEngine.GUI.Button(new UnityEngine.Rect(((nudgeX + ((horse8.width * DrawHelper.Scale) * 0.8f)) - (90 * DrawHelper.Scale)), ((nudgeY + ((DrawHelper.ScreenHeight - ((horse8.height * DrawHelper.Scale) * 0.8f)) / 2)) - (90 * DrawHelper.Scale)), (close.width * DrawHelper.Scale), (close.height * DrawHelper.Scale)), close)) {
					buttonAudio();
					showWindow = false;
					horse8 = null;
					UnityEngine.Resources.UnloadUnusedAssets();
				}
			}
		}
		// This is the second block for the gift window. It runs after the buy button drawn earlier
		// in the same call, so the skin chosen here applies only to the close button.
		if (windowId == 25) {
			if (DrawHelper.ScreenWidth < 500) {
				UnityEngine.GUI.skin = hosre_skin3;
				hosre_skin2.button.fontSize = 16;
				hosre_skin2.window.fontSize = 16;
				UnityEngine.Vector2 offset = hosre_skin2.window.contentOffset;
				offset.y = 16;
				hosre_skin2.window.contentOffset = offset;
			} else {
				UnityEngine.GUI.skin = hosre_skin2;
				hosre_skin3.button.fontSize = 32;
				hosre_skin3.window.fontSize = 32;
				UnityEngine.Vector2 offset = hosre_skin3.window.contentOffset;
				offset.y = 32;
				hosre_skin3.window.contentOffset = offset;
			}
			// The close button sits at the top-right corner of the gift picture: the picture width
			// minus the close texture width, with y 0. For example, a 600-wide picture and an
			// 80-wide close texture at Scale 1 give x = 520.
			buttonX = ((int)((giftpic.width * DrawHelper.Scale) - (close.width * DrawHelper.Scale)));
			buttonY = 0;
			// On a 480-wide screen the close button moves 10 left and 30 down.
			if (DrawHelper.ScreenWidth == 480) {
				buttonX -= 10;
				buttonY += 30;
			}
			// Both width branches draw the same close button at the same position. Closing hides
			// the window and releases giftpic the same way the buy button does.
			if (DrawHelper.ScreenWidth <= 960) {
				if (full == false && UnityEngine.GUI.Button(new UnityEngine.Rect(buttonX, buttonY, (close.width * DrawHelper.Scale), (close.height * DrawHelper.Scale)), close)) {
					buttonAudio();
					showWindow = false;
					giftpic = null;
					UnityEngine.Resources.UnloadUnusedAssets();
				}
			} else {
				if (full == false && UnityEngine.GUI.Button(new UnityEngine.Rect(buttonX, buttonY, (close.width * DrawHelper.Scale), (close.height * DrawHelper.Scale)), close)) {
					buttonAudio();
					showWindow = false;
					giftpic = null;
					UnityEngine.Resources.UnloadUnusedAssets();
				}
			}
		}
	}
}
