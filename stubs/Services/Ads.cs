// Stand-ins for the ad and analytics SDKs (Unity Ads, AdMob's JGoogleDll, Chartboost, AdColony, Google Analytics):
// they log what they are asked; no ad network is reached and no ad is paid for.
using UnityEngine;

public class JUnityAds : MonoBehaviour
{
	public static JUnityAds instance;

	void Awake ()
	{
		instance = this;
	}

	public bool IsReady ()
	{
		return true;
	}

	public void ShowAd ()
	{
		Debug.Log ("[unityads] ad shown");
	}

	/// <summary>A rewarded video that plays to its end, then the open popup hears of it.</summary>
	public void GiveRewards ()
	{
		Debug.Log ("[unityads] rewarded video shown");
		MessagePanel panel = FindObjectOfType<MessagePanel> ();
		if (panel) {
			panel.SendMessage ("VideoCallBackSucc", SendMessageOptions.DontRequireReceiver);
			panel.SendMessage ("GetSomeDiamond", SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class JGoogleAnalytics : MonoBehaviour
{
	public void SendView (string view)
	{
		Debug.Log ("[analytics] view " + view);
	}

	public void SetKey (string key, string value)
	{
		Debug.Log ("[analytics] key " + key + "=" + value);
	}

	public void SendEvent (string category, string action, string label)
	{
		Debug.Log ("[analytics] event " + category + " " + action + " " + label);
	}
}

public class JGoogleDll : MonoBehaviour
{
	public bool bannerShown;

	public void StartInterstitialAd ()
	{
		Debug.Log ("[admob] interstitial created");
	}

	public void LoadInterstitialAd ()
	{
		Debug.Log ("[admob] interstitial loaded");
	}

	public void ShowInterstitialAd ()
	{
		Debug.Log ("[admob] interstitial shown");
	}

	public void CreateBannerUpperCneter ()
	{
		bannerShown = true;
		Debug.Log ("[admob] banner created");
	}

	public void B1Hide ()
	{
		bannerShown = false;
		Debug.Log ("[admob] banner hidden");
	}

	public void B1Show ()
	{
		bannerShown = true;
		Debug.Log ("[admob] banner shown");
	}
}

public class ChartboostExample : MonoBehaviour
{
	public void CacheChartBoost ()
	{
		Debug.Log ("[chartboost] cached");
	}

	public void ShowChartBoost ()
	{
		Debug.Log ("[chartboost] shown");
	}
}

public static class AdColony
{
	public delegate void VideoFinishedDelegate (bool ad_was_shown);

	public delegate void V4VCResultDelegate (bool success, string name, int amount);

	public static VideoFinishedDelegate OnVideoFinished;
	public static V4VCResultDelegate OnV4VCResult;
	static string[] zones = new string[0];

	public static void Configure (string appVersion, string appId, string[] zoneIds)
	{
		zones = zoneIds;
		Debug.Log ("[adcolony] configured " + appId);
	}

	public static bool IsVideoAvailable (string zoneId)
	{
		// Any zone passed to Configure counts as available here, while AdColony's availability
		// depends on whether an ad has loaded for that zone.
		return System.Array.IndexOf (zones, zoneId) >= 0;
	}

	public static bool IsV4VCAvailable (string zoneId)
	{
		return IsVideoAvailable (zoneId);
	}

	public static void ShowVideoAd (string zoneId)
	{
		Debug.Log ("[adcolony] video shown");
		if (OnVideoFinished != null) {
			// The finished callback runs inside this call, before ShowVideoAd returns, and always
			// reports that the ad was shown.
			OnVideoFinished (true);
		}
	}

	public static void ShowV4VC (bool postPopup, string zoneId)
	{
		Debug.Log ("[adcolony] V4VC shown");
		if (OnV4VCResult != null) {
			// This always reports success with the fixed name "credits" and amount 1, whatever the
			// zone is set to give.
			OnV4VCResult (true, "credits", 1);
		}
	}

	public static void OfferV4VC (bool postPopup, string zoneId)
	{
		// No offer popup appears that the player could decline; the video is shown directly.
		ShowV4VC (postPopup, zoneId);
	}
}
