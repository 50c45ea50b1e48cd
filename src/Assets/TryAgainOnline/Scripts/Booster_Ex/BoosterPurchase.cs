/*
 * Shows a purchase dialog for one booster type and sells boosters for diamonds. SetPanel must run
 * first, because it stores the booster name that the buy methods use as the PlayerPrefs key for
 * the booster count. After a purchase the panel refreshes every BoosterHandler counter, which
 * reads that same key.
 */
using UnityEngine;
using UnityEngine.UI;
public class BoosterPurchase : MonoBehaviour {

	public TextMesh[] title;
	string currentBooster;

	public TextMesh[] messageText10;
	public TextMesh[] messageText5;

	public void SetPanel(string _title)
	{
		// The name is stored even when it matches no case below, in which case the titles keep
		// their old text.
		currentBooster = _title;
		switch (_title) 
		{
			case "spoon":
			{
				title[0].text = "Purchase\nSpoon Booster";
				title[1].text = "Purchase\nSpoon Booster";
				break;
			}
			case "finger":
			{
				title[0].text = "Purchase\nFinger Booster";
				title[1].text = "Purchase\nFinger Booster";
				break;
			}
			case "shaker":
			{
				title[0].text = "Purchase\nShaker Booster";
				title[1].text = "Purchase\nShaker Booster";
				break;
			}
			case "hand":
			{
				title[0].text = "Purchase\nHand Booster";
				title[1].text = "Purchase\nHand Booster";
				break;
			}
				
		}
	}

	/// <summary>
	/// Spends 10 diamonds for 3 boosters. For example, 12 diamonds become 2, and a stored count of
	/// 1 becomes 4. With fewer than 10 diamonds nothing is spent and only the message changes.
	/// </summary>
	void BuyWith10()
	{
		if (DataHelper.GetCurrentDiamonds () >= 10) {
			
			DataHelper.SaveSingleDiamond (DataHelper.GetCurrentDiamonds () - 10);
			PlayerPrefs.SetInt (currentBooster, PlayerPrefs.GetInt (currentBooster) + 3);
			
			messageText10 [0].text = "Successfully Purchase";
			messageText10 [1].text = "Successfully Purchase";

			// SendMessage calls ExitWithPlay on components of this same GameObject.
			SendMessage ("ExitWithPlay");
			UpdateBoosterHandler ();
		
		} else {
			
			
			messageText10 [0].text = "Not Enough Diamonds";
			messageText10 [1].text = "Not Enough Diamonds";
			
		}
		
	}
	/// <summary>
	/// Spends 5 diamonds for 1 booster. This method refreshes the counters before ExitWithPlay is
	/// sent, which is the reverse of the order in BuyWith10.
	/// </summary>
	void BuyWith5()
	{
		
		if (DataHelper.GetCurrentDiamonds () >= 5) {
			
			DataHelper.SaveSingleDiamond (DataHelper.GetCurrentDiamonds () - 5);
			
			PlayerPrefs.SetInt (currentBooster, PlayerPrefs.GetInt (currentBooster) + 1);
			
			messageText5 [0].text = "Successfully Purchase";
			messageText5 [1].text = "Successfully Purchase";
			
			UpdateBoosterHandler ();
			
			SendMessage ("ExitWithPlay");
			
		} else {
			
			
			messageText5 [0].text = "Not Enough Diamonds";
			messageText5 [1].text = "Not Enough Diamonds";
			
		}
		
	}

	void UpdateBoosterHandler()
	{
		// FindObjectsOfType returns only active objects, so counters on disabled panels update
		// later through BoosterHandler.OnEnable.
		BoosterHandler[] allBoosters = FindObjectsOfType<BoosterHandler> ();
		for (int i = 0; i < allBoosters.Length; i++) {
			allBoosters [i].CheckAndSetBoosterValue ();
		}
	}

	void Start () {
	
	}

	void Update () {
	
	}
}
