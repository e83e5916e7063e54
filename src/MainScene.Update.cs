/*
 * Runs the main scene's per-frame work. Update first polls a pending purchase, then shows or hides
 * a direct button by state and advances frames. It then turns a mouse click or the first touch
 * into touchPressed or touchReleased, flipping y to top-down screen coordinates. The drawing
 * helpers place animated frames chosen by indexOfImg, indexOfImg1 and indexOfImg2 using
 * DrawHelper.Scale, loading some textures on first use. Paired load and unload methods guard stage
 * textures behind flags, and a purchase starts in sendSMS and finishes in SMSing on a later
 * Update.
 */
using UnityEngine;
using System;


public partial class MainScene : MonoBehaviour {

    public virtual void Drawgift(int hy)
    {
        // A null gift1 is the only signal to load, and all five textures are loaded together on
        // the first call.
        if (gift1 == null)
        {
            gift1 = (Texture2D)Resources.Load("GUI/gift1", typeof(Texture2D));
            gift2 = (Texture2D)Resources.Load("GUI/gift2", typeof(Texture2D));
            gift3 = (Texture2D)Resources.Load("GUI/gift3", typeof(Texture2D));
            gift4 = (Texture2D)Resources.Load("GUI/gift4", typeof(Texture2D));
            gift5 = (Texture2D)Resources.Load("GUI/gift5", typeof(Texture2D));
        }

        // Nothing is drawn unless stopdrawgift is set. The frame comes from indexOfImg2, and any
        // value outside 0 to 4 draws nothing.
        if (stopdrawgift)
        {
            int i = indexOfImg2;
            // Each frame is drawn at 1.1 times its scaled size but positioned as if it were 0.9
            // times, then shifted 10*Scale left. It sits 300*Scale above the bottom for widths
            // below 500 and 320*Scale otherwise, plus hy. Example: at width 480 with Scale
            // 0.46875, a 200-wide frame gets x 193.125 and width 103.125.
            if (i == 0)
                if (DrawHelper.ScreenWidth < 500)
                    GUI.DrawTexture(new Rect((DrawHelper.ScreenWidth - gift1.width * 0.9f * DrawHelper.Scale) / 2 - 10 * DrawHelper.Scale, hy + DrawHelper.ScreenHeight - 300 * DrawHelper.Scale, gift1.width * 1.1f * DrawHelper.Scale, gift1.height * 1.1f * DrawHelper.Scale), gift1);
                else
                    GUI.DrawTexture(new Rect((DrawHelper.ScreenWidth - gift1.width * 0.9f * DrawHelper.Scale) / 2 - 10 * DrawHelper.Scale, hy + DrawHelper.ScreenHeight - 320 * DrawHelper.Scale, gift1.width * 1.1f * DrawHelper.Scale, gift1.height * 1.1f * DrawHelper.Scale), gift1);
            else if (i == 1)
                if (DrawHelper.ScreenWidth < 500)
                    GUI.DrawTexture(new Rect((DrawHelper.ScreenWidth - gift2.width * 0.9f * DrawHelper.Scale) / 2 - 10 * DrawHelper.Scale, hy + DrawHelper.ScreenHeight - 300 * DrawHelper.Scale, gift2.width * 1.1f * DrawHelper.Scale, gift2.height * 1.1f * DrawHelper.Scale), gift2);
                else
                    GUI.DrawTexture(new Rect((DrawHelper.ScreenWidth - gift2.width * 0.9f * DrawHelper.Scale) / 2 - 10 * DrawHelper.Scale, hy + DrawHelper.ScreenHeight - 320 * DrawHelper.Scale, gift2.width * 1.1f * DrawHelper.Scale, gift2.height * 1.1f * DrawHelper.Scale), gift2);
            else if (i == 2)
                if (DrawHelper.ScreenWidth < 500)
                    GUI.DrawTexture(new Rect((DrawHelper.ScreenWidth - gift3.width * 0.9f * DrawHelper.Scale) / 2 - 10 * DrawHelper.Scale, hy + DrawHelper.ScreenHeight - 300 * DrawHelper.Scale, gift3.width * 1.1f * DrawHelper.Scale, gift3.height * 1.1f * DrawHelper.Scale), gift3);
                else
                    GUI.DrawTexture(new Rect((DrawHelper.ScreenWidth - gift3.width * 0.9f * DrawHelper.Scale) / 2 - 10 * DrawHelper.Scale, hy + DrawHelper.ScreenHeight - 320 * DrawHelper.Scale, gift3.width * 1.1f * DrawHelper.Scale, gift3.height * 1.1f * DrawHelper.Scale), gift3);
            else if (i == 3)
                if (DrawHelper.ScreenWidth < 500)
                    GUI.DrawTexture(new Rect((DrawHelper.ScreenWidth - gift4.width * 0.9f * DrawHelper.Scale) / 2 - 10 * DrawHelper.Scale, hy + DrawHelper.ScreenHeight - 300 * DrawHelper.Scale, gift4.width * 1.1f * DrawHelper.Scale, gift4.height * 1.1f * DrawHelper.Scale), gift4);
                else
                    GUI.DrawTexture(new Rect((DrawHelper.ScreenWidth - gift4.width * 0.9f * DrawHelper.Scale) / 2 - 10 * DrawHelper.Scale, hy + DrawHelper.ScreenHeight - 320 * DrawHelper.Scale, gift4.width * 1.1f * DrawHelper.Scale, gift4.height * 1.1f * DrawHelper.Scale), gift4);
            else if (i == 4)
                if (DrawHelper.ScreenWidth < 500)
                    GUI.DrawTexture(new Rect((DrawHelper.ScreenWidth - gift5.width * 0.9f * DrawHelper.Scale) / 2 - 10 * DrawHelper.Scale, hy + DrawHelper.ScreenHeight - 300 * DrawHelper.Scale, gift5.width * 1.1f * DrawHelper.Scale, gift5.height * 1.1f * DrawHelper.Scale), gift5);
                else
                    GUI.DrawTexture(new Rect((DrawHelper.ScreenWidth - gift5.width * 0.9f * DrawHelper.Scale) / 2 - 10 * DrawHelper.Scale, hy + DrawHelper.ScreenHeight - 320 * DrawHelper.Scale, gift5.width * 1.1f * DrawHelper.Scale, gift5.height * 1.1f * DrawHelper.Scale), gift5);
        }
    }

