/*
 * Wraps the AdColony plugin. Initialize registers the finish and reward callbacks and configures
 * the app with its zones. PlayAVideo and PlayV4VCAd show an ad only when the plugin reports one
 * available, and the public ShowAd, HideAd and ShowAdV entry points call them with fixed zone ids.
 * Two seconds after a video finishes, LoadAd runs Initialize again.
 */
using UnityEngine;

public class JAdColony : MonoBehaviour
{
	private int currency;

	private void Start()
	{
	}

	public void Initialize()
	{
		AdColony.OnVideoFinished = new AdColony.VideoFinishedDelegate(this.OnVideoFinished);
		AdColony.OnV4VCResult = new AdColony.V4VCResultDelegate(this.OnV4VCResult);
		AdColony.Configure("version:1.0,store:google", "YOUR_ADCOLONY_APP_ID", new string[]
		{
			"YOUR_ADCOLONY_VIDEO_ZONE_ID",
			"YOUR_ADCOLONY_V4VC_ZONE_ID",
			"YOUR_ADCOLONY_VIDEO_ZONE_ID"
		});
	}

	public void PlayAVideo(string zoneID)
	{
		if (AdColony.IsVideoAvailable(zoneID))
		{
			UnityEngine.Debug.Log("Play AdColony Video");
			AdColony.ShowVideoAd(zoneID);
		}
		else
		{
			UnityEngine.Debug.Log("Video Not Available");
		}
	}

	private void OnVideoFinished(bool ad_was_shown)
	{
		UnityEngine.Debug.Log("On Video Finished");
		base.Invoke("LoadAd", 2f);
	}

	public void PlayV4VCAd(string zoneID, bool prePopup, bool postPopup)
	{
		if (AdColony.IsV4VCAvailable(zoneID))
		{
			UnityEngine.Debug.Log("Play AdColony V4VC Ad");
			if (prePopup)
			{
				// With prePopup set, the user is first offered the reward; otherwise the rewarded
				// video plays directly. postPopup is passed on in both cases.
				AdColony.OfferV4VC(postPopup, zoneID);
			}
			else
			{
				AdColony.ShowV4VC(postPopup, zoneID);
			}
		}
		else
		{
			UnityEngine.Debug.Log("V4VC Ad Not Available");
		}
	}

	private void OnV4VCResult(bool success, string name, int amount)
	{
		if (success)
		{
			UnityEngine.Debug.Log("V4VC SUCCESS: name = " + name + ", amount = " + amount);
			// currency adds up the reported amounts, but the reward granted below uses fixed
			// increments.
			this.currency += amount;
			this.GiveSomeReward();
		}
		else
		{
			UnityEngine.Debug.LogWarning("V4VC FAILED!");
		}
	}

	private void GiveSomeReward()
	{
		// The reward depends on which store screen clone is in the scene; if several are, each one
		// grants its own reward.
		if (GameObject.Find("StoreCharge(Clone)"))
		{
			PlayerPrefs.SetInt("CurrentLives", PlayerPrefs.GetInt("CurrentLives") + 1);
		}
		if (GameObject.Find("StoreCoins(Clone)"))
		{
			PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 100);
		}
		if (GameObject.Find("StoreGems(Clone)"))
		{
			PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + 1);
		}
	}

	private void Update()
	{
	}

	public void LoadAd()
	{
		this.Initialize();
	}

	public void HideAd()
	{
		this.PlayAVideo("YOUR_ADCOLONY_VIDEO_ZONE_ID");
	}

	public void ShowAd()
	{
		this.PlayAVideo("YOUR_ADCOLONY_VIDEO_ZONE_ID");
	}

	public void ShowAdV()
	{
		this.PlayV4VCAd("YOUR_ADCOLONY_V4VC_ZONE_ID", false, false);
	}
}
