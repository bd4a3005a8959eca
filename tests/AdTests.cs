/*
 * Covers three things: the order in which the main menu (scene 0) sets up the ad plugin, the timed
 * video ad in the ad scene (14), and the demo that leaves for scene 0 only after an ad closes.
 */
using Xunit;

public class AdTests : GameTest
{
	[Fact]
	public void PluginTestSetsUpTheAdsBeforeTheMenuStarts()
	{
		var output = Run(0, "wait 0.1");
		Assert.Matches(@"SetTestAdDelay 2\n.*DisableTestMode\n.*DisableLogger\n.*Initialize banner=YOUR_ADMOB_BANNER_ID interstitial=YOUR_ADMOB_INTERSTITIAL_ID bannerAtTop=False\n.*ShowBanner\n.*ShowAdmobInterstitial\n(?s).*PlayerPrefs saved", output);
	}

	[Fact]
	public void AdCallScriptShowsTheVideoAdFiveSecondsIntoTheAdScene()
	{
		var output = Run(14, "wait 4.9\nwait 0.2");
		// The Before/After split at the echo of the second wait places the call between 4.9 and
		// 5.1 seconds into the scene.
		Assert.DoesNotContain("call_Vast3D", Before(output, "wait 0.2"));
		Assert.Contains("call_Vast3D", After(output, "wait 0.2"));
	}

	[Fact]
	public void DemoHidesTheBannerShowsTheCachedAdAndLeavesWhenTheAdCloses()
	{
		var output = Run(14, "wait 0.1\nad started\nad failed\nwait 0.1\nad closed\nwait 0.1");
		Assert.Matches(@"HideBanner\n.*call_ShowCachedAd", output);
		Assert.DoesNotContain("Scene 0", Before(output, "ad closed"));
		Assert.Contains("Scene 0 MainMenu loaded", After(output, "ad closed"));
	}
}