    /// <summary>
    /// Draws start-button frame indexOfImg (0 to 4) through drawSmallScaledImage, so at 0.7 times Scale. An
    /// index outside that range draws nothing.
    /// </summary>
    public virtual void Drawbutton1()
    {
        // Loading is keyed on slot 0 only, so start must already hold at least five slots.
        if (start[0] == null)
        {
            start[0] = (Texture2D)Resources.Load("GUI/start1", typeof(Texture2D));
            start[1] = (Texture2D)Resources.Load("GUI/start2", typeof(Texture2D));
            start[2] = (Texture2D)Resources.Load("GUI/start3", typeof(Texture2D));
            start[3] = (Texture2D)Resources.Load("GUI/start4", typeof(Texture2D));
            start[4] = (Texture2D)Resources.Load("GUI/start5", typeof(Texture2D));
        }
        int i = indexOfImg;
        // Every frame shares one position: x = (width - 250*Scale)/2 - 10*Scale and y = 280*Scale,
        // both truncated to int. At width 480 and Scale 0.46875 that gives (176, 131).
        if (i == 0)
            DrawHelper.drawSmallScaledImage(start[0], (int)((DrawHelper.ScreenWidth - 250 * DrawHelper.Scale) / 2 - 10 * DrawHelper.Scale), (int)(280 * DrawHelper.Scale));
        else if (i == 1)
            DrawHelper.drawSmallScaledImage(start[1], (int)((DrawHelper.ScreenWidth - 250 * DrawHelper.Scale) / 2 - 10 * DrawHelper.Scale), (int)(280 * DrawHelper.Scale));
        else if (i == 2)
            DrawHelper.drawSmallScaledImage(start[2], (int)((DrawHelper.ScreenWidth - 250 * DrawHelper.Scale) / 2 - 10 * DrawHelper.Scale), (int)(280 * DrawHelper.Scale));
        else if (i == 3)
            DrawHelper.drawSmallScaledImage(start[3], (int)((DrawHelper.ScreenWidth - 250 * DrawHelper.Scale) / 2 - 10 * DrawHelper.Scale), (int)(280 * DrawHelper.Scale));
        else if (i == 4)
            DrawHelper.drawSmallScaledImage(start[4], (int)((DrawHelper.ScreenWidth - 250 * DrawHelper.Scale) / 2 - 10 * DrawHelper.Scale), (int)(280 * DrawHelper.Scale));
    }

