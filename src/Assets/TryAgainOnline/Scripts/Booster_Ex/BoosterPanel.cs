/*
 * Slides two panel objects into view when the panel starts and back out when ShowPage is called.
 * ShowPage then resumes play through the shared session object, switches the UI to the "Field"
 * page and destroys the panel.
 */
using UnityEngine;

public class BoosterPanel : MonoBehaviour {
	public GameObject objL;
	public GameObject objP;
	// Use this for initialization
	void Start () {
		TweenIn ();
	}

	/// <summary>
	/// TweenOut only starts the slide. Playing resumes and the page changes at once, and this
	/// GameObject is destroyed 0.55 seconds later.
	/// </summary>
	public void ShowPage(){
		TweenOut ();
		SessionAssistant.main.isPlaying = true;
		FindObjectOfType <UIAssistant> ().ShowPage ("Field");
		Destroy (gameObject, 0.55f);
	}

	void TweenIn(){
		Debug.Log ("Tweening" + Time.timeScale);
		// Both objects move to local x 0 over 0.5 seconds after a 0.1 second delay.
		iTween.MoveTo (objL, iTween.Hash ("x", 0, "islocal", true, "time", 0.5, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo (objP, iTween.Hash ("x", 0, "islocal", true, "time", 0.5, "delay", 0.1, "easetype", "spring"));
	}

	void TweenOut(){
		iTween.MoveTo (objL, iTween.Hash ("x", -600, "islocal", true, "time", 0.5, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo (objP, iTween.Hash ("x", -600, "islocal", true, "time", 0.5, "delay", 0.1, "easetype", "spring"));
	}

	void DestroyPanel(){

	}
	// Update is called once per frame
	void Update () {
	
	}
}
