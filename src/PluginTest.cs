/*
 * On wake, fetches the shared ads manager, sets its delay, test-mode, logging, banner position and
 * ad IDs, then initializes it and shows a banner and an interstitial.
 */
using UnityEngine;

public class PluginTest : MonoBehaviour {

	void Awake()
	{
		AdsManager adsManager = AdsManager.SharedObject();
		adsManager.SetTestAdDelay(2.0f);
		adsManager.DisableTestMode();
		adsManager.DisableLogger();
		adsManager.showBannerAtTop = false;
		adsManager.admobBannerID = "YOUR_ADMOB_BANNER_ID";
		adsManager.admobIntertitialID = "YOUR_ADMOB_INTERSTITIAL_ID";
		// Every setting above is assigned before this call.
		adsManager.Initialize();
		adsManager.ShowBanner();
		adsManager.ShowAdmobInterstitial();
	}
}
