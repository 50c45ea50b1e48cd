/*
 * Runs the first sign-in flow. On start it asks PlayerManager whether the player already exists,
 * and either loads the game at once or takes a new player through a subscription yes/no choice and
 * then a nickname entry. The nickname is checked through PlayerManager, and the choice and name
 * are stored on it only once the check passes. Each screen has a landscape and a portrait copy
 * that are shown, hidden and kept in sync together.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;
public class SignInFBHandler : MonoBehaviour
{
	/// <summary>
	/// Becomes "Yes" or "No" when a button is pressed, and is copied to PlayerManager only when a
	/// nickname is accepted.
	/// </summary>
	string subscribe;

	public GameObject subscriptionL;
	public GameObject subscriptionP;
	public GameObject nikeNameL;
	public GameObject nikeNameP;
	public InputField nikeTextL;
	public InputField nikeTextP;
	public GameObject nikeHelpObjL;
	public GameObject nikeHelpObjP;
	public Text messageNikeTextL;
	public Text messageNikeTextP;
	// Use this for initialization
	void Start ()
	{
		SignInSucc ();
	}

	public void SignInSucc ()
	{
		StartCoroutine (IsFirstTimeLogin ());
	}
	IEnumerator IsFirstTimeLogin ()
	{
		// Waits for the existence check to finish before IsPlayerExist is read.
		yield return StartCoroutine (PlayerManager.instance.CheckPlayerExistance ());		
		if (PlayerManager.instance.IsPlayerExist) {
			Debug.Log ("Is Player Exist");
			PlayerManager.instance.LoadGame ();
		} else {
			subscriptionL.SetActive (true);
			subscriptionP.SetActive (true);
		}
	}

	public void YesSubs ()
	{
		// The choice is stored at once, while the swap to the nickname screen happens 0.15 s later
		// through Invoke by name.
		Invoke ("ShowNikeName", .15f);
		subscribe = "Yes";
	}
	public void NoSubs ()
	{
		Invoke ("ShowNikeName", .15f);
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
		string nike = string.Empty;
		// Reads the landscape field and copies it into the portrait field, so both show the same
		// text.
		if (!string.IsNullOrEmpty (nikeTextL.text)) {
			nikeTextP.text = nikeTextL.text;
			nike = nikeTextL.text;
		}
		if (string.IsNullOrEmpty (nike)) {
			// An empty name only slides the help box in. Its message text is left as it was, so it
			// may still show an earlier error.
			iTween.MoveTo (nikeHelpObjL, iTween.Hash ("x", 0, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));	
			iTween.MoveTo (nikeHelpObjP, iTween.Hash ("x", 0, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));	
		} else {
			StartCoroutine (CheckForIsUniqueNike (nike));	
			Debug.Log (nike);
		}
	}



	public void NikeOkP ()
	{
		string nike = string.Empty;
		// Mirrors NikeOk, but reads the portrait field and copies it into the landscape one.
		if (!string.IsNullOrEmpty (nikeTextP.text)) {
			nikeTextL.text = nikeTextP.text;
			nike = nikeTextP.text;
		}
		if (string.IsNullOrEmpty (nike) && string.IsNullOrEmpty (nike)) {
			iTween.MoveTo (nikeHelpObjL, iTween.Hash ("x", 0, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));	
			iTween.MoveTo (nikeHelpObjP, iTween.Hash ("x", 0, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));	
		} else {
			StartCoroutine (CheckForIsUniqueNike (nike));	
			Debug.Log (nike);
		}
	}


	IEnumerator CheckForIsUniqueNike (string _name)
	{
		// The result flags are read only after the check completes. A connection failure is
		// reported before a duplicate name, and only a name that passes both is saved before the
		// game loads.
		yield return StartCoroutine (PlayerManager.instance.CheckPlayerNikeNameExistance (_name));
		if (!PlayerManager.instance.isPlayerConnected) {
			messageNikeTextL.text = "Please \nCheck The \nInternet";
			messageNikeTextP.text = messageNikeTextL.text;
			iTween.MoveTo (nikeHelpObjL, iTween.Hash ("x", 0, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));	
			iTween.MoveTo (nikeHelpObjP, iTween.Hash ("x", 0, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));
		} else if (PlayerManager.instance.isNikeExist) {
			messageNikeTextL.text = "Nike name \nalready exist \ntry again"; 
			messageNikeTextP.text = messageNikeTextL.text;
			iTween.MoveTo (nikeHelpObjL, iTween.Hash ("x", 0, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));	
			iTween.MoveTo (nikeHelpObjP, iTween.Hash ("x", 0, "islocal", true, "time", 1f, "delay", 0.1f, "easetype", "linear"));
		} else {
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
