/*
 * Draws a twelve-level selection screen with Unity's immediate-mode GUI and loads the chosen
 * level. Start shows an interstitial ad, caches the screen size, loads textures from Resources and
 * builds the per-tile hit and lock rectangles. OnGUI then runs on each GUI event: it records where
 * the primary pointer is held and asks DrawLevelButton to draw every tile inside the centred menu
 * group. Unlock status is read from the PlayerPrefs key "Level" on every call. Start must run
 * before OnGUI, because the rectangles, styles and textures it sets are used there.
 */
using System;
using UnityEngine;
[Serializable]
public class SelectionMenuScript : MonoBehaviour
{
    public GUITexture BackgroundGUITex;
    private Texture2D TitleTex;
    private Texture2D FrameTex;
    private Texture2D LevelActiveTex;
    private Texture2D LockTex;
    public Texture2D[] LevelTexArr;
    public Texture2D[] LevelHoverTexArr;
    public GUIStyle LevelBtnsGUIStyle;
    public GUIStyle BackBtnGUIStyle;
    public GUIStyle TextGUIStyle;
    private bool DrawHover;
    private Vector2 TouchPos;
    private Texture2D LoadingTex;
    private float w;
    private float h;
    private Rect menuRect;
    private bool showLoading;
    public Rect[] BtnRects;
    public Rect[] LockRects;
    public SelectionMenuScript()
    {
    }
    public virtual void Start()
    {
        AdsManager.SharedObject().ShowAdmobInterstitial();
        this.w = Screen.width;
        this.h = Screen.height;
        this.showLoading = false;
        this.BackgroundGUITex.pixelInset = new Rect(0f, 0f, this.w, this.h);
        // The menu panel spans 90% by 80% of the screen and is centred; at 1280x720 it is (64, 72,
        // 1152, 576).
        this.menuRect = new Rect(this.w*0.05f, this.h*0.5f-this.h*0.4f, this.w*0.9f, this.h*0.8f);
        this.TitleTex = (Texture2D)Resources.Load("SelectionMenu/mission-strip");
        this.FrameTex = (Texture2D)Resources.Load("SelectionMenu/dialog");
        this.LevelActiveTex = (Texture2D)Resources.Load("SelectionMenu/hover");
        this.LockTex = (Texture2D)Resources.Load("StoreMenu/Locklarge");
        this.BackBtnGUIStyle.normal.background = (Texture2D)Resources.Load("SelectionMenu/back_off");
        this.BackBtnGUIStyle.hover.background = (Texture2D)Resources.Load("SelectionMenu/back_on");
        this.BackBtnGUIStyle.active.background = (Texture2D)Resources.Load("SelectionMenu/back_on");
        this.LoadingTex = (Texture2D)Resources.Load("SelectionMenu/Loading");
        // Hit-test areas for the twelve tiles form a 4x3 grid indexed by level minus one, and
        // DrawLevelButton compares them with TouchPos.
        this.BtnRects = new Rect[12];
        this.BtnRects[0] = new Rect(this.w*0.033f, this.h*0.2f, this.w*0.15f, this.h*0.15f);
        this.BtnRects[1] = new Rect(this.w*0.255f, this.h*0.2f, this.w*0.15f, this.h*0.15f);
        this.BtnRects[2] = new Rect(this.w*0.47f, this.h*0.2f, this.w*0.15f, this.h*0.15f);
        this.BtnRects[3] = new Rect(this.w*0.685f, this.h*0.2f, this.w*0.15f, this.h*0.15f);
        this.BtnRects[4] = new Rect(this.w*0.033f, this.h*0.4f, this.w*0.15f, this.h*0.15f);
        this.BtnRects[5] = new Rect(this.w*0.255f, this.h*0.4f, this.w*0.15f, this.h*0.15f);
        this.BtnRects[6] = new Rect(this.w*0.47f, this.h*0.4f, this.w*0.15f, this.h*0.15f);
        this.BtnRects[7] = new Rect(this.w*0.685f, this.h*0.4f, this.w*0.15f, this.h*0.15f);
        this.BtnRects[8] = new Rect(this.w*0.033f, this.h*0.6f, this.w*0.15f, this.h*0.15f);
        this.BtnRects[9] = new Rect(this.w*0.255f, this.h*0.6f, this.w*0.15f, this.h*0.15f);
        this.BtnRects[10] = new Rect(this.w*0.47f, this.h*0.6f, this.w*0.15f, this.h*0.15f);
        this.BtnRects[11] = new Rect(this.w*0.685f, this.h*0.6f, this.w*0.15f, this.h*0.15f);
        // Lock icon positions use the same indexing as BtnRects and are drawn over locked tiles.
        this.LockRects = new Rect[12];
        this.LockRects[0] = new Rect(this.w*0.155f, this.h*0.29f, this.w*0.03f, this.h*0.05f);
        this.LockRects[1] = new Rect(this.w*0.372f, this.h*0.29f, this.w*0.03f, this.h*0.05f);
        this.LockRects[2] = new Rect(this.w*0.586f, this.h*0.29f, this.w*0.03f, this.h*0.05f);
        this.LockRects[3] = new Rect(this.w*0.802f, this.h*0.29f, this.w*0.03f, this.h*0.05f);
        this.LockRects[4] = new Rect(this.w*0.155f, this.h*0.49f, this.w*0.03f, this.h*0.05f);
        this.LockRects[5] = new Rect(this.w*0.372f, this.h*0.49f, this.w*0.03f, this.h*0.05f);
        this.LockRects[6] = new Rect(this.w*0.586f, this.h*0.49f, this.w*0.03f, this.h*0.05f);
        this.LockRects[7] = new Rect(this.w*0.802f, this.h*0.49f, this.w*0.03f, this.h*0.05f);
        this.LockRects[8] = new Rect(this.w*0.155f, this.h*0.69f, this.w*0.03f, this.h*0.05f);
        this.LockRects[9] = new Rect(this.w*0.372f, this.h*0.69f, this.w*0.03f, this.h*0.05f);
        this.LockRects[10] = new Rect(this.w*0.586f, this.h*0.69f, this.w*0.03f, this.h*0.05f);
        this.LockRects[11] = new Rect(this.w*0.802f, this.h*0.69f, this.w*0.03f, this.h*0.05f);
    }
    public virtual void OnGUI()
    {
        // While button 0 is held, TouchPos is converted from bottom-left screen coordinates to
        // top-left coordinates relative to menuRect. At h=720, a pointer at y=600 becomes 120, and
        // subtracting menuRect.y of 72 gives 48.
        if(Input.GetMouseButton(0))
        {
            this.DrawHover = true;
            this.TouchPos = new Vector2(Input.mousePosition.x-this.menuRect.x, this.h-Input.mousePosition.y-this.menuRect.y);
        }
        else
        {
            this.DrawHover = false;
        }
        // The back button sits near the bottom-left edge and loads the scene named MainMenu.
        if(GUI.Button(new Rect(this.w*0.05f, this.h*0.91f, this.w*0.22f, this.h*0.09f), "", this.BackBtnGUIStyle))
        {
            Application.LoadLevel("MainMenu");
        }
        // Tiles are drawn inside this group, so their x and y fractions are relative to menuRect
        // rather than the screen.
        GUI.BeginGroup(this.menuRect);
        this.DrawLevelButton(1, 0.04f, 0.25f);
        this.DrawLevelButton(2, 0.28f, 0.25f);
        this.DrawLevelButton(3, 0.52f, 0.25f);
        this.DrawLevelButton(4, 0.76f, 0.25f);
        this.DrawLevelButton(5, 0.04f, 0.5f);
        this.DrawLevelButton(6, 0.28f, 0.5f);
        this.DrawLevelButton(7, 0.52f, 0.5f);
        this.DrawLevelButton(8, 0.76f, 0.5f);
        this.DrawLevelButton(9, 0.04f, 0.75f);
        this.DrawLevelButton(10, 0.28f, 0.75f);
        this.DrawLevelButton(11, 0.52f, 0.75f);
        this.DrawLevelButton(12, 0.76f, 0.75f);
        GUI.EndGroup();
        // showLoading is set only by DrawLevelButton when a level load starts, and Start resets it
        // to false.
        if(this.showLoading)
        {
            GUI.DrawTexture(new Rect(this.w*0.69f, this.h-this.h*0.06f, this.w*0.27f, this.h*0.03f), this.LoadingTex);
        }
    }
    public virtual void DrawLevelButton(int level, float x, float y)
    {
        // Both tile width and height scale with the menu width, keeping a 2:1 shape. With a
        // 1152-wide, 576-tall menu, level 6 at (0.28, 0.5) is placed at (322.56, 288) and sized
        // 230.4 by 115.2.
        Rect LevelRect = new Rect(x*this.menuRect.width, y*this.menuRect.height, this.menuRect.width*0.2f, this.menuRect.width*0.1f);
        bool isLocked = false;
        // A level is unlocked when it is at or below the saved "Level" value, which defaults to 1
        // when the key is missing. A stored 3 unlocks levels 1 to 3 and locks 4 to 12.
        if(PlayerPrefs.GetInt("Level", 1) >= level) isLocked = false;
        else isLocked = true;
        this.TextGUIStyle.fontSize = AppLevelData.GetFontSize(32);
        if(!isLocked)
        {
            // LevelTexArr and LevelHoverTexArr need an entry for every level drawn, indexed from
            // zero.
            this.LevelBtnsGUIStyle.normal.background = this.LevelTexArr[level - 1];
            GUI.DrawTexture(LevelRect, this.LevelTexArr[level - 1]);
            // Holding the pointer inside an unlocked tile's hit area draws its hover image and
            // immediately loads the scene whose build index equals the level number, with no
            // release needed.
            if(this.DrawHover && this.BtnRects[level - 1].Contains(this.TouchPos))
            {
                GUI.DrawTexture(LevelRect, this.LevelHoverTexArr[level - 1]);
                this.showLoading = true;
                Application.LoadLevel(level);
            }
            GUI.BeginGroup(LevelRect);
            GUI.EndGroup();
        }
        else
        {
            this.LevelBtnsGUIStyle.normal.background = this.LevelTexArr[level - 1];
            GUI.DrawTexture(LevelRect, this.LevelTexArr[level - 1]);
            // Locked tiles still show the hover image while pressed but load nothing. The lock
            // icon is drawn last so it sits on top of the tile.
            if(this.DrawHover && this.BtnRects[level - 1].Contains(this.TouchPos)) GUI.DrawTexture(LevelRect, this.LevelHoverTexArr[level - 1]);
            GUI.BeginGroup(LevelRect);
            GUI.EndGroup();
            GUI.DrawTexture(this.LockRects[level - 1], this.LockTex);
        }
    }
}
