/*
 * Drives the two mission selection scenes (12 and 13) and the main menu's gaze buttons and store.
 * Each test seeds the PlayerPrefs file with Prefs, then checks the output log, the saved values or
 * static menu state. To press a button, a test looks at it and waits 3.1 seconds, and each further
 * 3 seconds of looking presses it again.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Two 2.5-second looks at Store, broken by a look elsewhere, press nothing, so the 3.1 second
	/// wait is what carries a look past the countdown.
	/// </summary>
	const string IntoStore = "look Store\nwait 3.1\n";

	[Fact]
	public void SelectionMenuShowsAnInterstitialAndLoadsAnOpenMission()
	{
		var output = Run(12, "wait 0.1\nclick 150 250\nwait 0.1");
		Assert.Contains("ShowAdmobInterstitial", output);
		Assert.Contains("Scene 1 Mission1 loaded", After(output, "click 150 250"));
	}

	[Fact]
	public void LockedMissionsNeverLoadUntilTheSavedLevelReachesThem()
	{
		// The second mission's button lies at x 400 in scene 12 and at x 420 in scene 13, and
		// neither loads until Level=2 is saved.
		Assert.DoesNotContain("Mission2 loaded", Run(12, "click 400 250\nwait 0.1"));
		Assert.DoesNotContain("Mission2 loaded", Run(13, "click 420 250\nwait 0.1"));
		Prefs("Level=2");
		Assert.Contains("Scene 2 Mission2 loaded", Run(12, "click 400 250\nwait 0.1"));
		Assert.Contains("Scene 2 Mission2 loaded", Run(13, "click 420 250\nwait 0.1"));
	}

	[Fact]
	public void SelectionMenu8LoadsAnOpenMissionAndGoesBack()
	{
		Assert.Contains("Scene 1 Mission1 loaded", Run(13, "click 150 250\nwait 0.1"));
		Assert.Contains("Scene 0 MainMenu loaded", After(Run(13, "click 50 30\nwait 0.1"), "click 50 30"));
	}

	[Fact]
	public void FirstStartWritesTheDefaultsOnce()
	{
		Assert.Contains("PlayerPrefs saved: Gunship=1 BlackHawk=0 Mi24=0 Tiger=0 F16=0 FirstStart=1 TotalDoller=0 TotalCoins=0", Run(0, "wait 0.1"));
		// The first run has already saved FirstStart=1, so the second run leaves the file alone
		// and the appended line gives 700.
		System.IO.File.AppendAllText(PrefsFile, "TotalDoller=700\n");
		Assert.DoesNotContain("PlayerPrefs saved", Run(0, "wait 0.1"));
		Assert.Equal(700, Pref("TotalDoller"));
	}

	[Fact]
	public void BrowsingTheMainMenuSkipsLockedAircraft()
	{
		Prefs("FirstStart=1 Gunship=1 Tiger=1");
		// BlackHawk and Mi24 have no saved unlock, so one press of Next goes from Gunship straight
		// to Tiger.
		Run(0, "look Next\nwait 3.1");
		Assert.Equal("Tiger", AppLevelData.PlayerHelicopter);
		Run(0, "look Next\nwait 3.1\nlook Prev\nwait 3.1");
		Assert.Equal("Gunship", AppLevelData.PlayerHelicopter);
	}

	[Fact]
	public void LookingAwayCancelsTheCountdown()
	{
		var output = Run(0, "look Store\nwait 2.5\nlook Gunship\nwait 1\nlook Store\nwait 2.5");
		Assert.DoesNotContain("Gaze pressed", output);
		Assert.True(RaycastCamera.showMainMenu);
	}

	[Fact]
	public void TheStoreSellsTheBlackHawkForDollarsAndBackReturnsToTheMainMenu()
	{
		Prefs("FirstStart=1 Gunship=1 TotalDoller=600");
		// 600 dollars less the BlackHawk's price leaves 100, so that price is 500 dollars.
		Run(0, IntoStore + "look Next\nwait 3.1\nlook Buy\nwait 3.1\nlook Back\nwait 3.1");
		Assert.Equal(1, Pref("BlackHawk"));
		Assert.Equal(100, Pref("TotalDoller"));
		Assert.True(RaycastCamera.showMainMenu);
	}

	[Fact]
	public void DollarPricesNeedMoreThanThePriceAndCoinPricesThePrice()
	{
		Prefs("FirstStart=1 Gunship=1 TotalDoller=500 TotalCoins=500");
		// With exactly 500 dollars the BlackHawk is not bought. Six seconds on Next steps twice,
		// past Mi24 to Tiger, and Tiger's price takes all 500 coins.
		Run(0, IntoStore + "look Next\nwait 3.1\nlook Buy\nwait 3.1\nlook Next\nwait 6.1\nlook Buy\nwait 3.1");
		Assert.Equal(0, Pref("BlackHawk"));
		Assert.Equal(500, Pref("TotalDoller"));
		Assert.Equal(1, Pref("Tiger"));
		Assert.Equal(0, Pref("TotalCoins"));
	}

	[Fact]
	public void APressBuysOnceAndNeverCarriesToAnotherAircraft()
	{
		Prefs("FirstStart=1 Gunship=1 TotalDoller=600 TotalCoins=1500");
		// Buy is first pressed on the owned Gunship. Twelve seconds on Next then step four times
		// to the F16, which costs 1000 coins (1500 to 500), and Prev lands on Tiger without buying
		// it.
		var output = Run(0, IntoStore + "look Buy\nwait 3.1\nlook Next\nwait 12.1\nlook Buy\nwait 3.1\nlook Prev\nwait 3.1");
		Assert.Equal(0, Pref("BlackHawk"));
		Assert.Equal(1, Pref("F16"));
		Assert.Equal(0, Pref("Tiger"));
		Assert.Equal(500, Pref("TotalCoins"));
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void TheExitDialogTriesTheOtherGameThenQuits()
	{
		// Escape opens the exit dialog, where x 819 opens the other game's store page and x 400
		// quits. The run ends at Quit, so the last wait is never echoed.
		var output = Run(0, "key Escape\nclick 819 660\nwait 0.1\nscreen\n" + IntoStore + "prefs\nscreen\nkey Escape\nclick 400 660\nwait 1");
		Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=com.jalvolix.archery.fight.master", output);
		Assert.Contains("\"Total Coins: 0\"", After(output, "screen"));
		Assert.Contains("MainMenu/Images/1", After(output, "prefs"));
		Assert.Contains("Application.Quit", output);
		Assert.DoesNotContain("> wait 1", output);
	}
}
