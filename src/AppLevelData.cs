using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Data shared by the menus and the missions: the chosen aircraft, each aircraft's rank and font
/// sizes scaled to the screen. One instance is shared; it is no component, so no scene holds it.
/// </summary>
[Serializable]
public class AppLevelData
{

	/// <summary>
	/// Name of the chosen aircraft; it must equal the name of its GameObject.
	/// </summary>
	[NonSerialized]
	public static string PlayerHelicopter = "Gunship";
	/// <summary>
	/// Rank 1 to 5 by aircraft name, the names being the PlayerPrefs keys of ownership.
	/// </summary>
	[NonSerialized]
	public static Hashtable HelicoptersRank = new Hashtable { { "Gunship", 1 }, { "BlackHawk", 2 }, { "Mi24", 3 }, { "Tiger", 4 }, { "F16", 5 } };
	/// <summary>
	/// Its own PlayerPrefs key, not "Mi24"; 0 means the MI24 is unlocked.
	/// </summary>
	public const string MI24_LOCKED_KEY = "Mi24Locked";
	[NonSerialized]
	private static AppLevelData instance;

	public static AppLevelData GetInstance()
	{
		if (instance == null)
		{
			instance = new AppLevelData();
		}
		return instance;
	}

	/// <summary>
	/// Sizes are given for a 1920-pixel-wide screen: 51 stays 51 at 1920 and becomes 34 at 1280.
	/// </summary>
	public static int GetFontSize(int size)
	{
		return (int)(size * Screen.width / 1920f);
	}
}
