/*
 * Draws the menu layer of the scene with Unity's immediate-mode GUI: a title screen, a
 * mount-selection screen with stat bars and shop offers, two stage-map screens, and on top of them
 * a shared modal window and a loading indicator. The field state picks the screen, and stateAction
 * moves a per-screen counter (mainTimes, horseTimes or stageTimes) in toward 0 or out past an init
 * value. At that point stateGo picks the next state and the matching load method runs. Button
 * handlers mostly set fields such as showWindow, windowId, windowMode, stateGo and startTimes, and
 * later calls read them to open windows, charge gold or load a race level. Money, food, owned
 * mounts and one-time reward flags are written to PlayerPrefs as they change.
 */
using UnityEngine;

public partial class MainScene : MonoBehaviour
{
 /// <summary>
 /// Unity calls this once per IMGUI event, which can happen several times a frame. Every counter
 /// here (presstimes, the slide counters, checkTimes, startTimes, indiTimes) therefore advances per
 /// call, not per frame. The order within a call matters: skin setup comes first, then the branch
 /// for the current state, then the modal window so it lands over that screen, and last drawHint
 /// and the loading indicator. Two paths in the first map screen return early and skip everything
 /// after them, including the modal window and the hint.
 /// </summary>
 public virtual void OnGUI()
 {
  SetFonts();
  // offy is the first map screen's slide offset, copied from stageTimes. Content there is drawn at
  // -offy, so a negative stageTimes pushes the map and panels down the screen.
  int offy;
  // offx and offx1 are reused. In the mount screen they are the x positions of the left and right
  // panels. In the modal window section offx becomes the window's x and offx1 its y.
  float offx, offx1;
  float mapX;
  // offy1 is the vertical offset of the mount screen panels (horseTimes plus dispOffY). In the
  // second map screen it is that screen's slide offset, copied from stageTimes.
  int offy1;
  float pdlMapX;
  float progress;
  int tenths, segment;
  int nextShift;
  int rated, rewardState;
  float barX;
  int checkResult;
  int firstPoint;
  // priceShift starts at 0 on every call and is only changed inside the shop branches for screens
  // up to 960 wide, so in the branches for wider screens it stays 0.
  int yShift, labelShift, priceShift = 0;
  // Picks the skin by width. Below 500 it uses the small skin with 16-point buttons, labels and
  // window titles. Otherwise it uses the large skin with 32-point buttons and windows and 36-point
  // labels. The title and both map branches repeat this block at their end, which restores these
  // sizes before the modal window code runs.
  if (DrawHelper.ScreenWidth < 500)
  {
   // This line sets the button font of the skin that was active before the assignment on the next
   // line, not of the skin being assigned.
   UnityEngine.GUI.skin.button.fontSize = 16;
   UnityEngine.GUI.skin = hosre_skin1;
   hosre_skin1.button.fontSize = 16;
   hosre_skin1.label.fontSize = 16;
   hosre_skin1.window.fontSize = 16;
   // GUIStyle.contentOffset is a Vector2 struct property, so it is copied into a local, changed
   // and written back; assigning .y directly on the property would not compile.
   UnityEngine.Vector2 contentOffset = hosre_skin1.window.contentOffset;
   contentOffset.y = 16;
   hosre_skin1.window.contentOffset = contentOffset;
  }
  else
  {
   UnityEngine.GUI.skin.button.fontSize = 32;
   UnityEngine.GUI.skin = horse_skin;
   horse_skin.button.fontSize = 32;
   horse_skin.label.fontSize = 36;
   horse_skin.window.fontSize = 32;
   UnityEngine.Vector2 contentOffset = horse_skin.window.contentOffset;
   contentOffset.y = 32;
   horse_skin.window.contentOffset = contentOffset;
  }
  // Title screen. Escape quits, and Delete erases every PlayerPrefs key, including the myMoney,
  // myFood, buyHorse and reward keys this method writes.
  if (state == ST_MAIN)
  {
   if (Input.GetKeyDown(KeyCode.Escape))
    Application.Quit();
   else if (Input.GetKeyDown(KeyCode.Delete))
    PlayerPrefs.DeleteAll();
   // presstimes is a cooldown that the navigation buttons set to 200. showpress turns true on the
   // call where the count reaches 0 and is set true on every call after that. Each screen branch
   // repeats this countdown.
   if (presstimes > 0)
   {
    presstimes--;
    if (presstimes == 0) showpress = true;
   }
   else showpress = true;
   // Slide-in: mainTimes starts negative and rises by 5 * DrawHelper.speed per call, truncated by
   // the cast and clamped at 0. With speed 1 and a start of -100 it reaches 0 in 20 calls.
   // stateAction stays SA_IN after the clamp, so horsestageunload runs on every pass of the title
   // screen.
   if (stateAction == SA_IN)
   {
    mainTimes = (int)(mainTimes + 5 * DrawHelper.speed);
    if (mainTimes > 0) mainTimes = 0;
    horsestageunload();
   }
   // Slide-out: the counter falls by 5 * speed per call. Once it reaches MAIN_INIT_Y or below, it
   // is pinned there, the mount screen becomes current with SA_IN, and horsestageload runs. The
   // title has no stateGo choice; its only exit is ST_HORSE.
   if (stateAction == SA_OUT)
   {
    mainTimes = (int)(mainTimes - 5 * DrawHelper.speed);
    if (mainTimes <= MAIN_INIT_Y)
    {
     mainTimes = MAIN_INIT_Y;
     state = ST_HORSE;
     stateAction = SA_IN;
     horsestageload();
    }
   }
   // The background is loaded from Resources on first use and kept in the field. Screens up to 500
   // wide draw it into a fixed 480x320 rectangle instead of the full screen.
   if (mainImg == null)
    mainImg = Resources.Load("GUI/mainbg", typeof(Texture2D)) as Texture2D;
   if (DrawHelper.ScreenWidth > 500)
    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), mainImg);
   else
    GUI.DrawTexture(new Rect(0, 0, 480, 320), mainImg);
   // Wider screens draw the title at 80% of its pixel size, centred and shifted 16 pixels right.
   // Narrower ones go through drawScaledImage, with the shift and a -50 top both multiplied by
   // Scale.
   if (DrawHelper.ScreenWidth > 500)
    GUI.DrawTexture(
        new Rect((DrawHelper.ScreenWidth - titleBigImg.width * 0.8f) / 2 + 16,
         -20, titleBigImg.width * 0.8f,
         titleBigImg.height * 0.8f), titleBigImg);
   else
    DrawHelper.drawScaledImage(titleBigImg, (int)((DrawHelper.ScreenWidth - titleBigImg.width * DrawHelper.Scale) / 2 + 16 * DrawHelper.Scale), (int)(-50 * DrawHelper.Scale));
   // start[5] is the image shown after starttouched is set. It is loaded lazily here and released
   // again at the top of the mount screen.
   if (start[5] == null)
    start[5] = Resources.Load("GUI/start6", typeof(Texture2D)) as Texture2D;
   // Start controls appear only while no modal window is open. Screens wider than 960 use
   // Drawbutton and a -60 x offset at 300 down for the touched image. Every narrower screen uses
   // Drawbutton1 and a -10 offset at 280 down, both scaled.
   if (DrawHelper.ScreenWidth > 500)
   {
    if (!showWindow)
    {
     if (starttouched)
     {
      if (DrawHelper.ScreenWidth > 960)
      {
       DrawHelper.drawSmallScaledImage(start[5], (int)((DrawHelper.ScreenWidth - 250 * DrawHelper.Scale) / 2 - 60 * DrawHelper.Scale), (int)(300 * DrawHelper.Scale));
      }
      else
       DrawHelper.drawSmallScaledImage(start[5], (int)((DrawHelper.ScreenWidth - 250 * DrawHelper.Scale) / 2 - 10 * DrawHelper.Scale), (int)(280 * DrawHelper.Scale));
     }
     else
     {
      if (DrawHelper.ScreenWidth > 960)
       Drawbutton();
      else
       Drawbutton1();
     }
    }
   }
   else
   {
    if (!showWindow)
    {
     if (starttouched)
     {
      DrawHelper.drawSmallScaledImage(start[5], (int)((DrawHelper.ScreenWidth - 250 * DrawHelper.Scale) / 2 - 10 * DrawHelper.Scale), (int)(280 * DrawHelper.Scale));
     }
     else Drawbutton1();
    }
   }

