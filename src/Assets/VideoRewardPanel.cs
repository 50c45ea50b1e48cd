/*
 * Shows whether a rewarded video is available, based on the PlayerPrefs flag "DiamondVideo". A
 * value of 0 or less means unavailable. GainSomethingByTime sets the flag to 1 and refreshes the
 * text. WatchVideo and GetSomeDiamond clear it, so a reward can only be claimed once per grant.
 */
using UnityEngine;

public class VideoRewardPanel : MonoBehaviour 
{
	public string rewardPref;
	public TextMesh[] availableOrNotText;
	// Use this for initialization
	void Start () 
	{
		CheckForReward();
	}
	
	void CheckForReward()
	{
		// Both text slots are written, so availableOrNotText needs at least two entries.
		if(PlayerPrefs.GetInt("DiamondVideo") <= 0)
		{
			availableOrNotText[0].text = "Video \nNot Available";
			availableOrNotText[1].text = "Video \nNot Available";
		}
		else
		{
			availableOrNotText[0].text = "Video Available";
			availableOrNotText[1].text = "Video Available";
		}
		Debug.Log("Current DiamondsVideo"+PlayerPrefs.GetInt("DiamondVideo"));
	}
	void GainSomethingByTime()
	{
		Debug.Log("Gain Something");
		PlayerPrefs.SetInt("DiamondVideo",1);
		CheckForReward();
	}

	void WatchVideo()
	{
		Debug.Log("Watch Now");
		if(PlayerPrefs.GetInt("DiamondVideo") <= 0) return;
		// The flag is cleared before rewards are requested, so a second call returns early.
		PlayerPrefs.SetInt("DiamondVideo",0);

		if(JUnityAds.instance)
		{
			JUnityAds.instance.GiveRewards();
		}
		Debug.Log("Click on Watch video");
	}

	void GetSomeDiamond()
	{
		// SendMessage targets this GameObject, so ExitPanel and StartNextTime must exist on one of
		// its components.
		SendMessage("ExitPanel");
		SendMessage("StartNextTime");
		DataHelper.SaveSingleDiamond(DataHelper.GetCurrentDiamonds() + 1);
		if(ScrollerController.instance)
		{
			ScrollerController.instance.UpdateDiamondAndGift(DataHelper.GetCurrentDiamonds(),DataHelper.GetCurrentGiftsCards());
		}
		PlayerPrefs.SetInt("DiamondVideo",0);
	}
	void GiveReward()
	{
		// Adds one to whatever PlayerPrefs int rewardPref names. A missing key starts from 0.
		PlayerPrefs.SetInt(rewardPref,PlayerPrefs.GetInt(rewardPref) + 1);
	}
		
	// Update is called once per frame
	void Update () 
	{
	
	}
}
