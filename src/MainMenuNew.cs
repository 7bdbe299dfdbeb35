/*
 * Draws the main menu with immediate-mode GUI and switches between three screens: the control
 * settings, the quit dialog and the main buttons. Start loads button textures from Resources into
 * the inspector styles and lays out the main rects from an 800x480 design, scaled by GetWidth and
 * GetHeight. The two PlayerPrefs keys "TurnControl" and "Sound" hold the player's choices, and
 * AudioListener.volume follows Sound. Update toggles the quit dialog on Escape. OnGUI picks the
 * screen each pass, and the settings screen takes priority over the quit dialog.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MainMenuNew : MonoBehaviour
{
	private Texture2D backgroundScreen1;

	private Texture2D settingsMenubg;

	private Texture2D Quitbg;

	public GUIStyle playStyle;

	public GUIStyle rateStyle;

	public GUIStyle moreStyle;

	public GUIStyle SoundOn;

	public GUIStyle SoundOff;

	public GUIStyle settingbtn;

	public GUIStyle steeringtexture;

	public GUIStyle tiltTEXTURE;

	public GUIStyle tiltTEXTUREselected;

	public GUIStyle steeringtextureselcted;

	public GUIStyle backtaxture;

	public GUIStyle Quittaxture;

	public GUIStyle TryMetaxture;

	/// <summary>
	/// These rects hold screen pixels computed once in Start from 800x480 design units.
	/// </summary>
	private Rect backgroundScreenPos1;

	private Rect playPos;

	private Rect ratePos;

	private Rect morePos;

	/// <summary>
	/// A static field keeps its value when scenes reload within the process, so the preference
	/// setup below runs once per launch.
	/// </summary>
	[NonSerialized]
	public static bool isFirstStart = true;

	/// <summary>
	/// True while the settings screen is shown. The settings button sets it and the back button
	/// clears it.
	/// </summary>
	private bool iscontrole;

	/// <summary>
	/// Toggled by Escape and cleared by either quit-dialog button.
	/// </summary>
	private bool isQuit;

	public virtual void Start()
	{
		AdsManager.ShowBanner();
		// Every launch resets the turn control to steering. Sound defaults to On only when the
		// stored value is neither On nor Off; a stored Off mutes the listener again.
		if (isFirstStart)
		{
			PlayerPrefs.SetString("TurnControl", "steering");
			PlayerPrefs.Save();
			if (PlayerPrefs.GetString("Sound") != "On" && PlayerPrefs.GetString("Sound") != "Off")
			{
				PlayerPrefs.SetString("Sound", "On");
				PlayerPrefs.Save();
				AudioListener.volume = 1;
			}
			else if (PlayerPrefs.GetString("Sound") == "Off")
			{
				AudioListener.volume = 0;
			}
			isFirstStart = false;
		}
		// Resources.Load takes paths relative to a Resources folder. A missing asset yields null,
		// and the background is then drawn without a texture.
		backgroundScreen1 = (Texture2D)Resources.Load("MainMenu/bg");
		settingsMenubg = (Texture2D)Resources.Load("BG");
		Quitbg = (Texture2D)Resources.Load("Dialog1");
		// The control buttons use the same image for normal, hover and active. The back, settings
		// and menu buttons swap to a second image when hovered or pressed.
		steeringtexture.normal.background = (Texture2D)Resources.Load("Control_Slim_off 1");
		steeringtexture.hover.background = (Texture2D)Resources.Load("Control_Slim_off 1");
		steeringtexture.active.background = (Texture2D)Resources.Load("Control_Slim_off 1");
		steeringtextureselcted.normal.background = (Texture2D)Resources.Load("Control_Slim_on 1");
		steeringtextureselcted.hover.background = (Texture2D)Resources.Load("Control_Slim_on 1");
		steeringtextureselcted.active.background = (Texture2D)Resources.Load("Control_Slim_on 1");
		backtaxture.normal.background = (Texture2D)Resources.Load("Back1");
		backtaxture.hover.background = (Texture2D)Resources.Load("Back1-Off");
		backtaxture.active.background = (Texture2D)Resources.Load("Back1-Off");
		tiltTEXTURE.normal.background = (Texture2D)Resources.Load("Control_tilt_off 1");
		tiltTEXTURE.hover.background = (Texture2D)Resources.Load("Control_tilt_off 1");
		tiltTEXTURE.active.background = (Texture2D)Resources.Load("Control_tilt_off 1");
		tiltTEXTUREselected.normal.background = (Texture2D)Resources.Load("Control_tilt_on 1");
		tiltTEXTUREselected.hover.background = (Texture2D)Resources.Load("Control_tilt_on 1");
		tiltTEXTUREselected.active.background = (Texture2D)Resources.Load("Control_tilt_on 1");
		settingbtn.normal.background = (Texture2D)Resources.Load("Setting_off");
		settingbtn.hover.background = (Texture2D)Resources.Load("Setting_on");
		settingbtn.active.background = (Texture2D)Resources.Load("Setting_on");
		playStyle.normal.background = (Texture2D)Resources.Load("MainMenu/Start-off");
		playStyle.hover.background = (Texture2D)Resources.Load("MainMenu/Start-on");
		playStyle.active.background = (Texture2D)Resources.Load("MainMenu/Start-on");
		rateStyle.normal.background = (Texture2D)Resources.Load("MainMenu/share-n");
		rateStyle.hover.background = (Texture2D)Resources.Load("MainMenu/share_h");
		rateStyle.active.background = (Texture2D)Resources.Load("MainMenu/share_h");
		moreStyle.normal.background = (Texture2D)Resources.Load("MainMenu/more-games_off");
		moreStyle.hover.background = (Texture2D)Resources.Load("MainMenu/more-games_on");
		moreStyle.active.background = (Texture2D)Resources.Load("MainMenu/more-games_on");
		// For example, on a 1600x960 screen playPos becomes 180,540,500,160.
		backgroundScreenPos1 = new Rect(0, 0, GetWidth(800), GetHeight(480));
		playPos = new Rect(GetWidth(90), GetHeight(270), GetWidth(250), GetHeight(80));
		ratePos = new Rect(GetWidth(230), GetHeight(370), GetWidth(180), GetHeight(50));
		morePos = new Rect(GetWidth(30), GetHeight(370), GetWidth(180), GetHeight(50));
		isQuit = false;
	}

	public virtual void Update()
	{
		// Both branches read the same key-up event, so one Escape release flips isQuit exactly
		// once.
		if (Input.GetKeyUp(KeyCode.Escape) && !isQuit)
		{
			isQuit = true;
		}
		else if (Input.GetKeyUp(KeyCode.Escape) && isQuit)
		{
			isQuit = false;
		}
	}

	public virtual void OnGUI()
	{
		// While settings is open, Escape still flips isQuit, but the dialog stays hidden until the
		// back button closes settings.
		if (iscontrole)
		{
			showcontrole();
		}
		else if (isQuit)
		{
			Quit();
		}
		else
		{
			showGUI();
		}
	}

	public virtual void Quit()
	{
		GUI.DrawTexture(new Rect(0, 0, GetWidth(800), GetHeight(480)), Quitbg);
		// These buttons are placed by screen fractions rather than design units. Application.Quit
		// has no effect inside the editor.
		if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.76f, Screen.width * 0.15f, Screen.height * 0.1f), string.Empty, Quittaxture))
		{
			isQuit = false;
			Application.Quit();
		}
		if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.76f, Screen.width * 0.15f, Screen.height * 0.1f), string.Empty, TryMetaxture))
		{
			isQuit = false;
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cargo.forklift.simulator");
		}
	}

	public virtual void showcontrole()
	{
		GUI.DrawTexture(new Rect(0, 0, GetWidth(800), GetHeight(480)), settingsMenubg);
		if (GUI.Button(new Rect(Screen.width * 0.04f, Screen.height * 0.75f, Screen.width * 0.125f, Screen.height * 0.125f), string.Empty, backtaxture))
		{
			iscontrole = false;
		}
		// The stored value decides which button looks selected. Only "steering" highlights
		// steering; any other value, including an empty one, highlights tilt. Clicking a button
		// writes its value and the highlight moves on the next pass.
		if (PlayerPrefs.GetString("TurnControl") == "steering")
		{
			if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.3f, Screen.width * 0.4f, Screen.height * 0.4f), string.Empty, steeringtextureselcted))
			{
				PlayerPrefs.SetString("TurnControl", "steering");
				PlayerPrefs.Save();
			}
			if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.3f, Screen.width * 0.4f, Screen.height * 0.4f), string.Empty, tiltTEXTURE))
			{
				// The value is stored spelled exactly as "accelometer".
				PlayerPrefs.SetString("TurnControl", "accelometer");
				PlayerPrefs.Save();
			}
		}
		else
		{
			if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.3f, Screen.width * 0.4f, Screen.height * 0.4f), string.Empty, steeringtexture))
			{
				PlayerPrefs.SetString("TurnControl", "steering");
				PlayerPrefs.Save();
			}
			if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.3f, Screen.width * 0.4f, Screen.height * 0.4f), string.Empty, tiltTEXTUREselected))
			{
				PlayerPrefs.SetString("TurnControl", "accelometer");
				PlayerPrefs.Save();
			}
		}
	}

	public virtual void showGUI()
	{
		GUI.DrawTexture(backgroundScreenPos1, backgroundScreen1);
		// The settings button sits just left of the sound button, which starts at 0.9 of the
		// width.
		if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.01f, Screen.width * 0.08f, Screen.height * 0.1f), string.Empty, settingbtn))
		{
			iscontrole = true;
		}
		if (GUI.Button(playPos, string.Empty, playStyle))
		{
			Application.LoadLevel("SelectionMenu");
		}
		if (GUI.Button(ratePos, string.Empty, rateStyle))
		{
			SocialNetworks.ShareURL("Wood Cargo Transporter", "https://play.google.com/store/apps/details?id=com.example.wood.cargo.transporter");
		}
		if (GUI.Button(morePos, string.Empty, moreStyle))
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
		}
		// The && short-circuits, so each sound button is created only when Sound matches its
		// state. If Sound holds neither value, no sound button appears.
		if (PlayerPrefs.GetString("Sound") == "Off" && GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.01f, Screen.width * 0.08f, Screen.height * 0.1f), string.Empty, SoundOff))
		{
			PlayerPrefs.SetString("Sound", "On");
			PlayerPrefs.Save();
			AudioListener.volume = 1;
		}
		if (PlayerPrefs.GetString("Sound") == "On" && GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.01f, Screen.width * 0.08f, Screen.height * 0.1f), string.Empty, SoundOn))
		{
			PlayerPrefs.SetString("Sound", "Off");
			PlayerPrefs.Save();
			AudioListener.volume = 0;
		}
	}

	public virtual int GetHeight(float value)
	{
		// Converts a y value on the 480-high design to pixels through a percentage. For example,
		// 270 on a 720-high screen gives 56.25 percent, which is 405 pixels.
		float percent = value * 100 / 480;
		return UnityBuiltins.parseInt(Screen.height * percent / 100);
	}

	public virtual int GetWidth(float value)
	{
		// Same as GetHeight, for x on the 800-wide design. For example, 90 on a 1280-wide screen
		// gives 11.25 percent, which is 144 pixels.
		float percent = value * 100 / 800;
		return UnityBuiltins.parseInt(Screen.width * percent / 100);
	}

	public virtual void Main()
	{
	}
}