   // The bottom strip is drawn at 80% size times Scale. Its top is ScreenHeight minus its own
   // scaled height, so its lower edge sits on the bottom of the screen.
   GUI.DrawTexture(new Rect(0 * DrawHelper.Scale,
    DrawHelper.ScreenHeight - horsebgImg.height * 0.8f * DrawHelper.Scale,
    horsebgImg.width * 0.8f * DrawHelper.Scale, horsebgImg.height * 0.8f * DrawHelper.Scale),
    horsebgImg);
   if (DrawHelper.ScreenWidth < 500)
   {
    UnityEngine.GUI.skin.button.fontSize = 16;
    UnityEngine.GUI.skin = hosre_skin1;
    hosre_skin1.button.fontSize = 16;
    hosre_skin1.label.fontSize = 16;
    hosre_skin1.window.fontSize = 16;
    UnityEngine.Vector2 contentOffset = hosre_skin1.window.contentOffset;
    contentOffset.y = 16;
    hosre_skin1.window.contentOffset = contentOffset;
   }
   else
   {
    UnityEngine.GUI.skin.button.fontSize = 32;
    UnityEngine.GUI.skin = horse_skin;
    horse_skin.button.fontSize = 32;
    horse_skin.label.fontSize = 36;
    horse_skin.window.fontSize = 32;
    UnityEngine.Vector2 contentOffset = horse_skin.window.contentOffset;
    contentOffset.y = 32;
    horse_skin.window.contentOffset = contentOffset;
   }

  }
  else if (state == ST_HORSE)
  {
   // The first pass of the mount screen releases the title images: the six slots are cleared and
   // UnloadUnusedAssets frees textures that nothing references any more. UnityEngine.Object tests
   // false once start[5] is null, so this runs only when start[5] has been loaded again.
   if (start[5])
   {
    start[0] = null;
    start[1] = null;
    start[2] = null;
    start[3] = null;
    start[4] = null;
    start[5] = null;
    Resources.UnloadUnusedAssets();
   }
   // The left panel starts 10 scaled pixels from the left edge. The right panel ends 15 scaled
   // pixels from the right edge. For example, Screen.width 1024, a 400-pixel dlgImg and Scale 1
   // give offx1 = 1024 - 400 - 15 = 609.
   offx = 10 * DrawHelper.Scale;
   offx1 = Screen.width - dlgImg.width * DrawHelper.Scale - 15 * DrawHelper.Scale;
   offy1 = 0;
   stopdrawgift = true;

   if (presstimes > 0)
   {
    presstimes--;
    if (presstimes == 0) showpress = true;
   }
   else showpress = true;
   // The daily food check waits until the panels have fully slid in (horseTimes exactly 0). It
   // runs only on the call where checkTimes reaches 5, not on later calls. A positive result from
   // Game.checkFoodAdd opens window 13 with a back button.
   if (horseTimes == 0)
   {
    checkTimes++;
    if (checkTimes == 5)
    {
     todayGetFood = Game.checkFoodAdd();
     if (todayGetFood > 0)
      openWindow(13, WM_BACK);
    }
   }

   // showSent is consumed here. It opens the same window 13 and is cleared so the window is not
   // requested again on the next pass.
   if (showSent)
   {
    openWindow(13, WM_BACK);
    showSent = false;
   }
   // This screen slides twice as fast as the title (10 * speed per call). offy1 follows
   // horseTimes, so the panels come down from above until the counter is clamped at 0. The three
   // unload calls repeat on every pass while stateAction stays SA_IN.
   if (stateAction == SA_IN)
   {
    horseTimes = (int)(horseTimes + 10 * DrawHelper.speed);
    if (horseTimes > 0) horseTimes = 0;
    offy1 = horseTimes;
    mainstageunload();
    pdlstageunload();
    earthstageunload();
   }

   // The slide-out ends when horseTimes reaches HORSE_INIT_Y times Scale. stateGo picks the
   // target: 0 returns to the title with mainTimes at its scaled init value, 1 goes to the first
   // map and 4 to the second. Any other stateGo leaves the state unchanged, and the counter keeps
   // falling.
   if (stateAction == SA_OUT)
   {
    horseTimes = (int)(horseTimes - 10 * DrawHelper.speed);
    if (horseTimes <= HORSE_INIT_Y * DrawHelper.Scale)
    {
     if (stateGo == 0)
     {
      horseTimes = (int)(HORSE_INIT_Y * DrawHelper.Scale);
      // deleteListenerlll and showMNDirectButtonlll are sent with SendMessage, so they reach every
      // component on this GameObject that has a method of that name. With the default options
      // Unity logs an error if there is no receiver.
      gameObject.SendMessage("deleteListenerlll");
      state = ST_MAIN;
      stateAction = SA_IN;
      mainTimes = (int)(MAIN_INIT_Y * DrawHelper.Scale);
      mainstageload();
      gameObject.SendMessage("showMNDirectButtonlll");
     }
     else if (stateGo == 1)
     {
      state = ST_STAGE;
      stageTimes = (int)(STAGE_INIT_Y * DrawHelper.Scale);
      stateAction = SA_IN;
      earthstageload();
     }
     else if (stateGo == 4)
     {
      state = ST_STAGEPDL;
      stageTimes = (int)(STAGE_INIT_Y * DrawHelper.Scale);
      stateAction = SA_IN;
      pdlstageload();
     }
    }
    // offy1 follows horseTimes here too, so the panels rise off the top as the counter falls.
    offy1 = horseTimes;
   }
   // Same width split as the title: full-screen background and unscaled title above 500, fixed
   // 480x320 background and scaled title otherwise.
   if (DrawHelper.ScreenWidth > 500)
   {
    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), mainBgImg);
    GUI.DrawTexture(new Rect(0, -20, titleImg.width, titleImg.height),
            titleImg);
   }
   else
   {
    GUI.DrawTexture(new Rect(0, 0, 480, 320), mainBgImg);
    DrawHelper.drawScaledImage(titleImg, 0, (int)(-20 * DrawHelper.Scale));
   }
   // dispOffY is added to everything in the two panels. It is taken off again before the bottom
   // buttons, so those buttons follow only the slide.
   offy1 += dispOffY;


   // Each panel hangs from two chain images of 22x207 scaled pixels that start 50 scaled pixels
   // above offy1. The panel itself starts 40 scaled pixels below offy1 (65 - 25).
   GUI.DrawTexture(new Rect(offx + 50 * DrawHelper.Scale, -50 * DrawHelper.Scale + offy1, 22 * DrawHelper.Scale,
          207 * DrawHelper.Scale), chainImg);
   GUI.DrawTexture(new Rect(offx + (dlgImg.width - 80) * DrawHelper.Scale,
          -50 * DrawHelper.Scale + offy1, 22 * DrawHelper.Scale,
          207 * DrawHelper.Scale), chainImg);
   GUI.DrawTexture(new Rect(offx, offy1 + 65 * DrawHelper.Scale - 25 * DrawHelper.Scale,
          dlgImg.width * DrawHelper.Scale, dlgImg.height * DrawHelper.Scale), dlgImg);
   GUI.DrawTexture(new Rect(offx1 + 50 * DrawHelper.Scale, -50 * DrawHelper.Scale + offy1, 22 * DrawHelper.Scale,
          207 * DrawHelper.Scale), chainImg);
   GUI.DrawTexture(new Rect(offx1 + (dlgImg.width - 80) * DrawHelper.Scale, -50 * DrawHelper.Scale + offy1, 22 * DrawHelper.Scale,
          207 * DrawHelper.Scale), chainImg);
   GUI.DrawTexture(new Rect(offx1, offy1 + 65 * DrawHelper.Scale - 25 * DrawHelper.Scale,
          dlgImg.width * DrawHelper.Scale, dlgImg.height * DrawHelper.Scale), dlgImg);
   // The 240x240 scaled portrait of the selected mount comes from horseRender indexed by
   // nowHorseId.
   GUI.DrawTexture(new Rect(offx + 80 * DrawHelper.Scale, offy1 + 100 * DrawHelper.Scale,
          240 * DrawHelper.Scale, 240 * DrawHelper.Scale), horseRender[nowHorseId]);
   // An unowned mount (buyHorse 0) gets a buy button beside its portrait. nowHorseId maps to shop
   // windows in WM_DECLARE mode as 1→7, 2→8, 3→15, 4→20, 5→21, 6→26 and 7→27. Id 0 and ids above 7
   // open nothing.
   if (!showWindow && Game.buyHorse[nowHorseId] == 0)
    if (GUI.Button(new Rect(offx + (80 + 180) * DrawHelper.Scale, offy1 + (100 + 150) * DrawHelper.Scale,
        124 * DrawHelper.Scale, 58 * DrawHelper.Scale), Texts[90]))
    {
     if (nowHorseId == 1)
      openWindow(7, WM_DECLARE);
     if (nowHorseId == 2)
      openWindow(8, WM_DECLARE);
     if (nowHorseId == 3)
      openWindow(15, WM_DECLARE);
     if (nowHorseId == 4)
      openWindow(20, WM_DECLARE);
     if (nowHorseId == 5)
      openWindow(21, WM_DECLARE);
     if (nowHorseId == 6)
      openWindow(26, WM_DECLARE);
     if (nowHorseId == 7)
      openWindow(27, WM_DECLARE);
    }

   // prevImg and nextImg are drawn here as plain images; this method gives them no click handling.
   GUI.DrawTexture(new Rect(offx + (80 - 40) * DrawHelper.Scale, offy1 + (100 + 80) * DrawHelper.Scale,
          prevImg.width * DrawHelper.Scale, prevImg.height * DrawHelper.Scale), prevImg);
   GUI.DrawTexture(new Rect(offx + (80 + 270) * DrawHelper.Scale, offy1 + (100 + 80) * DrawHelper.Scale,
          nextImg.width * DrawHelper.Scale, nextImg.height * DrawHelper.Scale), nextImg);
   // On narrow screens the label width is scaled; wider screens use a fixed 160 pixels.
   if (DrawHelper.ScreenWidth > 500)
    GUI.Label(new Rect(offx + 132 * DrawHelper.Scale, offy1 + 65 * DrawHelper.Scale,
        160, 36), Texts[18]);
   else
    GUI.Label(new Rect(offx + 132 * DrawHelper.Scale, offy1 + 65 * DrawHelper.Scale,
        160 * DrawHelper.Scale, 36), Texts[18]);
   // Star count: ids above 5 get five stars, ids 4 and 5 get four, and lower ids get nowHorseId +
   // 1, so id 0 shows one and id 3 shows four. Stars are drawn at half size, stepped by 0.51 of
   // the image width, which leaves a small gap between them.
   if (nowHorseId > 5)
   {
    for (int i1 = 0; i1 < 5; i1++)
     GUI.DrawTexture(new Rect(offx + 40 * DrawHelper.Scale + i1 * starImg.width * 0.51f * DrawHelper.Scale, 250 * DrawHelper.Scale + offy1,
          starImg.width * 0.5f * DrawHelper.Scale, starImg.height * 0.5f * DrawHelper.Scale), starImg);
   }
   else if (nowHorseId > 3 && nowHorseId < 6)
   {
    for (int i1 = 0; i1 < 4; i1++)
     GUI.DrawTexture(new Rect(offx + 40 * DrawHelper.Scale + i1 * starImg.width * 0.51f * DrawHelper.Scale, 250 * DrawHelper.Scale + offy1,
          starImg.width * 0.5f * DrawHelper.Scale, starImg.height * 0.5f * DrawHelper.Scale), starImg);
   }
   else
   {
    for (int i1 = 0; i1 < nowHorseId + 1; i1++)
     GUI.DrawTexture(new Rect(offx + 40 * DrawHelper.Scale + i1 * starImg.width * 0.51f * DrawHelper.Scale, 250 * DrawHelper.Scale + offy1,
          starImg.width * 0.5f * DrawHelper.Scale, starImg.height * 0.5f * DrawHelper.Scale), starImg);
   }
   // infoImg heads four property bars, drawn at 82, 144, 206 and 268 scaled pixels below y 250,
   // which puts them 62 apart.
   GUI.DrawTexture(new Rect(offx + 40 * DrawHelper.Scale, offy1 + (250 + 25 + 50) * DrawHelper.Scale,
          infoImg.width * DrawHelper.Scale, infoImg.height * DrawHelper.Scale), infoImg);

   // All four bars share one width: (3 + nowHorseId) tenths of the texture width. Id 0 gives 0.3
   // and id 7 gives the full width.
   GUI.DrawTexture(new Rect(offx + 45 * DrawHelper.Scale + infoImg.width * DrawHelper.Scale,
    offy1 + (250 + 82) * DrawHelper.Scale,
    property.width * DrawHelper.Scale * ((3 + nowHorseId)) / 10, property.height * DrawHelper.Scale), property);
   GUI.DrawTexture(new Rect(offx + 45 * DrawHelper.Scale + infoImg.width * DrawHelper.Scale,
    offy1 + (250 + 144) * DrawHelper.Scale,
    property.width * DrawHelper.Scale * ((3 + nowHorseId)) / 10, property.height * DrawHelper.Scale), property);
   GUI.DrawTexture(new Rect(offx + 45 * DrawHelper.Scale + infoImg.width * DrawHelper.Scale,
    offy1 + (250 + 206) * DrawHelper.Scale,
    property.width * DrawHelper.Scale * ((3 + nowHorseId)) / 10, property.height * DrawHelper.Scale), property);
   GUI.DrawTexture(new Rect(offx + 45 * DrawHelper.Scale + infoImg.width * DrawHelper.Scale,
              offy1 + (250 + 268) * DrawHelper.Scale,
              property.width * DrawHelper.Scale * ((3 + nowHorseId)) / 10, property.height * DrawHelper.Scale), property);
   // The four add icons sit at 320, 382, 444 and 506 scaled, with the same 62-pixel spacing as the
   // stat rows (325 + 62 * i2) in the loop below. They are images only; nothing here reacts to a
   // click on them.
   GUI.DrawTexture(new Rect(offx + 40 * DrawHelper.Scale + (202 + 99) * DrawHelper.Scale,
              offy1 + (325 - 5) * DrawHelper.Scale,
              addImg.width * DrawHelper.Scale, addImg.height * DrawHelper.Scale), addImg);
   GUI.DrawTexture(new Rect(offx + 40 * DrawHelper.Scale + (202 + 99) * DrawHelper.Scale,
              offy1 + (387 - 5) * DrawHelper.Scale,
              addImg.width * DrawHelper.Scale, addImg.height * DrawHelper.Scale), addImg);
   GUI.DrawTexture(new Rect(offx + 40 * DrawHelper.Scale + (202 + 99) * DrawHelper.Scale,
              offy1 + (449 - 5) * DrawHelper.Scale,
              addImg.width * DrawHelper.Scale, addImg.height * DrawHelper.Scale), addImg);
   GUI.DrawTexture(new Rect(offx + 40 * DrawHelper.Scale + (202 + 99) * DrawHelper.Scale,
              offy1 + (511 - 5) * DrawHelper.Scale,
              addImg.width * DrawHelper.Scale, addImg.height * DrawHelper.Scale), addImg);
   // One pass per stat: 0 speed power, 1 speed, 2 recovery, 3 stamina. AnimOffset1, 2 and 3 are
   // fields reused as scratch for the selected mount's current, default and max values of that
   // stat.
   for (int i2 = 0; i2 < 4; i2++)
   {
    switch (i2)
    {
     case 0:
      AnimOffset1 = Game.mySpeedPower[nowHorseId];
      AnimOffset2 = Game.mySpeedPower_def[nowHorseId];
      AnimOffset3 = Game.mySpeedPower_max[nowHorseId];
      break;
     case 1:
      AnimOffset1 = Game.mySpeed[nowHorseId];
      AnimOffset2 = Game.mySpeed_def[nowHorseId];
      AnimOffset3 = Game.mySpeed_max[nowHorseId];
      break;
     case 2:
      AnimOffset1 = Game.myRecovery[nowHorseId];
      AnimOffset2 = Game.myRecovery_def[nowHorseId];
      AnimOffset3 = Game.myRecovery_max[nowHorseId];
      break;
     case 3:
      AnimOffset1 = Game.myStamina[nowHorseId];
      AnimOffset2 = Game.myStamina_def[nowHorseId];
      AnimOffset3 = Game.myStamina_max[nowHorseId];
      break;
    }
    // progress is how far the stat has moved from its default toward its max. For example, def 10,
    // max 20 and current 15 give progress = 0.5. Stamina uses the reversed difference, which gives
    // the same ratio for a stat whose max lies below its default. The default and max must differ
    // for progress to be finite.
    progress = (AnimOffset1 - AnimOffset2) / (AnimOffset3 - AnimOffset2);
    if (i2 == 3)
     progress = (AnimOffset2 - AnimOffset1) / (AnimOffset2 - AnimOffset3);
    // The cast truncates progress to whole tenths: progress = 0.57 gives tenths = 5. The rate is
    // kept in percent (tenths * 10, e.g. 50) for dialogs 0..3.
    tenths = (int)(progress * 10);
    // The four rates are read by info windows 0 to 3 in the modal section. The window text
    // therefore shows the values computed the last time this screen was drawn.
    if (i2 == 0)
     a1rate = tenths * 10;
    if (i2 == 1)
     a2rate = tenths * 10;
    if (i2 == 2)
     a3rate = tenths * 10;
    if (i2 == 3)
     a4rate = tenths * 10;
    // tenths + 1 segments are drawn, so even a stat at its default shows one. The segment width
    // grows with horse id and tenths. For example, id 0 and tenths 5 give (1 + 0 + 1)/10 = 0.2 of
    // the texture width.
    for (segment = 0; segment < tenths + 1; segment++)
     GUI.DrawTexture(new Rect(offx + 32 * DrawHelper.Scale + 160 * DrawHelper.Scale,
               offy1 + (325 + 62 * i2) * DrawHelper.Scale + 7 * DrawHelper.Scale,
               iImg[0].width * DrawHelper.Scale * (1 + nowHorseId + tenths * 0.2f) / 10, iImg[0].height * DrawHelper.Scale), iImg[i2]);
   }

   // Right panel: header label, wins image, then Game.myPts as a label and Game.my1, my2 and my3
   // as number strings in three columns on one row.
   if (DrawHelper.ScreenWidth > 500)
    GUI.Label(new Rect(offx1 + 50 * DrawHelper.Scale, offy1 + 65 * DrawHelper.Scale,
        180, 36), Texts[19]);
   else
    GUI.Label(new Rect(offx1 + 50 * DrawHelper.Scale, offy1 + 65 * DrawHelper.Scale,
        180 * DrawHelper.Scale, 36), Texts[19]);
   GUI.DrawTexture(
       new Rect(offx1 + 48 * DrawHelper.Scale, 140 * DrawHelper.Scale + offy1,
        winsImg.width * DrawHelper.Scale, winsImg.height * DrawHelper.Scale), winsImg);
   // Wide screens use numImg with a mix of scaled and unscaled x offsets; narrow screens use
   // numImgsmall1 with both offsets scaled.
   if (DrawHelper.ScreenWidth > 500)
   {
    GUI.Label(new Rect(offx1 + 220 * DrawHelper.Scale - 30 * DrawHelper.Scale,
          offy1 + 66 * DrawHelper.Scale, 180 * DrawHelper.Scale, 36), Game.myPts + "");
    DrawHelper.drawNumberString(numImg, (int)(offx1 + 40 * DrawHelper.Scale + 30), (int)(offy1 + (205 + 61) * DrawHelper.Scale),
     Game.my1 + "", -2);
    DrawHelper.drawNumberString(numImg, (int)(offx1 + 160 * DrawHelper.Scale + 20), (int)(offy1 + (205 + 61) * DrawHelper.Scale),
     Game.my2 + "", -2);
    DrawHelper.drawNumberString(numImg, (int)(offx1 + 280 * DrawHelper.Scale + 20), (int)(offy1 + (205 + 61) * DrawHelper.Scale),
     Game.my3 + "", -2);
   }
   else
   {
    GUI.Label(new Rect(offx1 + 220 * DrawHelper.Scale - 40 * DrawHelper.Scale,
        offy1 + 66 * DrawHelper.Scale, 180 * DrawHelper.Scale, 36), Game.myPts + "");
    DrawHelper.drawNumberString(numImgsmall1, (int)(offx1 + 50 * DrawHelper.Scale + 20 * DrawHelper.Scale), (int)(offy1 + (205 + 61) * DrawHelper.Scale),
     Game.my1 + "", -2);
    DrawHelper.drawNumberString(numImgsmall1, (int)(offx1 + 170 * DrawHelper.Scale + 20 * DrawHelper.Scale), (int)(offy1 + (205 + 61) * DrawHelper.Scale),
     Game.my2 + "", -2);
    DrawHelper.drawNumberString(numImgsmall1, (int)(offx1 + 290 * DrawHelper.Scale + 20 * DrawHelper.Scale), (int)(offy1 + (205 + 61) * DrawHelper.Scale),
     Game.my3 + "", -2);
   }
   // The H_FOOD_TIMEDEF countdown appears only while food is below H_FOOD_DEF. At or above that
   // value nothing is drawn in its place.
   if (Game.myFood < Game.H_FOOD_DEF)
   {
    if (DrawHelper.ScreenWidth > 500)
     DrawHelper.drawNumberString(numImg2, (int)(offx1 + 300 * DrawHelper.Scale), (int)(offy1 + (325 + 106) * DrawHelper.Scale),
      Game.H_FOOD_TIMEDEF + "", -2);
    else
     DrawHelper.drawNumberString(numImgsmall2, (int)(offx1 + 300 * DrawHelper.Scale), (int)(offy1 + (325 + 106) * DrawHelper.Scale),
       Game.H_FOOD_TIMEDEF + "", -2);
   }
   // Three label rows 70 scaled pixels apart (352, 422, 492) line up with the icons, values and
   // add icons drawn below.
   GUI.Label(new Rect(offx1 + 20 * DrawHelper.Scale, offy1 + 352 * DrawHelper.Scale, 100 * DrawHelper.Scale, 36),
       Texts[20]);
   GUI.Label(new Rect(offx1 + 20 * DrawHelper.Scale, offy1 + 422 * DrawHelper.Scale, 100 * DrawHelper.Scale, 36),
       Texts[21]);
   GUI.Label(new Rect(offx1 + 20 * DrawHelper.Scale, offy1 + 492 * DrawHelper.Scale, 100 * DrawHelper.Scale, 36),
       Texts[22]);
   // Wide screens draw the money, food and tame icons at their own pixel size; narrow screens draw
   // them through drawScaledImage.
   if (DrawHelper.ScreenWidth > 500)
   {
    DrawHelper.drawImage(dollerImg, (int)(offx1 + 110 * DrawHelper.Scale), (int)(offy1 + (480 - 134) * DrawHelper.Scale));
    DrawHelper.drawImage(foodImg, (int)(offx1 + 110 * DrawHelper.Scale), (int)(offy1 + 416 * DrawHelper.Scale));
    DrawHelper.drawImage(bianzi, (int)(offx1 + 110 * DrawHelper.Scale), (int)(offy1 + 486 * DrawHelper.Scale));
   }
   else
   {
    DrawHelper.drawScaledImage(dollerImg, (int)(offx1 + 110 * DrawHelper.Scale), (int)(offy1 + (480 - 134) * DrawHelper.Scale));
    DrawHelper.drawScaledImage(foodImg, (int)(offx1 + 110 * DrawHelper.Scale), (int)(offy1 + 416 * DrawHelper.Scale));
    DrawHelper.drawScaledImage(bianzi, (int)(offx1 + 110 * DrawHelper.Scale), (int)(offy1 + 486 * DrawHelper.Scale));
   }
   GUI.Label(new Rect(offx1 + (180 - 10) * DrawHelper.Scale, offy1 + 357 * DrawHelper.Scale,
        180 * DrawHelper.Scale, 36), Game.myMoney + "");
   GUI.Label(new Rect((180 - 10) * DrawHelper.Scale + offx1, offy1 + 427 * DrawHelper.Scale,
        180 * DrawHelper.Scale, 36), Game.myFood + "");
   // Tame points are shown as current/max for the selected mount, for example 3/10.
   GUI.Label(new Rect(offx1 + (180 - 10) * DrawHelper.Scale, offy1 + 492 * DrawHelper.Scale,
        180 * DrawHelper.Scale, 36), Game.horsetame[nowHorseId] + "/" +
        Game.horsetame_max[nowHorseId]);
   // The three add icons are hidden while a modal window is open.
   if (!showWindow)
   {
    GUI.DrawTexture(new Rect(offx1 + 350 * DrawHelper.Scale, offy1 + (400 - 48) * DrawHelper.Scale,
      addImg.width * DrawHelper.Scale, addImg.height * DrawHelper.Scale), addImg);
    GUI.DrawTexture(new Rect(offx1 + 350 * DrawHelper.Scale, offy1 + (400 - 48 + 70) * DrawHelper.Scale,
      addImg.width * DrawHelper.Scale, addImg.height * DrawHelper.Scale), addImg);
    GUI.DrawTexture(new Rect(offx1 + 350 * DrawHelper.Scale, offy1 + (400 - 48 + 140) * DrawHelper.Scale
      , addImg.width * DrawHelper.Scale, addImg.height * DrawHelper.Scale), addImg);
   }
   // Removing dispOffY here keeps the bottom buttons at their normal position, moved only by the
   // slide.
   offy1 -= dispOffY;
   // Back button: starts the 200-call press cooldown, hides this mount's panel through
   // MainCamvas.showPanel, and slides out toward the title (stateGo 0).
   if (!showWindow)
    if (GUI.Button(new Rect(20 * DrawHelper.Scale, Screen.height - 70 * DrawHelper.Scale + offy1,
             200 * DrawHelper.Scale, 60 * DrawHelper.Scale), Texts[5]))
    {
     buttonAudio();
     showpress = false;
     presstimes = 200;
     stateAction = SA_OUT;
     stateGo = 0;
     MainCamvas.showPanel(nowHorseId, false);

    }
   // nextShift moves the right-hand button 17 pixels right on screens 800 or more wide; narrower
   // screens get 0.
   if (DrawHelper.ScreenWidth < 800)
    nextShift = 0;
   if (DrawHelper.ScreenWidth >= 800)
    nextShift = 17;
   else
    nextShift = 0;
   // Confirm button. It logs the choice with a 1-based mount number (id 0 logs "choose horse1").
   // It then either reopens the shop window for an unowned mount or hides the panel and slides out
   // toward a stage map.
   if (!showWindow)
    if (GUI.Button(new Rect(nextShift + Screen.width - 240 * DrawHelper.Scale,
              Screen.height - 70 * DrawHelper.Scale + offy1, 200 * DrawHelper.Scale,
              60 * DrawHelper.Scale), Texts[24]))
    {
     buttonAudio();
     showpress = false;
     presstimes = 200;
     // Throughout this method the device suffix of each analytics event is chosen by ScreenWidth >
     // 960.
     if (DrawHelper.ScreenWidth > 960)
      flurryContainer.SendMessage("FlurryLogEvent",
       "choose horse" + (nowHorseId + 1) + "in ipad");
     else
      flurryContainer.SendMessage("FlurryLogEvent",
       "choose horse" + (nowHorseId + 1) + "in iphone");

     {
      // This test uses <= 0, while the portrait buy button tests == 0. A negative buyHorse value
      // therefore counts as unowned only for this button.
      if (Game.buyHorse[nowHorseId] <= 0)
      {
       if (nowHorseId == 1)
        openWindow(7, WM_DECLARE);
       if (nowHorseId == 2)
        openWindow(8, WM_DECLARE);
       if (nowHorseId == 3)
        openWindow(15, WM_DECLARE);
       if (nowHorseId == 4)
        openWindow(20, WM_DECLARE);
       if (nowHorseId == 5)
        openWindow(21, WM_DECLARE);
       if (nowHorseId == 6)
        openWindow(26, WM_DECLARE);
       if (nowHorseId == 7)
        openWindow(27, WM_DECLARE);
      }
      else
      {
       MainCamvas.showPanel(nowHorseId, false);

       // Game.starslevel picks the map: 0 gives stateGo 1 (first map) and 1 gives stateGo 4
       // (second map). Any other value starts the slide-out with whatever stateGo held before.
       stateAction = SA_OUT;
       if (Game.starslevel == 0)
       {
        stateAction = SA_OUT;
        stateGo = 1;
       }
       else if (Game.starslevel == 1)
       {
        stateAction = SA_OUT;
        stateGo = 4;
       }
      }
     }
    }
   // The gift offer is drawn only while no window is open and the giftbuy key is 0. GetInt returns
   // 0 for a key that was never written, so the offer also shows on a fresh install.
   if (!showWindow)
   {
    if (PlayerPrefs.GetInt("giftbuy") == 0)
    {
     Drawgift(offy1);
    }
   }

   // One-time rating reward. When isdafened is 1 and getreword is still 0, window 70 opens, 5000
   // gold and 100 food are added and saved, and getreword is set to 1 so later passes skip this
   // block. Both map screens carry the same block, so the first of these screens drawn after the
   // flag is set grants the reward.
   rated = PlayerPrefs.GetInt("isdafened");
   if (rated == 1)
   {
    rewardState = PlayerPrefs.GetInt("getreword");
    if (rewardState == 0)
    {
     openWindow(70, WM_BACK);
     Game.myMoney += 5000;
     Game.myFood += 100;
     PlayerPrefs.SetInt("myMoney", Game.myMoney);
     PlayerPrefs.SetInt("myFood", Game.myFood);
     PlayerPrefs.SetInt("getreword", 1);
     showHint("GET 5000 Gold & 100 Food!");
    }
   }
  }
  else if (state == ST_STAGE)
  {
   // First stage map. mapX centres the scaled map horizontally; ScreenWidth 1024, an 800-pixel map
   // and Scale 1 give 112. Drawing then shifts it 55 scaled pixels left.
   if (mapImg == null)
    mapImg = Resources.Load("GUI/stagemap", typeof(Texture2D)) as Texture2D;
   mapX = (DrawHelper.ScreenWidth - mapImg.width * DrawHelper.Scale) / 2;
   offy = 0;

   if (presstimes > 0)
   {
    presstimes--;
    if (presstimes == 0) showpress = true;
   }
   else showpress = true;
   // On every pass while SA_IN holds, the slide-in unloads the mount-screen and second-map
   // resources.
   if (stateAction == SA_IN)
   {
    stageTimes = (int)(stageTimes + 10 * DrawHelper.speed);
    if (stageTimes > 0) stageTimes = 0;
    horsestageunload();
    pdlstageunload();
   }
   // The slide-out compares stageTimes with the unscaled MAIN_INIT_Y. stateGo 0 goes back to the
   // mount screen and 1 to the second map. stageTimes is pinned to MAIN_INIT_Y either way. With
   // any other stateGo the state does not change and the same pin repeats each call.
   if (stateAction == SA_OUT)
   {
    stageTimes = (int)(stageTimes - 10 * DrawHelper.speed);
    if (stageTimes <= MAIN_INIT_Y)
    {
     if (stateGo == 0)
     {
      mainTimes = MAIN_INIT_Y;
      state = ST_HORSE;
      stateAction = SA_IN;
      horsestageload();
     }
     else if (stateGo == 1)
     {
      mainTimes = MAIN_INIT_Y;
      state = ST_STAGEPDL;
      stateAction = SA_IN;
      pdlstageload();
     }
     stageTimes = MAIN_INIT_Y;
    }
   }
   // mainBgImg is loaded lazily here as well, since this screen can be the first to need it.
   if (mainBgImg == null)
    mainBgImg = Resources.Load("GUI/mbg", typeof(Texture2D)) as Texture2D;
   if (DrawHelper.ScreenWidth > 500)
   {
    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), mainBgImg);
    GUI.DrawTexture(new Rect(0, -20, titleImg.width, titleImg.height),
            titleImg);
   }
   else
   {
    GUI.DrawTexture(new Rect(0, 0, 480, 320), mainBgImg);
    DrawHelper.drawScaledImage(titleImg, 0, (int)(-20 * DrawHelper.Scale));
   }
   // offy is subtracted from every y in this screen, so while stageTimes is negative the map and
   // the info panel sit lower by that amount.
   offy = stageTimes;
   GUI.DrawTexture(new Rect(mapX - 55 * DrawHelper.Scale,
          -offy + 92 * DrawHelper.Scale + 5 * DrawHelper.Scale,
          mapImg.width * DrawHelper.Scale * 0.95f, mapImg.height * DrawHelper.Scale * 0.95f), mapImg);
   {
    GUI.DrawTexture(new Rect(DrawHelper.ScreenWidth - 240 * DrawHelper.Scale, -offy + 130 * DrawHelper.Scale,
     stageInfoImg.width * DrawHelper.Scale, stageInfoImg.height * DrawHelper.Scale), stageInfoImg);
    GUI.Label(new Rect(DrawHelper.ScreenWidth - 280 * DrawHelper.Scale,
       -offy + 184 * DrawHelper.Scale + 0 * DrawHelper.Scale, 300 * DrawHelper.Scale, 36),
       Game.mapname[stageSelect]);
    GUI.Label(new Rect(DrawHelper.ScreenWidth - 270 * DrawHelper.Scale,
       -offy + 184 * DrawHelper.Scale + 102 * DrawHelper.Scale, 300 * DrawHelper.Scale, 36),
       Game.hStageM[stageSelect] + Texts[171] + "/" +
       (Game.hStageF[stageSelect] + nowHorseId) + Texts[170]);
    GUI.Label(new Rect(DrawHelper.ScreenWidth - 260 * DrawHelper.Scale,
       -offy + 184 * DrawHelper.Scale + 204 * DrawHelper.Scale, 300 * DrawHelper.Scale, 36),
       Game.hStageD[stageSelect] + Texts[203]);
    GUI.Label(new Rect(DrawHelper.ScreenWidth - 260 * DrawHelper.Scale,
       -offy + 184 * DrawHelper.Scale + 306 * DrawHelper.Scale, 300 * DrawHelper.Scale, 36),
       Game.hStageG[stageSelect] + Texts[203]);
   }
   // Markers are drawn for stages from openStage up to 14. For example, openStage 5 gives ten
   // markers, for 5 to 14; openStage 15 or more draws none. Positions come from Game.mapx and mapy
   // times the same 0.95 * Scale used for the map image.
   for (int j2 = Game.openStage; j2 < 15; j2++)
    GUI.DrawTexture(new Rect(mapX - 55 * DrawHelper.Scale + Game.mapx[j2] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale,
     -offy + 30 * DrawHelper.Scale + Game.mapy[j2] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale,
     pointImg.width * DrawHelper.Scale, pointImg.height * DrawHelper.Scale), pointImg);
   // openStage - 1 > 14 means openStage above 15, so Drawlight runs only while openStage is 15 or
   // less.
   if (Game.openStage - 1 > 14)
   {
   }
   else
    Drawlight((int)mapX, offy);
   // The flag marks stageSelect and sits 40 scaled pixels above that stage's marker position.
   GUI.DrawTexture(new Rect(mapX - 48 * DrawHelper.Scale + Game.mapx[stageSelect] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale,
     -offy + 30 * DrawHelper.Scale + Game.mapy[stageSelect] * DrawHelper.Scale * 0.95f - 40 * DrawHelper.Scale,
     flagImg.width * DrawHelper.Scale, flagImg.height * DrawHelper.Scale), flagImg);
   // trackline and star2 are placed by exact screen width. Widths 1024 and 960, and any width not
   // listed, use stage 14's marker x plus 20 scaled pixels. Widths 480, 800 and 854 use fixed x
   // values of 719 and 718 scaled.
   if ((DrawHelper.ScreenWidth == 1024) || (DrawHelper.ScreenWidth == 960))
   {
    GUI.DrawTexture(new Rect(mapX - 55 * DrawHelper.Scale + Game.mapx[14] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale + 20 * DrawHelper.Scale,
    -offy + 184 * DrawHelper.Scale + 0 * DrawHelper.Scale - 18 * DrawHelper.Scale,
    trackline.width * DrawHelper.Scale, trackline.height * DrawHelper.Scale), trackline);

    GUI.DrawTexture(new Rect(mapX - 55 * DrawHelper.Scale + Game.mapx[14] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale + 20 * DrawHelper.Scale,
    -offy + 131 * DrawHelper.Scale + 0 * DrawHelper.Scale - 18 * DrawHelper.Scale,
    star2.width * DrawHelper.Scale, star2.height * DrawHelper.Scale), star2);
   }
   else if ((DrawHelper.ScreenWidth == 480) || (DrawHelper.ScreenWidth == 800) || (DrawHelper.ScreenWidth == 854))
   {
    GUI.DrawTexture(new Rect(719 * DrawHelper.Scale,
    -offy + 184 * DrawHelper.Scale + 0 * DrawHelper.Scale - 0 * DrawHelper.Scale,
    trackline.width * DrawHelper.Scale, trackline.height * DrawHelper.Scale), trackline);

    GUI.DrawTexture(new Rect(718 * DrawHelper.Scale,
    -offy + 131 * DrawHelper.Scale + 0 * DrawHelper.Scale - 0 * DrawHelper.Scale,
    star2.width * DrawHelper.Scale, star2.height * DrawHelper.Scale), star2);
   }
   else
   {
    GUI.DrawTexture(new Rect(mapX - 55 * DrawHelper.Scale + Game.mapx[14] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale + 20 * DrawHelper.Scale,
    -offy + 184 * DrawHelper.Scale + 0 * DrawHelper.Scale - 18 * DrawHelper.Scale,
    trackline.width * DrawHelper.Scale, trackline.height * DrawHelper.Scale), trackline);

    GUI.DrawTexture(new Rect(mapX - 55 * DrawHelper.Scale + Game.mapx[14] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale + 20 * DrawHelper.Scale,
    -offy + 131 * DrawHelper.Scale + 0 * DrawHelper.Scale - 18 * DrawHelper.Scale,
    star2.width * DrawHelper.Scale, star2.height * DrawHelper.Scale), star2);
   }

   Debug.Log(showWindow.ToString());
   Debug.Log(showpress.ToString());
   // Once the registration prompt is requested, this draws window 1 with doREG and a full-screen
   // box, then returns. Nothing after it in OnGUI runs while isShowReg is true: no buttons, no
   // modal window, no hint and no indicator. GUI.Window is drawn above ordinary controls whatever
   // the call order, so the box does not hide the window.
   if (isShowReg)
   {
    GUI.Window(1,
       new Rect((DrawHelper.ScreenWidth - (500) * DrawHelper.Scale) * 0.5f, (DrawHelper.ScreenHeight - (600) * DrawHelper.Scale) * 0.5f, (500) * DrawHelper.Scale, (600) * DrawHelper.Scale),
       doREG, Texts[158]);
    GUI.Box(new Rect(-50, -50, DrawHelper.ScreenWidth + 100, DrawHelper.ScreenHeight + 100), "");
    return;
   }


   // Back button: shows the mount's panel again, sends reportScore to the GameCenter object,
   // starts the press cooldown and slides out toward the mount screen (stateGo 0).
   if (!showWindow)
    if (GUI.Button(new Rect(20 * DrawHelper.Scale, Screen.height - 70 * DrawHelper.Scale - offy,
              220 * DrawHelper.Scale, 60 * DrawHelper.Scale), Texts[5]))
    {
     MainCamvas.showPanel(nowHorseId, true);
     GameCenter.SendMessage("reportScore");
     buttonAudio();
     showpress = false;
     presstimes = 200;
     stateAction = SA_OUT;
     stateGo = 0;
    }
   // barX centres a 400-pixel-wide scaled resource bar; ScreenWidth 1024 with Scale 1 gives 312.
   barX = (DrawHelper.ScreenWidth - 400 * DrawHelper.Scale) / 2;
   // The food countdown sits at the right end of the bar and, as on the mount screen, only while
   // food is below H_FOOD_DEF.
   if (Game.myFood < Game.H_FOOD_DEF)
   {
    if (DrawHelper.ScreenWidth > 500)
     DrawHelper.drawNumberString(numImg2, (int)(barX + 420 * DrawHelper.Scale - 50 * DrawHelper.Scale),
      (int)(DrawHelper.ScreenHeight - 50 * DrawHelper.Scale - offy),
      Game.H_FOOD_TIMEDEF + "", -2);
    else
     DrawHelper.drawNumberString(numImgsmall2, (int)(barX + 420 * DrawHelper.Scale - 50 * DrawHelper.Scale),
      (int)(DrawHelper.ScreenHeight - 50 * DrawHelper.Scale - offy),
      Game.H_FOOD_TIMEDEF + "", -2);
   }
   // Money on the left of the bar and food on the right, each with an add icon. Wide screens draw
   // the icons at pixel size and narrow screens through drawScaledImage.
   if (DrawHelper.ScreenWidth > 500)
   {
    DrawHelper.drawImage(dollerImg, (int)(barX - 50 * DrawHelper.Scale), (int)(DrawHelper.ScreenHeight - 63 * DrawHelper.Scale - offy));
    DrawHelper.drawImage(addImg, (int)(barX + 150 * DrawHelper.Scale - 10), (int)(DrawHelper.ScreenHeight - 63 * DrawHelper.Scale - offy));
    GUI.Label(new Rect(barX - 10 * DrawHelper.Scale, DrawHelper.ScreenHeight - 55 * DrawHelper.Scale - offy, 180 * DrawHelper.Scale, 36),
              Game.myMoney + "");
    DrawHelper.drawImage(foodImg, (int)(barX + 235 * DrawHelper.Scale), (int)(DrawHelper.ScreenHeight - 63 * DrawHelper.Scale - offy));
    DrawHelper.drawImage(addImg, (int)(barX + 410 * DrawHelper.Scale), (int)(DrawHelper.ScreenHeight - 63 * DrawHelper.Scale - offy));
    GUI.Label(new Rect(barX + 270 * DrawHelper.Scale - 20 * DrawHelper.Scale, DrawHelper.ScreenHeight - 55 * DrawHelper.Scale - offy, 180 * DrawHelper.Scale, 36),
              Game.myFood + "");
   }
   else
   {
    DrawHelper.drawScaledImage(dollerImg, (int)(barX - 50 * DrawHelper.Scale), (int)(DrawHelper.ScreenHeight - 63 * DrawHelper.Scale - offy));
    DrawHelper.drawScaledImage(addImg, (int)(barX + 185 * DrawHelper.Scale - 10), (int)(DrawHelper.ScreenHeight - 63 * DrawHelper.Scale - offy));
    GUI.Label(new Rect(barX - 10 * DrawHelper.Scale, DrawHelper.ScreenHeight - 55 * DrawHelper.Scale - offy, 180 * DrawHelper.Scale, 36),
              Game.myMoney + "");
    DrawHelper.drawScaledImage(foodImg, (int)(barX + 235 * DrawHelper.Scale), (int)(DrawHelper.ScreenHeight - 63 * DrawHelper.Scale - offy));
    DrawHelper.drawScaledImage(addImg, (int)(barX + 410 * DrawHelper.Scale), (int)(DrawHelper.ScreenHeight - 63 * DrawHelper.Scale - offy));
    GUI.Label(new Rect(barX + 270 * DrawHelper.Scale - 20 * DrawHelper.Scale, DrawHelper.ScreenHeight - 55 * DrawHelper.Scale - offy, 180 * DrawHelper.Scale, 36),
              Game.myFood + "");
   }

   // Play button. Unregistered players (isReg not 1) can start only stages 0 to 2. Choosing a
   // later stage sets isShowReg and returns at once, so the prompt shows from the next call.
   // Otherwise startTimes = 500 starts the launch countdown below.
   if (!showWindow)
    if (GUI.Button(new Rect(Screen.width - 240 * DrawHelper.Scale,
              Screen.height - 70 * DrawHelper.Scale - offy, 220 * DrawHelper.Scale,
              60 * DrawHelper.Scale), Texts[107]))
    {
     if ((isReg != 1) && (stageSelect > 2))
     {
      Debug.Log("----REG show----");
      isShowReg = true;
      return;
     }
     else
     {
      buttonAudio();
      startTimes = 500;
      if (DrawHelper.ScreenWidth > 960)
       flurryContainer.SendMessage("FlurryLogEvent",
        " play in Stage" + (stageSelect + 1) + "in ipad");
      else
       flurryContainer.SendMessage("FlurryLogEvent",
        " play in Stage" + (stageSelect + 1) + "in iphone");
     }
    }
   // Launch countdown. The click call sets 500 and this block lowers it to 499 in the same call.
   // The next call leaves 498, and the call after that sees 498 and runs the check, so the
   // Texts[162] label is drawn for two calls before any level load. Stage numbers passed on are
   // 1-based: stageSelect 0 is stage 1.
   if (startTimes > 0)
   {
    // Returning before the decrement freezes the countdown while the chosen stage is locked for an
    // unregistered player.
    if ((isReg != 1) && (stageSelect > 2)) return;
    GUI.Label(new Rect((DrawHelper.ScreenWidth - 200 * DrawHelper.Scale) / 2,
    DrawHelper.ScreenHeight / 4 * 3 + (DrawHelper.ScreenHeight - 640 * DrawHelper.Scale) / 3,
    200 * DrawHelper.Scale, 38), Texts[162]);
    if (startTimes == 498)
    {
     // Game.checkFoodAndMoney decides the outcome. A positive result starts the race, -2 opens
     // food window 18 and -1 opens window 4 in WM_BACKBUY mode. For -2 and -1, startTimes becomes
     // 0 and then -1 after the decrement, which ends the countdown. Any other result lets it run
     // down to 0 with the label showing.
     checkResult = Game.checkFoodAndMoney(stageSelect + 1);
     if (checkResult > 0)
     {
      // The race state and Game.init for the stage are set before OnClosedlll is sent to this
      // GameObject and the level named by Game.mapid is loaded.
      Game.curState = Game.STATE_RACE;
      Game.init(stageSelect + 1);
      Debug.Log("Game.mapid[stageSelect]==================================" +
                 Game.mapid[stageSelect]);
      gameObject.SendMessage("OnClosedlll");

      Application.LoadLevel(Game.mapid[stageSelect]);
     }
     else if (checkResult == -2)
     {
      if (DrawHelper.ScreenWidth > 960)
       flurryContainer.SendMessage("FlurryLogEvent",
        "no food in stage" + (stageSelect + 1) + "in ipad");
      else
       flurryContainer.SendMessage("FlurryLogEvent",
        "no food in stage" + (stageSelect + 1) + "in iphone");

      openWindow(18, WM_BACK);//food
      startTimes = 0;
     }
     else if (checkResult == -1)
     {
      if (DrawHelper.ScreenWidth > 960)
       flurryContainer.SendMessage("FlurryLogEvent",
        "no money in stage" + (stageSelect + 1) + "in ipad");
      else
       flurryContainer.SendMessage("FlurryLogEvent",
        "no money in stage" + (stageSelect + 1) + "in iphone");

      openWindow(4, WM_BACKBUY);
      startTimes = 0;
     }
    }
    startTimes--;
   }
   // Restores the width-based skin after this screen's drawing, before the reward check and the
   // modal window section.
   if (DrawHelper.ScreenWidth < 500)
   {
    UnityEngine.GUI.skin.button.fontSize = 16;
    UnityEngine.GUI.skin = hosre_skin1;
    hosre_skin1.button.fontSize = 16;
    hosre_skin1.label.fontSize = 16;
    hosre_skin1.window.fontSize = 16;
    UnityEngine.Vector2 contentOffset = hosre_skin1.window.contentOffset;
    contentOffset.y = 16;
    hosre_skin1.window.contentOffset = contentOffset;
   }
   else
   {
    UnityEngine.GUI.skin.button.fontSize = 32;
    UnityEngine.GUI.skin = horse_skin;
    horse_skin.button.fontSize = 32;
    horse_skin.label.fontSize = 36;
    horse_skin.window.fontSize = 32;
    UnityEngine.Vector2 contentOffset = horse_skin.window.contentOffset;
    contentOffset.y = 32;
    horse_skin.window.contentOffset = contentOffset;
   }
   // While isdafened is still 0 and openStage is above 3, isdafenedtime is set to 1 the first
   // time; later passes read 1 and write nothing.
   rated = PlayerPrefs.GetInt("isdafened");
   if (rated == 0)
   {
    if (Game.openStage > 3)
    {
     rewardState = PlayerPrefs.GetInt("isdafenedtime");
     if (rewardState == 0)
      PlayerPrefs.SetInt("isdafenedtime", 1);
    }
   }
   // Same one-time reward as on the mount screen; the getreword flag keeps it to one grant across
   // all screens.
   if (rated == 1)
   {
    rewardState = PlayerPrefs.GetInt("getreword");
    if (rewardState == 0)
    {
     openWindow(70, WM_BACK);
     Game.myMoney += 5000;
     Game.myFood += 100;
     PlayerPrefs.SetInt("myMoney", Game.myMoney);
     PlayerPrefs.SetInt("myFood", Game.myFood);
     PlayerPrefs.SetInt("getreword", 1);
     showHint("GET 5000 Gold & 100 Food!");
    }
   }
  }
  else if (state == ST_STAGEPDL)
  {
   // Second stage map. It has the same layout as the first, with PdlImage in place of the stage
   // map and offy1 as its slide offset.
   if (PdlImage == null)
    PdlImage = Resources.Load("GUI/pdl", typeof(Texture2D)) as Texture2D;
   pdlMapX = (DrawHelper.ScreenWidth - PdlImage.width * DrawHelper.Scale) / 2;
   offy1 = 0;
   if (presstimes > 0)
   {
    presstimes--;
    if (presstimes == 0) showpress = true;
   }
   else showpress = true;
   // The slide-in unloads the mount-screen and first-map resources on every pass while SA_IN
   // holds.
   if (stateAction == SA_IN)
   {
    stageTimes = (int)(stageTimes + 10 * DrawHelper.speed);
    if (stageTimes > 0) stageTimes = 0;
    horsestageunload();
    earthstageunload();
   }
   // Here stateGo 0 returns to the mount screen and 1 goes to the first map. stageTimes is pinned
   // to MAIN_INIT_Y when the threshold is reached.
   if (stateAction == SA_OUT)
   {
    stageTimes = (int)(stageTimes - 10 * DrawHelper.speed);
    if (stageTimes <= MAIN_INIT_Y)
    {
     if (stateGo == 0)
     {
      mainTimes = MAIN_INIT_Y;
      stateAction = SA_IN;
      {
       state = ST_HORSE;
       horsestageload();
      }
     }
     else if (stateGo == 1)
     {
      mainTimes = MAIN_INIT_Y;
      stateAction = SA_IN;
      {
       state = ST_STAGE;
       earthstageload();
      }
     }
     stageTimes = MAIN_INIT_Y;
    }
   }
   if (mainBgImg == null)
    mainBgImg = Resources.Load("GUI/mbg", typeof(Texture2D)) as Texture2D;
   if (DrawHelper.ScreenWidth > 500)
   {
    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), mainBgImg);
    GUI.DrawTexture(new Rect(0, -20, titleImg.width, titleImg.height),
            titleImg);
   }
   else
   {
    GUI.DrawTexture(new Rect(0, 0, 480, 320), mainBgImg);
    DrawHelper.drawScaledImage(titleImg, 0, (int)(-20 * DrawHelper.Scale));
   }
   offy1 = stageTimes;
   GUI.DrawTexture(new Rect(pdlMapX - 55 * DrawHelper.Scale,
          -offy1 + 92 * DrawHelper.Scale + 5 * DrawHelper.Scale,
          PdlImage.width * DrawHelper.Scale * 0.95f, PdlImage.height * DrawHelper.Scale * 0.95f), PdlImage);

   {
    GUI.DrawTexture(new Rect(DrawHelper.ScreenWidth - 240 * DrawHelper.Scale, -offy1 + 130 * DrawHelper.Scale,
     stageInfoImg.width * DrawHelper.Scale, stageInfoImg.height * DrawHelper.Scale), stageInfoImg);
    GUI.Label(new Rect(DrawHelper.ScreenWidth - 280 * DrawHelper.Scale,
       -offy1 + 184 * DrawHelper.Scale + 0 * DrawHelper.Scale, 300 * DrawHelper.Scale, 36),
       Game.mapname[stageSelect]);
    GUI.Label(new Rect(DrawHelper.ScreenWidth - 270 * DrawHelper.Scale,
       -offy1 + 184 * DrawHelper.Scale + 102 * DrawHelper.Scale, 300 * DrawHelper.Scale, 36),
       Game.hStageM[stageSelect] + Texts[171] + "/" +
       (Game.hStageF[stageSelect] + nowHorseId) + Texts[170]);
    GUI.Label(new Rect(DrawHelper.ScreenWidth - 260 * DrawHelper.Scale,
       -offy1 + 184 * DrawHelper.Scale + 204 * DrawHelper.Scale, 300 * DrawHelper.Scale, 36),
       Game.hStageD[stageSelect] + Texts[203]);
    GUI.Label(new Rect(DrawHelper.ScreenWidth - 260 * DrawHelper.Scale,
       -offy1 + 184 * DrawHelper.Scale + 306 * DrawHelper.Scale, 300 * DrawHelper.Scale, 36),
       Game.hStageG[stageSelect] + Texts[203]);
   }

   // Markers on this map start at firstPoint. That is openStage once openStage is above 15,
   // otherwise 15. For example, openStage 10 gives 15 and openStage 17 gives 17.
   firstPoint = 0;
   if (Game.openStage - 1 > 14)
   {
    firstPoint = Game.openStage;
   }
   else
   {
    firstPoint = 15;
   }
   // The loop runs up to Game.H_STAGE_MAX - 1, so mapx and mapy need at least H_STAGE_MAX entries.
   for (int i = firstPoint; i < Game.H_STAGE_MAX; i++)
   {
    GUI.DrawTexture(new Rect(pdlMapX - 55 * DrawHelper.Scale + Game.mapx[i] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale,
    -offy1 + 30 * DrawHelper.Scale + Game.mapy[i] * DrawHelper.Scale * 0.95f, pointImg.width * DrawHelper.Scale,
    pointImg.height * DrawHelper.Scale), pointImg);
   }

   // Above 15, Drawlight handles the lights. Otherwise Drawlight1 is called for stages 16 and 17
   // only.
   if (Game.openStage - 1 > 14)
    Drawlight((int)pdlMapX, offy1);
   else
   {
    Drawlight1((int)pdlMapX, offy1, 16);
    Drawlight1((int)pdlMapX, offy1, 17);
   }
   GUI.DrawTexture(new Rect(pdlMapX - 48 * DrawHelper.Scale + Game.mapx[stageSelect] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale,
    -offy1 + 30 * DrawHelper.Scale + Game.mapy[stageSelect] * DrawHelper.Scale * 0.95f - 40 * DrawHelper.Scale,
    flagImg.width * DrawHelper.Scale, flagImg.height * DrawHelper.Scale), flagImg);
   // star1 uses the map-relative x (30 - 55 scaled from pdlMapX) for 1024, 960 and unlisted
   // widths. For 480, 800 and 854 it uses a fixed 80 scaled.
   if ((DrawHelper.ScreenWidth == 1024) || (DrawHelper.ScreenWidth == 960))
    GUI.DrawTexture(new Rect(pdlMapX - 55 * DrawHelper.Scale + 30 * DrawHelper.Scale,
    -offy1 + 154 * DrawHelper.Scale + 306 * DrawHelper.Scale,
    star1.width * DrawHelper.Scale, star1.height * DrawHelper.Scale), star1);
   else if ((DrawHelper.ScreenWidth == 480) || (DrawHelper.ScreenWidth == 800) || (DrawHelper.ScreenWidth == 854))
    GUI.DrawTexture(new Rect(80 * DrawHelper.Scale,
    -offy1 + 154 * DrawHelper.Scale + 306 * DrawHelper.Scale,
    star1.width * DrawHelper.Scale, star1.height * DrawHelper.Scale), star1);
   else
    GUI.DrawTexture(new Rect(pdlMapX - 55 * DrawHelper.Scale + 30 * DrawHelper.Scale,
    -offy1 + 154 * DrawHelper.Scale + 306 * DrawHelper.Scale,
    star1.width * DrawHelper.Scale, star1.height * DrawHelper.Scale), star1);
   // Back button: same actions as on the first map, sliding out toward the mount screen.
   if (!showWindow)
    if (GUI.Button(new Rect(20 * DrawHelper.Scale, Screen.height - 70 * DrawHelper.Scale - offy1,
              220 * DrawHelper.Scale, 60 * DrawHelper.Scale), Texts[5]))
    {
     MainCamvas.showPanel(nowHorseId, true);
     GameCenter.SendMessage("reportScore");
     buttonAudio();
     showpress = false;
     presstimes = 200;
     stateAction = SA_OUT;
     stateGo = 0;
    }
   // Same centred resource bar as the first map, 400 scaled pixels wide.
   barX = (DrawHelper.ScreenWidth - 400 * DrawHelper.Scale) / 2;
   if (Game.myFood < Game.H_FOOD_DEF)
   {
    if (DrawHelper.ScreenWidth > 500)
     DrawHelper.drawNumberString(numImg2, (int)(barX + 420 * DrawHelper.Scale - 50 * DrawHelper.Scale),
      (int)(DrawHelper.ScreenHeight - 50 * DrawHelper.Scale - offy1),
      Game.H_FOOD_TIMEDEF + "", -2);
    else
     DrawHelper.drawNumberString(numImgsmall2, (int)(barX + 420 * DrawHelper.Scale - 50 * DrawHelper.Scale),
       (int)(DrawHelper.ScreenHeight - 50 * DrawHelper.Scale - offy1),
       Game.H_FOOD_TIMEDEF + "", -2);
   }
   if (DrawHelper.ScreenWidth > 500)
   {
    DrawHelper.drawImage(dollerImg, (int)(barX - 50 * DrawHelper.Scale), (int)(DrawHelper.ScreenHeight - 63 * DrawHelper.Scale - offy1));
    DrawHelper.drawImage(addImg, (int)(barX + 185 * DrawHelper.Scale), (int)(DrawHelper.ScreenHeight - 63 * DrawHelper.Scale - offy1));
    GUI.Label(new Rect(barX - 10 * DrawHelper.Scale, DrawHelper.ScreenHeight - 55 * DrawHelper.Scale - offy1, 180 * DrawHelper.Scale, 36),
              Game.myMoney + "");
    DrawHelper.drawImage(foodImg, (int)(barX + 235 * DrawHelper.Scale), (int)(DrawHelper.ScreenHeight - 63 * DrawHelper.Scale - offy1));
    DrawHelper.drawImage(addImg, (int)(barX + 410 * DrawHelper.Scale), (int)(DrawHelper.ScreenHeight - 63 * DrawHelper.Scale - offy1));
    GUI.Label(new Rect(barX + 270 * DrawHelper.Scale - 20 * DrawHelper.Scale, DrawHelper.ScreenHeight - 55 * DrawHelper.Scale - offy1, 180 * DrawHelper.Scale, 36),
              Game.myFood + "");
   }
   else
   {
    DrawHelper.drawScaledImage(dollerImg, (int)(barX - 50 * DrawHelper.Scale), (int)(DrawHelper.ScreenHeight - 63 * DrawHelper.Scale - offy1));
    DrawHelper.drawScaledImage(addImg, (int)(barX + 185 * DrawHelper.Scale), (int)(DrawHelper.ScreenHeight - 63 * DrawHelper.Scale - offy1));
    GUI.Label(new Rect(barX - 10 * DrawHelper.Scale, DrawHelper.ScreenHeight - 55 * DrawHelper.Scale - offy1, 180 * DrawHelper.Scale, 36),
              Game.myMoney + "");
    DrawHelper.drawScaledImage(foodImg, (int)(barX + 235 * DrawHelper.Scale), (int)(DrawHelper.ScreenHeight - 63 * DrawHelper.Scale - offy1));
    DrawHelper.drawScaledImage(addImg, (int)(barX + 410 * DrawHelper.Scale), (int)(DrawHelper.ScreenHeight - 63 * DrawHelper.Scale - offy1));
    GUI.Label(new Rect(barX + 270 * DrawHelper.Scale - 20 * DrawHelper.Scale, DrawHelper.ScreenHeight - 55 * DrawHelper.Scale - offy1, 180 * DrawHelper.Scale, 36),
              Game.myFood + "");
   }
   // Unlike the first map, this Play button has no registration check; it always starts the
   // countdown.
   if (!showWindow)
    if (GUI.Button(new Rect(Screen.width - 240 * DrawHelper.Scale,
              Screen.height - 70 * DrawHelper.Scale - offy1, 220 * DrawHelper.Scale,
              60 * DrawHelper.Scale), Texts[107]))
    {
     buttonAudio();
     startTimes = 500;
     if (DrawHelper.ScreenWidth > 960)
      flurryContainer.SendMessage("FlurryLogEvent",
       " play in Stage" + (stageSelect + 1) + "in ipad");
     else
      flurryContainer.SendMessage("FlurryLogEvent",
       " play in Stage" + (stageSelect + 1) + "in iphone");
    }
   // Same three-call countdown as the first map (500, 499, check at 498), without the registration
   // return.
   if (startTimes > 0)
   {
    GUI.Label(new Rect((DrawHelper.ScreenWidth - 200 * DrawHelper.Scale) / 2,
      DrawHelper.ScreenHeight / 4 * 3 + (DrawHelper.ScreenHeight - 640 * DrawHelper.Scale) / 3,
      200 * DrawHelper.Scale, 38), Texts[162]);
    if (startTimes == 498)
    {
     checkResult = Game.checkFoodAndMoney(stageSelect + 1);
     if (checkResult > 0)
     {
      Game.curState = Game.STATE_RACE;
      Game.init(stageSelect + 1);
      Debug.Log("Game.mapid[stageSelect]------------===================" +
                 Game.mapid[stageSelect]);
      gameObject.SendMessage("OnClosedlll");
      Application.LoadLevel(Game.mapid[stageSelect]);
     }
     else if (checkResult == -2)
     {
      if (DrawHelper.ScreenWidth > 960)
       flurryContainer.SendMessage("FlurryLogEvent",
        "no food in stage" + (stageSelect + 1) +
        " in ipad");
      else
       flurryContainer.SendMessage("FlurryLogEvent",
        "no food in stage" + (stageSelect + 1) + " in iphone");

      openWindow(18, WM_BACK);//food
      startTimes = 0;
     }
     else if (checkResult == -1)
     {
      if (DrawHelper.ScreenWidth > 960)
       flurryContainer.SendMessage("FlurryLogEvent",
        "no money in stage" + (stageSelect + 1) +
        " in ipad");
      else
       flurryContainer.SendMessage("FlurryLogEvent",
        "no money in stage" + (stageSelect + 1) + " in iphone");
      openWindow(4, WM_BACKBUY);
      startTimes = 0;
     }
    }
    startTimes--;
   }
   if (DrawHelper.ScreenWidth < 500)
   {
    UnityEngine.GUI.skin.button.fontSize = 16;
    UnityEngine.GUI.skin = hosre_skin1;
    hosre_skin1.button.fontSize = 16;
    hosre_skin1.label.fontSize = 16;
    hosre_skin1.window.fontSize = 16;
    UnityEngine.Vector2 contentOffset = hosre_skin1.window.contentOffset;
    contentOffset.y = 16;
    hosre_skin1.window.contentOffset = contentOffset;
   }
   else
   {
    UnityEngine.GUI.skin.button.fontSize = 32;
    UnityEngine.GUI.skin = horse_skin;
    horse_skin.button.fontSize = 32;
    horse_skin.label.fontSize = 36;
    horse_skin.window.fontSize = 32;
    UnityEngine.Vector2 contentOffset = horse_skin.window.contentOffset;
    contentOffset.y = 32;
    horse_skin.window.contentOffset = contentOffset;
   }

   // Same one-time rating reward, guarded by getreword.
   rated = PlayerPrefs.GetInt("isdafened");
   if (rated == 1)
   {
    rewardState = PlayerPrefs.GetInt("getreword");
    if (rewardState == 0)
    {
     openWindow(70, WM_BACK);
     Game.myMoney += 5000;
     Game.myFood += 100;
     PlayerPrefs.SetInt("myMoney", Game.myMoney);
     PlayerPrefs.SetInt("myFood", Game.myFood);
     PlayerPrefs.SetInt("getreword", 1);
     showHint("GET 5000 Gold & 100 Food!");
    }
   }
  }
  // The modal window is drawn after the screen branch so it sits on top of it. Only windowId 0 or
  // above is handled. The box extends 50 pixels past every screen edge so the whole screen is
  // covered behind the window.
  if (showWindow)
   if (windowId >= 0)
   {
    GUI.Box(new Rect(-50, -50, DrawHelper.ScreenWidth + 100, DrawHelper.ScreenHeight + 100), "");

    // Default window size is 500x550 scaled. The branches below override it for some ids and set
    // infostr, the text the window shows.
    windowHeight = (int)(550 * DrawHelper.Scale);
    windowWidth = (int)(500 * DrawHelper.Scale);
    // Windows 0 to 3 describe one stat each. Below the stat's max, the text places (nowHorseId +
    // 1) * 1000 between Texts[34] and Texts[35] (3000 for id 2) and ends with the rate from the
    // stat loop. At the max it shows the at-max lines instead.
    if (windowId == 0)
    {
     if (Game.mySpeedPower[nowHorseId] !=
         Game.mySpeedPower_max[nowHorseId])
      infostr = GetStr(
          new[]{
        Texts[26], "\n", "-------------------", "\n", Texts[34], ((nowHorseId + 1) * 1000).ToString(), Texts[35],
        "\n",
        Texts[36], "\n", "-------------------", "\n", Texts[31], a1rate.ToString(), "%"
       });
     else
      infostr = GetStr(
          new[]{
        Texts[26], "\n", "-------------------", "\n", Texts[28], "\n", Texts[29], "\n", "-------------------", "\n",
        Texts[31], "\n", a1rate.ToString(), "%"
       });
    }
    else if (windowId == 1)
    {
     if (Game.mySpeed[nowHorseId] != Game.mySpeed_max[nowHorseId])
      infostr = GetStr(
          new[]{
        Texts[40], "\n", "-------------------", "\n", Texts[34], ((nowHorseId + 1) * 1000).ToString(), Texts[35],
        "\n", Texts[50],
        "\n", "-------------------", "\n", Texts[52], a2rate.ToString(),
        "%"
       });
     else
      infostr = GetStr(
          new[]{
        Texts[40], "\n", "-------------------",
        "\n", Texts[28], "\n", Texts[43], "\n", "-------------------", "\n",
        Texts[31], a2rate.ToString(), "%"
       });
    }
    else if (windowId == 2)
    {
     if (Game.myRecovery[nowHorseId] != Game.myRecovery_max[nowHorseId])
      infostr = GetStr(
          new[]{
        Texts[54], "\n", "-------------------",
        "\n", Texts[34], ((nowHorseId + 1) * 1000).ToString(), Texts[35], "\n ", Texts[64], "\n",
        "-------------------", "\n",
        Texts[66], a3rate.ToString(), "%"
       });
     else
      infostr = GetStr(
          new[]{
        Texts[54], "\n",
        "-------------------", "\n", Texts[28], "\n", Texts[57], "\n", "-------------------", "\n", Texts[31],
        a3rate.ToString(), "%"
       });
    }
    else if (windowId == 3)
    {
     if (Game.myStamina[nowHorseId] != Game.myStamina_max[nowHorseId])
      infostr = GetStr(
          new[]{
        Texts[68], "\n", "-------------------", "\n", Texts[34], ((nowHorseId + 1) * 1000).ToString(), Texts[35],
        "\n ", Texts[78], "\n",
        "-------------------", "\n",
        Texts[80], a4rate.ToString(), "%"
       });
     else
      infostr = GetStr(
          new[]{
        Texts[68], "\n", "-------------------",
        "\n", Texts[28], "\n", Texts[71], "\n", "-------------------", "\n", Texts[31], a4rate.ToString(), "%"
       });
    }
    else if (windowId == 4)
    {
     // Window 4 is a two-line message, 10 scaled pixels taller than the default.
     infostr = GetStr(new[]{Texts[82], "\n", Texts[83]});
     windowHeight = (int)(560 * DrawHelper.Scale);
     windowWidth = (int)(500 * DrawHelper.Scale);
    }
    // Windows 0 to 3 are reset to the 500x550 default.
    if ((windowId == 0) || (windowId == 1) || (windowId == 2) || (windowId == 3))
    {
     windowHeight = (int)(550 * DrawHelper.Scale);
     windowWidth = (int)(500 * DrawHelper.Scale);
    }
    if (windowId == 5)
    {
     // Windows 5 and 6 show a single text line in windows 560 and 515 scaled pixels tall.
     infostr = Texts[89] + "\n";
     windowWidth = (int)(500 * DrawHelper.Scale);
     windowHeight = (int)(560 * DrawHelper.Scale);
    }
    if (windowId == 6)
    {
     infostr = Texts[88] + "\n";
     windowWidth = (int)(500 * DrawHelper.Scale);
     windowHeight = (int)(515 * DrawHelper.Scale);
    }
    // Windows 16, 9 and 10 set only their text and keep the default size.
    if (windowId == 16)
     infostr = GetStr(new[]{Texts[134], "\n", "-------------------", "\n", Texts[135]});
    if (windowId == 9)
     infostr = GetStr(new[]{Texts[130], "\n", "-------------------", "\n", Texts[131], "\n ", Texts[132]});
    if (windowId == 10)
     infostr = GetStr(new[]{Texts[137], "\n", "-------------------", "\n", Texts[138], "\n ", Texts[139]});
    // Window 18 is the no-food message opened by the launch check, 580 scaled pixels tall.
    if (windowId == 18)
    {
     windowWidth = (int)(500 * DrawHelper.Scale);
     windowHeight = (int)(580 * DrawHelper.Scale);
     infostr = "Not enough food,Please" + "\n" + " buy some first!";
    }
    // Windows 19 and 11 set only their text, built from literal strings and Texts entries.
    if (windowId == 19)
     infostr = GetStr(new[]{"Training", "\n", "-------------------", "\n",
           "Would you like to spend 0.99$ to fill the Tame points of this mount?"});
    if (windowId == 11)
     infostr = GetStr(new[]{"Warning", "\n", "-------------------", "\n",
           Texts[82], "\n", "gold,Please buy some first!"});
    // Window 12 joins Texts[6] to Texts[12], one per line.
    if (windowId == 12)
    {
     windowWidth = (int)(500 * DrawHelper.Scale);
     windowHeight = (int)(550 * DrawHelper.Scale);
     infostr = GetStr(new[]{Texts[6], "\n", Texts[7], "\n", Texts[8], "\n", Texts[9], "\n", Texts[10], "\n", Texts[11], "\n",
            Texts[12]});
    }
    if (windowId == 60)
    {
     windowWidth = (int)(500 * DrawHelper.Scale);
     windowHeight = (int)(550 * DrawHelper.Scale);
     infostr = GetStr(new[]{"Warning", "\n", "-------------------", "\n",
           "Haven't purchased the mount ", "\n",
           "yet, the mount is locked, ", "\n", "you can't use it!"
       });
    }
    // Window 13 is the daily message opened by the food check and by showSent.
    if (windowId == 13)
    {
     windowWidth = (int)(500 * DrawHelper.Scale);
     windowHeight = (int)(550 * DrawHelper.Scale);
     infostr = GetStr(
         new[]{
       "Welcome back", "\n", "-------------------", "\n", " You got a daily bonus ", "\n",
       "package with 200 gold and 10 food.", "\n",
       "\n", "\n",
       "Notice", "\n", "-------------------", "\n",
       "You can get this daily bouns ", "\n", "if you login everyday."
      });
    }
    if (windowId == 22)
    {
     windowWidth = (int)(500 * DrawHelper.Scale);
     windowHeight = (int)(550 * DrawHelper.Scale);
     infostr = GetStr(new[]{Texts[93], "\n", "-------------------", "\n", Texts[95]});
    }
    if (windowId == 23)
    {
     windowWidth = (int)(500 * DrawHelper.Scale);
     windowHeight = (int)(550 * DrawHelper.Scale);
     infostr = GetStr(new[]{"Food", "\n", "-------------------", "\n",
           "Race mode will cost food of the horse", "\n",
           ",click the Feed button to add 10 food for your horse"
       });
    }
    if (windowId == 24)
    {
     windowWidth = (int)(500 * DrawHelper.Scale);
     windowHeight = (int)(550 * DrawHelper.Scale);
     infostr = GetStr(new[]{Texts[97], "\n", "-------------------", "\n",
           "You can play 2 demo stages on Pandora now,and the other stages will be opened if you finish all the stages on Earth."
       });
    }
    if (windowId == 50)
    {
     windowWidth = (int)(500 * DrawHelper.Scale);
     windowHeight = (int)(550 * DrawHelper.Scale);
     infostr = GetStr(new[]{Texts[97], "\n", "-------------------", "", "\n", "\n", Texts[99]});
    }
    // Window 70 is the text for the rating reward granted in the screen branches.
    if (windowId == 70)
    {
     windowWidth = (int)(500 * DrawHelper.Scale);
     windowHeight = (int)(550 * DrawHelper.Scale);
     infostr = GetStr(new[]{"Reward", "\n", "-------------------", "\n", "\n", "Thank you for your", "\n",
           "comment! You've got 5000 ", "\n",
           "coins and 100 foods!"
       });
    }
    // Window 14 sets only a 350x300 scaled size; infostr keeps whatever text it held from an
    // earlier window.
    if (windowId == 14)
    {
     windowWidth = (int)(350 * DrawHelper.Scale);
     windowHeight = (int)(300 * DrawHelper.Scale);
    }

    // Centres the text window. For example, ScreenWidth 1024, ScreenHeight 768 and Scale 1 with a
    // 500x550 window give x = 262 and y = (768 - 550 - 50) / 2 = 84. offx1 is the y coordinate
    // here.
    offx = (DrawHelper.ScreenWidth - windowWidth) / 2;
    offx1 = (DrawHelper.ScreenHeight - windowHeight - 50 * DrawHelper.Scale) / 2;
    // Shop windows use a picture as their content. Each picture is loaded from Resources on every
    // call while its window is open, which also brings back a texture that a buy button set to
    // null on an earlier pass.
    if (windowMode == WM_DECLARE)
    {
     if (DrawHelper.ScreenWidth < 500)
     {
      GUI.skin = hosre_skin3;
      hosre_skin2.window.fontSize = 16;
      UnityEngine.Vector2 contentOffset = hosre_skin2.window.contentOffset;
      contentOffset.y = 16;
      hosre_skin2.window.contentOffset = contentOffset;
     }
     else
     {
      GUI.skin = hosre_skin2;
      hosre_skin3.window.fontSize = 32;
      UnityEngine.Vector2 contentOffset = hosre_skin3.window.contentOffset;
      contentOffset.y = 32;
      hosre_skin3.window.contentOffset = contentOffset;
     }
     // Window 25 shows giftpic1 at its full scaled size, centred. Both width branches build the
     // same rectangle.
     if (windowId == 25)
     {
      if (DrawHelper.ScreenWidth > 960)
      {
       giftpic = (Texture2D)Resources.Load("GUI/giftpic1", typeof(Texture2D));
       offx = (int)((DrawHelper.ScreenWidth - giftpic.width * DrawHelper.Scale) / 2);
       offx1 = (DrawHelper.ScreenHeight - giftpic.height * DrawHelper.Scale) / 2;
       GUI.Window(0, new Rect(offx, offx1,
           giftpic.width * DrawHelper.Scale,
           giftpic.height * DrawHelper.Scale), DoWindow, giftpic);
      }
      else
      {
       giftpic = (Texture2D)Resources.Load("GUI/giftpic1", typeof(Texture2D));
       offx = (int)((DrawHelper.ScreenWidth - giftpic.width * DrawHelper.Scale) / 2);
       offx1 = (DrawHelper.ScreenHeight - giftpic.height * DrawHelper.Scale) / 2;
       GUI.Window(0, new Rect(offx, offx1,
           giftpic.width * DrawHelper.Scale,
           giftpic.height * DrawHelper.Scale), DoWindow, giftpic);
      }
     }
     else if (windowId == 7)
      if (DrawHelper.ScreenWidth > 960)
      {
       spanishhorse = (Texture2D)Resources.Load("GUI/spanish", typeof(Texture2D));
       offx = (int)((DrawHelper.ScreenWidth - spanishhorse.width * DrawHelper.Scale) / 2);
       offx1 = (DrawHelper.ScreenHeight - spanishhorse.height * DrawHelper.Scale) / 2;
       GUI.Window(0, new Rect(offx, offx1,
           spanishhorse.width * DrawHelper.Scale * 0.8f,
           spanishhorse.height * DrawHelper.Scale * 0.8f), DoWindow, spanishhorse);
      }
      else
      {
       spanishhorse = (Texture2D)Resources.Load("GUI/spanish", typeof(Texture2D));
       offx = (int)((DrawHelper.ScreenWidth - spanishhorse.width * DrawHelper.Scale) / 2 + 80 * DrawHelper.Scale);
       offx1 = (DrawHelper.ScreenHeight - spanishhorse.height * DrawHelper.Scale) / 2;
       GUI.Window(0, new Rect(offx, offx1,
           spanishhorse.width * DrawHelper.Scale * 0.8f,
           spanishhorse.height * DrawHelper.Scale * 0.8f), DoWindow, spanishhorse);
      }

     else if (windowId == 8)
      if (DrawHelper.ScreenWidth > 960)
      {
       germanhorse = (Texture2D)Resources.Load("GUI/german", typeof(Texture2D));
       offx = (int)((DrawHelper.ScreenWidth - germanhorse.width * DrawHelper.Scale * 0.8f) / 2);
       offx1 = (DrawHelper.ScreenHeight - germanhorse.height * DrawHelper.Scale * 0.8f) / 2 - 60 * DrawHelper.Scale;
       GUI.Window(0, new Rect(offx, offx1,
           germanhorse.width * DrawHelper.Scale * 0.8f,
           germanhorse.height * DrawHelper.Scale * 0.8f), DoWindow, germanhorse);
      }
      else
      {
       germanhorse = (Texture2D)Resources.Load("GUI/german", typeof(Texture2D));
       offx = (int)((DrawHelper.ScreenWidth - germanhorse.width * DrawHelper.Scale * 0.8f) / 2);
       offx1 = (DrawHelper.ScreenHeight - germanhorse.height * DrawHelper.Scale * 0.8f) / 2 - 60 * DrawHelper.Scale;
       GUI.Window(0, new Rect(offx, offx1,
           germanhorse.width * DrawHelper.Scale * 0.8f,
           germanhorse.height * DrawHelper.Scale * 0.8f), DoWindow, germanhorse);
      }

     else if (windowId == 15)
      if (DrawHelper.ScreenWidth > 960)
      {
       zombiehorse = (Texture2D)Resources.Load("GUI/zombie", typeof(Texture2D));
       offx = (int)((DrawHelper.ScreenWidth - zombiehorse.width * DrawHelper.Scale * 0.8f) / 2);
       offx1 = (DrawHelper.ScreenHeight - zombiehorse.height * DrawHelper.Scale * 0.8f) / 2 - 60 * DrawHelper.Scale;
       GUI.Window(0, new Rect(offx, offx1,
           zombiehorse.width * DrawHelper.Scale * 0.8f,
           zombiehorse.height * DrawHelper.Scale * 0.8f), DoWindow, zombiehorse);
      }
      else
      {
       zombiehorse = (Texture2D)Resources.Load("GUI/zombie", typeof(Texture2D));
       offx = (int)((DrawHelper.ScreenWidth - zombiehorse.width * DrawHelper.Scale * 0.8f) / 2);
       offx1 = (DrawHelper.ScreenHeight - zombiehorse.height * DrawHelper.Scale * 0.8f) / 2 - 60 * DrawHelper.Scale;
       GUI.Window(0, new Rect(offx, offx1,
           zombiehorse.width * DrawHelper.Scale * 0.8f,
           zombiehorse.height * DrawHelper.Scale * 0.8f), DoWindow, zombiehorse);
      }

     else if (windowId == 20)
      if (DrawHelper.ScreenWidth > 960)
      {
       liger = (Texture2D)Resources.Load("GUI/liger", typeof(Texture2D));
       offx = (int)((DrawHelper.ScreenWidth - liger.width * DrawHelper.Scale * 0.8f) / 2);
       offx1 = (DrawHelper.ScreenHeight - liger.height * DrawHelper.Scale * 0.8f) / 2 - 60 * DrawHelper.Scale;
       GUI.Window(0, new Rect(offx, offx1,
           liger.width * DrawHelper.Scale * 0.8f,
           liger.height * DrawHelper.Scale * 0.8f), DoWindow, liger);
      }
      else
      {
       liger = (Texture2D)Resources.Load("GUI/liger", typeof(Texture2D));
       offx = (int)((DrawHelper.ScreenWidth - liger.width * DrawHelper.Scale * 0.8f) / 2);
       offx1 = (DrawHelper.ScreenHeight - liger.height * DrawHelper.Scale * 0.8f) / 2 - 60 * DrawHelper.Scale;
       GUI.Window(0, new Rect(offx, offx1,
           liger.width * DrawHelper.Scale * 0.8f,
           liger.height * DrawHelper.Scale * 0.8f), DoWindow, liger);
      }

     else if (windowId == 21)
      if (DrawHelper.ScreenWidth > 960)
      {
       eyeworm = (Texture2D)Resources.Load("GUI/eyeworm", typeof(Texture2D));
       offx = (int)((DrawHelper.ScreenWidth - eyeworm.width * DrawHelper.Scale * 0.8f) / 2);
       offx1 = (DrawHelper.ScreenHeight - eyeworm.height * DrawHelper.Scale * 0.8f) / 2 - 60 * DrawHelper.Scale;
       GUI.Window(0, new Rect(offx, offx1,
           eyeworm.width * DrawHelper.Scale * 0.8f,
           eyeworm.height * DrawHelper.Scale * 0.8f), DoWindow, eyeworm);
      }
      else
      {
       eyeworm = (Texture2D)Resources.Load("GUI/eyeworm", typeof(Texture2D));
       offx = (int)((DrawHelper.ScreenWidth - eyeworm.width * DrawHelper.Scale * 0.8f) / 2);
       offx1 = (DrawHelper.ScreenHeight - eyeworm.height * DrawHelper.Scale * 0.8f) / 2 - 60 * DrawHelper.Scale;
       GUI.Window(0, new Rect(offx, offx1,
           eyeworm.width * DrawHelper.Scale * 0.8f,
           eyeworm.height * DrawHelper.Scale * 0.8f), DoWindow, eyeworm);
      }
     else if (windowId == 26)
      if (DrawHelper.ScreenWidth > 960)
      {
       horse7 = (Texture2D)Resources.Load("GUI/horse7", typeof(Texture2D));
       offx = (int)((DrawHelper.ScreenWidth - horse7.width * DrawHelper.Scale * 0.8f) / 2);
       offx1 = (DrawHelper.ScreenHeight - horse7.height * DrawHelper.Scale * 0.8f) / 2 - 60 * DrawHelper.Scale;
       GUI.Window(0, new Rect(offx, offx1,
           horse7.width * DrawHelper.Scale * 0.8f,
           horse7.height * DrawHelper.Scale * 0.8f), DoWindow, horse7);
      }
      else
      {
       horse7 = (Texture2D)Resources.Load("GUI/horse7", typeof(Texture2D));
       offx = (int)((DrawHelper.ScreenWidth - horse7.width * DrawHelper.Scale * 0.8f) / 2);
       offx1 = (DrawHelper.ScreenHeight - horse7.height * DrawHelper.Scale * 0.8f) / 2 - 60 * DrawHelper.Scale;
       GUI.Window(0, new Rect(offx, offx1,
           horse7.width * DrawHelper.Scale * 0.8f,
           horse7.height * DrawHelper.Scale * 0.8f), DoWindow, horse7);
      }

     else if (windowId == 27)
      if (DrawHelper.ScreenWidth > 960)
      {
       horse8 = (Texture2D)Resources.Load("GUI/horse8", typeof(Texture2D));
       offx = (int)((DrawHelper.ScreenWidth - horse8.width * DrawHelper.Scale * 0.8f) / 2);
       offx1 = (DrawHelper.ScreenHeight - horse8.height * DrawHelper.Scale * 0.8f) / 2 - 60 * DrawHelper.Scale;
       GUI.Window(0, new Rect(offx, offx1,
           horse8.width * DrawHelper.Scale * 0.8f,
           horse8.height * DrawHelper.Scale * 0.8f), DoWindow, horse8);
      }
      else
      {
       horse8 = (Texture2D)Resources.Load("GUI/horse8", typeof(Texture2D));
       offx = (int)((DrawHelper.ScreenWidth - horse8.width * DrawHelper.Scale * 0.8f) / 2);
       offx1 = (DrawHelper.ScreenHeight - horse8.height * DrawHelper.Scale * 0.8f) / 2 - 60 * DrawHelper.Scale;
       GUI.Window(0, new Rect(offx, offx1,
           horse8.width * DrawHelper.Scale * 0.8f,
           horse8.height * DrawHelper.Scale * 0.8f), DoWindow, horse8);
      }
    }
    else
    {
     // Every other mode shows infostr in a plain window of the size chosen above, drawn through
     // DoWindow at offx, offx1.
     GUI.Window(0, new Rect(offx, offx1, windowWidth,
      windowHeight), DoWindow,
      infostr);
    }

    // WM_BACKBUY: the bottom-left back button closes the window. While windowId is 10 or 11,
    // openWindow runs on every pass, so window 5 or 6 takes its place.
    if (windowMode == WM_BACKBUY)
    {
     if (GUI.Button(new Rect(20 * DrawHelper.Scale, Screen.height - 70 * DrawHelper.Scale, 200 * DrawHelper.Scale, 60 * DrawHelper.Scale), Texts[5]))
     {
      buttonAudio();
      showWindow = false;
     }

     if (windowId == 10)
      openWindow(5, WM_BACKBUY);
     if (windowId == 11) openWindow(6, WM_BACKBUY);
    }
    // Second half of the shop window: after the skin is set again, the purchase buttons and price
    // labels are drawn over the picture.
    if (windowMode == WM_DECLARE)
    {
     if (DrawHelper.ScreenWidth < 500)
     {
      GUI.skin = hosre_skin3;
      hosre_skin2.window.fontSize = 16;
      UnityEngine.Vector2 contentOffset = hosre_skin2.window.contentOffset;
      contentOffset.y = 16;
      hosre_skin2.window.contentOffset = contentOffset;
     }
     else
     {
      GUI.skin = hosre_skin2;
      hosre_skin3.window.fontSize = 32;
      UnityEngine.Vector2 contentOffset = hosre_skin3.window.contentOffset;
      contentOffset.y = 32;
      hosre_skin3.window.contentOffset = contentOffset;
     }


     // yShift moves the narrow-screen buttons and labels 20 pixels down only at exactly 480 wide.
     // labelShift moves the price labels 10 pixels down from 800 wide upward.
     yShift = 0;
     if (DrawHelper.ScreenWidth == 480)
      yShift = 20;
     labelShift = 0;

     if (DrawHelper.ScreenWidth >= 800)
      labelShift = 10;
     else labelShift = 0;
     // Each offer has a real-money button (sendSMS with the product id) and a gold button. The
     // gold button and both price labels hide once buytimeN is set, and for the rest of the pass
     // once a button has dropped the picture.
     if (windowId == 7)//spanish
      if (DrawHelper.ScreenWidth > 960)
      {
       // Real-money button for mount index 1: sendSMS receives the product id, buytimes is set,
       // and the picture is dropped and unloaded. Nothing in this method sets buyHorse on this
       // path.
       if (GUI.Button(new Rect((DrawHelper.ScreenWidth - spanishhorse.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
          (spanishhorse.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale,
          dollarnewb.width * DrawHelper.Scale * 1,
          dollarnewb.height * DrawHelper.Scale * 1.5f), dollarnewb))
       {
        buttonAudio();
        sendSMS("buyspanishhorse1plus");
        buytimes = true;
        flurryContainer.SendMessage("FlurryLogEvent", "dollar buy horse2 in ipad");
        spanishhorse = null;
        Resources.UnloadUnusedAssets();
       }
       // The null test is needed: the button above may have just set spanishhorse to null, and the
       // rectangles below read its width and height.
       if (buytime2 == false && spanishhorse != null)
       {
        GUI.Label(new Rect((DrawHelper.ScreenWidth - spanishhorse.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
         (spanishhorse.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), "0.99");
        // Gold button. myMoney - 10000 < 0 is the same as myMoney below 10000. With 9999 the shop
        // closes and window 4 opens in WM_BACK mode; with 10000 the purchase succeeds and leaves
        // 0.
        if (GUI.Button(new Rect((DrawHelper.ScreenWidth + spanishhorse.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale,
          (spanishhorse.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale,
          dollarnewb.width * DrawHelper.Scale * 1,
         dollarnewb.height * DrawHelper.Scale * 1.5f), goldnewb))
        {
         buttonAudio();
         flurryContainer.SendMessage("FlurryLogEvent", "gold buy horse2 in ipad");
         if (Game.myMoney - 10000 < 0)
         {
          showWindow = false;
          spanishhorse = null;
          Resources.UnloadUnusedAssets();
          flurryContainer.SendMessage("FlurryLogEvent", "no money buy horse2 in ipad");
          openWindow(4, WM_BACK);
         }
         else
         {
          // Grants mount index 1 and saves it under buyHorse2 (index + 1), together with the new
          // balance. buytime2 then hides the gold offer for as long as it stays true.
          Game.myMoney -= 10000;
          Game.buyHorse[1] = 1;
          PlayerPrefs.SetInt("buyHorse2", Game.buyHorse[1]);
          PlayerPrefs.SetInt("myMoney", Game.myMoney);
          showHint(Texts[210]);
          showWindow = false;
          spanishhorse = null;
          buytime2 = true;
          Resources.UnloadUnusedAssets();
         }
        }
        if (buytime2 == false && spanishhorse != null)
         GUI.Label(new Rect((DrawHelper.ScreenWidth + spanishhorse.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale,
          (spanishhorse.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), " 10000");
       }

      }
      else
      {
       // Same offer for screens up to 960 wide, with yShift added to every y.
       if (GUI.Button(new Rect((DrawHelper.ScreenWidth - spanishhorse.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale, yShift + (spanishhorse.height * 0.8f * DrawHelper.Scale + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale, dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), dollarnewb))
       {
        Debug.LogWarning("buy horse 0.99");
        buttonAudio();
        sendSMS("buyspanishhorse1plus");
        buytimes = true;
        spanishhorse = null;
        Resources.UnloadUnusedAssets();

       }

       if (buytime2 == false && spanishhorse != null)
       {
        // priceShift is added before the halving, so -20 moves the label 10 pixels left and -12
        // moves it 6.
        if (DrawHelper.ScreenWidth >= 800)
         priceShift = -20;
        else priceShift = -12;
        GUI.Label(new Rect((priceShift + DrawHelper.ScreenWidth - spanishhorse.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
         labelShift + yShift + (spanishhorse.height * 0.8f * DrawHelper.Scale + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale, dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), "0.99");
        if (GUI.Button(new Rect((priceShift + priceShift + DrawHelper.ScreenWidth + spanishhorse.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale, yShift + (spanishhorse.height * 0.8f * DrawHelper.Scale + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale, dollarnewb.width * DrawHelper.Scale * 1, goldnewb.height * DrawHelper.Scale * 1.5f), goldnewb))
        {
         buttonAudio();
         flurryContainer.SendMessage("FlurryLogEvent", "gold buy horse2 in iphone");
         if (Game.myMoney - 10000 < 0)
         {
          showWindow = false;
          spanishhorse = null;
          Resources.UnloadUnusedAssets();
          flurryContainer.SendMessage("FlurryLogEvent", "no money buy horse2 in iphone");
          openWindow(4, WM_BACK);
         }
         else
         {
          Game.myMoney -= 10000;
          Game.buyHorse[1] = 1;
          PlayerPrefs.SetInt("buyHorse2", Game.buyHorse[1]);
          PlayerPrefs.SetInt("myMoney", Game.myMoney);
          showHint(Texts[210]);
          showWindow = false;
          spanishhorse = null;
          buytime2 = true;
          Resources.UnloadUnusedAssets();
         }
        }
        if (buytime2 == false && spanishhorse != null)
         GUI.Label(new Rect((DrawHelper.ScreenWidth + spanishhorse.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale,
         labelShift + yShift + (spanishhorse.height * 0.8f * DrawHelper.Scale + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale, dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), " 10000");
       }
      }
     else if (windowId == 8)//german
      if (DrawHelper.ScreenWidth > 960)
      {
       // Mount index 2: same flow, with a 1.99 real-money label, 50000 gold, key buyHorse3 and
       // flag buytime3.
       if (GUI.Button(new Rect((DrawHelper.ScreenWidth - germanhorse.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
       (germanhorse.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale,
       dollarnewb.width * DrawHelper.Scale * 1,
       dollarnewb.height * DrawHelper.Scale * 1.5f), dollarnewb))
       {
        buttonAudio();
        sendSMS("buygermanhorse1plus");
        buytimes = true;
        flurryContainer.SendMessage("FlurryLogEvent", "dollar buy horse3 in ipad");
        germanhorse = null;
        Resources.UnloadUnusedAssets();
       }
       if (buytime3 == false && germanhorse != null)
       {
        GUI.Label(new Rect((DrawHelper.ScreenWidth - germanhorse.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
         labelShift + (germanhorse.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), "1.99");
        if (GUI.Button(new Rect((DrawHelper.ScreenWidth + germanhorse.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale,
            (germanhorse.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale,
            dollarnewb.width * DrawHelper.Scale * 1,
            dollarnewb.height * DrawHelper.Scale * 1.5f), goldnewb))
        {
         buttonAudio();
         flurryContainer.SendMessage("FlurryLogEvent", "gold buy horse3 in ipad ");
         if (Game.myMoney - 50000 < 0)
         {
          showWindow = false;
          germanhorse = null;
          Resources.UnloadUnusedAssets();
          flurryContainer.SendMessage("FlurryLogEvent", "no money buy horse3 in ipad");
          openWindow(4, WM_BACK);
         }
         else
         {
          Game.myMoney -= 50000;
          Game.buyHorse[2] = 1;
          PlayerPrefs.SetInt("buyHorse3", Game.buyHorse[2]);
          PlayerPrefs.SetInt("myMoney", Game.myMoney);
          showHint(Texts[210]);
          showWindow = false;
          germanhorse = null;
          buytime3 = true;
          Resources.UnloadUnusedAssets();
         }
        }
        if (buytime3 == false && germanhorse != null)
         GUI.Label(new Rect((DrawHelper.ScreenWidth + germanhorse.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale,
          labelShift + (germanhorse.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), " 50000");
       }

      }
      else
      {
       // Narrow-screen version for mount index 2, with yShift and priceShift applied as above.
       if (GUI.Button(new Rect((DrawHelper.ScreenWidth - germanhorse.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
        yShift + (germanhorse.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1,
        dollarnewb.height * DrawHelper.Scale * 1.5f), dollarnewb))
       {
        buttonAudio();
        sendSMS("buygermanhorse1plus");
        buytimes = true;
        flurryContainer.SendMessage("FlurryLogEvent", "dollar buy horse3 in iphone");
        germanhorse = null;
        Resources.UnloadUnusedAssets();
       }

       if (buytime3 == false && germanhorse != null)
       {
        if (DrawHelper.ScreenWidth >= 800)
         priceShift = -20;
        else priceShift = -12;
        GUI.Label(new Rect((priceShift + DrawHelper.ScreenWidth - germanhorse.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
         labelShift + yShift + (germanhorse.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), "1.99");
        if (GUI.Button(new Rect((priceShift + DrawHelper.ScreenWidth + germanhorse.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale,
            yShift + (germanhorse.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale,
            dollarnewb.width * DrawHelper.Scale * 1,
            dollarnewb.height * DrawHelper.Scale * 1.5f), goldnewb))
        {
         buttonAudio();
         flurryContainer.SendMessage("FlurryLogEvent", "gold buy horse3 in iphone");
         if (Game.myMoney - 50000 < 0)
         {
          showWindow = false;
          germanhorse = null;
          Resources.UnloadUnusedAssets();
          flurryContainer.SendMessage("FlurryLogEvent", "no money buy horse3 in iphone");
          openWindow(4, WM_BACK);
         }
         else
         {
          Game.myMoney -= 50000;
          Game.buyHorse[2] = 1;
          PlayerPrefs.SetInt("buyHorse3", Game.buyHorse[2]);
          PlayerPrefs.SetInt("myMoney", Game.myMoney);
          showHint(Texts[210]);
          showWindow = false;
          germanhorse = null;
          buytime3 = true;
          Resources.UnloadUnusedAssets();
         }
        }
        if (buytime3 == false && germanhorse != null)
         GUI.Label(new Rect((DrawHelper.ScreenWidth + germanhorse.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale,
          labelShift + yShift + (germanhorse.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), " 50000");
       }
      }
     else if (windowId == 15)//zombie
      if (DrawHelper.ScreenWidth > 960)
      {
       // Mount index 3: same flow, with a 2.99 label, 100000 gold, key buyHorse4 and flag
       // buytime4.
       if (GUI.Button(new Rect((DrawHelper.ScreenWidth - zombiehorse.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
          (zombiehorse.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale,
          dollarnewb.width * DrawHelper.Scale * 1,
          dollarnewb.height * DrawHelper.Scale * 1.5f), dollarnewb))
       {
        buttonAudio();
        sendSMS("com.tordavia.horse.zombiehorse");
        buytimes = true;
        flurryContainer.SendMessage("FlurryLogEvent", "dollar buy horse4 in ipad ");
        zombiehorse = null;
        Resources.UnloadUnusedAssets();
       }
       if (buytime4 == false && zombiehorse != null)
       {
        GUI.Label(new Rect((DrawHelper.ScreenWidth - zombiehorse.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
        labelShift + (zombiehorse.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), "2.99");
        if (GUI.Button(new Rect((DrawHelper.ScreenWidth + zombiehorse.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale,
         (zombiehorse.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale,
         goldnewb.width * DrawHelper.Scale * 1,
         goldnewb.height * DrawHelper.Scale * 1.5f), goldnewb))
        {
         buttonAudio();
         flurryContainer.SendMessage("FlurryLogEvent", "gold buy horse4 in ipad");
         if (Game.myMoney - 100000 < 0)
         {
          showWindow = false;
          zombiehorse = null;
          Resources.UnloadUnusedAssets();
          flurryContainer.SendMessage("FlurryLogEvent", "no money buy horse4 in ipad");
          openWindow(4, WM_BACK);
         }
         else
         {
          Game.myMoney -= 100000;
          Game.buyHorse[3] = 1;
          PlayerPrefs.SetInt("buyHorse4", Game.buyHorse[3]);
          PlayerPrefs.SetInt("myMoney", Game.myMoney);
          showHint(Texts[210]);
          showWindow = false;
          zombiehorse = null;
          buytime4 = true;
          Resources.UnloadUnusedAssets();
         }
        }
        if (buytime4 == false && zombiehorse != null)
         GUI.Label(new Rect((DrawHelper.ScreenWidth + zombiehorse.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale,
          labelShift + (zombiehorse.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), " 100000");
       }
      }
      else
      {
       // Narrow-screen version for mount index 3.
       if (GUI.Button(new Rect((DrawHelper.ScreenWidth - zombiehorse.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
          yShift + (zombiehorse.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale,
          dollarnewb.width * DrawHelper.Scale * 1,
          dollarnewb.height * DrawHelper.Scale * 1.5f), dollarnewb))
       {
        buttonAudio();
        sendSMS("com.tordavia.horse.zombiehorse");
        buytimes = true;
        flurryContainer.SendMessage("FlurryLogEvent", "dollar buy horse4 in iphone");
        zombiehorse = null;
        Resources.UnloadUnusedAssets();
       }
       if (buytime4 == false && zombiehorse != null)
       {
        if (DrawHelper.ScreenWidth >= 800)
         priceShift = -20;
        else priceShift = -12;
        GUI.Label(new Rect((priceShift + DrawHelper.ScreenWidth - zombiehorse.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
        labelShift + yShift + (zombiehorse.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), "2.99");
        if (GUI.Button(new Rect((priceShift + DrawHelper.ScreenWidth + zombiehorse.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale, yShift + (zombiehorse.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale, goldnewb.width * DrawHelper.Scale * 1, goldnewb.height * DrawHelper.Scale * 1.5f), goldnewb))
        {
         buttonAudio();
         flurryContainer.SendMessage("FlurryLogEvent", "gold buy horse4 in iphone");
         if (Game.myMoney - 100000 < 0)
         {
          showWindow = false;
          zombiehorse = null;
          Resources.UnloadUnusedAssets();
          flurryContainer.SendMessage("FlurryLogEvent", "no money buy horse4 in iphone");
          openWindow(4, WM_BACK);
         }
         else
         {
          Game.myMoney -= 100000;
          Game.buyHorse[3] = 1;
          PlayerPrefs.SetInt("buyHorse4", Game.buyHorse[3]);
          PlayerPrefs.SetInt("myMoney", Game.myMoney);
          showHint(Texts[210]);
          showWindow = false;
          zombiehorse = null;
          buytime4 = true;
          Resources.UnloadUnusedAssets();
         }
        }
        if (buytime4 == false && zombiehorse != null)
         GUI.Label(new Rect((DrawHelper.ScreenWidth + zombiehorse.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale,
          labelShift + yShift + (zombiehorse.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), " 100000");
       }
      }
     else if (windowId == 20)//liger
      if (DrawHelper.ScreenWidth > 960)
      {
       // Mount index 4: same flow, with a 3.99 label, 200000 gold, key buyHorse5 and flag
       // buytime5.
       if (GUI.Button(new Rect((DrawHelper.ScreenWidth - liger.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
          (liger.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale,
          dollarnewb.width * DrawHelper.Scale * 1,
          dollarnewb.height * DrawHelper.Scale * 1.5f), dollarnewb))
       {
        buttonAudio();
        sendSMS("com.tordavia.horse.liger");
        buytimes = true;
        flurryContainer.SendMessage("FlurryLogEvent", "dollar buy horse5 in ipad");
        liger = null;
        Resources.UnloadUnusedAssets();
       }
       if (buytime5 == false && liger != null)
       {
        GUI.Label(new Rect((DrawHelper.ScreenWidth - liger.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
         labelShift + (liger.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1,
         dollarnewb.height * DrawHelper.Scale * 1.5f), "3.99");
        // priceShift is still 0 in this wider-screen branch, so it does not move this button.
        if (GUI.Button(new Rect((priceShift + DrawHelper.ScreenWidth + liger.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale, (liger.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale, goldnewb.width * DrawHelper.Scale * 1, goldnewb.height * DrawHelper.Scale * 1.5f), goldnewb))
        {
         buttonAudio();
         flurryContainer.SendMessage("FlurryLogEvent", "gold buy horse5 in ipad");
         if (Game.myMoney - 200000 < 0)
         {
          showWindow = false;
          liger = null;
          Resources.UnloadUnusedAssets();
          flurryContainer.SendMessage("FlurryLogEvent", "no money buy horse5 in ipad");
          openWindow(4, WM_BACK);
         }
         else
         {
          Game.myMoney -= 200000;
          Game.buyHorse[4] = 1;
          PlayerPrefs.SetInt("buyHorse5", Game.buyHorse[4]);
          PlayerPrefs.SetInt("myMoney", Game.myMoney);
          showHint(Texts[210]);
          showWindow = false;
          liger = null;
          buytime5 = true;
          Resources.UnloadUnusedAssets();
         }
        }
        if (buytime5 == false && liger != null)
         GUI.Label(new Rect((DrawHelper.ScreenWidth + liger.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale,
          labelShift + (liger.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), " 200000");
       }
      }
      else
      {
       // Narrow-screen version for mount index 4.
       if (GUI.Button(new Rect((DrawHelper.ScreenWidth - liger.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
          yShift + (liger.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale,
          dollarnewb.width * DrawHelper.Scale * 1,
          dollarnewb.height * DrawHelper.Scale * 1.5f), dollarnewb))
       {
        buttonAudio();
        sendSMS("com.tordavia.horse.liger");
        buytimes = true;
        liger = null;
        flurryContainer.SendMessage("FlurryLogEvent", "dollar buy horse5 in iphone");
        Resources.UnloadUnusedAssets();
       }

       if (buytime5 == false && liger != null)
       {
        if (DrawHelper.ScreenWidth >= 800)
         priceShift = -20;
        else priceShift = -12;
        GUI.Label(new Rect((priceShift + DrawHelper.ScreenWidth - liger.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
         labelShift + yShift + (liger.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1,
         dollarnewb.height * DrawHelper.Scale * 1.5f), "3.99");
        if (GUI.Button(new Rect((priceShift + DrawHelper.ScreenWidth + liger.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale, yShift + (liger.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale, goldnewb.width * DrawHelper.Scale * 1, goldnewb.height * DrawHelper.Scale * 1.5f), goldnewb))
        {
         buttonAudio();
         flurryContainer.SendMessage("FlurryLogEvent", "gold buy horse5 in iphone");
         if (Game.myMoney - 200000 < 0)
         {
          showWindow = false;
          liger = null;
          Resources.UnloadUnusedAssets();
          flurryContainer.SendMessage("FlurryLogEvent", "no money buy horse5 in iphone");
          openWindow(4, WM_BACK);
         }
         else
         {
          Game.myMoney -= 200000;
          Game.buyHorse[4] = 1;
          PlayerPrefs.SetInt("buyHorse5", Game.buyHorse[4]);
          PlayerPrefs.SetInt("myMoney", Game.myMoney);
          showHint(Texts[210]);
          showWindow = false;
          buytime5 = true;
          liger = null;
          Resources.UnloadUnusedAssets();
         }
        }

        if (buytime5 == false && liger != null)
         GUI.Label(new Rect((DrawHelper.ScreenWidth + liger.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale,
          labelShift + yShift + (liger.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), " 200000");
       }
      }
     else if (windowId == 21)//eyeworm
      if (DrawHelper.ScreenWidth > 960)
      {
       // Mount index 5: same flow, with a 4.99 label, 500000 gold, key buyHorse6 and flag
       // buytime6.
       if (GUI.Button(new Rect((DrawHelper.ScreenWidth - eyeworm.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
          (eyeworm.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale,
          dollarnewb.width * DrawHelper.Scale * 1,
          dollarnewb.height * DrawHelper.Scale * 1.5f), dollarnewb))
       {
        buttonAudio();
        sendSMS("com.tordavia.horse.eyeworm");
        buytimes = true;
        flurryContainer.SendMessage("FlurryLogEvent", "dollar buy horse6 in ipad");
        eyeworm = null;
        Resources.UnloadUnusedAssets();
       }
       if (buytime6 == false && eyeworm != null)
       {
        GUI.Label(new Rect((DrawHelper.ScreenWidth - eyeworm.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
         labelShift + (eyeworm.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), "4.99");
        if (GUI.Button(new Rect((DrawHelper.ScreenWidth + eyeworm.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale, (eyeworm.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale, goldnewb.width * DrawHelper.Scale * 1, goldnewb.height * DrawHelper.Scale * 1.5f), goldnewb))
        {
         buttonAudio();
         flurryContainer.SendMessage("FlurryLogEvent", "gold buy horse6 in ipad");
         if (Game.myMoney - 500000 < 0)
         {
          showWindow = false;
          eyeworm = null;
          Resources.UnloadUnusedAssets();
          flurryContainer.SendMessage("FlurryLogEvent", "no money buy horse6 in ipad");
          openWindow(4, WM_BACK);
         }
         else
         {
          Game.myMoney -= 500000;
          Game.buyHorse[5] = 1;
          PlayerPrefs.SetInt("buyHorse6", Game.buyHorse[5]);
          PlayerPrefs.SetInt("myMoney", Game.myMoney);
          showHint(Texts[210]);
          showWindow = false;
          eyeworm = null;
          buytime6 = true;
          Resources.UnloadUnusedAssets();
         }
        }

        if (buytime6 == false && eyeworm != null)
         GUI.Label(new Rect((DrawHelper.ScreenWidth + eyeworm.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale,
          labelShift + (eyeworm.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), " 500000");
       }
      }
      else
      {
       // Narrow-screen version for mount index 5.
       if (GUI.Button(new Rect((DrawHelper.ScreenWidth - eyeworm.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
          yShift + (eyeworm.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale,
          dollarnewb.width * DrawHelper.Scale * 1,
          dollarnewb.height * DrawHelper.Scale * 1.5f), dollarnewb))
       {
        buttonAudio();
        sendSMS("com.tordavia.horse.eyeworm");
        buytimes = true;
        flurryContainer.SendMessage("FlurryLogEvent", "dollar buy horse6 in iphone");
        eyeworm = null;
        Resources.UnloadUnusedAssets();
       }
       if (buytime6 == false && eyeworm != null)
       {
        if (DrawHelper.ScreenWidth >= 800)
         priceShift = -20;
        else priceShift = -12;
        GUI.Label(new Rect((priceShift + DrawHelper.ScreenWidth - eyeworm.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
         labelShift + yShift + (eyeworm.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), "4.99");
        if (GUI.Button(new Rect((priceShift + DrawHelper.ScreenWidth + eyeworm.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale, yShift + (eyeworm.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale, goldnewb.width * DrawHelper.Scale * 1, goldnewb.height * DrawHelper.Scale * 1.5f), goldnewb))
        {
         buttonAudio();
         flurryContainer.SendMessage("FlurryLogEvent", "gold buy horse6 in iphone");
         if (Game.myMoney - 500000 < 0)
         {
          showWindow = false;
          eyeworm = null;
          Resources.UnloadUnusedAssets();
          flurryContainer.SendMessage("FlurryLogEvent", "no money buy horse6 in iphone");
          openWindow(4, WM_BACK);
         }
         else
         {
          Game.myMoney -= 500000;
          Game.buyHorse[5] = 1;
          PlayerPrefs.SetInt("buyHorse6", Game.buyHorse[5]);
          PlayerPrefs.SetInt("myMoney", Game.myMoney);
          showHint(Texts[210]);
          showWindow = false;
          eyeworm = null;
          buytime6 = true;
          Resources.UnloadUnusedAssets();
         }
        }

        if (buytime6 == false && eyeworm != null)
         GUI.Label(new Rect((DrawHelper.ScreenWidth + eyeworm.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale,
          labelShift + yShift + (eyeworm.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), " 500000");
       }
      }
     else if (windowId == 26)// horse7 is the unicorn
      if (DrawHelper.ScreenWidth > 960)
      {
       // Mount index 6: same flow, with a 6.99 label, 1000000 gold, key buyHorse7 and flag
       // buytime7.
       if (GUI.Button(new Rect((DrawHelper.ScreenWidth - horse7.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
          (horse7.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale,
          dollarnewb.width * DrawHelper.Scale * 1,
          dollarnewb.height * DrawHelper.Scale * 1.5f), dollarnewb))
       {
        buttonAudio();
        sendSMS("com.tordavia.horse.unicorn");
        buytimes = true;
        flurryContainer.SendMessage("FlurryLogEvent", "dollar buy horse7 in ipad");
        horse7 = null;
        Resources.UnloadUnusedAssets();
       }
       if (buytime7 == false && horse7 != null)
       {
        GUI.Label(new Rect((DrawHelper.ScreenWidth - horse7.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
         labelShift + (horse7.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1,
         dollarnewb.height * DrawHelper.Scale * 1.5f), "6.99");
        if (GUI.Button(new Rect((DrawHelper.ScreenWidth + horse7.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale, (horse7.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale,
         goldnewb.width * DrawHelper.Scale * 1,
         goldnewb.height * DrawHelper.Scale * 1.5f), goldnewb))
        {
         buttonAudio();
         flurryContainer.SendMessage("FlurryLogEvent", "gold buy horse7 in ipad");
         if (Game.myMoney - 1000000 < 0)
         {
          showWindow = false;
          horse7 = null;
          Resources.UnloadUnusedAssets();
          flurryContainer.SendMessage("FlurryLogEvent", "no money buy horse7 in ipad");
          openWindow(4, WM_BACK);
         }
         else
         {
          Game.myMoney -= 1000000;
          Game.buyHorse[6] = 1;
          PlayerPrefs.SetInt("buyHorse7", Game.buyHorse[6]);
          PlayerPrefs.SetInt("myMoney", Game.myMoney);
          showHint(Texts[210]);
          showWindow = false;
          horse7 = null;
          buytime7 = true;
          Resources.UnloadUnusedAssets();
         }
        }

        if (buytime7 == false && horse7 != null)
         GUI.Label(new Rect((DrawHelper.ScreenWidth + horse7.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale,
          labelShift + (horse7.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), " 1000000");
       }
      }
      else
      {
       // Narrow-screen version for mount index 6.
       if (GUI.Button(new Rect((DrawHelper.ScreenWidth - horse7.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
          yShift + (horse7.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale,
          dollarnewb.width * DrawHelper.Scale * 1,
          dollarnewb.height * DrawHelper.Scale * 1.5f), dollarnewb))
       {
        buttonAudio();
        sendSMS("com.tordavia.horse.unicorn");
        buytimes = true;
        flurryContainer.SendMessage("FlurryLogEvent", "dollar buy horse7 in iphone");
        horse7 = null;
        Resources.UnloadUnusedAssets();
       }
       if (buytime7 == false && horse7 != null)
       {
        if (DrawHelper.ScreenWidth >= 800)
         priceShift = -20;
        else priceShift = -12;
        GUI.Label(new Rect((priceShift + DrawHelper.ScreenWidth - horse7.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
         labelShift + yShift + (horse7.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), "6.99");
        if (GUI.Button(new Rect((priceShift + priceShift + DrawHelper.ScreenWidth + horse7.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale, yShift + (horse7.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale, goldnewb.width * DrawHelper.Scale * 1, goldnewb.height * DrawHelper.Scale * 1.5f), goldnewb))
        {
         buttonAudio();
         flurryContainer.SendMessage("FlurryLogEvent", "gold buy horse7 in iphone");
         if (Game.myMoney - 1000000 < 0)
         {
          showWindow = false;
          horse7 = null;
          Resources.UnloadUnusedAssets();
          flurryContainer.SendMessage("FlurryLogEvent", "no money buy horse7 in iphone");
          openWindow(4, WM_BACK);
         }
         else
         {
          Game.myMoney -= 1000000;
          Game.buyHorse[6] = 1;
          PlayerPrefs.SetInt("buyHorse7", Game.buyHorse[6]);
          PlayerPrefs.SetInt("myMoney", Game.myMoney);
          showHint(Texts[210]);
          showWindow = false;
          horse7 = null;
          buytime7 = true;
          Resources.UnloadUnusedAssets();
         }
        }

        if (buytime7 == false && horse7 != null)
         GUI.Label(new Rect((DrawHelper.ScreenWidth + horse7.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale,
          labelShift + yShift + (horse7.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), " 1000000");
       }
      }
     else if (windowId == 27)// horse8
      if (DrawHelper.ScreenWidth > 960)
      {
       // Mount index 7: same flow, with a 9.99 label, 2000000 gold, key buyHorse8 and flag
       // buytime8.
       if (GUI.Button(new Rect((DrawHelper.ScreenWidth - horse8.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
          (horse8.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale,
          dollarnewb.width * DrawHelper.Scale * 1,
          dollarnewb.height * DrawHelper.Scale * 1.5f), dollarnewb))
       {
        buttonAudio();
        sendSMS("com.tordavia.horse.dinosaur");
        buytimes = true;
        flurryContainer.SendMessage("FlurryLogEvent", "dollar buy horse8 in ipad");
        horse8 = null;
        Resources.UnloadUnusedAssets();
       }
       if (buytime8 == false && horse8 != null)
       {
        GUI.Label(new Rect((DrawHelper.ScreenWidth - horse8.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
         labelShift + (horse8.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1,
         dollarnewb.height * DrawHelper.Scale * 1.5f), "9.99");
        if (GUI.Button(new Rect((DrawHelper.ScreenWidth + horse8.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale, (horse8.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale,
         goldnewb.width * DrawHelper.Scale * 1,
         goldnewb.height * DrawHelper.Scale * 1.5f), goldnewb))
        {
         buttonAudio();
         flurryContainer.SendMessage("FlurryLogEvent", "gold buy horse8 in ipad");
         if (Game.myMoney - 2000000 < 0)
         {
          showWindow = false;
          horse8 = null;
          Resources.UnloadUnusedAssets();
          flurryContainer.SendMessage("FlurryLogEvent", "no money buy horse8 in ipad");
          openWindow(4, WM_BACK);
         }
         else
         {
          Game.myMoney -= 2000000;
          Game.buyHorse[7] = 1;
          PlayerPrefs.SetInt("buyHorse8", Game.buyHorse[7]);
          PlayerPrefs.SetInt("myMoney", Game.myMoney);
          showHint(Texts[210]);
          showWindow = false;
          horse8 = null;
          buytime8 = true;
          Resources.UnloadUnusedAssets();
         }
        }

        if (buytime8 == false && horse8 != null)
         GUI.Label(new Rect((DrawHelper.ScreenWidth + horse8.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale,
          labelShift + (horse8.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), " 2000000");
       }
      }
      else
      {
       // Narrow-screen version for mount index 7.
       if (GUI.Button(new Rect((DrawHelper.ScreenWidth - horse8.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
          yShift + (horse8.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale,
          dollarnewb.width * DrawHelper.Scale * 1,
          dollarnewb.height * DrawHelper.Scale * 1.5f), dollarnewb))
       {
        buttonAudio();
        sendSMS("com.tordavia.horse.dinosaur");
        buytimes = true;
        flurryContainer.SendMessage("FlurryLogEvent", "dollar buy horse8 in iphone");
        horse8 = null;
        Resources.UnloadUnusedAssets();
       }
       if (buytime8 == false && horse8 != null)
       {
        if (DrawHelper.ScreenWidth >= 800)
         priceShift = -20;
        else priceShift = -12;
        GUI.Label(new Rect((priceShift + DrawHelper.ScreenWidth - horse8.width * DrawHelper.Scale * 0.8f) / 2 + 20 * DrawHelper.Scale,
         labelShift + yShift + (horse8.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), "9.99");
        if (GUI.Button(new Rect((priceShift + DrawHelper.ScreenWidth + horse8.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale, yShift + (horse8.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 80 * DrawHelper.Scale, goldnewb.width * DrawHelper.Scale * 1, goldnewb.height * DrawHelper.Scale * 1.5f), goldnewb))
        {
         buttonAudio();
         flurryContainer.SendMessage("FlurryLogEvent", "gold buy horse8 in iphone");
         if (Game.myMoney - 2000000 < 0)
         {
          showWindow = false;
          horse8 = null;
          Resources.UnloadUnusedAssets();
          flurryContainer.SendMessage("FlurryLogEvent", "no money buy horse8 in iphone");
          openWindow(4, WM_BACK);
         }
         else
         {
          Game.myMoney -= 2000000;
          Game.buyHorse[7] = 1;
          PlayerPrefs.SetInt("buyHorse8", Game.buyHorse[7]);
          PlayerPrefs.SetInt("myMoney", Game.myMoney);
          showHint(Texts[210]);
          showWindow = false;
          horse8 = null;
          buytime8 = true;
          Resources.UnloadUnusedAssets();
         }
        }

        if (buytime8 == false && horse8 != null)
         GUI.Label(new Rect((DrawHelper.ScreenWidth + horse8.width * DrawHelper.Scale * 0.8f) / 2 - 270 * DrawHelper.Scale,
         labelShift + yShift + (horse8.height * DrawHelper.Scale * 0.8f + DrawHelper.ScreenHeight) / 2 - 52 * DrawHelper.Scale,
        dollarnewb.width * DrawHelper.Scale * 1, dollarnewb.height * DrawHelper.Scale * 1.5f), " 2000000");
       }
      }
    }
    // WM_BACK: for window 4 and for every other id, the bottom-left back button closes the window.
    if (windowMode == WM_BACK)
     if (windowId == 4)
     {
      if (GUI.Button(new Rect(20 * DrawHelper.Scale, Screen.height - 70 * DrawHelper.Scale, 200 * DrawHelper.Scale, 60 * DrawHelper.Scale), Texts[5]))
      {
       buttonAudio();
       showWindow = false;
      }
     }
     else if (GUI.Button(new Rect(20 * DrawHelper.Scale, Screen.height - 70 * DrawHelper.Scale, 200 * DrawHelper.Scale, 60 * DrawHelper.Scale), Texts[5]))
     {
      {
       buttonAudio();
       showWindow = false;
      }
     }
    // WM_YESNO applies only to window 50. Its two buttons sit 10 scaled pixels below the window,
    // one at each side. With the example window above, they start at y 84 + 550 + 10 = 644.
    if (windowMode == WM_YESNO)
     if (windowId == 50)
     {
      if (GUI.Button(new Rect(offx, offx1 + windowHeight + 10 * DrawHelper.Scale,
        150 * DrawHelper.Scale, 65 * DrawHelper.Scale), Texts[5]))
      {
       buttonAudio();
       showWindow = false;
      }
      if (GUI.Button(new Rect(offx + windowWidth - 150 * DrawHelper.Scale,
        offx1 + windowHeight + 10 * DrawHelper.Scale,
        150 * DrawHelper.Scale, 65 * DrawHelper.Scale), Texts[101]))
      {
       buttonAudio();
       showWindow = false;
       // These lines add to the stored values directly and set isdafened to 1. The reward block
       // that runs on a later pass then writes Game.myMoney + 5000 and Game.myFood + 100 over
       // them.
       PlayerPrefs.SetInt("myMoney", PlayerPrefs.GetInt("myMoney") + 5000);
       PlayerPrefs.SetInt("myFood", PlayerPrefs.GetInt("myFood") + 100);
       PlayerPrefs.SetInt("isdafened", 1);
      }
     }
   }
  // drawHint runs on every call that reaches this point, after the modal window, so hints appear
  // above it.
  drawHint();
  // Loading indicator: a box covering the whole screen and indiImg centred on it.
  if (isIndi)
  {
   GUI.Box(new Rect(-50 * DrawHelper.Scale, -50 * DrawHelper.Scale,
    DrawHelper.ScreenWidth + 100 * DrawHelper.Scale, DrawHelper.ScreenHeight + 100 * DrawHelper.Scale), "");
   // The fourth argument steps through multiples of 30 from 0 to 330, changing every 5 calls. For
   // example, indiTimes 37 gives (37 / 5) % 12 = 7, so 210.
   DrawHelper.drawImage(indiImg, (DrawHelper.ScreenWidth - indiImg.width) / 2, (DrawHelper.ScreenHeight - indiImg.height) / 2, ((indiTimes / 5) % 12) * 30);

   // indiTimes grows by one per call while isIndi holds; this method never resets it.
   indiTimes++;
  }
 }
}