    public virtual void Drawlight(int sx, int sy)
    {
        // flashlight must hold four loaded frames before the first call. The rect size always
        // comes from flashlight[0], so every frame is stretched to frame 0's scaled size.
        int i = indexOfImg1;
        // The marker sits at the open stage's map point, Game.mapx/mapy[openStage - 1] scaled by
        // 0.95*Scale, offset by sx horizontally and by -sy vertically; openStage counts from 1.
        if (i == 0)
            GUI.DrawTexture(new Rect(sx - 55 * DrawHelper.Scale + Game.mapx[Game.openStage - 1] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale, -sy + 30 * DrawHelper.Scale + Game.mapy[Game.openStage - 1] * DrawHelper.Scale * 0.95f, flashlight[0].width * DrawHelper.Scale, flashlight[0].height * DrawHelper.Scale), flashlight[0]);
        else if (i == 1)
            GUI.DrawTexture(new Rect(sx - 55 * DrawHelper.Scale + Game.mapx[Game.openStage - 1] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale, -sy + 30 * DrawHelper.Scale + Game.mapy[Game.openStage - 1] * DrawHelper.Scale * 0.95f, flashlight[0].width * DrawHelper.Scale, flashlight[0].height * DrawHelper.Scale), flashlight[1]);
        else if (i == 2)
            GUI.DrawTexture(new Rect(sx - 55 * DrawHelper.Scale + Game.mapx[Game.openStage - 1] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale, -sy + 30 * DrawHelper.Scale + Game.mapy[Game.openStage - 1] * DrawHelper.Scale * 0.95f, flashlight[0].width * DrawHelper.Scale, flashlight[0].height * DrawHelper.Scale), flashlight[2]);
        else if (i == 3)
            GUI.DrawTexture(new Rect(sx - 55 * DrawHelper.Scale + Game.mapx[Game.openStage - 1] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale, -sy + 30 * DrawHelper.Scale + Game.mapy[Game.openStage - 1] * DrawHelper.Scale * 0.95f, flashlight[0].width * DrawHelper.Scale, flashlight[0].height * DrawHelper.Scale), flashlight[3]);
    }

    public virtual void Drawlight1(int sx, int sy,int stage)
    {        
        int i = indexOfImg1;
        // Placement matches Drawlight but uses the stage passed in, which counts from 1, and moves
        // y up by a further 3*Scale.
        if (i == 0)
            GUI.DrawTexture(new Rect(sx - 55 * DrawHelper.Scale + Game.mapx[stage - 1] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale, -sy + 30 * DrawHelper.Scale + Game.mapy[stage - 1] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale, flashlight[0].width * DrawHelper.Scale, flashlight[0].height * DrawHelper.Scale), flashlight[0]);
        else if (i == 1)
            GUI.DrawTexture(new Rect(sx - 55 * DrawHelper.Scale + Game.mapx[stage - 1] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale, -sy + 30 * DrawHelper.Scale + Game.mapy[stage - 1] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale, flashlight[0].width * DrawHelper.Scale, flashlight[0].height * DrawHelper.Scale), flashlight[1]);
        else if (i == 2)
            GUI.DrawTexture(new Rect(sx - 55 * DrawHelper.Scale + Game.mapx[stage - 1] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale, -sy + 30 * DrawHelper.Scale + Game.mapy[stage - 1] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale, flashlight[0].width * DrawHelper.Scale, flashlight[0].height * DrawHelper.Scale), flashlight[2]);
        else if (i == 3)
            GUI.DrawTexture(new Rect(sx - 55 * DrawHelper.Scale + Game.mapx[stage - 1] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale, -sy + 30 * DrawHelper.Scale + Game.mapy[stage - 1] * DrawHelper.Scale * 0.95f - 3 * DrawHelper.Scale, flashlight[0].width * DrawHelper.Scale, flashlight[0].height * DrawHelper.Scale), flashlight[3]);
    }

