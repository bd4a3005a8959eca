/*
 * Runs a gameplay scene's mission flow: it detects success or failure, saves progress and switches
 * to the result screens. Start resets the static state, shows the game camera and loads the button
 * skins. On each GUI pass, OnGUI checks whether all targets are gone or health is zero, then mutes
 * audio in every state but PLAY, where GamePlayButtons handles a finished mission. Either outcome
 * swaps to the UI camera, shows a result object and schedules VirtualSkyAds five seconds later.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class GamePlayGUI : MonoBehaviour
{

	public Helicopter_Script HelicopterScript;
	public Helicopter_Weapon_Script HelicopterWeaponScript;
	private float w;
	private float h;
	private Rect MissileBtnRect;
	private Rect DropBombBtnRect;
	public GUIStyle ForwardBtnStyle;
	public GUIStyle BackwardBtnStyle;
	public GUIStyle GunBtnStyle;
	public GUIStyle MissileBtnStyle;
	public GUIStyle RocketsBtnStyle;
	public GUIStyle DropBombsBtnStyle;
	public AudioClip TargetLockedClip;
	public GUIStyle PauseBtnStyle;
	private Rect DialogBoxRect;
	private Texture2D DialogBgTex;
	private Texture2D AccomplishedTex;
	private Texture2D FailedTex;
	private Texture2D PausedTex;
	public GUIStyle RestartBtnStyle;
	public GUIStyle MenuBtnStyle;
	public GUIStyle ResumeBtnStyle;
	public GUIStyle NextBtnStyle;
	private Texture2D MissionCompleteTex;
	private Texture2D TapToFinishTex;
	public GUIStyle TransparentStyle;
	/// <summary>
	/// Set by OnGUI once no target objects remain; it stays set for the rest of the scene and
	/// starts the timers in Update.
	/// </summary>
	private bool MissionCompleted;
	private float MissionCmpltTimer;
	private float TapTimer;
	private float TapTimerDelay;
	private int HelicopterRank;
	/// <summary>
	/// Static, so it outlives a scene reload; Start clears it, and the failure branch in OnGUI uses
	/// it so its camera swap and scheduling happen once.
	/// </summary>
	[NonSerialized]
	public static bool ShowAd;
	public GameObject gameCamera;
	public GameObject UiCamera;
	public GameObject failedGameObject;
	public GameObject completeGameObject;
	private bool oneTime;
	/// <summary>
	/// Static state shared by every instance and kept across scene loads, which is why Start forces
	/// it back to PLAY.
	/// </summary>
	[NonSerialized]
	public static GameStates gameState = GameStates.PLAY;

	public GamePlayGUI()
	{
		TapTimerDelay = 0.4f;
	}

	public virtual void Start()
	{
		// Keeps the screen from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		oneTime = false;
		gameCamera.active = true;
		UiCamera.active = false;
		failedGameObject.active = false;
		completeGameObject.active = false;
		AdsManager.SharedObject().HideBanner();
		w = Screen.width;
		h = Screen.height;
		// timeScale is global and outlives scene loads, so it is put back to normal speed on
		// entry.
		Time.timeScale = 1;
		gameState = GameStates.PLAY;
		ShowAd = false;
		HelicopterRank = RuntimeServices.UnboxInt32(AppLevelData.HelicoptersRank[AppLevelData.PlayerHelicopter]);
		// These rects mix screen width and height: x is a share of the width, y sits 0.19 of the
		// width above the bottom edge, and each side is 15% of the height. On 1280x720 this gives
		// x 1017.6, y 476.8 and side 108; DropBombBtnRect gives x 1139.2, y 438.4.
		MissileBtnRect = new Rect(w * 0.795f, h - w * 0.19f, h * 0.15f, h * 0.15f);
		DropBombBtnRect = new Rect(w * 0.89f, h - w * 0.22f, h * 0.15f, h * 0.15f);
		// Each skin shows the Off texture at rest and the On texture on hover and press;
		// Resources.Load returns null for a missing path, which leaves that state without a
		// background.
		ForwardBtnStyle.normal.background = (Texture2D) Resources.Load("GamePlay/Forward_Off");
		ForwardBtnStyle.hover.background = (Texture2D) Resources.Load("GamePlay/Forward_On");
		ForwardBtnStyle.active.background = (Texture2D) Resources.Load("GamePlay/Forward_On");
		BackwardBtnStyle.normal.background = (Texture2D) Resources.Load("GamePlay/Backward_Off");
		BackwardBtnStyle.hover.background = (Texture2D) Resources.Load("GamePlay/Backward_On");
		BackwardBtnStyle.active.background = (Texture2D) Resources.Load("GamePlay/Backward_On");
		GunBtnStyle.normal.background = (Texture2D) Resources.Load("GamePlay/MachineGun_Off");
		GunBtnStyle.hover.background = (Texture2D) Resources.Load("GamePlay/MachineGun_On");
		GunBtnStyle.active.background = (Texture2D) Resources.Load("GamePlay/MachineGun_On");
		RocketsBtnStyle.normal.background = (Texture2D) Resources.Load("GamePlay/Rockets_Off");
		RocketsBtnStyle.hover.background = (Texture2D) Resources.Load("GamePlay/Rockets_On");
		RocketsBtnStyle.active.background = (Texture2D) Resources.Load("GamePlay/Rockets_On");
		DropBombsBtnStyle.normal.background = (Texture2D) Resources.Load("GamePlay/DropBombs_Off");
		DropBombsBtnStyle.hover.background = (Texture2D) Resources.Load("GamePlay/DropBombs_On");
		DropBombsBtnStyle.active.background = (Texture2D) Resources.Load("GamePlay/DropBombs_On");
		MissileBtnStyle.normal.background = (Texture2D) Resources.Load("GamePlay/Missiles_Off");
		MissileBtnStyle.hover.background = (Texture2D) Resources.Load("GamePlay/Missiles_On");
		MissileBtnStyle.active.background = (Texture2D) Resources.Load("GamePlay/Missiles_On");
		PauseBtnStyle.normal.background = (Texture2D) Resources.Load("GamePlay/Pause_Off");
		PauseBtnStyle.hover.background = (Texture2D) Resources.Load("GamePlay/Pause_On");
		PauseBtnStyle.active.background = (Texture2D) Resources.Load("GamePlay/Pause_On");
		// Centred, with 15% side margins and 20% top and bottom margins: 192, 144, 896 by 432 on
		// 1280x720. All dialog content is placed relative to it.
		DialogBoxRect = new Rect(w * 0.15f, h * 0.2f, w * 0.7f, h * 0.6f);
		DialogBgTex = (Texture2D) Resources.Load("GamePlay/dialog_bg");
		AccomplishedTex = (Texture2D) Resources.Load("GamePlay/Accomplished_title");
		FailedTex = (Texture2D) Resources.Load("GamePlay/Failed_title");
		PausedTex = (Texture2D) Resources.Load("GamePlay/Pause_title");
		RestartBtnStyle.normal.background = (Texture2D) Resources.Load("GamePlay/restart_off");
		RestartBtnStyle.hover.background = (Texture2D) Resources.Load("GamePlay/restart_on");
		RestartBtnStyle.active.background = (Texture2D) Resources.Load("GamePlay/restart_on");
		MenuBtnStyle.normal.background = (Texture2D) Resources.Load("GamePlay/home_off");
		MenuBtnStyle.hover.background = (Texture2D) Resources.Load("GamePlay/home_on");
		MenuBtnStyle.active.background = (Texture2D) Resources.Load("GamePlay/home_on");
		ResumeBtnStyle.normal.background = (Texture2D) Resources.Load("GamePlay/resume_off");
		ResumeBtnStyle.hover.background = (Texture2D) Resources.Load("GamePlay/resume_on");
		ResumeBtnStyle.active.background = (Texture2D) Resources.Load("GamePlay/resume_on");
		NextBtnStyle.normal.background = (Texture2D) Resources.Load("GamePlay/Next_off");
		NextBtnStyle.hover.background = (Texture2D) Resources.Load("GamePlay/Next_on");
		NextBtnStyle.active.background = (Texture2D) Resources.Load("GamePlay/Next_on");
		MissionCompleteTex = (Texture2D) Resources.Load("GamePlay/MissionComplete");
		TapToFinishTex = (Texture2D) Resources.Load("GamePlay/TapToFinish");
		TransparentStyle.normal.background = (Texture2D) Resources.Load("GamePlay/Transparent");
		TransparentStyle.active.background = (Texture2D) Resources.Load("GamePlay/Transparent");
	}

	public virtual void Update()
	{
		// Both timers advance only after the mission is flagged complete, counting scaled seconds
		// from that point.
		if (MissionCompleted)
		{
			MissionCmpltTimer += Time.deltaTime;
			TapTimer += Time.deltaTime;
		}
	}

	public virtual void OnGUI()
	{
		// True only when TargetObjects.length is 0, since No_of_Targets cancels out. This runs on
		// every GUI pass, so the block repeats, but the progress write below is guarded.
		if (HelicopterWeaponScript.No_of_Targets == (HelicopterWeaponScript.No_of_Targets - HelicopterWeaponScript.TargetObjects.length))
		{
			// Progress only rises: the saved Level, which defaults to 1, becomes the scene index
			// plus one when it is lower. Example: clearing scene 3 with 2 stored saves 4, and
			// because the index is 3 it also writes 0 under AppLevelData.MI24_LOCKED_KEY.
			if (PlayerPrefs.GetInt("Level", 1) < (Application.loadedLevel + 1))
			{
				PlayerPrefs.SetInt("Level", (Application.loadedLevel + 1));
				if (Application.loadedLevel == 3)
				{
					PlayerPrefs.SetInt(AppLevelData.MI24_LOCKED_KEY, 0);
				}
				PlayerPrefs.Save();
			}
			MissionCompleted = true;
		}
		else if (Helicopter_Weapon_Script.HealthValue == 0)
		{
			// OnGUI runs repeatedly, so ShowAd makes the camera swap and the scheduled load happen
			// once, while gameState is set again on every pass.
			if (!ShowAd)
			{
				gameCamera.active = false;
				UiCamera.active = true;
				failedGameObject.active = true;
				ShowAd = true;
				Invoke("VirtualSkyAds", 5);
			}
			gameState = GameStates.FAILED;
		}
		// Every state except PLAY mutes this object's AudioSource; PLAY also restores timeScale to
		// 1 on each pass and hands off to GamePlayButtons.
		switch (gameState)
		{
			case GameStates.PLAY:
			{
				GetComponent<AudioSource>().mute = false;
				Time.timeScale = 1;
				GamePlayButtons();
				break;
			}
			case GameStates.PAUSED:
			{
				GetComponent<AudioSource>().mute = true;
				break;
			}
			case GameStates.FAILED:
			{
				GetComponent<AudioSource>().mute = true;
				break;
			}
			case GameStates.COMPLETED:
			{
				GetComponent<AudioSource>().mute = true;
				break;
			}
		}
	}

	public virtual void VirtualSkyAds()
	{
		// Both the failure and completion paths reach this through Invoke; it loads the scene at
		// build index 14.
		Application.LoadLevel(14);
	}

	public virtual void GamePlayButtons()
	{
		Helicopter_Script.moveForward = true;
		// MissionCompleted is set earlier in the same OnGUI pass. This code only runs in PLAY, and
		// the switch to COMPLETED, together with oneTime, stops the camera swap and Invoke from
		// repeating.
		if (MissionCompleted && !oneTime)
		{
			gameCamera.active = false;
			UiCamera.active = true;
			completeGameObject.active = true;
			gameState = GameStates.COMPLETED;
			oneTime = true;
			Invoke("VirtualSkyAds", 5);
		}
	}

	/// <summary>
	/// Draws a full-screen backdrop, then opens a group so the buttons are placed relative to
	/// DialogBoxRect. Each button is 20% of the box width wide and 10% of it tall: 179.2 by 89.6 at
	/// y 216 on an 896 by 432 box. Next loads the following build index, and Menu resets timeScale
	/// before it loads MainMenu.
	/// </summary>
	public virtual void AccomplishedDialog()
	{
		GUI.DrawTexture(new Rect(0, 0, w, h), DialogBgTex);
		GUI.BeginGroup(DialogBoxRect);
		GUI.DrawTexture(new Rect(0, DialogBoxRect.height * 0.15f, DialogBoxRect.width, DialogBoxRect.height * 0.7f), AccomplishedTex);
		if (GUI.Button(new Rect(DialogBoxRect.width * 0.13f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f, DialogBoxRect.width * 0.1f), string.Empty, NextBtnStyle))
		{
			Application.LoadLevel(Application.loadedLevel + 1);
		}
		if (GUI.Button(new Rect(DialogBoxRect.width * 0.41f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f, DialogBoxRect.width * 0.1f), string.Empty, RestartBtnStyle))
		{
			Application.LoadLevel(Application.loadedLevel);
		}
		if (GUI.Button(new Rect(DialogBoxRect.width * 0.68f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f, DialogBoxRect.width * 0.1f), string.Empty, MenuBtnStyle))
		{
			Time.timeScale = 1;
			Application.LoadLevel("MainMenu");
		}
		GUI.EndGroup();
	}

	/// <summary>
	/// Uses the same layout as AccomplishedDialog but has only Restart and Menu, placed at 25% and
	/// 53% of the box width.
	/// </summary>
	public virtual void FailedDialog()
	{
		GUI.DrawTexture(new Rect(0, 0, w, h), DialogBgTex);
		GUI.BeginGroup(DialogBoxRect);
		GUI.DrawTexture(new Rect(0, DialogBoxRect.height * 0.15f, DialogBoxRect.width, DialogBoxRect.height * 0.7f), FailedTex);
		if (GUI.Button(new Rect(DialogBoxRect.width * 0.25f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f, DialogBoxRect.width * 0.1f), string.Empty, RestartBtnStyle))
		{
			Application.LoadLevel(Application.loadedLevel);
		}
		if (GUI.Button(new Rect(DialogBoxRect.width * 0.53f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f, DialogBoxRect.width * 0.1f), string.Empty, MenuBtnStyle))
		{
			Time.timeScale = 1;
			Application.LoadLevel("MainMenu");
		}
		GUI.EndGroup();
	}

	/// <summary>
	/// Resume only sets gameState to PLAY; the next OnGUI pass then unmutes the audio and restores
	/// timeScale through the switch.
	/// </summary>
	public virtual void PausedDialog()
	{
		GUI.DrawTexture(new Rect(0, 0, w, h), DialogBgTex);
		GUI.BeginGroup(DialogBoxRect);
		GUI.DrawTexture(new Rect(0, DialogBoxRect.height * 0.15f, DialogBoxRect.width, DialogBoxRect.height * 0.7f), PausedTex);
		if (GUI.Button(new Rect(DialogBoxRect.width * 0.13f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f, DialogBoxRect.width * 0.1f), string.Empty, ResumeBtnStyle))
		{
			gameState = GameStates.PLAY;
		}
		if (GUI.Button(new Rect(DialogBoxRect.width * 0.41f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f, DialogBoxRect.width * 0.1f), string.Empty, RestartBtnStyle))
		{
			Application.LoadLevel(Application.loadedLevel);
		}
		if (GUI.Button(new Rect(DialogBoxRect.width * 0.68f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f, DialogBoxRect.width * 0.1f), string.Empty, MenuBtnStyle))
		{
			Time.timeScale = 1;
			Application.LoadLevel("MainMenu");
		}
		GUI.EndGroup();
	}

	public virtual void Main()
	{
	}
}
