/*
 * Draws an eight-level mission selection screen with a title strip and a frame, using Unity's
 * immediate-mode GUI. Start caches the screen size, sizes the centred menu, title and frame
 * rectangles, and loads textures from Resources. OnGUI tracks the held pointer and draws the back
 * button, then draws the title, the frame and each mission tile inside the menu group.
 * DrawLevelButton reads the saved "Level" value to decide whether a tile is a clickable button or
 * a locked image with a lock icon.
 */
using System;
using UnityEngine;
[Serializable]
public class SelectionMenuScript1 : MonoBehaviour
{
    public GUITexture BackgroundGUITex;
    private Texture2D TitleTex;
    private Texture2D FrameTex;
    private Texture2D LevelActiveTex;
    private Texture2D LockTex;
    public Texture2D[] LevelTexArr;
    public GUIStyle LevelBtnsGUIStyle;
    public GUIStyle BackBtnGUIStyle;
    public GUIStyle TextGUIStyle;
    private bool DrawHover;
    private Vector2 TouchPos;
    private Texture2D LoadingTex;
    private float w;
    private float h;
    private Rect menuRect;
    private Rect TitleRect;
    private Rect FrameRect;
    private bool showLoading;
    public SelectionMenuScript1()
    {
    }
    public virtual void Start()
    {
        this.w = Screen.width;
        this.h = Screen.height;
        this.showLoading = false;
        this.BackgroundGUITex.pixelInset = new Rect(0f, 0f, this.w, this.h);
        this.menuRect = new Rect(this.w*0.05f, this.h*0.5f-this.h*0.4f, this.w*0.9f, this.h*0.8f);
        // Title and frame heights scale with the menu width, not its height. At a menu width of
        // 1152 the title is about 55 tall and the frame about 691 tall, starting 10% down the
        // menu.
        this.TitleRect = new Rect(0f, 0f, this.menuRect.width, this.menuRect.width*0.048f);
        this.FrameRect = new Rect(0f, this.menuRect.height*0.1f, this.menuRect.width, this.menuRect.width*0.6f);
        this.TitleTex = (Texture2D)Resources.Load("SelectionMenu/TitleFrame");
        this.FrameTex = (Texture2D)Resources.Load("SelectionMenu/dialog");
        this.LevelActiveTex = (Texture2D)Resources.Load("SelectionMenu/hover");
        this.LockTex = (Texture2D)Resources.Load("SelectionMenu/lock");
        this.BackBtnGUIStyle.normal.background = (Texture2D)Resources.Load("SelectionMenu/back_off");
        this.BackBtnGUIStyle.hover.background = (Texture2D)Resources.Load("SelectionMenu/back_on");
        this.BackBtnGUIStyle.active.background = (Texture2D)Resources.Load("SelectionMenu/back_on");
        this.LoadingTex = (Texture2D)Resources.Load("SelectionMenu/Loading");
    }
    public virtual void OnGUI()
    {
        // TouchPos is flipped to GUI coordinates and made relative to menuRect, so the hover test
        // in DrawLevelButton can use the group-local tile rects directly.
        if(Input.GetMouseButton(0))
        {
            this.DrawHover = true;
            this.TouchPos = new Vector2(Input.mousePosition.x-this.menuRect.x, this.h-Input.mousePosition.y-this.menuRect.y);
        }
        else
        {
            this.DrawHover = false;
        }
        // The back button sits in the top-left corner, is sized from screen width only, and loads
        // MainMenu.
        if(GUI.Button(new Rect(this.w*0.01f, this.w*0.01f, this.w*0.1f, this.w*0.038f), "", this.BackBtnGUIStyle))
        {
            Application.LoadLevel("MainMenu");
        }
        GUI.BeginGroup(this.menuRect);
        GUI.DrawTexture(this.TitleRect, this.TitleTex);
        GUI.DrawTexture(this.FrameRect, this.FrameTex);
        this.DrawLevelButton(1, 0.045f, 0.23f);
        this.DrawLevelButton(2, 0.28f, 0.23f);
        this.DrawLevelButton(3, 0.515f, 0.23f);
        this.DrawLevelButton(4, 0.75f, 0.23f);
        this.DrawLevelButton(5, 0.045f, 0.6f);
        this.DrawLevelButton(6, 0.28f, 0.6f);
        this.DrawLevelButton(7, 0.515f, 0.6f);
        this.DrawLevelButton(8, 0.75f, 0.6f);
        GUI.EndGroup();
        if(this.showLoading)
        {
            GUI.DrawTexture(new Rect(this.w*0.69f, this.h-this.h*0.06f, this.w*0.27f, this.h*0.03f), this.LoadingTex);
        }
    }
    public virtual void DrawLevelButton(int level, float x, float y)
    {
        // Each tile is 0.21 by 0.15 of the menu width, roughly 1.4:1; at a menu width of 1152 it
        // is about 242 by 173.
        Rect LevelRect = new Rect(x*this.menuRect.width, y*this.menuRect.height, this.menuRect.width*0.21f, this.menuRect.width*0.15f);
        bool isLocked = false;
        // A level is unlocked when it is at or below the saved "Level" value, which defaults to 1
        // when the key is missing.
        if(PlayerPrefs.GetInt("Level", 1) >= level) isLocked = false;
        else isLocked = true;
        this.TextGUIStyle.fontSize = AppLevelData.GetFontSize(32);
        if(!isLocked)
        {
            this.LevelBtnsGUIStyle.normal.background = this.LevelTexArr[level - 1];
            // Unlocked tiles use GUI.Button, so the level loads on click, by a build index equal
            // to the level number, and showLoading turns on the loading strip.
            if(GUI.Button(LevelRect, "", this.LevelBtnsGUIStyle))
            {
                this.showLoading = true;
                Application.LoadLevel(level);
            }
            // The hover highlight is drawn over the tile while the pointer is held inside it.
            if(this.DrawHover && LevelRect.Contains(this.TouchPos)) GUI.DrawTexture(LevelRect, this.LevelActiveTex);
            GUI.BeginGroup(LevelRect);
            // The caption sits in the bottom fifth of the tile and is drawn inside a group, so its
            // rect is relative to the tile.
            GUI.Label(new Rect(LevelRect.width*0.13f, LevelRect.height*0.8f, LevelRect.width, LevelRect.height*0.2f), "Mission - " + level, this.TextGUIStyle);
            GUI.EndGroup();
        }
        else
        {
            this.LevelBtnsGUIStyle.normal.background = this.LevelTexArr[level - 1];
            GUI.DrawTexture(LevelRect, this.LevelTexArr[level - 1]);
            if(this.DrawHover && LevelRect.Contains(this.TouchPos)) GUI.DrawTexture(LevelRect, this.LevelActiveTex);
            GUI.BeginGroup(LevelRect);
            GUI.Label(new Rect(LevelRect.width*0.13f, LevelRect.height*0.8f, LevelRect.width, LevelRect.height*0.2f), "Mission - " + level, this.TextGUIStyle);
            GUI.EndGroup();
            // The lock icon is a square 8% of the menu width wide, offset from the tile's corner
            // by 0.063 of the menu width and 0.05 of the menu height.
            GUI.DrawTexture(new Rect( (x+0.063f)*this.menuRect.width, (y+0.05f)*this.menuRect.height, this.menuRect.width*0.08f, this.menuRect.width*0.08f), this.LockTex);
        }
    }
}
