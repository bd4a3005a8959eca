/*
 * Builds every scene in code. Register fixes the build indexes: 0 MainMenu, 1 to 11 Mission1 to
 * Mission11, which share one builder, then 12 SelectionMenu, 13 SelectionMenu8 and 14
 * VirtualSkyAds. Each builder places objects with world coordinates and fills the scripts' public
 * fields before Engine.Load sends any message, as the serializer would.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The build list. Unity's scenes are not here, so each is made in code with the objects that the
/// scripts use and a player needs, and the inspector values set as Unity's serializer would.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The order gives each aircraft's index in the menu's Arr_Helicopters; Mission also makes one
	/// child of the Player per name.
	/// </summary>
	static readonly string[] Aircraft = { "Gunship", "BlackHawk", "Mi24", "Tiger", "F16" };

	public static void Register()
	{
		// Cleared first, so that calling Register again does not shift the indexes.
		Engine.Scenes.Clear();
		Engine.Scenes.Add(("MainMenu", MainMenu));
		for (int i = 1; i <= 11; i++)
			Engine.Scenes.Add(("Mission" + i, Mission));
		Engine.Scenes.Add(("SelectionMenu", SelectionMenu));
		Engine.Scenes.Add(("SelectionMenu8", SelectionMenu8));
		Engine.Scenes.Add(("VirtualSkyAds", VirtualSkyAds));
	}

	static GameObject Make(string name, float x, float y, float z, GameObject parent = null)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		if (parent)
			g.transform.parent = parent.transform;
		return g;
	}

	static GameObject Box(string name, float x, float y, float z, float size, GameObject parent = null)
	{
		var g = Make(name, x, y, z, parent);
		g.AddComponent<BoxCollider>().size = new Vector3(size, size, size);
		return g;
	}

	static Texture2D Art(string path) => (Texture2D)Resources.Load(path);

	/// <summary>The gaze camera looks along +z; the buttons stand 8 units ahead of it.</summary>
	static void MainMenu()
	{
		// Gaze only reaches 10 units. The host aims with "look Play": (2, -3, 8) is about 8.8
		// units from the camera, so the ray hits that box.
		Make("Main Camera", 0, 0, 0).AddComponent<Camera>().gameObject.AddComponent<RaycastCamera>();
		Make("PluginTest", 0, 0, 0).AddComponent<PluginTest>();
		var menu = Make("Menu", 0, 0, 0).AddComponent<ad>();
		menu.Arr_Helicopters = Aircraft.Select(n => Make(n, 0, 0, 8)).ToArray();
		menu.NextGUIStyle = Make("NextArrow", 3, 0, 8);
		menu.PrevGUIStyle = Make("PrevArrow", -3, 0, 8);
		menu.LockedTex = Make("LockedTex", 0, 1, 8);
		menu.DetailsBgTex = Art("MainMenu/Images/1");
		// Boxes named as RaycastCamera's buttons; it matches the collider's name, and the aircraft
		// and arrow objects have no collider to block it.
		Box("Play", 2, -3, 8, 1.5f);
		Box("Store", -2, -3, 8, 1.5f);
		Box("Next", 4, 0, 8, 1.5f);
		Box("Prev", -4, 0, 8, 1.5f);
		Box("Buy", 0, -5, 7, 1.5f);
		Box("Back", 0, 4, 7, 1.5f);
	}

	/// <summary>
	/// The Player flies at +z over the ground with its game camera; the troops wait ahead; the
	/// UI camera and the result boards are hidden until the result.
	/// </summary>
	static void Mission()
	{
		var player = Make("Player", 0, 20, 0);
		player.tag = "Player";
		var flight = player.AddComponent<Helicopter_Script>();
		var weapon = player.AddComponent<Helicopter_Weapon_Script>();
		player.AddComponent<HelicopterControlScript>();
		foreach (var name in Aircraft)
			Make(name, 0, 20, 0, player).AddComponent<F16_Store_Script>();
		// From (0, 22, -6), pitched 15 degrees down, the centre ray reaches the ground's top about
		// 82 units ahead, near z 76, short of the troops.
		var gameCamera = Make("GameCamera", 0, 22, -6, player);
		gameCamera.transform.rotation = Quaternion.Euler(15, 0, 0);
		weapon.GameCamera = gameCamera.AddComponent<Camera>();
		weapon.Muzzle = Make("Muzzle", 0, 19, 3, player).transform;
		var shell = new GameObject("Shell");
		shell.AddComponent<Rigidbody>();
		shell.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
		shell.AddComponent<BulletProjectile>();
		// Taken out of the scene's objects before any message is sent, so the shell never runs
		// itself; each Instantiate copies it.
		weapon.ShellPrefab = Engine.Prefab(shell);

		// The box is 2 high, centred at y -1, so its top is y 0.
		Make("Ground", 0, -1, 0).AddComponent<BoxCollider>().size = new Vector3(4000, 2, 4000);
		// The Player starts about 82 and 90 units from these troops, inside the default Range of
		// 150. With one shot a second each, 16 damage a volley leaves 4 health after 6 volleys,
		// and the 7th brings it to 0.
		Troop("Marine_Troop_rifle", -6, 80, 4);
		Troop("Marine_Troop_RocketGun", 6, 90, 12);

		var ui = Make("UICamera", 0, 500, 0);
		ui.SetActive(false);
		ui.AddComponent<Camera>();
		ui.AddComponent<RaycastGameCamera>();
		for (int eye = 0; eye < 2; eye++)
		{
			var pointer = Make(eye == 0 ? "LeftEye" : "RightEye", 0, 500, 0, ui).AddComponent<PointerPosition>();
			pointer.cameraNo = eye;
			pointer.CrosshairImg = Art("GamePlay/Crosshair");
		}
		// The boards stand in the world, so the UI camera can turn from one button to another.
		var complete = Make("CompleteBoard", 0, 500, 6);
		Box("Replay", -2, 498, 6, 1.5f, complete);
		Box("Next", 0, 498, 6, 1.5f, complete);
		Box("Home", 2, 498, 6, 1.5f, complete);
		var failed = Make("FailedBoard", 0, 500, 6);
		Box("Replay", -1, 498, 6, 1.5f, failed);
		Box("Home", 1, 498, 6, 1.5f, failed);

		var hud = Make("GamePlayGUI", 0, 0, 0);
		hud.AddComponent<AudioSource>();
		var gui = hud.AddComponent<GamePlayGUI>();
		gui.HelicopterScript = flight;
		gui.HelicopterWeaponScript = weapon;
		gui.gameCamera = gameCamera;
		gui.UiCamera = ui;
		gui.completeGameObject = complete;
		gui.failedGameObject = failed;
	}

	/// <summary>
	/// At y 1 a 2-unit box stands on the ground's top. FreezeAll keeps physics from moving it, and
	/// the Enemy tag puts it in the weapon's target list.
	/// </summary>
	static void Troop(string name, float x, float z, int damage)
	{
		var troop = Box(name, x, 1, z, 2);
		troop.tag = "Enemy";
		troop.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		troop.AddComponent<SoldiersScript>().Damage = damage;
	}

	static void SelectionMenu()
	{
		var menu = Make("SelectionMenu", 0, 0, 0).AddComponent<SelectionMenuScript>();
		menu.BackgroundGUITex = menu.gameObject.AddComponent<GUITexture>();
		menu.LevelTexArr = Enumerable.Range(1, 12).Select(i => Art("SelectionMenu/Level" + i)).ToArray();
		// Twelve normal and twelve "_h" textures; the eight-level menu below is given no hover
		// set.
		menu.LevelHoverTexArr = Enumerable.Range(1, 12).Select(i => Art("SelectionMenu/Level" + i + "_h")).ToArray();
	}

	static void SelectionMenu8()
	{
		var menu = Make("SelectionMenu8", 0, 0, 0).AddComponent<SelectionMenuScript1>();
		menu.BackgroundGUITex = menu.gameObject.AddComponent<GUITexture>();
		menu.LevelTexArr = Enumerable.Range(1, 8).Select(i => Art("SelectionMenu/Level" + i)).ToArray();
	}

	static void VirtualSkyAds()
	{
		var ads = Make("Ads", 0, 0, 0);
		var listener = ads.AddComponent<AirpushSDK.AdListenerManager>();
		var caller = ads.AddComponent<CallAdManager>();
		var demo = ads.AddComponent<Demo>();
		demo.m_AdListener = listener;
		// The field is not public, so it is set by reflection; if it does not exist, GetField
		// gives null and SetValue throws while the scene builds.
		typeof(Demo).GetField("m_AdCallManager", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(demo, caller);
		ads.AddComponent<AdCallScript>().adManager = caller;
	}
}
