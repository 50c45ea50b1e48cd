/*
 * Main-menu controller. Start ensures a menu music object exists. The two sign-in buttons wait for
 * a server check, then either load the game under the stored name or fall back to a sign-in route.
 * Update maps Escape to closing the open message panel or opening the quit popup.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour
{
	public GameObject facebookObj;
	private bool isClicked;
	public GameObject loadingObjL;
	public GameObject loadingObjP;

	void Awake ()
	{
	}

	void SetSoundClip ()
	{
		// Reuses the persistent music object if one survived from an earlier scene instead of
		// creating a second one.
		if (!FindObjectOfType<MenuBGClipHandler> ()) {
			GameObject bgsound = Instantiate (Resources.Load ("MenuToSelection")) as GameObject;
			bgsound.transform.position = Camera.main.transform.position;
		} else {
			FindObjectOfType<MenuBGClipHandler> ().transform.position = Camera.main.transform.position;
		}
	}

	void SetLockForLevel() {
		string name = PlayerPrefs.GetString ("PName");
		// Runs only on a first launch with no stored name; it marks every level from 1 to 230 as
		// locked by saving -1 stars.
		if (PlayerPrefs.GetInt ("CheckLockFirstTime") <= 0 && string.IsNullOrEmpty (name)) {			
			PlayerPrefs.SetInt ("CheckLockFirstTime", 1);
			string InputDataForAllLevels = string.Empty;
			for (int i = 0; i < 230; i++) {
				int data = -1;
				DataHelper.SavePrefForStars (i + 1, -1);
				InputDataForAllLevels += "l" + i + ":" + data + "|;";
			}
		}
	}

	void Start ()
	{
		SetSoundClip ();
		PlayerPrefs.SetString("ComeFrom", "Menu");
	}

	public void ConnectWithFacebook() {
		// Returns only when both a message panel and a sign-in handler exist; either one alone
		// does not block.
		if (FindObjectOfType<MessagePanel> () && FindObjectOfType<SignInHandler> ()) {
			return;
		}
		StartCoroutine (CheckAndLoadLevelSelectionFB());
	}

	IEnumerator CheckAndLoadLevelSelectionFB() {
		// isClicked drops repeated presses while a check is running and is shared by both sign-in
		// routes.
		if (isClicked) {
			yield break;
		}
		isClicked = true;
		loadingObjL.SetActive (true);
		loadingObjP.SetActive (true);
		// The branches below read isPlayerConnected, which is only meaningful after this check has
		// finished.
		yield return PlayerManager.instance.CheckIsPlayerConnectedToServer ();
		string previousName = PlayerPrefs.GetString ("PName");
		if (!PlayerManager.instance.isPlayerConnected) {
			// A stored name other than "Guest" is enough to load the game offline, with an email
			// built from that name and the saved nickname.
			if (previousName != "Guest" && !string.IsNullOrEmpty (previousName)) {
				PlayerManager.instance.email = previousName + "@gmail.com";
				PlayerManager.instance.name = previousName;
				PlayerManager.instance.nikename = PlayerPrefs.GetString ("PNike");
				PlayerManager.instance.LoadGame ();
			} else {
				JFacebook.instance.SignIn();
			}			
		} else {
			// When connected, the stored name is used only if JFacebook reports an existing
			// connection; otherwise a fresh sign-in starts.
			if (JFacebook.instance && JFacebook.instance.isAlreadyConnected ()) {
				if (string.IsNullOrEmpty (previousName) || previousName == "Guest") {
					JFacebook.instance.SignIn();
				} else {
					PlayerManager.instance.email = previousName + "@gmail.com";
					PlayerManager.instance.name = previousName;
					PlayerManager.instance.nikename = PlayerPrefs.GetString ("PNike");
					PlayerManager.instance.LoadGame ();
				}
			} else {
				JFacebook.instance.SignIn();
			}
		}
		isClicked = false;
	}

	public void LoadLevelSelection ()
	{
		if (FindObjectOfType<MessagePanel> () && FindObjectOfType<SignInHandler> ()) {
			return;
		}
		StartCoroutine (CheckAndLoadLevelSelection());
	}

	IEnumerator CheckAndLoadLevelSelection() {
		if (isClicked) {
			yield break;
		}
		isClicked = true;
		loadingObjL.SetActive (true);
		loadingObjP.SetActive (true);
		yield return PlayerManager.instance.CheckIsPlayerConnectedToServer ();
		string previousName = PlayerPrefs.GetString ("PName");
		if (!PlayerManager.instance.isPlayerConnected) {
			if (previousName != "Guest" && !string.IsNullOrEmpty (previousName)) {
				PlayerManager.instance.email = previousName + "@gmail.com";
				PlayerManager.instance.name = previousName;
				PlayerManager.instance.nikename = PlayerPrefs.GetString ("PNike");
				PlayerManager.instance.LoadGame ();
			} else {
				OpenSignPanel ();	
			}			
		} else {
			// Same flow as the JFacebook route, but it checks JGameServices and falls back to
			// OpenSignPanel.
			if (JGameServices.instance && JGameServices.instance.isAlreadyConnected ()) {
				if (string.IsNullOrEmpty (previousName) || previousName == "Guest") {
					OpenSignPanel ();
				} else {
					PlayerManager.instance.email = previousName + "@gmail.com";
					PlayerManager.instance.name = previousName;
					PlayerManager.instance.nikename = PlayerPrefs.GetString ("PNike");
					PlayerManager.instance.LoadGame ();
				}
			} else {
				OpenSignPanel ();
			}
		}
		isClicked = false;
	}

	public void LoadLevelSel() {
		// Derives the player name from the game-services email through DataHelper before loading.
		PlayerManager.instance.email  = JGameServices.instance.GetEmailID ();
		PlayerManager.instance.name = DataHelper.GetNameFromEmail(PlayerManager.instance.email);
		PlayerManager.instance.LoadGame ();
		loadingObjL.SetActive (true);
		loadingObjP.SetActive (true);
	}

	public void OpenSignPanel ()
	{
		string nam = PlayerPrefs.GetString ("PName");
		// Guests and unnamed players get the sign-in popup and the loading indicators are hidden;
		// named players go straight to JGameServices sign-in.
		if (string.IsNullOrEmpty (nam) || nam == "Guest") {
			if (!FindObjectOfType<SignInHandler> ()) {
				PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.signInPlay);
				loadingObjL.SetActive (false);
				loadingObjP.SetActive (false);
			}
		} else {
			if (JGameServices.instance) {
				JGameServices.instance.SignIn ();
			}
		}
	}

	IEnumerator LoadScene (string sceneName)
	{
		yield return new WaitForSeconds (1.5f);
		// Waits 1.5 s before switching scenes.
		Application.LoadLevel (sceneName);
	}

	void BackPress ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (FindObjectOfType<MessagePanel> ()) {
				FindObjectOfType<MessagePanel> ().ExitPanel ();
			} else {
				FindObjectOfType<PopupManager> ().LoadPopUp (PopupManager.PopupPanel.quitgame);
			}
		}
	}

	void Update ()
	{
		BackPress ();
	}

	public IEnumerator IsFirstTimeLogin() {
		yield return new WaitForSeconds (0.25f);
		// Waits for the existence check, then loads an existing player or offers the subscribe
		// popup.
		yield return StartCoroutine (PlayerManager.instance.CheckPlayerExistance ());
		if (PlayerManager.instance.IsPlayerExist) {
			Debug.Log ("Is Player Exist");
			PlayerManager.instance.LoadGame ();
		} else {
			//Show subscribe
			PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.subscribewithfb);
		}
	}
}
