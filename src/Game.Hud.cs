/*
 * Draws the race HUD and the end-of-race screens with Unity's immediate-mode GUI, and handles
 * their buttons. OnGUI hands the screen to gambleOnGUI outside the race state and draws nothing
 * until both init flags are set. Otherwise it draws the pause icon, progress bar, controls, power
 * meter, countdown, money, food and timer, and, after the race, a sliding finish banner and then
 * the result panel with Next, Again, Quit and gift buttons. Layout switches on
 * DrawHelper.ScreenWidth: above 500 px it mostly uses unscaled art, and at or below 500 px it uses
 * smaller textures and offsets multiplied by DrawHelper.Scale. Counters such as readyTimes,
 * moveTimes, overTimes and runTimes advance once per OnGUI call, and buttons change static
 * MainScene state and can reload scene 0.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

public partial class Game : MonoBehaviour
{
    /// <summary>
    /// Unity calls OnGUI once per GUI event, usually a layout and a repaint pass per frame plus
    /// input events. Every counter stepped in here therefore moves once per call, not once per
    /// frame, and GUI.Button returns true only on the event in which the click lands.
    /// </summary>
    public virtual void OnGUI()
    {
        // Outside the race state the whole screen belongs to gambleOnGUI, and returning here keeps
        // every race counter below from advancing.
        if (curState != STATE_RACE)
        {
            gambleOnGUI();
            return;
        }
        // Nothing is drawn or counted until both flags are set, because the code below indexes
        // hHorse, hPower and hStageM without any checks.
        if (!hInited || !gInited)
        {
            return;
        }

        int barX;
        int playerLane;
        // Wide screens use horse_skin and fixed pixel offsets. Screens 500 px or narrower switch
        // to horse_skin1 and multiply each offset and size by DrawHelper.Scale.
        if (DrawHelper.ScreenWidth > 500)
        {
            GUI.skin = horse_skin;
            DrawHelper.drawImage(pauseImg, DrawHelper.ScreenWidth - pauseImg.width - 5, 130);
            // The bar is 540 px wide and centred horizontally. Horse icons move along a 490 px
            // track inside it that starts 8 px from its left edge.
            barX = (Screen.width - 540) / 2;
            GUI.DrawTexture(new Rect(barX, Screen.height - 45, 540, 35), barImg);
            GUI.Label(new Rect((DrawHelper.ScreenWidth - 180) / 2, DrawHelper.ScreenHeight - 40, 180, 36), MainScene.Texts[156] + hStage);
            // The player's lane comes from its x position as (x + 6) / 2, so x = 0 gives lane 3
            // and x = 4 gives lane 5. Any lane at or above H_MAX - 1 is forced to 5.
            playerLane = UnityBuiltins.parseInt((hHorse[0].position.x + 6) / 2f);
            if (playerLane >= H_MAX - 1)
            {
                playerLane = 5;
            }
            for (int index = 0; index < H_MAX; index++)
            {
                // Progress is z as a fraction of RaceM, mapped onto 490 px and capped at 490. For
                // example, z = 250 with RaceM = 1000 gives 122 after truncation. Each row is then
                // shifted 2 px right and 3 px down per index.
                int playerProgress = (int)(hHorse[0].position.z / (RaceM * 1.0f) * 490);
                int horseProgress = (int)(hHorse[index].position.z / (RaceM * 1.0f) * 490);
                if (playerProgress > 490)
                {
                    playerProgress = 490;
                }
                if (horseProgress > 490)
                {
                    horseProgress = 490;
                }
                // Index 0 is the player's horse. Its progress appears only as hicon1Img on the row
                // matching playerLane, while every other index gets hicon2Img at its own progress.
                if (index == playerLane)
                {
                    GUI.DrawTexture(new Rect(barX + playerProgress + index * 2 + 8, Screen.height - 75 + index * 3 + 10, 42, 39), hicon1Img);
                }
                if (index != 0)
                {
                    GUI.DrawTexture(new Rect(barX + horseProgress + index * 2 + 8, Screen.height - 75 + index * 3 + 10, 42, 39), hicon2Img);
                }
            }
        }
        else
        {
            // This is the narrow-screen copy of the block above. Every constant is multiplied by
            // DrawHelper.Scale, the pause icon sits at 150 instead of 130, and the stage label is
            // raised slightly.
            GUI.skin = horse_skin1;
            DrawHelper.drawScaledImage(pauseImg, (int)(DrawHelper.ScreenWidth - pauseImg.width * DrawHelper.Scale - 5 * DrawHelper.Scale), (int)(150 * DrawHelper.Scale));
            barX = (int)((Screen.width - 540 * DrawHelper.Scale) / 2);
            GUI.DrawTexture(new Rect(barX, Screen.height - 45 * DrawHelper.Scale, 540 * DrawHelper.Scale, 35 * DrawHelper.Scale), barImg);
            GUI.Label(new Rect((DrawHelper.ScreenWidth - 180 * DrawHelper.Scale) / 2, DrawHelper.ScreenHeight - 47 * DrawHelper.Scale, 180 * DrawHelper.Scale, 36), MainScene.Texts[156] + hStage);
            playerLane = UnityBuiltins.parseInt((hHorse[0].position.x + 6) / 2f);
            if (playerLane >= H_MAX - 1)
            {
                playerLane = 5;
            }
            for (int index = 0; index < H_MAX; index++)
            {
                int playerProgress = (int)(hHorse[0].position.z / (RaceM * 1.0f) * 490);
                int horseProgress = (int)(hHorse[index].position.z / (RaceM * 1.0f) * 490);
                if (playerProgress > 490)
                {
                    playerProgress = 490;
                }
                if (horseProgress > 490)
                {
                    horseProgress = 490;
                }
                if (index == playerLane)
                {
                    GUI.DrawTexture(new Rect(barX + playerProgress * DrawHelper.Scale + index * 2 * DrawHelper.Scale + 8 * DrawHelper.Scale, Screen.height - 75 * DrawHelper.Scale + index * 3 * DrawHelper.Scale + 10 * DrawHelper.Scale, 42 * DrawHelper.Scale, 39 * DrawHelper.Scale), hicon1Img);
                }
                if (index != 0)
                {
                    GUI.DrawTexture(new Rect(barX + horseProgress * DrawHelper.Scale + index * 2 * DrawHelper.Scale + 8 * DrawHelper.Scale, Screen.height - 75 * DrawHelper.Scale + index * 3 * DrawHelper.Scale + 10 * DrawHelper.Scale, 42 * DrawHelper.Scale, 39 * DrawHelper.Scale), hicon2Img);
                }
            }
        }

        if (DrawHelper.ScreenWidth > 500)
        {
            // ctrlImg is a strip of five equal frames and rushImg a strip of two. ctrlFid and
            // rushFid choose which frame drawTile shows.
            DrawHelper.drawTile(ctrlImg, 40, DrawHelper.ScreenHeight - ctrlImg.height - 20, ctrlImg.width / 5, ctrlImg.height, ctrlFid);
            DrawHelper.drawTile(rushImg, DrawHelper.ScreenWidth - rushImg.width / 2 - 23, DrawHelper.ScreenHeight - rushImg.height - 32, rushImg.width / 2, rushImg.height, rushFid);
        }
        else
        {
            DrawHelper.drawTile(ctrlImg1, (int)(40 * DrawHelper.Scale), (int)(DrawHelper.ScreenHeight - ctrlImg1.height - 20 * DrawHelper.Scale), ctrlImg1.width / 5, ctrlImg1.height, ctrlFid);
            DrawHelper.drawTile(rushImg1, (int)(DrawHelper.ScreenWidth - rushImg1.width / 2 - 30 * DrawHelper.Scale), (int)(DrawHelper.ScreenHeight - rushImg1.height - 40 * DrawHelper.Scale), rushImg1.width / 2, rushImg1.height, rushFid);
        }

        // readyTimes drives the countdown further down. Holding it while paused freezes the
        // countdown image and the race start.
        if (!isPause)
        {
            readyTimes++;
        }

        // Power is shown in steps of three, so hPower[0] = 36 selects image 12 and 17 selects
        // image 5. The same index picks both the gauge image and its number image. The three width
        // tiers only move the pair.
        int powerIndex = (int)(hPower[0] / 3);
        if (DrawHelper.ScreenWidth > 960)
        {
            GUI.DrawTexture(new Rect(DrawHelper.ScreenWidth - rushImg.width / 2 - 63 * DrawHelper.Scale, DrawHelper.ScreenHeight - rushImg.height - 72 * DrawHelper.Scale, power36Img[0].width * DrawHelper.Scale, power36Img[0].height * DrawHelper.Scale), power36Img[powerIndex]);
            GUI.DrawTexture(new Rect(DrawHelper.ScreenWidth - rushImg.width / 2 + 75 * DrawHelper.Scale, DrawHelper.ScreenHeight - rushImg.height - 126 * DrawHelper.Scale, powerImgNum[0].width * DrawHelper.Scale, powerImgNum[0].height * DrawHelper.Scale), powerImgNum[powerIndex]);
        }
        else if (DrawHelper.ScreenWidth > 500)
        {
            GUI.DrawTexture(new Rect(DrawHelper.ScreenWidth - rushImg.width / 2 - 61 * DrawHelper.Scale, DrawHelper.ScreenHeight - rushImg.height - 71 * DrawHelper.Scale, power36Img[0].width * DrawHelper.Scale, power36Img[0].height * DrawHelper.Scale), power36Img[powerIndex]);
            GUI.DrawTexture(new Rect(DrawHelper.ScreenWidth - rushImg.width / 2 + 75 * DrawHelper.Scale, DrawHelper.ScreenHeight - rushImg.height - 126 * DrawHelper.Scale, powerImgNum[0].width * DrawHelper.Scale, powerImgNum[0].height * DrawHelper.Scale), powerImgNum[powerIndex]);
        }
        else
        {
            GUI.DrawTexture(new Rect(DrawHelper.ScreenWidth - rushImg1.width / 2 - 60 * DrawHelper.Scale, DrawHelper.ScreenHeight - rushImg1.height - 71 * DrawHelper.Scale, power36Img[0].width * DrawHelper.Scale, power36Img[0].height * DrawHelper.Scale), power36Img[powerIndex]);
            GUI.DrawTexture(new Rect(DrawHelper.ScreenWidth - rushImg1.width / 2 + 75 * DrawHelper.Scale, DrawHelper.ScreenHeight - rushImg1.height - 126 * DrawHelper.Scale, powerImgNum[0].width * DrawHelper.Scale, powerImgNum[0].height * DrawHelper.Scale), powerImgNum[powerIndex]);
        }

        // The countdown runs while readyTimes < RTMAX, split into five equal steps of RTMAX / 5
        // calls. The steps show readyImg, oneImg, twoImg, threeImg and goImg in that order. With
        // RTMAX = 100, each image stays for 20 calls.
        if (readyTimes < RTMAX)
        {
            // fireup is cleared when the go step begins, so Drawbutton1 and Drawbutton2 are drawn
            // only before that.
            if (fireup)
            {
                Drawbutton1();
                Drawbutton2();
            }
            // moveTimes is how far the countdown image has risen from the bottom, multiplied by
            // Scale for its y. It climbs 30 × gameSpeed per call, but only 1 × gameSpeed inside
            // the 50-unit band starting at half the screen height. On a 640 px screen it slows
            // between 320 and 370.
            if (moveTimes >= Screen.height / 2 && moveTimes <= Screen.height / 2 + 50)
            {
                moveTimes = (int)(moveTimes + 1 * gameSpeed);
            }
            else
            {
                moveTimes = (int)(moveTimes + 30 * gameSpeed);
            }
            int step = RTMAX / 5;
            Rect countdownRect = new Rect((Screen.width - readyImg.width * DrawHelper.Scale) / 2, Screen.height - moveTimes * DrawHelper.Scale, 185 * DrawHelper.Scale, 80 * DrawHelper.Scale);
            if (readyTimes >= 0 && readyTimes < step)
            {
                GUI.DrawTexture(countdownRect, readyImg);
                // Zeroing moveTimes on the last call of each step makes the next image start again
                // from the bottom edge.
                if (readyTimes == step - 1)
                {
                    moveTimes = 0;
                }
            }
            else if (readyTimes >= step && readyTimes < step * 2)
            {
                GUI.DrawTexture(countdownRect, oneImg);
                if (readyTimes == step * 2 - 1)
                {
                    moveTimes = 0;
                }
            }
            else if (readyTimes >= step * 2 && readyTimes < step * 3)
            {
                GUI.DrawTexture(countdownRect, twoImg);
                if (readyTimes == step * 3 - 1)
                {
                    moveTimes = 0;
                }
            }
            else if (readyTimes >= step * 3 && readyTimes < step * 4)
            {
                GUI.DrawTexture(countdownRect, threeImg);
                if (readyTimes == step * 4 - 1)
                {
                    moveTimes = 0;
                }
            }
            else if (readyTimes >= step * 4 && readyTimes < step * 5)
            {
                GUI.DrawTexture(countdownRect, goImg);
                // gStart lets this start-up run only once. It hides the pre-race buttons, sets
                // every horse playing and records startTime for the race timer.
                if (!gStart)
                {
                    gStart = true;
                    fireup = false;
                    setAllHorsePlay(true);
                    startTime = k_getTimestamp();
                }
                if (readyTimes == RTMAX - 1)
                {
                    moveTimes = 0;
                }
            }
        }

        // The hs indicator has three ranges of hPower[0]: 30–36 draws the static hsImg, 12–29
        // calls Drawhs1, and 0–11 calls Drawhs2. Values outside 0–36 draw none of them.
        if (hPower[0] >= 30 && hPower[0] <= 36)
        {
            GUI.DrawTexture(new Rect(Screen.width - 160 * DrawHelper.Scale + 11 * DrawHelper.Scale, 22 * DrawHelper.Scale, 117 * DrawHelper.Scale, 129 * DrawHelper.Scale), hsImg);
        }
        if (hPower[0] >= 12 && hPower[0] < 30)
        {
            Drawhs1();
        }
        if (hPower[0] >= 0 && hPower[0] < 12)
        {
            Drawhs2();
        }
        GUI.DrawTexture(new Rect(10 * DrawHelper.Scale, 15 * DrawHelper.Scale, 250 * DrawHelper.Scale, 110 * DrawHelper.Scale), tdImg);

        // This block runs only on Repaint events, so the number drawing and timer reads are not
        // repeated for layout and input events.
        if (Event.current.type == EventType.Repaint)
        {
            float hudX = (Screen.width - 400 * DrawHelper.Scale) / 2;
            if (DrawHelper.ScreenWidth > 500)
            {
                DrawHelper.drawImage(dollerImg, (int)hudX, 20);
                // Money and food use drawNumberString with -2 spacing. Narrow screens switch to
                // num1Imgsmall and scaled offsets and place food at 300 rather than 240.
                DrawHelper.drawNumberString(num1Img, (int)(hudX + 50), 28, myMoney.ToString(), -2);
                DrawHelper.drawImage(foodImg, (int)(hudX + 240), 20);
                DrawHelper.drawNumberString(num1Img, (int)(hudX + 290), 28, myFood.ToString(), -2);
            }
            else
            {
                DrawHelper.drawScaledImage(dollerImg, (int)hudX, (int)(20 * DrawHelper.Scale));
                DrawHelper.drawNumberString(num1Imgsmall, (int)(hudX + 50 * DrawHelper.Scale), (int)(28 * DrawHelper.Scale), myMoney.ToString(), -2);
                DrawHelper.drawScaledImage(foodImg, (int)(hudX + 300 * DrawHelper.Scale), (int)(20 * DrawHelper.Scale));
                DrawHelper.drawNumberString(num1Imgsmall, (int)(hudX + 350 * DrawHelper.Scale), (int)(28 * DrawHelper.Scale), myFood.ToString(), -2);
            }

            // Elapsed time since startTime is split by 60 into minutes and seconds. For example,
            // 135 gives 2 and 15.
            int minutes = (k_getTimestamp() - startTime) / 60;
            int seconds = k_getTimestamp() - startTime - minutes * 60;
            // While the race runs, the live time is copied into mmTemp and ssTemp. After gOver the
            // display uses that frozen copy, and before the start it shows 00:00.
            if (gStart && !gOver)
            {
                mmTemp = minutes;
                ssTemp = seconds;
            }
            if (!gStart || gOver)
            {
                minutes = 0;
                seconds = 0;
            }
            string minutesText;
            string secondsText;
            if (gOver)
            {
                // Single digits get a leading zero, so 7 prints as "07". Values of 10 or more
                // print unchanged.
                minutesText = (mmTemp < 10 ? "0" : "") + mmTemp;
                secondsText = (ssTemp < 10 ? "0" : "") + ssTemp;
            }
            else
            {
                minutesText = (minutes < 10 ? "0" : "") + minutes;
                secondsText = (seconds < 10 ? "0" : "") + seconds;
            }

            // hStage is 1-based when indexing hStageM. Clamping z to the stage length keeps the
            // remaining distance from going below 0; for example, length 800 and z = 650 shows
            // 150.
            float distance = hHorse[0].position.z;
            if (distance > hStageM[hStage - 1])
            {
                distance = hStageM[hStage - 1];
            }
            string remainingText = UnityBuiltins.parseInt(hStageM[hStage - 1] - distance).ToString();
            if (DrawHelper.ScreenWidth > 500)
            {
                DrawHelper.drawNumberString(num2Img, (int)(130 * DrawHelper.Scale), (int)(35 * DrawHelper.Scale), minutesText, -2);
                DrawHelper.drawNumberString(num2Img, (int)(190 * DrawHelper.Scale), (int)(35 * DrawHelper.Scale), secondsText, -2);
                DrawHelper.drawImage(mhImg, (int)(4 + 173 * DrawHelper.Scale), (int)(35 * DrawHelper.Scale));
                DrawHelper.drawNumberString(num3Img, (int)(130 * DrawHelper.Scale), (int)(78 * DrawHelper.Scale), remainingText, -2);
            }
            else
            {
                DrawHelper.drawNumberString(num2Imgsmall, (int)(130 * DrawHelper.Scale), (int)(35 * DrawHelper.Scale), minutesText, -2);
                DrawHelper.drawNumberString(num2Imgsmall, (int)(190 * DrawHelper.Scale), (int)(35 * DrawHelper.Scale), secondsText, -2);
                DrawHelper.drawScaledImage(mhImg, (int)(173 * DrawHelper.Scale), (int)(35 * DrawHelper.Scale));
                DrawHelper.drawNumberString(num3Imgsmall, (int)(130 * DrawHelper.Scale), (int)(78 * DrawHelper.Scale), remainingText, -2);
            }
        }

        // The result sequence starts only after the race is over and the player is past z = 100.
        // The GUI.Box spans the screen plus 50 px beyond each edge, behind the banner and panel.
        if (gOver && !(hHorse[0].position.z <= 100))
        {
            GUI.Box(new Rect(-50 * DrawHelper.Scale, -50 * DrawHelper.Scale, DrawHelper.ScreenWidth + 100 * DrawHelper.Scale, DrawHelper.ScreenHeight + 100 * DrawHelper.Scale), String.Empty);
            float resultX = (Screen.width - resultImg.width * DrawHelper.Scale) / 2;
            float resultY = (Screen.height - resultImg.height * DrawHelper.Scale) / 2;
            // In phase one, overTimes lifts finishImg from the bottom by 20 × gameSpeed per call.
            // It slows to 1 per call while overTimes is between half the height minus 40 and half
            // the height plus 20. Phase two starts once overTimes reaches Screen.height.
            if (overTimes < Screen.height)
            {
                if (overTimes >= Screen.height / 2 - 40 && overTimes <= Screen.height / 2 + 20)
                {
                    overTimes++;
                }
                else
                {
                    overTimes = (int)(overTimes + 20 * gameSpeed);
                }
                if (DrawHelper.ScreenWidth > 500)
                {
                    DrawHelper.drawImage(finishImg, (Screen.width - finishImg.width) / 2, Screen.height - overTimes);
                }
                else
                {
                    DrawHelper.drawScaledImage(finishImg, (int)((Screen.width - finishImg.width * DrawHelper.Scale) / 2), (int)(Screen.height - overTimes * DrawHelper.Scale));
                }
            }
            else
            {
                overTimes = (int)(overTimes + 20 * gameSpeed);
                // The panel starts 2 × height − overTimes × Scale below its centred spot, rises as
                // overTimes grows, and stops 50 × Scale above centre. With Scale 1 and height 640,
                // it appears at centre + 640 when overTimes is 640 and locks in place from
                // overTimes 1330.
                resultY += Screen.height - (overTimes * DrawHelper.Scale - Screen.height);
                float topLimit = (Screen.height - resultImg.height * DrawHelper.Scale) / 2 - 50 * DrawHelper.Scale;
                if (resultY < topLimit)
                {
                    resultY = topLimit;
                }

                // hMySort is read as a 1-based place. Places above 3 use resultImg1 and failedImg,
                // while places 1–3 use resultImg and frame hMySort − 1 of winsImg. sortImg is
                // indexed the same way, so hMySort must be at least 1.
                if (DrawHelper.ScreenWidth > 500)
                {
                    if (hMySort > 3)
                    {
                        DrawHelper.drawImage(resultImg1, (int)resultX, (int)resultY);
                    }
                    else
                    {
                        DrawHelper.drawImage(resultImg, (int)resultX, (int)resultY);
                    }
                    // getMoney and getPts are drawn at fixed offsets inside the panel, scaled only
                    // on narrow screens.
                    DrawHelper.drawNumberString(num1Img, (int)(resultX + 118), (int)(resultY + 224), getMoney.ToString(), -2);
                    DrawHelper.drawNumberString(num1Img, (int)(resultX + 345), (int)(resultY + 224), getPts.ToString(), -2);
                    DrawHelper.drawImage(sortImg[hMySort - 1], (int)(40 + resultX + (resultImg.width - 400) / 2), (int)(resultY + 75));
                }
                else
                {
                    if (hMySort > 3)
                    {
                        DrawHelper.drawScaledImage(resultImg1, (int)resultX, (int)resultY);
                    }
                    else
                    {
                        DrawHelper.drawScaledImage(resultImg, (int)resultX, (int)resultY);
                    }
                    DrawHelper.drawNumberString(num1Imgsmall, (int)(resultX + 118 * DrawHelper.Scale), (int)(resultY + 224 * DrawHelper.Scale), getMoney.ToString(), -2);
                    DrawHelper.drawNumberString(num1Imgsmall, (int)(resultX + 345 * DrawHelper.Scale), (int)(resultY + 224 * DrawHelper.Scale), getPts.ToString(), -2);
                    DrawHelper.drawScaledImage(sortImg[hMySort - 1], (int)(20 + resultX + (resultImg.width * DrawHelper.Scale - 400 * DrawHelper.Scale) / 2), (int)(resultY + 75 * DrawHelper.Scale));
                }

                if (hMySort > 3)
                {
                    if (DrawHelper.ScreenWidth > 500)
                    {
                        DrawHelper.drawImage(failedImg, (int)(resultX + (resultImg.width - failedImg.width) / 2), (int)(resultY + 130));
                    }
                    else
                    {
                        DrawHelper.drawScaledImage(failedImg, (int)(resultX + (resultImg.width - failedImg.width) / 2 * DrawHelper.Scale), (int)(resultY + 130 * DrawHelper.Scale));
                    }
                }
                else
                {
                    if (DrawHelper.ScreenWidth > 500)
                    {
                        DrawHelper.drawTile(winsImg, (int)(resultX + (resultImg.width - 110) / 2), (int)(resultY + 125), 110, 100, hMySort - 1);
                    }
                    else
                    {
                        DrawHelper.drawTile(winsImg1, (int)(resultX + (resultImg.width * DrawHelper.Scale - 110 * DrawHelper.Scale) / 2), (int)(resultY + 125 * DrawHelper.Scale), (int)(110 * DrawHelper.Scale), (int)(100 * DrawHelper.Scale), hMySort - 1);
                    }
                }

                // Every event name sent with FlurryLogEvent ends in this suffix, which is chosen
                // only by whether the width is above 960.
                string device = DrawHelper.ScreenWidth > 960 ? " in ipad" : " in iphone";
                if (hMySort > 3)
                {
                    // racewin is reassigned on every call from the place, and the Next button
                    // condition below reads it.
                    racewin = false;
                    // This is reached on every GUI event while the panel is visible, so
                    // resultLogged lets the win or lose event go out once per race.
                    if (!resultLogged) flurryContainer.SendMessage("FlurryLogEvent", "lose in stage" + (MainScene.stageSelect + 1) + device);
                }
                else
                {
                    racewin = true;
                    if (!resultLogged) flurryContainer.SendMessage("FlurryLogEvent", "win in stage" + (MainScene.stageSelect + 1) + device);
                }
                resultLogged = true;

                // The fail counter is kept in PlayerPrefs and counts only losses in stages 1–5.
                // addfails limits it to one increment per race, as resultLogged does for the
                // analytics event above.
                if (hMySort > 3 && hStage <= 5 && !addfails)
                {
                    failstime = PlayerPrefs.GetInt("failstime") + 1;
                    PlayerPrefs.SetInt("failstime", failstime);
                    addfails = true;
                }

                int againColumn;
                int quitColumn;
                int quitRow;
                // Next appears only after a win on a stage below both openStage and H_STAGE_MAX.
                // In that case Quit moves to column 140, row 70, beneath the others; otherwise it
                // sits at column 20 beside Again.
                if (hStage < openStage && hStage < H_STAGE_MAX && racewin)
                {
                    Rect nextRect;
                    if (DrawHelper.ScreenWidth >= 800)
                    {
                        nextRect = new Rect(resultX + 80 * DrawHelper.Scale - 30, resultY + resultImg.height * DrawHelper.Scale + 20 + 20 * DrawHelper.Scale, 200 * DrawHelper.Scale, 60 * DrawHelper.Scale);
                    }
                    else
                    {
                        nextRect = new Rect((Screen.width - resultImg.width * DrawHelper.Scale) / 2, resultY + resultImg.height * DrawHelper.Scale + 20 * DrawHelper.Scale - 10, 200 * DrawHelper.Scale, 60 * DrawHelper.Scale);
                    }
                    if (GUI.Button(nextRect, MainScene.Texts[119]))
                    {
                        flurryContainer.SendMessage("FlurryLogEvent", "next in stage" + (MainScene.stageSelect + 1) + device);
                        buttonAudio();
                        // With starslevel 0, stageSelect advances but never goes past 14. With
                        // starslevel 1 it advances without a cap, and other values leave it
                        // unchanged. Setting runTimes to 500 hands the scene change to the
                        // countdown at the end of OnGUI.
                        if (starslevel == 0)
                        {
                            if (MainScene.stageSelect >= 14)
                            {
                                MainScene.stageSelect = 14;
                            }
                            else
                            {
                                MainScene.stageSelect++;
                            }
                        }
                        else if (starslevel == 1)
                        {
                            MainScene.stageSelect++;
                        }
                        runTimes = 500;
                    }
                    againColumn = 240;
                    quitColumn = 140;
                    quitRow = 70;
                }
                else
                {
                    againColumn = 240;
                    quitColumn = 20;
                    quitRow = 0;
                    // The gift offer needs no stored gift purchase, at least three recorded
                    // losses, and a selected stage below 5. The button is drawn for any
                    // starslevel, but a click acts only when starslevel is 0.
                    if (PlayerPrefs.GetInt("giftbuy") == 0 && PlayerPrefs.GetInt("failstime") >= 3 && MainScene.stageSelect < 5)
                    {
                        int giftOffsetX = 0;
                        int giftOffsetY = 0;
                        if (DrawHelper.ScreenWidth >= 800)
                        {
                            giftOffsetX = 40;
                            giftOffsetY = 20;
                        }
                        if (GUI.Button(new Rect(giftOffsetX + resultX + 60 * DrawHelper.Scale, giftOffsetY + resultY + resultImg.height * DrawHelper.Scale + 90 * DrawHelper.Scale, 350 * DrawHelper.Scale, 60 * DrawHelper.Scale), MainScene.Texts[121]) && starslevel == 0)
                        {
                            // MainScene's members are static, so the state and window set here are
                            // still there after scene 0 is reloaded.
                            MainScene.state = MainScene.ST_STAGE;
                            backToMenu = true;
                            Application.LoadLevel(0);
                            MainScene.openWindow(25, MainScene.WM_DECLARE);
                        }
                    }
                }

                int againOffsetX = 0;
                int againOffsetY = 0;
                // Only a width of exactly 480 gets these shifts for the Again button; other narrow
                // widths use the plain layout.
                if (DrawHelper.ScreenWidth == 480)
                {
                    againOffsetX = -55;
                    againOffsetY = -30;
                }
                if (GUI.Button(new Rect(againOffsetX + resultX + againColumn * DrawHelper.Scale + 60 * DrawHelper.Scale + 30, againOffsetY + resultY + resultImg.height * DrawHelper.Scale + 20 + 20 * DrawHelper.Scale, 200 * DrawHelper.Scale, 60 * DrawHelper.Scale), MainScene.Texts[120]))
                {
                    flurryContainer.SendMessage("FlurryLogEvent", "again in stage" + (MainScene.stageSelect + 1) + device);
                    // checkFoodAndMoney decides the outcome. A positive value restarts the stage
                    // in place, -1 is logged as no money and opens window 11, -2 is logged as no
                    // food and opens window 18, and any other value does nothing.
                    int check = checkFoodAndMoney(hStage);
                    if (check > 0)
                    {
                        // The restart begins by putting every racer back at its stored entry in
                        // horseposition.
                        if (hHorse != null)
                        {
                            for (int index = 0; index < H_MAX; index++)
                            {
                                hHorse[index].position = horseposition[index];
                            }
                        }
                        // nowHorseId chooses the live model: 4 enables tiger1, 5 enables mybug1,
                        // and any other value enables horse1 with horse1Man and jiangshi. Models
                        // turned off here have their skinned renderers disabled and are moved by
                        // or to -100 on x and z, and in the last branch on y too.
                        if (MainScene.nowHorseId == 4)
                        {
                            tiger1.GetComponent("Horse").active = true;
                            horse1.GetComponent("Horse").active = false;
                            mybug1.GetComponent("Horse").active = false;
                            hrchr1.GetComponent("Horse").active = false;
                            drago1.GetComponent("Horse").active = false;
                            foreach (Component part in tiger1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                            {
                                part.active = true;
                            }
                            foreach (Component part in horse1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                            {
                                part.active = false;
                            }
                            foreach (Component part in horse1Man.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                            {
                                part.active = false;
                            }
                            foreach (Component part in mybug1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                            {
                                part.active = false;
                            }
                            foreach (Component part in jiangshi.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                            {
                                part.active = false;
                            }
                            foreach (Component part in hrchr1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                            {
                                part.active = false;
                            }
                            foreach (Component part in drago1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                            {
                                part.active = false;
                            }
                            horse1.position = horseposition[0];
                            horse1.position -= new Vector3(0, 0, 100);
                            horse1.position -= new Vector3(100, 0, 0);
                            mybug1.position = horseposition[0];
                            mybug1.position -= new Vector3(0, 0, 100);
                            mybug1.position -= new Vector3(100, 0, 0);
                            horse1Man.position = horseman1position;
                            horse1Man.position -= new Vector3(0, 0, 100);
                            horse1Man.position -= new Vector3(100, 0, 0);
                            jiangshi.position = jiangshiposition;
                            jiangshi.position = new Vector3(jiangshi.position.x, jiangshi.position.y, -100);
                            jiangshi.position = new Vector3(-100, jiangshi.position.y, jiangshi.position.z);
                        }
                        else if (MainScene.nowHorseId == 5)
                        {
                            tiger1.GetComponent("Horse").active = false;
                            horse1.GetComponent("Horse").active = false;
                            mybug1.GetComponent("Horse").active = true;
                            foreach (Component part in tiger1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                            {
                                part.active = false;
                            }
                            foreach (Component part in horse1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                            {
                                part.active = false;
                            }
                            foreach (Component part in horse1Man.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                            {
                                part.active = false;
                            }
                            foreach (Component part in mybug1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                            {
                                part.active = true;
                            }
                            foreach (Component part in jiangshi.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                            {
                                part.active = false;
                            }
                            horse1.position = horseposition[0];
                            horse1.position -= new Vector3(0, 0, 100);
                            horse1.position -= new Vector3(100, 0, 0);
                            tiger1.position = horseposition[0];
                            tiger1.position = new Vector3(tiger1.position.x, tiger1.position.y, -100);
                            tiger1.position = new Vector3(-100, tiger1.position.y, tiger1.position.z);
                            horse1Man.position = horseman1position;
                            horse1Man.position -= new Vector3(0, 0, 100);
                            horse1Man.position -= new Vector3(100, 0, 0);
                            jiangshi.position = jiangshiposition;
                            jiangshi.position = new Vector3(jiangshi.position.x, jiangshi.position.y, -100);
                            jiangshi.position = new Vector3(-100, jiangshi.position.y, jiangshi.position.z);
                        }
                        else
                        {
                            tiger1.GetComponent("Horse").active = false;
                            horse1.GetComponent("Horse").active = true;
                            mybug1.GetComponent("Horse").active = false;
                            foreach (Component part in tiger1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                            {
                                part.active = false;
                            }
                            foreach (Component part in horse1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                            {
                                part.active = true;
                            }
                            foreach (Component part in horse1Man.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                            {
                                part.active = true;
                            }
                            foreach (Component part in mybug1.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                            {
                                part.active = false;
                            }
                            foreach (Component part in jiangshi.GetComponentsInChildren(typeof(SkinnedMeshRenderer)))
                            {
                                part.active = true;
                            }
                            horse1Man.position = horseman1position;
                            jiangshi.position = jiangshiposition;
                            tiger1.position = tigerposition;
                            tiger1.position = new Vector3(tiger1.position.x, tiger1.position.y, -100);
                            tiger1.position = new Vector3(tiger1.position.x, -100, tiger1.position.z);
                            tiger1.position = new Vector3(-100, tiger1.position.y, tiger1.position.z);
                            mybug1.position = mybugposition;
                            mybug1.position = new Vector3(mybug1.position.x, -100, mybug1.position.z);
                            mybug1.position = new Vector3(mybug1.position.x, mybug1.position.y, -100);
                            mybug1.position = new Vector3(-100, mybug1.position.y, mybug1.position.z);
                        }
                        // After the models are set, all horses are rewound and the arrow returns
                        // to its stored spot. Power is then refilled to H_POWER_MAX and its images
                        // reloaded before runStage(hStage) starts the same stage again.
                        setAllHorseRewind();
                        arrow1.position = arrowposition1;
                        hPower[0] = H_POWER_MAX;
                        LoadPowerImage();
                        runStage(hStage);
                    }
                    else if (check == -1)
                    {
                        // The menu return happens only for starslevel 0 or 1, which select
                        // ST_STAGE or ST_STAGEPDL. startTimes is reset after the window is
                        // requested.
                        if (starslevel == 0 || starslevel == 1)
                        {
                            if (starslevel == 0)
                            {
                                MainScene.state = MainScene.ST_STAGE;
                            }
                            else
                            {
                                MainScene.state = MainScene.ST_STAGEPDL;
                            }
                            backToMenu = true;
                            Application.LoadLevel(0);
                            flurryContainer.SendMessage("FlurryLogEvent", "no money in stage" + (MainScene.stageSelect + 1) + device);
                            MainScene.openWindow(11, MainScene.WM_BACKBUY);
                            MainScene.startTimes = 0;
                        }
                    }
                    else if (check == -2)
                    {
                        if (starslevel == 0 || starslevel == 1)
                        {
                            if (starslevel == 0)
                            {
                                MainScene.state = MainScene.ST_STAGE;
                            }
                            else
                            {
                                MainScene.state = MainScene.ST_STAGEPDL;
                            }
                            backToMenu = true;
                            Application.LoadLevel(0);
                            flurryContainer.SendMessage("FlurryLogEvent", "no food in stage" + (MainScene.stageSelect + 1) + device);
                            MainScene.openWindow(18, MainScene.WM_BACK);
                            MainScene.startTimes = 0;
                        }
                    }
                }

                // Quit's offsets depend on whether the width is exactly 480 and on whether the
                // place is above 3.
                int quitOffsetX = 0;
                int quitOffsetY;
                if (DrawHelper.ScreenWidth == 480)
                {
                    quitOffsetY = 15;
                    if (hMySort > 3)
                    {
                        quitOffsetX = -26;
                        quitOffsetY = -9;
                    }
                }
                else
                {
                    quitOffsetY = 30;
                    quitOffsetX = 15;
                    if (hMySort > 3)
                    {
                        quitOffsetX = -22;
                        quitOffsetY = 18;
                    }
                }
                // Quit logs its event, sets backToMenu and reloads scene 0 at once, with no
                // countdown.
                if (GUI.Button(new Rect(quitOffsetX + resultX + quitColumn * DrawHelper.Scale + 60 * DrawHelper.Scale, quitOffsetY + resultY + resultImg.height * DrawHelper.Scale + quitRow * DrawHelper.Scale + 20 * DrawHelper.Scale, 200 * DrawHelper.Scale, 60 * DrawHelper.Scale), MainScene.Texts[117]))
                {
                    buttonAudio();
                    flurryContainer.SendMessage("FlurryLogEvent", "quit in stage" + (MainScene.stageSelect + 1) + device);
                    backToMenu = true;
                    Application.LoadLevel(0);
                }
            }
        }

        // The pause overlay is drawn after the HUD and result panel, so it lies on top of them.
        // Its two buttons are 150 × Scale wide and span 450 × Scale around the centre; resume
        // clears isPause, which lets readyTimes count again.
        if (isPause)
        {
            GUI.Box(new Rect(-50, -50, DrawHelper.ScreenWidth + 100, DrawHelper.ScreenHeight + 100), String.Empty);
            if (DrawHelper.ScreenWidth > 500)
            {
                GUI.Label(new Rect((DrawHelper.ScreenWidth - 150) / 2, DrawHelper.ScreenHeight / 2 - 50, 150 * DrawHelper.Scale, 36), MainScene.Texts[116]);
            }
            else
            {
                GUI.Label(new Rect((DrawHelper.ScreenWidth - 150 * DrawHelper.Scale) / 2, DrawHelper.ScreenHeight / 2 - 50 * DrawHelper.Scale, 150 * DrawHelper.Scale, 36), MainScene.Texts[116]);
            }
            if (GUI.Button(new Rect((DrawHelper.ScreenWidth - 450 * DrawHelper.Scale) / 2, DrawHelper.ScreenHeight / 2 + 20 * DrawHelper.Scale, 150 * DrawHelper.Scale, 60 * DrawHelper.Scale), MainScene.Texts[117]))
            {
                backToMenu = true;
                buttonAudio();
                Application.LoadLevel(0);
            }
            if (GUI.Button(new Rect((DrawHelper.ScreenWidth - 450 * DrawHelper.Scale) / 2 + 300 * DrawHelper.Scale, DrawHelper.ScreenHeight / 2 + 20 * DrawHelper.Scale, 150 * DrawHelper.Scale, 60 * DrawHelper.Scale), MainScene.Texts[118]))
            {
                buttonAudio();
                isPause = false;
            }
        }

        // runTimes is 500 only after Next. That same call takes it to 499 and draws the Texts[162]
        // label, and the next call takes it to 498 and loads scene 0.
        if (runTimes > 0)
        {
            runTimes--;
            if (runTimes == 498)
            {
                backToMenu = true;
                Application.LoadLevel(0);
            }
            GUI.Label(new Rect((DrawHelper.ScreenWidth - 200 * DrawHelper.Scale) / 2, 55 * DrawHelper.Scale, 200 * DrawHelper.Scale, 38), MainScene.Texts[162]);
        }
    }
}
