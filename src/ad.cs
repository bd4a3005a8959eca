/*
 * Drives a menu scene that shows one aircraft model at a time, lets the player step through
 * unlocked ones in the main menu or through the whole list in the store, and buys locked ones with
 * saved currency. Ownership flags and balances live in PlayerPrefs, keyed by each aircraft
 * object's name, while LockedArray mirrors the locked indices 0-3 for quick lookups. Button
 * presses arrive as static flags on RaycastCamera, and the handlers reset each flag they act on.
 * OnGUI picks the main menu, exit dialog or store from RaycastCamera.showMainMenu and showExit.
 * The shared count index chooses the visible model and the aircraft the main menu writes to
 * AppLevelData.PlayerHelicopter.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ad : MonoBehaviour {
	/// <summary>
	/// Screen size cached once in Start; every rect in this class scales from these, so a later
	/// resolution change is not picked up.
	/// </summary>
	private int w;
	private int h;
	/// <summary>
	/// Built in Start with positions outside the visible area (x at -1.3w, 1.3w or -0.25w, or y at
	/// 1.25h); this class never draws them.
	/// </summary>
	private LTRect PlayBtnRect;
	private LTRect StoreBtnRect;
	private LTRect ShareBtnRect;
	private LTRect MoreBtnRect;
	private LTRect SoundBtnRect;
	public GUIStyle TextStyle;
	public GameObject NextGUIStyle;
	public GameObject PrevGUIStyle;

	public AudioClip ClickSound;

	private bool showMainMenu;
	private bool showExit;
	private float Timer;
	private float Timer_Delay = 1;
	private AppLevelData AppLDATA;
	private bool animated;
	private bool SoundOn = true;
	public GUIStyle BackBtnGUIStyle, TextGUIStyle;
	private Texture2D MissilesTex, RocketsTex, GunTex, DropBombsTex, BigMissileTex;
	public Texture2D DetailsBgTex;
	/// <summary>
	/// One row per aircraft index 0-4, filled by HelicoterDetails; columns hold the name, a
	/// description and two blocks of newline-separated stat lines.
	/// </summary>
	public string[,] HelicopterDesc = new string[5, 4];

	private Rect DialogBoxRect;
	private Texture2D DialogBgTex;
	private Texture2D ExitTex;
	public GUIStyle QuitStyle, TryMeStyle;

	/// <summary>
	/// Index of the shown aircraft, shared by MainMenu, StoreUI and Update; the store's Back button
	/// resets it to 0.
	/// </summary>
	private int count;
	public GameObject[] Arr_Helicopters;
	/// <summary>
	/// Boxed int indices from 0-3 whose saved flag is 0; purchases remove entries so islocked and
	/// the main menu's Next bound change at once.
	/// </summary>
	public ArrayList LockedArray;
	public GameObject LockedTex;
	public GUIStyle ClickToUnLockedTex;
	private bool isShow;

	public virtual void Start() {
		// Keeps the device screen from dimming while the menu is idle.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		NextGUIStyle.active = false;
		PrevGUIStyle.active = false;
		w = Screen.width;
		h = Screen.height;

		AppLDATA = AppLevelData.GetInstance();

		LockedArray = new ArrayList();

		RaycastCamera.showMainMenu = true;
		showExit = false;
		count = 0;
		TextStyle.fontSize = AppLevelData.GetFontSize(51);

		// GetInt returns 0 for a missing key, so this block runs on first launch only: it seeds
		// one owned key, four locked ones and zero balances, and setting FirstStart to 1 stops it
		// from running again.
		if (PlayerPrefs.GetInt("FirstStart") == 0)
		{
			PlayerPrefs.SetInt("Gunship", 1);
			PlayerPrefs.SetInt("BlackHawk", 0);
			PlayerPrefs.SetInt("Mi24", 0);
			PlayerPrefs.SetInt("Tiger", 0);
			PlayerPrefs.SetInt("F16", 0);

			PlayerPrefs.SetInt("FirstStart", 1);
			PlayerPrefs.SetInt("TotalDoller", 0);
			PlayerPrefs.SetInt("TotalCoins", 0);
			PlayerPrefs.Save();
		}

		// Set Locked Vehicles in Array
		for (int i = 0; i < 4; i++)
		{
			// Each object's name is its PlayerPrefs key, so names must match the keys seeded
			// above; Arr_Helicopters needs at least four entries or this indexing throws.
			if (PlayerPrefs.GetInt(Arr_Helicopters[i].name) == 0)
				LockedArray.Add(i);
		}

		// With count at 0, only the first model stays active.
		for (int k = 0; k < Arr_Helicopters.Length; k++)
		{
			if (k != count)
				Arr_Helicopters[k].SetActive(false);
		}

		AppLevelData.PlayerHelicopter = Arr_Helicopters[count].name;

		PositionsAndTextureLoaded();

		// Airplane Stats
		HelicoterDetails();

		// Lean Tween
		StoreBtnRect = new LTRect(w * -1.3f, h * 0.78f, w * 0.28f, h * 0.2f);
		PlayBtnRect = new LTRect(w * 1.3f, h * 0.78f, w * 0.28f, h * 0.2f);
		ShareBtnRect = new LTRect(w * 0.3f, h * 1.25f, w * 0.195f, h * 0.15f);
		MoreBtnRect = new LTRect(w * 0.5f, h * 1.25f, w * 0.195f, h * 0.15f);
		SoundBtnRect = new LTRect(w * -0.25f, h * 0.02f, w * 0.1f, h * 0.1f);
	}

	/// <summary>
	/// Reactivates the current model every frame; the store's Prev and Next only deactivate the
	/// others, so this is what makes the newly chosen model visible.
	/// </summary>
	public virtual void Update() {

		Arr_Helicopters[count].SetActive(true);

		if (Input.GetKeyDown(KeyCode.Escape)) {
			RaycastCamera.showMainMenu = false; //Back Button Clicked
			showExit = true;
		}

		// The arrow objects appear once fewer than three of indices 0-3 are locked, and nothing
		// here hides them again.
		if (LockedArray.Count < 3)
		{
			NextGUIStyle.active = true;
			PrevGUIStyle.active = true;
		}

	}

	public virtual void OnGUI() {

		// Escape sets showMainMenu false and showExit true, which selects the exit dialog;
		// showMainMenu false with showExit false selects the store.
		if (RaycastCamera.showMainMenu) {
			MainMenu();
		} else if (!RaycastCamera.showMainMenu && showExit) {
			ExitDialog();
		} else {
			StoreUI();
		}

	}

	public virtual void MainMenu() {

		GUI.Label(new Rect(w * 0.82f, h * 0.15f, w * 0.2f, h * 0.2f), "Total Dollers $" + PlayerPrefs.GetInt("TotalDoller"), TextStyle);
		GUI.Label(new Rect(w * 0.82f, h * 0.17f, w * 0.2f, h * 0.2f), "Total Coins: " + PlayerPrefs.GetInt("TotalCoins"), TextStyle);
		GUI.Label(new Rect(w * 0.32f, h * 0.15f, w * 0.2f, h * 0.2f), "Total Dollers $" + PlayerPrefs.GetInt("TotalDoller"), TextStyle);
		GUI.Label(new Rect(w * 0.32f, h * 0.17f, w * 0.2f, h * 0.2f), "Total Coins: " + PlayerPrefs.GetInt("TotalCoins"), TextStyle);

		// Because count is nonzero here, the decrement branch always runs. The loop then walks
		// down past locked indices and wraps from 0 to 3.
		if (count != 0 && RaycastCamera.prevBtnStore == true)
		{
			RaycastCamera.prevBtnStore = false;
			if (count > 0)
			{
				count--;
			}
			else
				count = Arr_Helicopters.Length;

			while (islocked(count))
			{
				if (count > 0)
					count--;
				else
					count = 3;
			}

			for (int i = 0; i < Arr_Helicopters.Length; i++)
			{
				if (i != count)
					Arr_Helicopters[i].SetActive(false);
				else
					Arr_Helicopters[i].SetActive(true);
			}

			AppLevelData.PlayerHelicopter = Arr_Helicopters[count].name;

		}
		// The bound shrinks as more indices are locked. With five models and LockedArray {2,3},
		// the bound is 2. From 0, Next goes to 1. From 1, it tries 2 and 3, finds both locked and
		// wraps to 0.
		if (count != Arr_Helicopters.Length - LockedArray.Count - 1 && RaycastCamera.nextBtnStore)
		{
			RaycastCamera.nextBtnStore = false;
			if (count < 3)
			{
				count++;

			}
			else
				count = 0;

			while (islocked(count))
			{
				if (count < 3)
					count++;
				else
					count = 0;
			}

			for (int j = 0; j < Arr_Helicopters.Length; j++)
			{
				if (j != count)
					Arr_Helicopters[j].SetActive(false);
				else
					Arr_Helicopters[j].SetActive(true);
			}
			AppLevelData.PlayerHelicopter = Arr_Helicopters[count].name;
		}

	}

	public virtual void StoreUI() {
		// Indices 1-2 are priced in dollars and 3-4 in coins, so the label shows the balance that
		// applies; index 0 shows none.
		if (count == 1 || count == 2)
		{
			GUI.Label(new Rect(w * 0.82f, h * 0.15f, w * 0.2f, h * 0.2f), "Total Dollers $" + PlayerPrefs.GetInt("TotalDoller"), TextStyle);
			GUI.Label(new Rect(w * 0.32f, h * 0.15f, w * 0.2f, h * 0.2f), "Total Dollers $" + PlayerPrefs.GetInt("TotalDoller"), TextStyle);
		}
		else if (count == 3 || count == 4)
		{
			GUI.Label(new Rect(w * 0.82f, h * 0.15f, w * 0.2f, h * 0.2f), "Total Coins: " + PlayerPrefs.GetInt("TotalCoins"), TextStyle);
			GUI.Label(new Rect(w * 0.32f, h * 0.15f, w * 0.2f, h * 0.2f), "Total Coins: " + PlayerPrefs.GetInt("TotalCoins"), TextStyle);
		}

		// Back hides the current model and resets count to 0, so the main menu resumes at the
		// first aircraft, which Update reactivates.
		if (RaycastCamera.backBtn)
		{
			RaycastCamera.backBtn = false;
			RaycastCamera.showMainMenu = true;
			Arr_Helicopters[count].SetActive(false);
			count = 0;

		}
		// The panel height is one eighth of half the screen width, and the panel sits two heights
		// above the bottom. At 1280x720 that gives 640x80 at y 560, with a twin drawn at x 640.
		Rect detailsRect = new Rect(0, h - w * 0.5f * 0.125f * 2, w * 0.5f, w * 0.5f * 0.125f);

		GUI.DrawTexture(new Rect(w * 0.5f, h - w * 0.5f * 0.125f * 2, detailsRect.width, detailsRect.height), DetailsBgTex);

		GUI.BeginGroup(detailsRect);
		GUI.DrawTexture(new Rect(0, 0, detailsRect.width, detailsRect.height), DetailsBgTex);
		// Locked entries get the smaller font size; the group draws only the background.
		if (PlayerPrefs.GetInt("BlackHawk") == 0 && count == 1)
			TextGUIStyle.fontSize = AppLevelData.GetFontSize(34);
		else if (PlayerPrefs.GetInt("Mi24") == 0 && count == 2)
			TextGUIStyle.fontSize = AppLevelData.GetFontSize(34);
		else if (PlayerPrefs.GetInt("Tiger") == 0 && count == 3)
			TextGUIStyle.fontSize = AppLevelData.GetFontSize(34);
		else if (PlayerPrefs.GetInt("F16") == 0 && count == 4)
			TextGUIStyle.fontSize = AppLevelData.GetFontSize(34);

		GUI.EndGroup();

		LockedTex.active = false;
		// Each locked branch shows LockedTex, compares the price with the balance, deducts it and
		// saves. Dollar prices (500, 1000) need a balance above the price; coin prices (500, 1000)
		// need at least the price.
		if (PlayerPrefs.GetInt("BlackHawk") == 0 && count == 1)
		{
			LockedTex.active = true;
			// For example, a balance of 600 leaves 100 after this purchase.
			if (PlayerPrefs.GetInt("TotalDoller") > 500 && RaycastCamera.buyBtn)
			{
				PlayerPrefs.SetInt("TotalDoller", PlayerPrefs.GetInt("TotalDoller") - 500);
				PlayerPrefs.SetInt("BlackHawk", 1);
				PlayerPrefs.Save();
				// Removing the index keeps LockedArray in step with the saved flag so islocked and
				// the Next bound see the unlock at once.
				LockedArray.RemoveAt(LockedArray.IndexOf(count));

			}

			RaycastCamera.buyBtn = false;

		}
		else if (PlayerPrefs.GetInt("Mi24") == 0 && count == 2)
		{
			LockedTex.active = true;
			if (PlayerPrefs.GetInt("TotalDoller") > 1000 && RaycastCamera.buyBtn)
			{
				PlayerPrefs.SetInt("TotalDoller", PlayerPrefs.GetInt("TotalDoller") - 1000);
				PlayerPrefs.SetInt("Mi24", 1);
				PlayerPrefs.Save();

				LockedArray.RemoveAt(LockedArray.IndexOf(count));

			}
			RaycastCamera.buyBtn = false;
		}
		else if (PlayerPrefs.GetInt("Tiger") == 0 && count == 3)
		{
			LockedTex.active = true;
			// Coin-priced entries also draw an unlock button at the top right that sets isShow.
			if (GUI.Button(new Rect(Screen.width * 0.83f, Screen.height * 0.13f, Screen.width * 0.15f, Screen.height * 0.15f), "", ClickToUnLockedTex))
			{
				isShow = true;
			}
			if (PlayerPrefs.GetInt("TotalCoins") >= 500 && RaycastCamera.buyBtn)
			{
				PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 500);
				PlayerPrefs.SetInt("Tiger", 1);
				PlayerPrefs.Save();
				LockedArray.RemoveAt(LockedArray.IndexOf(count));
			}
			RaycastCamera.buyBtn = false;
		}
		else if (PlayerPrefs.GetInt("F16") == 0 && count == 4)
		{
			LockedTex.active = true;
			if (GUI.Button(new Rect(Screen.width * 0.83f, Screen.height * 0.13f, Screen.width * 0.15f, Screen.height * 0.15f), "", ClickToUnLockedTex))
			{
				isShow = true;
			}
			if (PlayerPrefs.GetInt("TotalCoins") >= 1000 && RaycastCamera.buyBtn)
			{
				PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 1000);
				PlayerPrefs.SetInt("F16", 1);
				PlayerPrefs.Save();
				// Index 4 is never in LockedArray (Start scans 0-3), so Remove, which skips a missing entry.
				LockedArray.Remove(count);
			}
			RaycastCamera.buyBtn = false;

		}
		// A press while an owned aircraft is shown is spent too, or it would buy the next one.
		RaycastCamera.buyBtn = false;

		// Unlike the main menu, the store steps one index without skipping locked ones, so they
		// can be bought. The panel texture is loaded by 1-based number: count 2 loads
		// MainMenu/Images/3.
		if (count != 0 && RaycastCamera.prevBtnStore == true)
		{
			RaycastCamera.prevBtnStore = false;
			if (count > 0)
			{
				count--;
				DetailsBgTex = (Texture2D)Resources.Load("MainMenu/Images/" + (count + 1));
			}
			for (int i = 0; i < Arr_Helicopters.Length; i++)
			{
				if (i != count)
					Arr_Helicopters[i].SetActive(false);
			}
		}
		// Next stops at the last index instead of wrapping.
		if (count != Arr_Helicopters.Length - 1 && RaycastCamera.nextBtnStore)
		{
			RaycastCamera.nextBtnStore = false;
			if (count < 4)
			{
				count++;
				DetailsBgTex = (Texture2D)Resources.Load("MainMenu/Images/" + (count + 1));

			}

			for (int j = 0; j < Arr_Helicopters.Length; j++)
			{
				if (j != count)
					Arr_Helicopters[j].SetActive(false);

			}
		}

	}

	/// <summary>
	/// DialogBoxRect covers the whole screen, so the button rects are fractions of the screen size;
	/// the second button opens a store page and returns to the main menu.
	/// </summary>
	public virtual void ExitDialog() {
		GUI.DrawTexture(new Rect(0, 0, w, h), DialogBgTex);

		GUI.BeginGroup(DialogBoxRect);
		GUI.DrawTexture(new Rect(0, 0, DialogBoxRect.width, DialogBoxRect.height), ExitTex);
		if (GUI.Button(new Rect(DialogBoxRect.width * 0.24f, DialogBoxRect.height * 0.83f, DialogBoxRect.width * 0.2f, DialogBoxRect.height * 0.15f), "", QuitStyle))
		{
			Application.Quit();

		}
		if (GUI.Button(new Rect(DialogBoxRect.width * 0.56f, DialogBoxRect.height * 0.83f, DialogBoxRect.width * 0.2f, DialogBoxRect.height * 0.15f), "", TryMeStyle))
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.jalvolix.archery.fight.master");
			RaycastCamera.showMainMenu = true;
			showExit = false;
		}
		GUI.EndGroup();
	}

	/// <summary>
	/// Must run after w and h are set, because DialogBoxRect uses them; Start calls it before any
	/// OnGUI pass.
	/// </summary>
	public virtual void PositionsAndTextureLoaded() {

		ClickToUnLockedTex.normal.background = (Texture2D)Resources.Load("StoreMenu/UnlockAd");
		ClickToUnLockedTex.hover.background = (Texture2D)Resources.Load("StoreMenu/UnlockAd_h");

		DialogBoxRect = new Rect(0, 0, w, h);

		// Dialog
		DialogBgTex = (Texture2D)Resources.Load("GamePlay/dialog_bg");
		ExitTex = (Texture2D)Resources.Load("MainMenu/Exit_title");
		QuitStyle.normal.background = (Texture2D)Resources.Load("MainMenu/Quit");
		QuitStyle.hover.background = (Texture2D)Resources.Load("MainMenu/Quit_h");
		QuitStyle.active.background = (Texture2D)Resources.Load("MainMenu/Quit_h");
		TryMeStyle.normal.background = (Texture2D)Resources.Load("MainMenu/tryme");
		TryMeStyle.hover.background = (Texture2D)Resources.Load("MainMenu/tryme_h");
		TryMeStyle.active.background = (Texture2D)Resources.Load("MainMenu/tryme_h");

	}

	/// <summary>
	/// Fills the static description table; this class writes it but never reads it.
	/// </summary>
	public virtual void HelicoterDetails() {

		HelicopterDesc[0, 0] = "Apache";
		HelicopterDesc[0, 1] = "Apache is a four-blade, twin-engine attack helicopter with \ntailwheel-type landing gear arrangement.";
		HelicopterDesc[0, 2] = "293 km/h \n2220 km \n4,218 kg";
		HelicopterDesc[0, 3] = "18 \nTurboshaft";

		HelicopterDesc[1, 0] = "Black Hawk";
		HelicopterDesc[1, 1] = "The Sikorsky UH-60 Black Hawk is a four-bladed,twin-engine, \nmedium-lift utility helicopter.";
		HelicopterDesc[1, 2] = "294 km/h \n2,220 km \n4,819 kg";
		HelicopterDesc[1, 3] = "19.76 m\nT700";

		HelicopterDesc[2, 0] = "Mi-24";
		HelicopterDesc[2, 1] = "The Mi-24 is a large helicopter gunship, attack helicopter and \nlow-capacity troop transport.";
		HelicopterDesc[2, 2] = "332 km/h \n450 km \n8,500 kg";
		HelicopterDesc[2, 3] = "17\nLHTEC T800";

		HelicopterDesc[3, 0] = "Tiger";
		HelicopterDesc[3, 1] = "The Eurocopter Tiger is four-bladed, twin-engined attack helicopter \nwhich first entered service in 2003. In Germany it's known as Tiger.";
		HelicopterDesc[3, 2] = "290 km/h \n800 km \n3060 kg";
		HelicopterDesc[3, 3] = "16 m \nMTR-390";

		HelicopterDesc[4, 0] = "F-16";
		HelicopterDesc[4, 1] = "F-16 Fighting Falcon is a single-engine multirole fighter aircraft \noriginally developed by General Dynamics.";
		HelicopterDesc[4, 2] = "2175 km/h \n4220 km \n8570 kg";
		HelicopterDesc[4, 3] = "15 m \nF110-GE-100";

	}

	/// <summary>
	/// ArrayList.Contains uses Equals, so a boxed int matches by value.
	/// </summary>
	public virtual bool islocked(int index) {
		return LockedArray.Contains(index);
	}
}
