/*
 * Static helpers draw whole textures, cells of a texture strip and single digits at screen
 * positions, some sized by a shared Scale factor. init runs once: it caches the screen size,
 * derives Scale, and picks an OS code and a speed. The scaled draws read Scale, so before init it
 * is 0 and they draw at zero size. drawNumberString walks a digit string and hands each digit to
 * drawTile, which picks one of ten equal cells from a horizontal strip.
 */
using UnityEngine;
using System;
using UnityScript.Lang;


[Serializable]
public class DrawHelper : MonoBehaviour {
    /* 计算 图片相对屏幕宽度的 比率 */
    [NonSerialized]
    public static float Scale;
    [NonSerialized]
    public static int ScreenWidth, ScreenHeight;
    [NonSerialized]
    public static float speed;
    [NonSerialized]
    public static bool isinit;


    public static void init()
    {
        // The isinit guard turns every later call into a no-op, so a screen-size change after the
        // first call is never picked up.
        if (isinit) return;
        isinit = true;
        ScreenWidth = Screen.width; ScreenHeight = Screen.height;
        Debug.Log("===========================" + ScreenWidth + "---------------" + ScreenHeight);
        // Widths under 800 get width/1024; for example, 480 gives 0.46875.
        Scale = ScreenWidth * 1f / 1024;
        if (ScreenWidth >= 854)
            Scale = 0.78125f;
        if (ScreenWidth >= 800)
            Scale = 0.76171875f;

        string os = SystemInfo.operatingSystem.Substring(0, 3);
        // Only the first three characters of the OS description are compared. Anything other than
        // Win or Mac, Android included, falls into the last branch with speed 2.
        if (os == "Win")
        {
            CurrentOs = OS_WIN;
            speed = 1;
        }
        else
        if (os == "Mac")
        {
            CurrentOs = OS_MAC;
            speed = 1;
        }
        else
        {
            CurrentOs = OS_IOS;
            speed = 2;
        }
    }

    /* 画 数字 */
    public static void drawNumberString(Texture img, int dx, int dy, String number, int kx)
    {
        // 每个 数字 图片的 宽度
        float w = img.width / 10f;
        int h = img.height;
        int len = number.Length;

        for (int i = 0; i < len; i++)
        {
            // Each character is parsed on its own as one digit and used as the cell index.
            int ap = UnityBuiltins.parseInt(number.Substring(i, 1));
            // 画 数字 图片
            drawTile(img, dx, dy, (int)w, h, ap);
            // dx moves by the unrounded cell width plus kx and is truncated at each step; with a
            // 250-wide strip and kx 2 it advances 27 pixels per digit.
            dx = (int)(dx + (w + kx));
        }
    }
    public static void drawDigit(Texture img, int dx, int dy, int number,int kx)
    { 
        if (img == null)
        {
            print("parameter is null : void --> drawOneFrame");
            return;
        }
        // The source rect starts at number/10 with width 0.1, so number must be 0 to 9; for
        // example, 4 samples u 0.4 to 0.5.
        Graphics.DrawTexture(new Rect(dx, dy, img.width / 10, img.height), img,
                                        new Rect(1f * number / 10, 0, 0.1f, 1), 
                                        0, 0, 0, 0);        
    }

    public static void drawImage(Texture img, int dx, int dy)
    {
        if (img == null)
            return;
        Graphics.DrawTexture(new Rect(dx, dy, img.width, img.height), img, 
                                new Rect(0, 0, 1, 1), 
                                0, 0, 0, 0);
    }
    public static void drawImage(Texture img, int dx, int dy, float rotate)
    {
        if (img == null)
            return;

        // RotateAroundPivot changes GUI.matrix, and the inverse call afterwards restores it so
        // later draws are not rotated.
        GUIUtility.RotateAroundPivot(rotate, new Vector2(dx + img.width / 2, dy + img.height / 2));
        Graphics.DrawTexture(new Rect(dx, dy, img.width, img.height), img, new Rect(0, 0, 1, 1), 0, 0, 0, 0);
        GUIUtility.RotateAroundPivot(-rotate, new Vector2(dx + img.width / 2, dy + img.height / 2));
    }
    /* 画 图片 
     * img：图片
     * dx：x坐标
     * dy：y坐标
     * dw：图片宽度
     * dh：图片高度
     * col：列数
     */
    [NonSerialized]
    public static int OS_WIN = 0;
    [NonSerialized]
    public static int OS_MAC = 1;
    [NonSerialized]
    public static int OS_IOS = 2;

    /// <summary>
    /// Static initializers run in text order, so OS_WIN is already 0 here and CurrentOs starts as 0
    /// until init sets it.
    /// </summary>
    [NonSerialized]
    public static int CurrentOs = OS_WIN;
    public static void drawTile(Texture img, int dx, int dy, int dw, int dh, int col)
    {
        if (img == null)
            return;

        float w = dw * 1f / img.width * 1f;
        // Cell col starts at u = dw*col/width; with dw 25, width 250 and col 3 it samples 0.3 to
        // 0.4.
        Graphics.DrawTexture(new Rect(dx, dy, dw, dh), img, new Rect(dw * col * 1f / img.width * 1f, 0, w, 1), 0, 0, 0, 0);        
    }

    public static void drawScaledImage(Texture img, int dx, int dy)
    {
        if (img == null)
            return;
        // ScaleToFit with an aspect of 0 keeps the texture's own aspect inside the scaled rect.
        GUI.DrawTexture(new Rect(dx, dy, img.width * Scale, img.height * Scale), img, ScaleMode.ScaleToFit, true, 0);
    }
    public static void drawSmallImage(Texture img, int dx, int dy)
    {
        if (img == null)
            return;
        GUI.DrawTexture(new Rect(dx, dy, img.width * 0.7f, img.height *0.7f), img, ScaleMode.ScaleToFit, true, 0);        
    }
    public static void drawSmallScaledImage(Texture img, int dx, int dy)
    {
        if (img == null)
            return;        
        Graphics.DrawTexture(new Rect(dx, dy, img.width * 0.7f * Scale, img.height * 0.7f * Scale), img,
                                new Rect(0, 0, 1, 1),
                                0, 0, 0, 0);
    }    
}
