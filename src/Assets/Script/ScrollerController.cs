/*
 * Drives the level-select map. It finds the level buttons in the portrait and landscape layouts,
 * puts the player pointer and the scroll content on the current level, and places top competitors
 * on their levels. It also keeps the diamond, gift and gift-percentage counters up to date and
 * opens the sliding side-panel pages. Every widget comes as an L and P pair that is updated
 * together, and whichever camera is active decides which layout's scroller is moved or clamped.
 * Other scripts reach this component through the static instance, and isCalledReward makes the
 * reward popup or sub-page load run at most once per instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Because this also runs in the editor, the setup methods check Application.isPlaying before they
/// start ads, write player data or call SetStartUpDetail.
/// </summary>
[ExecuteInEditMode]
public class ScrollerController : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so the most recently woken ScrollerController is the one other scripts
	/// reach.
	/// </summary>
	public static ScrollerController instance;
	public RectTransform scrollerRect;
	public Text userNameL;
	public Text rankL;
	public Text userNameP;
	public Text rankP;
	JGoogleAnalytics jGoogleAnalytics;
	public GameObject[]introObj;
	public Text achNoP;
	public Text achNoL;
	public GameObject[] competitorsL;
	public GameObject[] competitorsP;
	public GameObject landscapeLevelsobj;
	public GameObject portraitLevelsObj;
	public GameObject[] portraitButtons;
	public GameObject[] landscapeButtons;
	public Camera thePortraitCam;
	public Camera theLandscapeCam;
	public RectTransform theScrollMaskImage;
	/// <summary>
	/// Holds the scroller's anchored y from the previous frame. It starts at 0, so the first frame
	/// counts as scrolling unless the scroller sits at 0.
	/// </summary>
	float previousAnchorPos;
	public bool isScrolling;
	public PlayerPointer pointerP;
	public PlayerPointer pointerL;
	/// <summary>
	/// Set by ShowRewardPanel, or by the sub-page branch of SetScrollerPosition, so later calls to
	/// SetScrollerPosition neither show the reward again nor reload the sub-page.
	/// </summary>
	bool isCalledReward;
	public Text diamondsL;
	public Text giftsL;
	public Text diamondsP;
	public Text giftsP;
	public Text percentGiftL;
	public Text percentGiftP;
	string currentPage;
	public GameObject fullPanelL;
	public GameObject fullPanelP;
	public GameObject settingPanelP;
	public GameObject settingPanelL;
	public GameObject giftPanelP;
	public GameObject giftpanelL;
	public GameObject fillFormL;
	public GameObject fillFormP;
	public GameObject winnerP;
	public GameObject winnerL;
	public GameObject looserP;
	public GameObject looserL;
	public GameObject daysToL;
	public GameObject daysToP;
	/// <summary>
	/// Marks a sign-out that was started from this menu, so SignOutCallBack knows to reload the
	/// Menu scene.
	/// </summary>
	bool isSignOutBy;
	public Text[] competiter1;
	public Text[] competiter2;
	public Text[] competiter3;
	/// <summary>
	/// LookForWinnerAndLoadPage writes entries 0 and 1, so this array needs at least two Text
	/// fields.
	/// </summary>
	public Text[] toGoes;

	/// <summary>
	/// Static, so any script can tell whether the side panel is out. It flips as soon as a slide
	/// starts, not when the tween ends.
	/// </summary>
	public static bool isSidePanel;
	void Awake ()
	{
		instance = this;
	}
	void SendDataToGoogle ()
	{

		// Finds the analytics object on every call, and leaves the field unset when there is none.
		if (FindObjectOfType<JGoogleAnalytics> ()) {
			jGoogleAnalytics = FindObjectOfType<JGoogleAnalytics> ();
		}


		if (jGoogleAnalytics) {

			jGoogleAnalytics.SendView ("Menu");

			jGoogleAnalytics.SetKey ("SCREEN", "Menu");

			// An unset Level pref reads as 0, so the event then reports "0".
			jGoogleAnalytics.SendEvent ("Level", "" + PlayerPrefs.GetInt ("Level"), "At MENU");

		}
	}

	IEnumerator ShowAd (string at, float xval, float yval)
	{
		// Float Random.Range can return either bound, so the ad waits somewhere from xval to yval
		// seconds inclusive.
		yield return new WaitForSeconds (UnityEngine.Random.Range (xval, yval));
		if (FindObjectOfType<JAdController> ()) {
			FindObjectOfType<JAdController> ().ShowAd (at);
		}

	}
	void ShowCBigAds ()
	{
		// Goes by GameObject name and SendMessage, so nothing happens when no object is called
		// AdController.
		if (GameObject.Find ("AdController")) {
			GameObject.Find ("AdController").SendMessage ("ShowCBigAds");
		}
	}



	void AsignLevels ()
	{
		// Fills only indexes 1 to 109 of arrays that must already exist. Index 0 is never touched,
		// and each child Level1 to Level109 must be present or the .gameObject access fails.
		for (int i = 1; i < 110; i++) {
			portraitButtons [i] = portraitLevelsObj.transform.FindChild ("Level" + i).gameObject;
		}
		for (int i = 1; i < 110; i++) {
			landscapeButtons [i] = landscapeLevelsobj.transform.FindChild ("Level" + i).gameObject;
		}
	}

	public void LoadGame ()
	{
		// With zero or fewer lives, no popup shows and no scene loads.
		if (StaticHolder.GetLives () <= 0) {
			return;
		}
		FindObjectOfType<PopupManager> ().LoadPopUp (PopupManager.PopupPanel.cloudPopUp);
		// The scene change waits 1.1 s, so the cloud popup is already on screen when Game loads.
		StartCoroutine (LoadLevel ("Game", 1.1f));
	}
	IEnumerator LoadLevel (string sceneName, float timetoLoad)
	{
		yield return new WaitForSeconds (timetoLoad);
		Application.LoadLevel (sceneName);
	}
	public void CheckToStartIntro ()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so an unset star count does not match
		// the -1 test below.
		int startLevel2 = PlayerPrefs.GetInt ("NoOfStarForLevel2");
		int startLevel3 = PlayerPrefs.GetInt ("NoOfStarForLevel3");

		// The Intro step picks the intro object. Step 0 shows introObj[0] only while level 2's
		// star pref is -1, step 1 shows introObj[1] only while level 3's is -1, and step 2 or any
		// other value shows nothing.
		if (PlayerPrefs.GetInt ("Intro") == 0 && startLevel2 == -1) {
			introObj [PlayerPrefs.GetInt ("Intro")].SetActive (true);
		} else if (PlayerPrefs.GetInt ("Intro") == 1 && startLevel3 == -1) {
			introObj [PlayerPrefs.GetInt ("Intro")].SetActive (true);
		} else if (PlayerPrefs.GetInt ("Intro") == 2) {
		}
	}
	// Use this for initialization
	void Start ()
	{
		SetNoAchDetail ();
		// This must run before SetScrollerPosition and PositionTheTop10Competitors, because both
		// index into the button arrays it allocates.
		LoadAllLevel ();
		SetScrollerPosition ();
		UpdateName_Rank ();
		HandleAds ();
		PositionTheTop10Competitors ();
		UpdatePercentage ();
	}

	void SetNoAchDetail ()
	{
		int noach = 0;
		// Sums the prefs Ach0 to Ach14. For example, three keys holding 1 give "3/15", and the
		// clamp keeps the label at 15/15 at most.
		for (int i = 0; i < 15; i++) {
			noach += PlayerPrefs.GetInt ("Ach" + i);
		}
		if (noach >= 15) {
			noach = 15;
		}
		achNoL.text = noach + "/15";
		achNoP.text = noach + "/15";

	}
	void DisableAllCompitators ()
	{
		// Loops start at 1, so element 0 of each competitor array is never switched. Slot i shows
		// competitorsList entry i-1.
		for (int i = 1; i < competitorsL.Length; i++) {
			competitorsL [i].SetActive (false);
		}
		for (int i = 1; i < competitorsP.Length; i++) {
			competitorsP [i].SetActive (false);
		}
	}

	void EnableAllCompitators ()
	{
		for (int i = 1; i < competitorsL.Length; i++) {
			competitorsL [i].SetActive (true);
		}
		for (int i = 1; i < competitorsP.Length; i++) {
			competitorsP [i].SetActive (true);
		}
	}
	public void PositionTheTop10Competitors ()
	{

		// With no PlayerManager, or with showTopPlayer off, every competitor marker is hidden and
		// nothing is positioned.
		if (!PlayerManager.instance || (PlayerManager.instance && !PlayerManager.instance.showTopPlayer)) {
			DisableAllCompitators ();
			return;
		}
		EnableAllCompitators ();
		if (PlayerManager.competitorsList.Count > 0) {
			// Only slots up to the list count are filled. With 11 slots and 4 competitors, slots 1
			// to 4 move, and slots 5 to 10 stay enabled wherever they were.
			for (int i = 1; i < competitorsL.Length; i++) {
				if (i <= PlayerManager.competitorsList.Count) {
					Competitors competitor = new Competitors (PlayerManager.competitorsList [i - 1].name, PlayerManager.competitorsList [i - 1].level, PlayerManager.competitorsList [i - 1].fbId, i - 1);

					competitorsL [i].GetComponent<Competitors> ().name = competitor.name;
					competitorsL [i].GetComponent<Competitors> ().level = competitor.level;
					competitorsL [i].GetComponent<Competitors> ().fbId = competitor.fbId;
					competitorsL [i].GetComponent<Competitors> ().rank = competitor.rank;

					competitorsP [i].GetComponent<Competitors> ().name = competitor.name;
					competitorsP [i].GetComponent<Competitors> ().level = competitor.level;
					competitorsP [i].GetComponent<Competitors> ().fbId = competitor.fbId;
					competitorsP [i].GetComponent<Competitors> ().rank = competitor.rank;

					// The button arrays hold 225 entries (0 to 224), so higher levels are drawn on
					// button 224. The components above already keep the unclamped level.
					if (competitor.level >= 225) {
						competitor.level = 224;
					}
					competitorsL [i].transform.position = landscapeButtons [competitor.level].transform.position;

					string name = competitor.name;
					// Names longer than six characters are cut to five, so "Alexander" becomes
					// "Alexa" while a six-letter name stays whole.
					if (name.Length > 6) {
						name = name.Substring (0, 5);
					}

					competitorsL [i].GetComponentInChildren<TextMesh> ().text = name;

					competitorsP [i].transform.position = portraitButtons [competitor.level].transform.position;
					competitorsP [i].GetComponentInChildren<TextMesh> ().text = name;

					competitorsL [i].GetComponent<Competitors> ().SetName (competitor.name);
					competitorsP [i].GetComponent<Competitors> ().SetName (competitor.name);
					// The slot holding the player's own nickname is hidden in both layouts, so the
					// player appears only as the pointer.
					if (competitor.name == PlayerManager.instance.nikename) {
						competitorsL [i].SetActive (false);
						competitorsP [i].SetActive (false);
					}
				}
			}
		}
	}


	void HandleAds ()
	{
		if (Application.isPlaying) {
			StartCoroutine (ShowAd ("levelsel", .45f, .65f));

			SendDataToGoogle ();
		}
	}

	void UpdateName_Rank ()
	{
		// Without a PlayerManager, the name and rank labels keep their scene text.
		if (!PlayerManager.instance) {
			return;
		}
		if (Application.isPlaying) {
			if (StaticHolder.isGuest) {
				userNameL.text = "Guest";
				rankL.text = "None";

				userNameP.text = "Guest";
				rankP.text = "None";
			} else {
				
				// Seven spaces of padding let Substring(0, 5) work on short nicknames. For
				// example, "Jo" becomes "Jo   ".
				string name = PlayerManager.instance.nikename + "       ";

				userNameL.text = name.Substring (0, 5);
				rankL.text = PlayerManager.instance.rank;

				userNameP.text = name.Substring (0, 5);
				rankP.text = PlayerManager.instance.rank;

			}
		}



	}

	void LoadAllLevel ()
	{
		// Allocates 225 entries and leaves index 0 null, so a level number is used directly as its
		// button index. Children Level1 to Level224 are looked up in each layout.
		portraitButtons = new GameObject[225];
		for (int i = 1; i < portraitButtons.Length; i++) {

			portraitButtons [i] = portraitLevelsObj.transform.FindChild ("Level" + i).gameObject;
			LevelButtonMe levelButton = portraitButtons [i].GetComponent<LevelButtonMe> ();
			if (Application.isPlaying) {
				levelButton.SetStartUpDetail (i);
			}

		}
		landscapeButtons = new GameObject[225];
		for (int i = 1; i < landscapeButtons.Length; i++) {
			landscapeButtons [i] = landscapeLevelsobj.transform.FindChild ("Level" + i).gameObject;
			LevelButtonMe levelButton = landscapeButtons [i].GetComponent<LevelButtonMe> ();

			if (Application.isPlaying) {
				levelButton.SetStartUpDetail (i);
			}
		}
	}

	void OnBackPress ()
	{
		// GetKeyDown is true only on the press frame. An open MessagePanel is closed first;
		// otherwise the Menu scene loads after 1.1 s behind the cloud popup.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (FindObjectOfType<MessagePanel> ()) {
				
				FindObjectOfType<MessagePanel> ().ExitPanel ();
			} else {
				
				FindObjectOfType<PopupManager> ().LoadPopUp (PopupManager.PopupPanel.cloudPopUp);	

				StartCoroutine (LoadLevel ("Menu", 1.1f));
			}
		}
	}
	// Update is called once per frame
	void Update ()
	{

		OnBackPress ();
		// Clamps the scroll mask's local y each frame: -4000 to 90015 in portrait and -4000 to
		// 31296 in landscape. For example, a portrait y of 95000 snaps back to 90015. The portrait
		// camera is checked first if both are active.
		if (thePortraitCam.gameObject.activeInHierarchy) {
			if (theScrollMaskImage.transform.localPosition.y <= -4000.0f) {
				theScrollMaskImage.transform.localPosition = new Vector3 (theScrollMaskImage.transform.localPosition.x, -4000.0f, theScrollMaskImage.transform.localPosition.z);
			}
			if (theScrollMaskImage.transform.localPosition.y >= 90015.0f) {
				theScrollMaskImage.transform.localPosition = new Vector3 (theScrollMaskImage.transform.localPosition.x, 90015.0f, theScrollMaskImage.transform.localPosition.z);
			}
		} else if (theLandscapeCam.gameObject.activeInHierarchy) {
			if (theScrollMaskImage.transform.localPosition.y <= -4000.0f) {
				theScrollMaskImage.transform.localPosition = new Vector3 (theScrollMaskImage.transform.localPosition.x, -4000.0f, theScrollMaskImage.transform.localPosition.z);
			}
			if (theScrollMaskImage.transform.localPosition.y >= 31296f) {
				theScrollMaskImage.transform.localPosition = new Vector3 (theScrollMaskImage.transform.localPosition.x, 31296f, theScrollMaskImage.transform.localPosition.z);
			}
		}
		CheckScrollerState ();
	}

	void CheckScrollerState ()
	{
		// An exact float comparison, so any change in anchored y, however small, counts as
		// scrolling for that frame.
		if (scrollerRect.anchoredPosition.y == previousAnchorPos) {
			isScrolling = false;

		} else {
			isScrolling = true;
		
		}
		previousAnchorPos = scrollerRect.anchoredPosition.y;

	}
	public void SetScrollerPosition ()
	{
		// After a level is completed, the pointer first lands on the previous level.
		// positionThePlayer then moves its target to the current level 0.25 s later.
		int level = PlayerPrefs.GetInt ("Level");

		if (PlayerPrefs.GetString ("ComeFrom") == "LevelCom") {
			
			level = PlayerPrefs.GetInt ("PreviuosLevel");
		}
		// Clamps to the last button index, 224. For example, a stored level of 230 uses button
		// 224.
		if (level >= landscapeButtons.Length - 1) {
			level = landscapeButtons.Length - 1;
		}
		pointerL.levelObj = landscapeButtons [level];
		pointerP.levelObj = portraitButtons [level];

		pointerP.transform.localPosition = pointerP.levelObj.transform.localPosition;
		pointerL.transform.localPosition = pointerL.levelObj.transform.localPosition;

		GameObject scrollerObjP = pointerP.scrollerobj;
		 
		if (thePortraitCam.gameObject.activeInHierarchy) {
			// The scroller's y is set from the level button's world y, offset by +15 in portrait
			// and -25 in landscape.
			scrollerObjP.transform.position = new Vector3 (scrollerObjP.transform.position.x, 15 + pointerP.levelObj.transform.position.y, scrollerObjP.transform.position.z);
		} else if (theLandscapeCam.gameObject.activeInHierarchy) {
			scrollerObjP = pointerL.scrollerobj;
			scrollerObjP.transform.position = new Vector3 (scrollerObjP.transform.position.x, -25 + pointerL.levelObj.transform.position.y, scrollerObjP.transform.position.z);
		}

		// Coming from a finished level opens the reward flow. Otherwise the counters show stored
		// values and the sub-page loads once, and only if a SubPagesManager exists.
		if (PlayerPrefs.GetString ("ComeFrom") == "LevelCom") {

			Invoke ("positionThePlayer", .25f);
			if (!isCalledReward) {
				ShowRewardPanel ();
			}
		} else {
			UpdateDiamondAndGift (DataHelper.GetCurrentDiamonds (), DataHelper.GetCurrentGiftsCards ());

			if (!isCalledReward) {
				if (SubPagesManager.instance) {
					isCalledReward = true;
					SubPagesManager.instance.LoadPage ();	
				}

			}
		}




		// Resets ComeFrom, so a later call such as updateScroller takes the non-reward branch.
		PlayerPrefs.SetString ("ComeFrom", "Menu");

	}

	public void UpdatePercentage ()
	{
		// Gift cards as a share of 150, truncated. For example, 37 cards give 24.67, shown as
		// "24%". The value is not capped, so more than 150 cards shows over 100%.
		float per = ((DataHelper.GetCurrentGiftsCards ()) / (150f)) * 100.0f;
		percentGiftL.text = "" + (int)per + "%";
		percentGiftP.text = "" + (int)per + "%";
	}

	/// <summary>
	/// Shows the values passed in rather than reading DataHelper. This lets ShowRewardPanel display
	/// counts that differ from the stored ones.
	/// </summary>
	public void UpdateDiamondAndGift (int diamondValue, int giftValue)
	{
		diamondsL.text = diamondValue + "";
		giftsL.text = giftValue + "";

		diamondsP.text = diamondValue + "";
		giftsP.text = giftValue + "";
		float per = ((giftValue) / (150f)) * 100.0f;

		percentGiftL.text = "" + (int)per + "%";
		percentGiftP.text = "" + (int)per + "%";

		if (GiftGraph.instance) {
			GiftGraph.instance.SetGraph ();
		}
	}
	void ShowRewardPanel ()
	{
		// A second call returns at once, so the reward popup can only show once per instance.
		if (isCalledReward) {
			return;
		}
		isCalledReward = true;

		switch (StaticHolder.kindOfReward) {

		case "Diamond":
			// The counters first show one less than the stored value. RewardPanel's exit later
			// refreshes them, so with 10 stored diamonds the label goes 9, then 10.
			UpdateDiamondAndGift (DataHelper.GetCurrentDiamonds () - 1, DataHelper.GetCurrentGiftsCards ());
			break;
		case "Gift":
			UpdateDiamondAndGift (DataHelper.GetCurrentDiamonds (), DataHelper.GetCurrentGiftsCards () - 1);

			break;
		case "DiamondGift":
			UpdateDiamondAndGift (DataHelper.GetCurrentDiamonds () - 1, DataHelper.GetCurrentGiftsCards () - 1);

			break;
		default:
			UpdateDiamondAndGift (DataHelper.GetCurrentDiamonds (), DataHelper.GetCurrentGiftsCards ());

			break;
		
		}
		if (!string.IsNullOrEmpty (StaticHolder.kindOfReward)) {
			// LoadPopUp runs first because FindObjectOfType only finds the RewardPanel once it is
			// active. The kind is cleared afterwards so the same reward is not offered again.
			PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.rewardPanel);
			FindObjectOfType<RewardPanel> ().SetGiftKind (StaticHolder.kindOfReward);
			StaticHolder.kindOfReward = string.Empty;
		} else {
			SubPagesManager.instance.LoadPage ();	
		}
	}


	public void updateScroller ()
	{
		// Invoke goes by method name, so renaming SetScrollerPosition breaks this silently.
		Invoke ("SetScrollerPosition", .01f);
	}
	IEnumerator SmoothlyPositionTheScroller ()
	{
		// Tweens the scroller to the pointer's own y, with the same +15 portrait and -25 landscape
		// offsets as SetScrollerPosition, over 0.8 s after a 0.1 s delay.
		GameObject scrollerObjP = pointerP.scrollerobj;
		yield return new WaitForSeconds (0.01f);
		if (thePortraitCam.gameObject.activeInHierarchy) {
			float yValueP = 15 + pointerP.transform.position.y;
			iTween.MoveTo (scrollerObjP, iTween.Hash ("y", yValueP, "islocal", false, "time", 0.8f, "delay", 0.1f, "easetype", "linear"));
		} else if (theLandscapeCam.gameObject.activeInHierarchy) {
			scrollerObjP = pointerL.scrollerobj;
			float yValueL = pointerL.transform.position.y - 25f;
			iTween.MoveTo (scrollerObjP, iTween.Hash ("y", yValueL, "islocal", false, "time", 0.8f, "delay", 0.1f, "easetype", "linear"));
		}
	}

	public void positionThePlayer ()
	{
		// Only retargets levelObj. The pointer's transform is not moved here.
		int level = PlayerPrefs.GetInt ("Level");
		if (level >= landscapeButtons.Length - 1) {
			level = landscapeButtons.Length - 1;
		}
		pointerL.levelObj = landscapeButtons [level];
		pointerP.levelObj = portraitButtons [level];
	}
	public void OpenSetting ()
	{
		currentPage = "Settings";
		// Every panel pair is hidden first, so only the chosen page is visible when the side panel
		// slides in.
		DisableAllPanel ();
		settingPanelL.SetActive (true);
		settingPanelP.SetActive (true);
		OpenSidePanel ();
	}
	public void OpenGiftPanel ()
	{
		currentPage = "GiftPanel";
		DisableAllPanel ();
		giftpanelL.SetActive (true);
		giftPanelP.SetActive (true);
		OpenSidePanel ();
	}
	public void OpenPrivacyPolicy ()
	{
		Application.OpenURL (StaticHolder.privacy_url);
	}

	public void SignInOrSignOut ()
	{
		
		if (JGameServices.instance) {
			
			// The flag is set whether or not a game-services object exists. An actual sign-out is
			// requested only when already connected.
			isSignOutBy = true;
			if (JGameServices.instance.isAlreadyConnected ()) {
				JGameServices.instance.SignOut ();
			}
		} else {
			
			isSignOutBy = true;
		}
	}

	public void SignOutCallBack ()
	{
		// Only a sign-out begun here reloads Menu, and only from another scene. The flag is
		// cleared in both branches.
		if (isSignOutBy) {
			isSignOutBy = false;
			if (Application.loadedLevelName != "Menu") {
				
				Application.LoadLevel ("Menu");
			}
		} else {
			isSignOutBy = false;
		}
	}

	public void OpenFillForm ()
	{
		// The close tween ends after 0.35 s (0.1 s delay plus 0.25 s), so the 0.8 s reopen and
		// form switch start once the panel is fully back.
		CloseSidePanel ();
		Invoke ("OpenSidePanel", .8f);
		Invoke ("ActiveFillForm", .8f);
	}

	public void ActiveFillForm ()
	{
		DisableAllPanel ();
		fillFormL.SetActive (true);
		fillFormP.SetActive (true);
	}

	public void OpenWLL ()
	{
		// Like OpenDiamondPanel and OpenAch, this does nothing while a MessagePanel is open.
		if (FindObjectOfType<MessagePanel> ()) {
			return;

		}
		if (PlayerManager.instance) {
			StartCoroutine (LookForWinnerAndLoadPage ());
		}
	}

	/// <summary>
	/// Opens the diamond panel.
	/// </summary>
	public void OpenDiamondPanel ()
	{
		if (FindObjectOfType<MessagePanel> ()) {
			return;
		
		}
		PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.watchvideodiamond);
	}
	IEnumerator LookForWinnerAndLoadPage ()
	{
		// The competitor data must be loaded before the winner names below are read.
		yield return PlayerManager.instance.LoadCurrentCompetitor ();
		for (int i = 0; i < competiter1.Length; i++) {
			competiter1 [i].text = StaticHolder.firstWinner;
		}
		for (int i = 0; i < competiter2.Length; i++) {
			competiter2 [i].text = StaticHolder.secoundWinner;
		}
		for (int i = 0; i < competiter3.Length; i++) {
			competiter3 [i].text = StaticHolder.thirdWinner;
		}
		string prizePlace;
		if (StaticHolder.firstWinner == PlayerManager.instance.name) {
			prizePlace = "First";
		} else if (StaticHolder.secoundWinner == PlayerManager.instance.name) {
			prizePlace = "Second";
		} else if (StaticHolder.thirdWinner == PlayerManager.instance.name) {
			prizePlace = "Third";
		} else {
			prizePlace = "None";
		}

		DisableAllPanel ();
		// The comparison is against the string "true". Only then does prizePlace choose between
		// the winner and loser panels; otherwise the lists show the current leaders, a fixed third
		// entry and the days left.
		if (DataHelper.winnerAnounce == "true") {
			if (prizePlace == "None") {
				looserL.SetActive (true);
				looserP.SetActive (true);
			} else {
				winnerL.SetActive (true);
				winnerP.SetActive (true);
			}
		} else {
			for (int i = 0; i < competiter1.Length; i++) {
				competiter1 [i].text = PlayerManager.instance.competitor1;
			}
			for (int i = 0; i < competiter2.Length; i++) {
				competiter2 [i].text = PlayerManager.instance.competitor2;
			}
			for (int i = 0; i < competiter3.Length; i++) {
				competiter3 [i].text = "Lucky winner";
			}
			toGoes [0].text = DataHelper.GetTotalDaysLeft () + " Days to Go"; 
			toGoes [1].text = DataHelper.GetTotalDaysLeft () + " Days to Go"; 
		

			daysToL.SetActive (true);
			daysToP.SetActive (true);
		}
		OpenSidePanel ();
	}

	public void OpenHowIWill ()
	{
		Application.OpenURL (StaticHolder.home_url);
	}
	public void OpenAch ()
	{
		if (FindObjectOfType<MessagePanel> ()) {
			return;
		}
		if (JGameServices.instance) {
			JGameServices.instance.showAchievementsUI ();
		}
	}
	/// <summary>
	/// Hides every side-panel page pair, so each Open method can show exactly one.
	/// </summary>
	public void DisableAllPanel ()
	{
		settingPanelL.SetActive (false);
		settingPanelP.SetActive (false);
		giftpanelL.SetActive (false);
		giftPanelP.SetActive (false);
		fillFormL.SetActive (false);
		fillFormP.SetActive (false);
		winnerL.SetActive (false);
		winnerP.SetActive (false);
		looserL.SetActive (false);
		looserP.SetActive (false);

		daysToL.SetActive (false);
		daysToP.SetActive (false);
	}
	public void OpenSidePanel ()
	{
		isSidePanel = true;
		// Slides both panels in over 0.25 s after 0.1 s, to local x 530 in landscape and 857 in
		// portrait. CloseSidePanel returns both to x 0.
		iTween.MoveTo (fullPanelL, iTween.Hash ("x", 530, "islocal", true, "time", 0.25f, "delay", 0.1f, "easetype", "linear"));
		iTween.MoveTo (fullPanelP, iTween.Hash ("x", 857, "islocal", true, "time", 0.25f, "delay", 0.1f, "easetype", "linear"));
	}
	public void CloseSidePanel ()
	{
		isSidePanel = false;
	
		iTween.MoveTo (fullPanelL, iTween.Hash ("x", 0, "islocal", true, "time", 0.25f, "delay", 0.1f, "easetype", "linear"));
		iTween.MoveTo (fullPanelP, iTween.Hash ("x", 0, "islocal", true, "time", 0.25f, "delay", 0.1f, "easetype", "linear"));
	}
}
