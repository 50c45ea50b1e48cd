/*
 * Offers two diamonds for watching a video on level marker no, removing itself on wake if that
 * level's star value is -1 or the video was already watched. OnReward2 plays the ad and, when one
 * is ready, grants the reward three seconds later.
 */
using UnityEngine;

public class Reward2Diamonds : MonoBehaviour
{
	public int no;
	void Awake()
	{

		if (PlayerPrefs.GetInt("NoOfStarForLevel" + (no)) == -1 || PlayerPrefs.GetInt("IsAlreadyWatch" + (no)) >= 1)
		{
			Destroy(gameObject);
		}
	}
	// Use this for initialization
	void Start () 
	{
	}
	
	void SayItWatch ()
	{
		PlayerPrefs.SetInt ("IsAlreadyWatch" + no, 1);
		// The popup shows only when no MessagePanel is open, but the diamonds and scroller update
		// happen either way.
		if (FindObjectOfType<MessagePanel> () == null) {
			PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.succReward2Diamonds);
		}
			DataHelper.SaveSingleDiamond (DataHelper.GetCurrentDiamonds () + 2);
			ScrollerController.instance.UpdateDiamondAndGift (DataHelper.GetCurrentDiamonds (), DataHelper.GetCurrentGiftsCards ());
		Destroy (gameObject, 0.25f);
	}
	public void OnReward2()
	{
		if (JUnityAds.instance) {
			if (JUnityAds.instance.IsReady ()) {
				Invoke ("SayItWatch", 3f);
			} 
			JUnityAds.instance.GiveRewards ();
		}
	}
    // Update is called once per frame
    void Update()
    {

    }
}
