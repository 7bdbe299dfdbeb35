/*
 * Draws a level-select screen with Unity's immediate-mode GUI. Start loads button skins and
 * textures from Resources, sets landscape orientation and marks level 1 unlocked in PlayerPrefs.
 * OnGUI then redraws the frame, an optional loading image and the level grid on every GUI pass.
 * Positions are written for an 800x480 layout and scaled to the real screen by GetWidth and
 * GetHeight. Pressing an unlocked level button starts the device activity indicator and loads the
 * scene whose build index equals the level number, while Escape or the back button returns to
 * "SelectionMenu".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Object = UnityEngine.Object;

[System.Serializable]
public class LevelsMenuScript : MonoBehaviour
{
    Rect levelFramePos;
    Texture2D levelFrame;
    public GUITexture gui_Texture;
    public GUIStyle level1Texture;
    public GUIStyle level2Texture;
    public GUIStyle level3Texture;
    public GUIStyle level4Texture;
    public GUIStyle level5Texture;
    public GUIStyle level6Texture;
    public GUIStyle level7Texture;
    public GUIStyle level8Texture;
    public GUIStyle level9Texture;
    public GUIStyle level10Texture;
    public GUIStyle buttonStyle;
    public GUIStyle backButtonStyle;
    public GUIStyle backgroundTexture;
    public GUIStyle BackStyle;
    public GUIStyle labels;
    /// <summary>
    /// Start reassigns these after setting the orientation, and createLevelItem's parameters of the
    /// same names shadow them inside that method.
    /// </summary>
    private float w = Screen.width;
    private float h = Screen.height;
    Texture StarTexture;
    Texture StarActiveTexture;
    Texture LevelLockedTexture;
    Texture LoadingLevelTexture;

    AsyncOperation asyncOperation;
    /// <summary>
    /// Set when an unlocked level is pressed, and while it is true OnGUI draws LoadingLevelTexture
    /// near the top right.
    /// </summary>
    bool isLoadingLevel = false;


    public virtual void Start()
    {
        
        AdsManager.ShowBanner();
        AdsManager.ShowHeyzapInterstitial();

        backButtonStyle.normal.background=(Texture2D)Resources.Load("back");
        backButtonStyle.hover.background=(Texture2D)Resources.Load("back-on");
        backButtonStyle.active.background=(Texture2D)Resources.Load("back-on");

        level1Texture.normal.background=(Texture2D)Resources.Load("LevelsMenu/level1");
        level1Texture.hover.background=(Texture2D)Resources.Load("LevelsMenu/level1-ON");
        level1Texture.active.background=(Texture2D)Resources.Load("LevelsMenu/level1-ON");
		
        level2Texture.normal.background=(Texture2D)Resources.Load("LevelsMenu/level2");
        level2Texture.hover.background=(Texture2D)Resources.Load("LevelsMenu/level2-ON");
        level2Texture.active.background=(Texture2D)Resources.Load("LevelsMenu/level2-ON");
	
        level3Texture.normal.background=(Texture2D)Resources.Load("LevelsMenu/level3");
        level3Texture.hover.background=(Texture2D)Resources.Load("LevelsMenu/level3-ON");
        level3Texture.active.background=(Texture2D)Resources.Load("LevelsMenu/level3-ON");
		
        level4Texture.normal.background=(Texture2D)Resources.Load("LevelsMenu/level4");
        level4Texture.hover.background=(Texture2D)Resources.Load("LevelsMenu/level4-ON");
        level4Texture.active.background=(Texture2D)Resources.Load("LevelsMenu/level4-ON");

        level5Texture.normal.background=(Texture2D)Resources.Load("LevelsMenu/level5");
        level5Texture.hover.background=(Texture2D)Resources.Load("LevelsMenu/level5-ON");
        level5Texture.active.background=(Texture2D)Resources.Load("LevelsMenu/level5-ON");
		
        level6Texture.normal.background=(Texture2D)Resources.Load("LevelsMenu/level6");
        level6Texture.hover.background=(Texture2D)Resources.Load("LevelsMenu/level6-ON");
        level6Texture.active.background=(Texture2D)Resources.Load("LevelsMenu/level6-ON");
		
        level7Texture.normal.background=(Texture2D)Resources.Load("LevelsMenu/level7");
        level7Texture.hover.background=(Texture2D)Resources.Load("LevelsMenu/level7-ON");
        level7Texture.active.background=(Texture2D)Resources.Load("LevelsMenu/level7-ON");

        level8Texture.normal.background=(Texture2D)Resources.Load("LevelsMenu/level8");
        level8Texture.hover.background=(Texture2D)Resources.Load("LevelsMenu/level8-ON");
        level8Texture.active.background=(Texture2D)Resources.Load("LevelsMenu/level8-ON");

        LoadingLevelTexture=(Texture)Resources.Load("loading");
        LevelLockedTexture=(Texture)Resources.Load("LevelsMenu/locked");
        levelFrame = (Texture2D)Resources.Load("bg-frame");
        
        labels.normal.textColor=Color.yellow;
        // The size is the smaller screen side divided by 15, so a 1280x720 screen gives 48.
        labels.fontSize=GetFontSize(15);
        labels.alignment=TextAnchor.MiddleCenter;
        labels.font=(Font)Resources.Load("28 Days Later_0");

        // A reference height of -10 scales to a small negative y, lifting the frame slightly above
        // the top edge.
        levelFramePos=new Rect(0, GetHeight(-10), GetWidth(800), GetHeight(480));
            
        Screen.orientation=ScreenOrientation.Landscape;
		w=Screen.width;
		h=Screen.height;
		// Level 1 is always stored as unlocked, while the other levels stay locked until their own
		// key is set to a nonzero value.
		PlayerPrefs.SetInt("LockedLevel1", 1);
		PlayerPrefs.Save();
    }
	
    public virtual void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("SelectionMenu");
        }
    }

    /// <summary>
    /// Called from OnGUI on every GUI pass, it lays out two rows of four buttons at reference y 180
    /// and 300.
    /// </summary>
    public virtual void MapMenu()
    {
        // Stretches the background GUITexture to the full current screen size, in pixels.
        gui_Texture.pixelInset=new Rect(0,0,Screen.width,Screen.height);

        createLevelItem(1,GetWidth(50),GetHeight(180),GetWidth(140),GetHeight(100),level1Texture);
        createLevelItem(2,GetWidth(230),GetHeight(180),GetWidth(140),GetHeight(100),level2Texture);
        createLevelItem(3,GetWidth(430),GetHeight(180),GetWidth(140),GetHeight(100),level3Texture);
        createLevelItem(4,GetWidth(600),GetHeight(180),GetWidth(140),GetHeight(100),level4Texture);
        createLevelItem(5,GetWidth(50),GetHeight(300),GetWidth(140),GetHeight(100),level5Texture);
        createLevelItem(6,GetWidth(230),GetHeight(300),GetWidth(140),GetHeight(100),level6Texture);
        createLevelItem(7,GetWidth(430),GetHeight(300),GetWidth(140),GetHeight(100),level7Texture);
        createLevelItem(8,GetWidth(600),GetHeight(300),GetWidth(140),GetHeight(100),level8Texture);

        
        if(GUI.Button(new Rect(GetWidth(25),GetHeight(10),GetWidth(104),GetHeight(50)),"",backButtonStyle))
        {
            Application.LoadLevel("SelectionMenu");
        }

    }

    public virtual void createLevelItem(int level,float x,float y,float w,float h,GUIStyle levelStyle)
    {
        bool isLocked;
        // PlayerPrefs.GetInt returns 0 for a missing key, so a level whose key was never written
        // counts as locked.
        if(PlayerPrefs.GetInt("LockedLevel" + level)==0)
            isLocked=true;
        else
            isLocked=false;
        Rect buttonRect=new Rect(x,y,w,h);
        // GUI.Button is evaluated first, so a locked level's button is still drawn, and only the
        // load is blocked.
        if (GUI.Button(buttonRect, "", levelStyle) && !isLocked)
        {
            // The coroutine starts the activity indicator, and then the synchronous load of the
            // given build index begins in the same call.
            StartCoroutine(Load());

            isLoadingLevel=true;
            Application.LoadLevel(level);
        }
        

        // A padlock button is drawn 100 by 70 reference units from the level button's corner, and
        // its click does nothing.
        if(isLocked)
        {
            // The shared buttonStyle is overwritten with the locked texture on every call.
            buttonStyle.normal.background=(Texture2D)LevelLockedTexture;
            if(GUI.Button(new Rect(x+GetWidth(100),y+GetHeight(70),GetWidth(60),GetHeight(60)),"",buttonStyle))
            {
            }
        }

    }
    /// <summary>
    /// Each frame after yielding, it looks up the "ProgressBar" object and passes the load progress
    /// to its material's "_Progress" property until the load finishes.
    /// </summary>
    public virtual IEnumerator startLevel(int level)
    {
        asyncOperation = Application.LoadLevelAsync(level);
        while(!asyncOperation.isDone)
        {
           yield return null;
            GameObject progressBar = GameObject.Find("ProgressBar");
            (progressBar.GetComponent<Renderer>()).material.SetFloat("_Progress", asyncOperation.progress);
        }
    }


    public virtual void OnGUI()
    {
        // The frame is drawn before MapMenu so that the buttons appear on top of it.
        GUI.DrawTexture(levelFramePos,levelFrame);
        if(isLoadingLevel)
            GUI.DrawTexture(new Rect(GetWidth(590),GetHeight(20),GetWidth(185),GetHeight(65)),LoadingLevelTexture);
        MapMenu();
    }

    public virtual int GetFontSize(float Ratio)
    {
        return ((int)((Mathf.Min(Screen.width, Screen.height)) / Ratio));
    }

    
    public virtual int GetHeight(int value) //w=800,h=480
    {
        // Float math keeps the fraction until the final conversion, as in GetWidth. GetHeight(180)
        // gives 37.5 percent, so a 720-pixel-high screen gets 270.
        float conValue=value*100f/480;
        return UnityBuiltins.parseInt(Screen.height*conValue/100);
        
    }

    public virtual int GetWidth(float value)//w=800,h=480
    {
        // GetWidth(600) is 75 percent, so a 1280-pixel-wide screen gets 960.
        float conValue=value*100/800;
        return UnityBuiltins.parseInt(Screen.width*conValue/100);
    }

    public virtual IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        
        // A zero-second wait yields once and then the coroutine ends, and the activity indicator
        // is not stopped here.
        yield return new WaitForSeconds(0);
    }
}
