/*
 * On start, hides the banner and shows a cached ad through the ad call manager. While enabled, it
 * listens to the ad listener and reloads scene 0 when an ad is destroyed.
 */
using UnityEngine;

public class Demo : MonoBehaviour 
{
	public AirpushSDK.AdListenerManager	m_AdListener;        
    [SerializeField]        CallAdManager       m_AdCallManager;            // ad

	void OnEnable()
	{
		m_AdListener.OnAdDestroyed += LoadNextLevel;
		m_AdListener.OnAdStarted 	+= AdStarted;
		m_AdListener.OnErrorOccurred += AdError;
	}

	/// <summary>
	/// Unsubscribing here stops the listener from calling handlers on a disabled or destroyed Demo.
	/// </summary>
	void OnDisable()
	{
		m_AdListener.OnAdDestroyed 	-= LoadNextLevel;
		m_AdListener.OnAdStarted 	-= AdStarted;
		m_AdListener.OnErrorOccurred -= AdError;
	}

	void LoadNextLevel()
	{
		// This loading is to avoid the Unity Splash when the game application resumes
		Application.LoadLevel(0);
	}

	void AdStarted()
	{
	}

	void AdError()
	{
	}


    void Start()
    {
        AdsManager.SharedObject().HideBanner();
        m_AdCallManager.call_ShowCachedAd();
    }
}
