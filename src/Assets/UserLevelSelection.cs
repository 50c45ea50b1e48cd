/*
 * Drives the level-map screen. Start fills in the nickname, gift count and percentage, aims both
 * orientation pointers at the player's rank button, places the scroller, schedules an ad and logs
 * the screen to analytics. Each frame, Update checks for the back key, clamps the scroll mask's y
 * to a range that depends on whether the portrait or landscape camera is active, and records
 * whether the scroller moved. The static instance is set in Awake, so other scripts can reach it
 * from their Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UserLevelSelection : MonoBehaviour 
{
	public	static UserLevelSelection instance;
	public RectTransform scrollerRect;

	public static int rank;
	private JGoogleAnalytics jGoogleAnalytics;
	public Text userName;
	public Text userNameP;
	public Text giftNoL;
	public Text giftNoP;
	public Text percentL;
	public Text percentP;

	public GameObject landscapeLevelsobj;
	public GameObject portraitLevelsObj;

	public GameObject[] portraitButtons;
	public GameObject[] landscapeButtons;

	public Camera thePortraitCam;
	public Camera theLandscapeCam;

	public RectTransform theScrollMaskImage;
	/// <summary>
	/// Scroller y from the previous frame, compared in CheckScrollerState.
	/// </summary>
	float previousAnchorPos;
	public bool isScrolling;
	 

	public PlayerPointer pointerP;
	public PlayerPointer pointerL;

	
	void Awake()
	{
		instance = this;
	}

	void SendDataToGoogle()
	{
		if(FindObjectOfType<JGoogleAnalytics>())
		{
			jGoogleAnalytics = FindObjectOfType<JGoogleAnalytics>();
		}
		
		if(jGoogleAnalytics)
		{
			jGoogleAnalytics.SendView("Menu");
			jGoogleAnalytics.SetKey("SCREEN","Menu");
			jGoogleAnalytics.SendEvent("Level",""+PlayerPrefs.GetInt("Level"),"At MENU");	
		}
	}

	IEnumerator ShowAd(string at,float xval,float yval)
	{
		// Random.Range with equal bounds, as in HandleAds (0.65, 0.65), gives a fixed delay.
		yield return new WaitForSeconds( Random.Range(xval,yval) );
		if(FindObjectOfType<JAdController>())
		{
			FindObjectOfType<JAdController>().ShowAd(at);
		}
	}

	void ShowCBigAds()
	{
		if(GameObject.Find("AdController"))
		{
			GameObject.Find("AdController").SendMessage("ShowCBigAds");	
		}
	}

	// Use this for initialization
	void Start () 
	{
		string holdUserName;
		// Padding with seven spaces keeps Substring(0,5) from throwing on short names. "Al"
		// becomes "Al   ", and a longer name is cut to its first five characters.
		holdUserName = DataHelper.GetUserNikeName() + "       ";
		userName.text = holdUserName.Substring(0,5);
		userNameP.text = holdUserName.Substring(0,5);
		// positionThePlayer runs after this call, so here the pointers still hold whatever
		// levelObj they had before.
		SetScrollerPosition();
		positionThePlayer(DataHelper.GetUserRank());
		SetNoofGiftsCollected();
		HandleAds();
		
	}

	void SetNoofGiftsCollected()
	{
		giftNoL.text = DataHelper.GetUserCurrentGiftsCards()+"";
		giftNoP.text = DataHelper.GetUserCurrentGiftsCards()+"";
		// Integer division against a total of 150 truncates. For example, 75 cards gives 7500/150
		// = 50%, 149 gives 99%, and more than 150 goes past 100%.
		int percent = DataHelper.GetUserCurrentGiftsCards() * 100 / 150;
		percentL.text = percent  + "%";
		percentP.text = percent + "%";
	}
	void HandleAds()
	{
		
		StartCoroutine(ShowAd("levelsel",0.65f,0.65f));
		SendDataToGoogle();
	}

	void UpdateName_Rank()
	{
	}
	public void BackToLevelselection()
	{
		// The cloud popup shows during the 1.5 s wait before LevelSelection loads.
		FindObjectOfType<PopupManager>().LoadPopUp(PopupManager.PopupPanel.cloudPopUp);
		StartCoroutine(LoadScene("LevelSelection"));
	}

	void OnBackPress()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			BackToLevelselection();
		}
	}

	// Update is called once per frame
	void Update () 
	{
		OnBackPress();
		// Portrait is checked first. If neither camera is active, the mask is not clamped.
		if(thePortraitCam.gameObject.activeInHierarchy)
		{
			// Snaps the mask back to -4000 when it goes below, and to 90015 when it goes above.
			// Landscape uses 31296 as its upper bound.
			if(theScrollMaskImage.transform.localPosition.y <= -4000)
			{
				theScrollMaskImage.transform.localPosition = new Vector3(theScrollMaskImage.transform.localPosition.x,-4000,theScrollMaskImage.transform.localPosition.z);
			}
			if(theScrollMaskImage.transform.localPosition.y >= 90015)
			{
				theScrollMaskImage.transform.localPosition = new Vector3(theScrollMaskImage.transform.localPosition.x,90015,theScrollMaskImage.transform.localPosition.z);
			}
		}
		else if(theLandscapeCam.gameObject.activeInHierarchy)
		{
			if(theScrollMaskImage.transform.localPosition.y <= -4000)
			{
				theScrollMaskImage.transform.localPosition = new Vector3(theScrollMaskImage.transform.localPosition.x,-4000,theScrollMaskImage.transform.localPosition.z);
			}
			if(theScrollMaskImage.transform.localPosition.y >= 31296)
			{
				theScrollMaskImage.transform.localPosition = new Vector3(theScrollMaskImage.transform.localPosition.x,31296,theScrollMaskImage.transform.localPosition.z);
			}
		}
		CheckScrollerState();
	}

	void CheckScrollerState()
	{
		// An exact float comparison: any change at all since the last frame counts as scrolling.
		// Before the first frame, the previous value is 0.
		if(scrollerRect.anchoredPosition.y == previousAnchorPos)
		{
			isScrolling = false;
		}
		else
		{
			isScrolling = true;
		}
		previousAnchorPos = scrollerRect.anchoredPosition.y;
	}


	/// <summary>
	/// Sets the scroller position
	/// </summary>
	public void SetScrollerPosition()
	{
		int level = PlayerPrefs.GetInt("Level");


		// PlayerPrefs "ComeFrom" is set to "LevelCom" by the win panel, which also stores
		// "PreviuosLevel".
		if(PlayerPrefs.GetString("ComeFrom") == "LevelCom")
		{
			level = PlayerPrefs.GetInt("PreviuosLevel");
		}
		GameObject holdPointerObj;
		holdPointerObj = pointerP.scrollerobj;
		if(thePortraitCam.gameObject.activeInHierarchy)
		{
			// Moves the scroller object to the pointer's level button y, offset by +15 in portrait
			// and -25 in landscape.
			holdPointerObj.transform.position = new Vector3(holdPointerObj.transform.position.x,15+pointerP.levelObj.transform.position.y,holdPointerObj.transform.position.z);
		}
		else if(theLandscapeCam.gameObject.activeInHierarchy)
		{
			holdPointerObj = pointerL.scrollerobj;
			holdPointerObj.transform.position = new Vector3(holdPointerObj.transform.position.x,-25+pointerL.levelObj.transform.position.y,holdPointerObj.transform.position.z);
		}
	
	}

	public void updateScroller()
	{
		// Runs SetScrollerPosition by name after 0.01 s, so renaming that method breaks this call.
		Invoke("SetScrollerPosition",0.01f);
	}

	/// <summary>
	/// Sets the scroller position - use this to position the scroller
	/// </summary>
	IEnumerator SmoothlyPositionTheScroller()
	{
		GameObject holdPointerObj;
		holdPointerObj = pointerP.scrollerobj;
		yield return new WaitForSeconds(0.01f);

		if(thePortraitCam.gameObject.activeInHierarchy)
		{
			float yValueP = 15+pointerP.transform.position.y;
			// Tweens only y, in world space, over 0.8 s after a 0.1 s delay. The offsets are the
			// same as in SetScrollerPosition, but they are measured from the pointer's own
			// position.
			iTween.MoveTo(holdPointerObj , iTween.Hash("y", yValueP, "islocal", false,"time",0.8,"delay",0.1,"easetype","linear"));
		}
		else if(theLandscapeCam.gameObject.activeInHierarchy)
		{
			holdPointerObj = pointerL.scrollerobj;
			float yValueL = pointerL.transform.position.y-25;
			iTween.MoveTo(holdPointerObj , iTween.Hash("y", yValueL, "islocal", false,"time",0.8,"delay",0.1,"easetype","linear"));
		}
	}

	public void positionThePlayer(int no)
	{
		// The rank must be a valid index into both button arrays, or this throws.
		pointerL.levelObj = landscapeButtons[no];
		pointerP.levelObj = portraitButtons[no];
	}

	IEnumerator LoadScene(string sceneName)
	{
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel(sceneName);
	}

	public void OpenSidePanel()
	{
		
	}
	public void CloseSidePanel()
	{
		
	}

}
