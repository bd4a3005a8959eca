using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's commands in this process, from a fresh PlayerPrefs file and with the game's
/// statics as a new process has them.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected const string ShootBoth = "look Marine_Troop_rifle\nclick 10 10\nwait 1\nlook Marine_Troop_RocketGun\nclick 10 10\nwait 1\n";
	protected readonly string PrefsFile = Path.GetTempFileName();

	protected GameTest()
	{
		AppLevelData.PlayerHelicopter = "Gunship";
		RaycastCamera.nextBtnStore = RaycastCamera.prevBtnStore = RaycastCamera.buyBtn = RaycastCamera.backBtn = false;
		Helicopter_Script.moveForward = false;
	}

	public void Dispose() => File.Delete(PrefsFile);

	protected void Prefs(string lines) => File.WriteAllText(PrefsFile, lines.Replace(' ', '\n'));

	protected int Pref(string key) => PlayerPrefs.GetInt(key);

	protected string Run(int scene, string commands)
	{
		var output = new StringWriter();
		Program.Run(new StringReader(commands), output, scene, PrefsFile);
		return output.ToString();
	}

	/// <summary>The text after the echo of command <paramref name="command"/>.</summary>
	protected static string After(string output, string command) => output.Substring(output.IndexOf("> " + command + "\n", StringComparison.Ordinal));

	/// <summary>The text before the echo of command <paramref name="command"/>.</summary>
	protected static string Before(string output, string command) => output.Substring(0, output.IndexOf("> " + command + "\n", StringComparison.Ordinal));
}