    public virtual void Update()
    {
        // Polling comes first, so a purchase result is handled even on frames that return early
        // below.
        SMSing();
        // The button is shown only in ST_MAIN and hidden in every other state, and the message is
        // re-sent every frame.
        if (state != ST_MAIN)
            gameObject.SendMessage("hideMNDirectButtonlll");
        else
            gameObject.SendMessage("showMNDirectButtonlll");

        advanceFrames();
        if (DrawHelper.CurrentOs == DrawHelper.OS_WIN || DrawHelper.CurrentOs == DrawHelper.OS_MAC)
        {
            // Mouse y counts from the bottom, so it is flipped against ScreenHeight to match
            // top-down GUI coordinates. A press or release returns at once, skipping the food
            // check and touch handling for that frame, and both need DRAW_BACK() to be true.
            if (Input.GetMouseButtonDown(0) && defined.DRAW_BACK())
            {
                touchPressed((int)Input.mousePosition.x, (int)(DrawHelper.ScreenHeight - Input.mousePosition.y));
                return;
            }
            if (Input.GetMouseButtonUp(0) && defined.DRAW_BACK())
            {
                touchReleased((int)Input.mousePosition.x, (int)(DrawHelper.ScreenHeight - Input.mousePosition.y));
                return;
            }
        }
        //=========consume food
        Game.checkFoodAdd2();
        int f = 0;
        // f always equals i + 1, so only the first touch can start a press, while a release from
        // any touch is handled. The loop stops after the first event it passes on.
        for (int i = 0; i < Input.touchCount; i++)
        {
            f++;
            Touch touch = Input.GetTouch(i);
            if (touch.phase == TouchPhase.Ended && defined.DRAW_BACK())
            {
                touchReleased((int)touch.position.x, (int)(DrawHelper.ScreenHeight - touch.position.y));
                break;
            }
            if (f == 1 && touch.phase == TouchPhase.Began && defined.DRAW_BACK())
            {
                touchPressed((int)touch.position.x, (int)(DrawHelper.ScreenHeight - touch.position.y));
                break;
            }
        }

    }

    public virtual void mainstageload()
    {
        // The flag is set after loading so that mainstageunload knows there is something to free.
        mainImg = (Texture2D)Resources.Load("GUI/mainbg", typeof(Texture2D));
        titleBigImg = (Texture2D)Resources.Load("GUI/titlebig", typeof(Texture2D));
        horsebgImg = (Texture2D)Resources.Load("GUI/horsebg", typeof(Texture2D));
        isMainStageLoaded = true;
    }
    public virtual void mainstageunload()
    {
        // Unload only acts after a load. References are dropped first so that UnloadUnusedAssets
        // can release the textures, and a second call does nothing.
        if (isMainStageLoaded)
        {
            isMainStageLoaded = false;
            mainImg = null;
            titleBigImg = null;
            horsebgImg = null;

            Resources.UnloadUnusedAssets();
        }
    }
    public virtual void horsestageload()
    {
        mainBgImg = (Texture2D)Resources.Load("GUI/mbg", typeof(Texture2D));
        dlgImg = (Texture2D)Resources.Load("GUI/dialog1", typeof(Texture2D));
        isHorseStageLoaded = true;
    }
    public virtual void horsestageunload()
    {
        // mainBgImg is cleared even when the flag is off, while dlgImg and the asset sweep wait
        // for the flag.
        mainBgImg = null;
        if (isHorseStageLoaded)
        {            
            isHorseStageLoaded = false;
            dlgImg = null;

            Resources.UnloadUnusedAssets();
        }
    }
    public virtual void earthstageload()
    {
        mapImg = (Texture2D)Resources.Load("GUI/stagemap", typeof(Texture2D));
        isearthstageloaded = true;
    }
    public virtual void earthstageunload()
    {
        if (isearthstageloaded)
        {
            isearthstageloaded = false;
            mapImg = null;
            Resources.UnloadUnusedAssets();
        }
    }
    public virtual void pdlstageload()
    {
        PdlImage = (Texture2D)Resources.Load("GUI/pdl", typeof(Texture2D));
        ispdlstageloaded = true;
    }
    public virtual void pdlstageunload()
    {
        if (ispdlstageloaded)
        {
            ispdlstageloaded = false;
            PdlImage = null;
            Resources.UnloadUnusedAssets();
        }
    }

    public virtual void FlurryLogEvent(string str)
    {
        // The passed string is ignored and only a fixed marker is logged.
        Debug.Log("!!!!");
    }
    public virtual void Log(string str)
    {
        Debug.Log(str);
    }

    public virtual string GetStr(string[] strs)
    {
        // Starting from null works because string concatenation treats null as empty. {"a","b"}
        // gives "ab", while an empty array returns null.
        string str = null;
        for (int i = 0, lmt = strs.Length; i < lmt; i++)
            str = str + strs[i];
        return str;
    }
    //==============================SMS===================================
    public static void initSMS()
    {
        // Binds the static AndroidSender to the named Java class through Unity's AndroidJavaClass.
        AndroidSender = new AndroidJavaClass("com.tordavia.HorseRacingWinner.Send");
    }

