// Stand-ins for the ad services' Unity plug-ins (AdsManager, CallAdManager,
// AirpushSDK.AdListenerManager). No ad network can be reached here: they keep and print what the
// game asks, and the listener's events are raised when the host says the shown ad started, closed
// or failed.
using System;
using UnityEngine;

public class AdsManager
{
	static AdsManager shared;
	public bool showBannerAtTop;
	public string admobBannerID, admobIntertitialID;
	public float testAdDelay;
	public bool testMode = true, logger = true, initialized, bannerShown;

	public static AdsManager SharedObject() => shared ??= new AdsManager();

	public void SetTestAdDelay(float seconds) { testAdDelay = seconds; Say("SetTestAdDelay " + seconds); }
	public void DisableTestMode() { testMode = false; Say("DisableTestMode"); }
	public void DisableLogger() { logger = false; Say("DisableLogger"); }
	public void Initialize() { initialized = true; Say($"Initialize banner={admobBannerID} interstitial={admobIntertitialID} bannerAtTop={showBannerAtTop}"); }
	public void ShowBanner() { bannerShown = true; Say("ShowBanner"); }
	public void HideBanner() { bannerShown = false; Say("HideBanner"); }
	public void ShowAdmobInterstitial() => Say("ShowAdmobInterstitial");

	static void Say(string what) => Debug.Log("[ads] AdsManager." + what);
}

public class CallAdManager : MonoBehaviour
{
	public int vast3DShown, cachedAdsShown;
	public void call_Vast3D() { vast3DShown++; Debug.Log("[ads] CallAdManager.call_Vast3D: 3D video ad shown"); }
	public void call_ShowCachedAd() { cachedAdsShown++; Debug.Log("[ads] CallAdManager.call_ShowCachedAd: cached ad shown"); }
}

namespace AirpushSDK
{
	public class AdListenerManager : MonoBehaviour
	{
		public event Action OnAdStarted, OnAdDestroyed, OnErrorOccurred;

		/// <summary>The ad network's side: "started", "closed" or "failed".</summary>
		public void Raise(string what)
		{
			var handlers = what == "started" ? OnAdStarted : what == "closed" ? OnAdDestroyed : what == "failed" ? OnErrorOccurred : throw new ArgumentException("started, closed or failed");
			Debug.Log("[ads] AdListenerManager: ad " + what);
			handlers?.Invoke();
		}
	}
}
