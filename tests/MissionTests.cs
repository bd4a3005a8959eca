/*
 * Plays missions 1 to 11 through text commands. ShootBoth aims at each troop in turn and fires at
 * it, and an objects listing shows one line per live object, indented two spaces, with its
 * position. The tests check the crosshairs, the shell, the flight controls, the result boards, the
 * saved level and the move to the ad scene (14).
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
	static readonly string[] Aircraft = { "Gunship", "BlackHawk", "Mi24", "Tiger", "F16" };

	/// <summary>The position that the first line of <paramref name="name"/> in an objects listing gives.</summary>
	static Vector3 Position(string text, string name)
	{
		// If the name is absent, the groups are empty and float.Parse throws, so a missing object
		// fails the test instead of reading as the origin.
		var m = Regex.Match(text, "  " + name + @" \((\S+), (\S+), (\S+)\)");
		float At(int i) => float.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture);
		return new Vector3(At(1), At(2), At(3));
	}

	[Fact]
	public void PointerPositionDrawsACrosshairForEachEyeAndHidesThePlayerAtTheResult()
	{
		var output = Run(1, "wait 0.1\nobjects\nwait 8\nobjects\nscreen");
		var result = After(output, "wait 8");
		Assert.Contains("  Player ", Before(output, "wait 8"));
		Assert.DoesNotContain("  Player ", result);
		// 96x96 boxes at 272 and 912 across have centres at 320 and 960, both 360 down (312 + 48).
		Assert.Contains("texture (272, 312, 96x96) GamePlay/Crosshair", result);
		Assert.Contains("texture (912, 312, 96x96) GamePlay/Crosshair", result);
	}

	[Fact]
	public void RaycastGameCameraReplaysAndGoesHomeByGaze()
	{
		var output = Run(1, "wait 8\nlook Replay\nwait 3.1\nwait 8\nlook Home\nwait 3.1");
		Assert.Contains("Scene 1 Mission1 loaded", After(output, "look Replay"));
		Assert.Contains("Scene 12 SelectionMenu loaded", After(output, "look Home"));
	}

	[Fact]
	public void NextLoadsTheFollowingMissionUntilTheSavedLevelReaches11()
	{
		Assert.Contains("Scene 2 Mission2 loaded", After(Run(1, ShootBoth + "look Next\nwait 3.1"), "look Next"));
		Prefs("Level=11");
		// With Level=11 saved, Next from mission 5 goes to Mission11, not Mission6.
		Assert.Contains("Scene 11 Mission11 loaded", After(Run(5, ShootBoth + "look Next\nwait 3.1"), "look Next"));
	}

	[Fact]
	public void TheShellFlagsTheTroopItHitsAndThrowsIt()
	{
		Run(1, "look Marine_Troop_rifle\nclick 10 10\nwait 0.5");
		var rifle = GameObject.Find("Marine_Troop_rifle");
		var rocketGun = GameObject.Find("Marine_Troop_RocketGun");
		Assert.True(((SoldiersScript)rifle.GetComponent("SoldiersScript")).Destroyed);
		Assert.Equal(RigidbodyConstraints.None, rifle.GetComponent<Rigidbody>().constraints);
		// A y above 2 after half a second shows that the troop was thrown upward once its
		// constraints were cleared.
		Assert.True(rifle.transform.position.y > 2);
		Assert.False(((SoldiersScript)rocketGun.GetComponent("SoldiersScript")).Destroyed);
		// Only the troop that was hit leaves the list, so one of the two targets remains.
		Assert.Equal(1, ((Helicopter_Weapon_Script)GameObject.Find("Player").GetComponent("Helicopter_Weapon_Script")).TargetObjects.length);
		Assert.Null(GameObject.Find("Shell(Clone)"));
	}

	[Fact]
	public void TheHelicopterClimbsWhenLowFliesForwardAndAnswersTheAxisAndSliders()
	{
		// The hold at 1151 is one pixel inside the slider's right end, since 128 + 1024 = 1152.
		var output = Run(1, "wait 3\nobjects\naxis Vertical 1\nwait 1\nobjects\naxis Vertical 0\nhold 1000 680\nwait 1\nobjects\nscreen\nhold 1151 680\nwait 1.5");
		var cruising = Position(output, "Player");
		Assert.InRange(cruising.y, 30, 32);
		Assert.InRange(cruising.z, 28, 32);
		var pushed = Position(After(output, "axis Vertical 1"), "Player");
		Assert.Contains("vertical", After(output, "axis Vertical 1"));
		Assert.True(pushed.z - cruising.z > 15);
		var turned = Position(After(output, "hold 1000 680"), "Player");
		Assert.Contains("hslider (128, 648, 1024x72) 0.7", After(output, "hold 1000 680") + GUI.Drawn.First());
		Assert.True(System.Math.Abs(turned.x) > 0.5f);
		// The slider held fully over keeps the craft turning its way, here more than 120 degrees.
		var heading = GameObject.Find("Player").transform.forward;
		Assert.True(heading.z < -0.5f && heading.x < 0);
	}

	[Fact]
	public void OnlyTheAircraftChosenInTheMainMenuIsShownInTheMission()
	{
		Prefs("FirstStart=1 Gunship=1 BlackHawk=1");
		var output = Run(0, "look Next\nwait 3.1\nlook Play\nwait 3.1\nclick 150 250\nwait 0.1\nobjects");
		var mission = After(output, "objects");
		Assert.Matches(@"Scene 12 SelectionMenu loaded\n(?s).*Scene 1 Mission1 loaded", output);
		// Every aircraft model exists in the mission, but only BlackHawk, picked with Next, shows
		// up in the listing.
		foreach (var name in Aircraft)
			Assert.Equal(name == "BlackHawk", mission.Contains("  " + name + " "));
	}

	[Fact]
	public void CompletingMission3SavesTheLevelUnlocksTheMi24AndShowsTheAdSceneAfter5Seconds()
	{
		Prefs("Level=3");
		var output = Run(3, ShootBoth + "objects\nwait 5");
		// Finishing mission 3 with Level=3 saved raises it to 4, and the save also unlocks the
		// Mi24.
		Assert.Contains("PlayerPrefs saved: Level=4 Mi24Locked=0", output);
		var board = After(output, "objects");
		Assert.Contains("  CompleteBoard ", board);
		Assert.DoesNotContain("  FailedBoard ", board);
		Assert.DoesNotContain("Scene 14", Before(output, "objects"));
		Assert.Contains("Scene 14 VirtualSkyAds loaded", After(output, "wait 5"));
	}

	[Fact]
	public void ReplayingAnEarlierMissionNeverLowersTheSavedLevel()
	{
		Prefs("Level=5");
		var output = Run(2, ShootBoth + "objects");
		Assert.Contains("  CompleteBoard ", output);
		// With Level=5 saved, finishing mission 2 writes nothing, so the value stays at 5.
		Assert.DoesNotContain("PlayerPrefs saved", output);
		Assert.Equal(5, Pref("Level"));
	}

	[Fact]
	public void TheDialogsDrawTheirTitlesAndAnswerTheirButtons()
	{
		Run(1, "wait 0.1");
		var gui = GameObject.Find("GamePlayGUI").GetComponent<GamePlayGUI>();
		// The dialogs are called directly with a held pointer. At 400,400, the buttons in the
		// paused and failed dialogs leave the state at PLAY. At 850,400, the accomplished dialog's
		// button shows its level change only after Engine.Frame runs.
		GamePlayGUI.gameState = GameStates.PAUSED;
		Input.Hold(400, 400);
		gui.PausedDialog();
		gui.FailedDialog();
		Assert.Equal(GameStates.PLAY, GamePlayGUI.gameState);
		Input.Release();
		Input.Hold(850, 400);
		gui.AccomplishedDialog();
		Input.Release();
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
		foreach (var title in new[] { "Pause_title", "Failed_title", "Accomplished_title" })
			Assert.Contains(GUI.Drawn, d => d.EndsWith("GamePlay/" + title));
	}

	[Fact]
	public void EnemyFireLowersHealthToExactly0AndFailsTheMission()
	{
		var output = Run(1, "wait 8\nobjects\nwait 5");
		// The health value ends at exactly 0, not below, once enemy fire wears it down.
		Assert.Equal(0, Helicopter_Weapon_Script.HealthValue);
		var failed = After(output, "objects");
		Assert.Contains("  FailedBoard ", failed);
		Assert.DoesNotContain("  CompleteBoard ", failed);
		Assert.Contains("Scene 14 VirtualSkyAds loaded", After(output, "wait 5"));
	}
}
