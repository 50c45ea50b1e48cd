/*
 * Runs the first-login flow after a game-services sign-in. It copies the account email, and a name
 * derived from it, into PlayerManager, then either loads the game for a known player or walks a
 * new one through a subscription prompt and a nickname prompt. Every panel, input and message
 * exists as an L and a P copy, and each step updates both. The subscription answer is kept in a
 * field until a nickname passes PlayerManager's uniqueness check, so YesSubs or NoSubs must run
 * before NikeOk or NikeOkP for it to be set.
 */
using UnityEngine;
using System.Collections;

public class SignInHandler : MonoBehaviour
{
	/// <summary>
	/// Holds "Yes" or "No" from the subscription buttons, and is copied into PlayerManager only
	/// when a nickname is accepted. It is still null if a nickname is confirmed without either
	/// button having been pressed.
	/// </summary>
	string subscribe;
	public GameObject subscriptionL;
	public GameObject subscriptionP;
	public GameObject nikeNameL;
	public GameObject nikeNameP;
	public UnityEngine.UI.InputField nikeTextL;
	public UnityEngine.UI.InputField nikeTextP;
	public GameObject nikeHelpObjL;
	public GameObject nikeHelpObjP;
	public UnityEngine.UI.Text messageNikeTextL;
	public UnityEngine.UI.Text messageNikeTextP;

	// Use this for initialization
	void Start ()
	{
		
	}

	public void SignInSucc ()
	{
		StartCoroutine (IsFirstTimeLogin ());
	}

	IEnumerator IsFirstTimeLogin ()
	{
		yield return new WaitForSeconds (0.25f);
		PlayerManager.instance.email = JGameServices.instance.GetEmailID ();
		PlayerManager.instance.name = DataHelper.GetNameFromEmail (PlayerManager.instance.email);
		// Waiting on the check coroutine makes IsPlayerExist reflect this account before it is
		// read.
		yield return StartCoroutine (PlayerManager.instance.CheckPlayerExistance ());
		if (PlayerManager.instance.IsPlayerExist) {
			print ("Is Player Exist");
			PlayerManager.instance.LoadGame ();
		} else {
			// A new player sees the subscription prompt, and the flow continues through YesSubs or
			// NoSubs.
			subscriptionL.SetActive (true);
			subscriptionP.SetActive (true);
		}
	}

	public void YesSubs ()
	{
		// ShowNikeName is called by name after 0.15 s, so renaming it breaks this without a
		// compile error. The subscribe field is already set by the time it runs.
		Invoke ("ShowNikeName", 0.15f);
		subscribe = "Yes";
	}

	public void NoSubs ()
	{
		Invoke ("ShowNikeName", 0.15f);
		subscribe = "No";
	}

	public void ShowNikeName ()
	{

		subscriptionL.SetActive (false);
		subscriptionP.SetActive (false);
		nikeNameL.SetActive (true);
		nikeNameP.SetActive (true);
	}

	public void LoadLevelSelection ()
	{
	}

	public void NikeOk ()
	{
		string nikePlayer = string.Empty;
		// Only the L field is read here. Its text is mirrored into the P field so both views show
		// the same nickname.
		if (!string.IsNullOrEmpty (nikeTextL.text)) {
			nikeTextP.text = nikeTextL.text;
			nikePlayer = nikeTextL.text;
		}
		if (string.IsNullOrEmpty (nikePlayer)) {
			// An empty nickname slides both help objects to local x 0 over one second after a 0.1
			// s delay; nothing in this class moves them back.
			iTween.MoveTo (nikeHelpObjL, iTween.Hash ("x", 0, "islocal", true, "time", 1, "delay", 0.1, "easetype", "linear"));
			iTween.MoveTo (nikeHelpObjP, iTween.Hash ("x", 0, "islocal", true, "time", 1, "delay", 0.1, "easetype", "linear"));
		} else {
			StartCoroutine (CheckForIsUniqueNike (nikePlayer));
			print (nikePlayer);
		}

	}

	public void NikeOkP ()
	{
		string nikePlayer = string.Empty;
		// Mirror of NikeOk for the P input: the P text is the one read, and it is copied into the
		// L field.
		if (!string.IsNullOrEmpty (nikeTextP.text)) {
			nikeTextL.text = nikeTextP.text;
			nikePlayer = nikeTextP.text;
		}

		if (string.IsNullOrEmpty (nikePlayer) && string.IsNullOrEmpty (nikePlayer)) {
			iTween.MoveTo (nikeHelpObjL, iTween.Hash ("x", 0, "islocal", true, "time", 1, "delay", 0.1, "easetype", "linear"));
			iTween.MoveTo (nikeHelpObjP, iTween.Hash ("x", 0, "islocal", true, "time", 1, "delay", 0.1, "easetype", "linear"));
		} else {
			StartCoroutine (CheckForIsUniqueNike (nikePlayer));
			print (nikePlayer);
		}
	}

	IEnumerator CheckForIsUniqueNike (string _name)
	{
		// Connectivity is tested before the name's existence, so when offline the player sees the
		// internet message rather than a name clash.
		yield return StartCoroutine (PlayerManager.instance.CheckPlayerNikeNameExistance (_name));
		if (!PlayerManager.instance.isPlayerConnected) {
			messageNikeTextL.text = "Please \nCheck The \nInternet";
			messageNikeTextP.text = messageNikeTextL.text;
			iTween.MoveTo (nikeHelpObjL, iTween.Hash ("x", 0, "islocal", true, "time", 1, "delay", 0.1, "easetype", "linear"));
			iTween.MoveTo (nikeHelpObjP, iTween.Hash ("x", 0, "islocal", true, "time", 1, "delay", 0.1, "easetype", "linear"));
		} else if (PlayerManager.instance.isNikeExist) {
			messageNikeTextL.text = "Nike name \nalready exist \ntry again";
			messageNikeTextP.text = messageNikeTextL.text;
			iTween.MoveTo (nikeHelpObjL, iTween.Hash ("x", 0, "islocal", true, "time", 1, "delay", 0.1, "easetype", "linear"));
			iTween.MoveTo (nikeHelpObjP, iTween.Hash ("x", 0, "islocal", true, "time", 1, "delay", 0.1, "easetype", "linear"));
		} else {
			// Email and name are written again here before the game loads, together with the
			// accepted nickname and the stored subscription answer.
			PlayerManager.instance.email = JGameServices.instance.GetEmailID ();
			PlayerManager.instance.name = DataHelper.GetNameFromEmail (PlayerManager.instance.email);
			PlayerManager.instance.nikename = _name;
			PlayerManager.instance.subscribe = subscribe;
			PlayerManager.instance.LoadGame ();
			nikeNameL.SetActive (false);
			nikeNameP.SetActive (false);
		}
	}


	// Update is called once per frame
	void Update ()
	{
		
	}
}
