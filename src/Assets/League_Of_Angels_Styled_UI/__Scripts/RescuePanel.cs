/*
 * Prices and sells extra moves or time for diamonds on a rescue panel whose kind is set by
 * kindOfPanel. RescueCount in PlayerPrefs indexes priceForRescue, so each purchase raises the next
 * price; SetText clamps the index to the last entry and writes the offer text. Purchases send
 * ExitPanel to the MessagePanel on the same GameObject, and the videoMoves flag decides whether
 * the video buttons show.
 */
using UnityEngine;
public class RescuePanel : MonoBehaviour
{
    public string kindOfPanel;
    public TextMesh[] theDiamondsText;
    public TextMesh[] theVideoText;
    public TextMesh[] watchVideoText;
    public TextMesh[] msgText;
    string message;
    public GameObject[] videoBtn;

    public TextMesh[] videoTextAvailable;
    /// <summary>
    /// The first rescue costs 1 diamond, the fourth 20; counts of 11 or more all cost 360.
    /// </summary>
    int[] priceForRescue = { 1, 5, 9, 20, 30, 40, 50, 60,80,120,210,360 };
    // Use this for initialization
    void Start()
    {
        SetText();
    }
    void SetText()
    {
        // Clamping in Start means a count raised to 12 by a purchase at the last step reads as 11
        // again when the next panel opens.
        if (PlayerPrefs.GetInt("RescueCount") >= priceForRescue.Length-1)
        {
            PlayerPrefs.SetInt("RescueCount",priceForRescue.Length-1 );
        }
        // Only Time and Moves build a message; any other kind leaves message unassigned.
        switch (kindOfPanel)
        {
            case "Time":
			message = "Want Extra Time\n Spend " + priceForRescue [PlayerPrefs.GetInt ("RescueCount")] + " Diamonds";
                break;
            case "Moves":
			message ="You Can By 5 MOVES\n With "+priceForRescue[PlayerPrefs.GetInt("RescueCount")] +" Diamonds";
                break;
            default:
                break;
        }
        for (int i = 0; i < theDiamondsText.Length; i++)
        {
            theDiamondsText[i].text = message;
        }
        for (int i = 0; i < theVideoText.Length; i++)
        {
           
        
        }
    }
    void BuyMoves()
    {
        Debug.Log(DataHelper.GetCurrentDiamonds() + "Current Diamonds is");
        // With too few diamonds nothing is spent and both message texts show the failure, so
        // msgText needs at least two entries.
        if (DataHelper.GetCurrentDiamonds() >= priceForRescue[PlayerPrefs.GetInt("RescueCount")])
        {
            DataHelper.SaveSingleDiamond(DataHelper.GetCurrentDiamonds() - priceForRescue[PlayerPrefs.GetInt("RescueCount")]);
            FindObjectOfType<SessionAssistant>().AddExtraMoves();
            // The count rises after a sale, so the next rescue costs the next entry in the table.
            PlayerPrefs.SetInt("RescueCount", PlayerPrefs.GetInt("RescueCount") + 1);
            SendMessage("ExitPanel");
            Debug.Log("Buying Item");

        }
        else

        {
            msgText[0].text = "Not enough diamond";
            msgText[1].text = "Not enough diamond";
        }
    }
    void BuyTime()
    {
        if (DataHelper.GetCurrentDiamonds() >= priceForRescue[PlayerPrefs.GetInt("RescueCount")])
        {
            DataHelper.SaveSingleDiamond(DataHelper.GetCurrentDiamonds() - priceForRescue[PlayerPrefs.GetInt("RescueCount")]);
            Debug.Log("Buying Item");
            FindObjectOfType<SessionAssistant>().AddExtraTime();
            PlayerPrefs.SetInt("RescueCount", PlayerPrefs.GetInt("RescueCount") + 1);
            SendMessage("ExitPanel");
        }
        else

        {
            msgText[0].text = "Not enough diamond";
            msgText[1].text = "Not enough diamond";
        }
    }

    void CheckForVideoAvail()
    {
        // At 0 the two video buttons are hidden and the text announces the video's return;
        // otherwise both are shown.
        if (PlayerPrefs.GetInt("videoMoves") <= 0)
        {
            videoTextAvailable[0].text = "Video will be\nback in";
            videoTextAvailable[1].text = "Video will be\nback in ";
            videoBtn[0].SetActive(false);
            videoBtn[1].SetActive(false);
        }
        else
        {
            videoTextAvailable[0].text = "Don't Want \nTo Waste \nYour Diamond";
            videoTextAvailable[1].text = "Don't Want \nTo Waste \nYour Diamond";
            videoBtn[0].SetActive(true);
            videoBtn[1].SetActive(true);
        }

    }
    void GainSomethingByTime()
    {
        // When a MessagePanel shares this GameObject, a GainSomethingByTime message reaches both,
        // restoring the video offer and marking the timer finished.
        PlayerPrefs.SetInt("videoMoves", 1);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