    public virtual void sendSMS(string str)
    {
        // smsStr and isSending are set before the request so that SMSing, called at the start of
        // each Update, can finish it later.
        smsStr = str;
        isSending = true;
        showIndi();
        int payID=0;
        // BUYITEM and IAPID are read as parallel arrays: the first matching name gives the ID at
        // the same index. An unknown name leaves payID at 0, and that value is still sent.
        for (int i = 0, j = BUYITEM.Length; i < j; i++)
        {
            if (str.Equals(BUYITEM[i]))
            {
                payID = IAPID[i];
                break;
            }
        }
        // SendMessage delivers buyItemlll to the components on this GameObject, with payID as its
        // argument.
        gameObject.SendMessage("buyItemlll", payID);
    }
    /// <summary>
    /// Polls only while a purchase is pending. On Android the status comes from purchaseStatus.
    /// Elsewhere it is taken as 2 straight away. Statuses 2 and 3 end the purchase; any other value
    /// keeps it pending for the next frame.
    /// </summary>
    public static void SMSing()
    {
        if (!isSending)
            return;
        int st;        
        if (SystemInfo.operatingSystem.IndexOf("Android") != -1)
        {
            st = purchaseStatus;
        }
        else
            st = 2;
        Debug.Log("app jo" + st);
        if (st == 2)//sendSuccess
        {
            buySuccess(smsStr);
            buyFailed();
            // Clearing isSending stops the polling until the next sendSMS.
            isSending = false;
        }
        if (st == 3)
        {
            // Status 3 closes the window, sets showpress and shows Texts[205] before clearing the
            // pending flag.
            buyFailed();
            showWindow = false;
            showpress = true;
            showMessage(14, WM_BACK, Texts[205]);
            isSending = false;
        }
    }
    //==========================================REG=====================================
    public virtual void doREG(int id)
    {
        // GUI.Button returns true only in the event of the click, so each branch runs once per
        // press. Both buttons are 120 by 50 scaled and sit at y 500*Scale: the left one at x
        // 60*Scale only closes, and the right one at x 330*Scale starts the reg purchase. With
        // Scale 0.5 they sit at (30, 250) and (165, 250).
        if (GUI.Button(new Rect(60 * DrawHelper.Scale, 600 * DrawHelper.Scale - 100 * DrawHelper.Scale, 120 * DrawHelper.Scale, 50 * DrawHelper.Scale), Texts[159]))
        {
            showWindow = false;
            isShowReg = false;
        }
        if (GUI.Button(new Rect(500 * DrawHelper.Scale - 170 * DrawHelper.Scale, 600 * DrawHelper.Scale - 100 * DrawHelper.Scale, 120 * DrawHelper.Scale, 50 * DrawHelper.Scale), Texts[160]))
        {
            // showWindow stays true while the purchase is pending, and SMSing clears it on status
            // 3.
            showpress = false;
            showWindow = true;
            sendSMS("reg");
            isShowReg = false;
        }
    }
    public virtual void SetFonts()
    {
        // Widths above 500 get fontBig on all four skins, while 500 and below get fontSmall.
        if (DrawHelper.ScreenWidth > 500)
        {
            horse_skin.font = fontBig;
            hosre_skin1.font = fontBig;
            hosre_skin2.font = fontBig;
            hosre_skin3.font = fontBig;
        }
        else
        {
            horse_skin.font = fontSmall;
            hosre_skin1.font = fontSmall;
            hosre_skin2.font = fontSmall;
            hosre_skin3.font = fontSmall;
        }
    }

    public virtual void checkDateReward()
    {
        /* 每天跨国12:00时，增加200金币和10个食物 */

        string curTime = System.DateTime.Now.ToString("yyyyMMdd");        
        // Defaulting to today means the first run finds no change and grants nothing.
        string tempTme = PlayerPrefs.GetString("Date", curTime);
        Debug.Log("-----curTime/tempTme----->" + curTime + "/" + tempTme);
        // Today is stored before the comparison result is used, so one change of date grants
        // exactly one reward.
        PlayerPrefs.SetString("Date", curTime);
        // Any difference counts, whether the stored day is later or earlier. Money gets 200 and
        // food gets 10 on top of their stored values, or of Game's defaults when absent, and
        // showSent is set.
        if (!curTime.Equals(tempTme))
        {            
            PlayerPrefs.SetInt("myMoney", PlayerPrefs.GetInt("myMoney", Game.H_MONEY_DEF) + 200);            
            PlayerPrefs.SetInt("myFood", PlayerPrefs.GetInt("myFood", Game.H_FOOD_DEF) + 10);
            Debug.Log("-----金币/食物：----->" + PlayerPrefs.GetInt("myMoney", 10) + "/" + PlayerPrefs.GetInt("myFood", 10));            
            showSent = true;
        }
    }

}
