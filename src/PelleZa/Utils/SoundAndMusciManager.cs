/*
 * Drives a settings panel whose sound, music and notification buttons each show an on or off
 * sprite on an L and a P image. State lives in PlayerPrefs strings, and only the exact value "Off"
 * counts as off, so an unset key shows as on. Each Switch method flips its key and then redraws
 * from PlayerPrefs. The music switch also writes an integer Mute key and asks any
 * MenuBGClipHandler in the scene to react. The sign button shows the sign-out sprite while the
 * game services are connected.
 */
using UnityEngine;

public class SoundAndMusciManager : MonoBehaviour
{
	public Sprite onBtn;
	public Sprite offBtn;
	public UnityEngine.UI.Image soundImageL;
	public UnityEngine.UI.Image soundImageP;
	public UnityEngine.UI.Image musicImageL;
	public UnityEngine.UI.Image musicImageP;
	public UnityEngine.UI.Image notiImageL;
	public UnityEngine.UI.Image notiImageP;
	//For Sign
	public UnityEngine.UI.Image signBtnL;
	public UnityEngine.UI.Image signBtnP;
	public Sprite signIn;
	public Sprite signOut;

	void Awake ()
	{
		// Running the checks in Awake sets every button sprite before the panel is first drawn.
		CheckSound ();
		CheckMusic ();
		CheckNotification ();
		CheckSignIn ();
	}

	// Use this for initialization
	void Start ()
	{
		
	}

	void CheckSound ()
	{
		if (PlayerPrefs.GetString ("Sound") == "Off") {
			soundImageL.sprite = offBtn;
			soundImageP.sprite = offBtn;
		} else {
			soundImageL.sprite = onBtn;
			soundImageP.sprite = onBtn;
		}
	}

	void CheckMusic ()
	{
		if (PlayerPrefs.GetString ("Music") == "Off") {
			musicImageL.sprite = offBtn;
			musicImageP.sprite = offBtn;
		} else {
			musicImageL.sprite = onBtn;
			musicImageP.sprite = onBtn;	
		}
	}

	void CheckNotification ()
	{
		if (PlayerPrefs.GetString ("Notification") == "Off") {
			notiImageL.sprite = offBtn;
			notiImageP.sprite = offBtn;
		} else {
			notiImageL.sprite = onBtn;
			notiImageP.sprite = onBtn;	
		}
	}

	void CheckSignIn ()
	{
		// When no JGameServices instance exists, the sign button keeps whatever sprite it already
		// had.
		if (JGameServices.instance) {
			if (JGameServices.instance.isAlreadyConnected ()) {
				signBtnL.sprite = signOut;
				signBtnP.sprite = signOut;
			} else {
				signBtnL.sprite = signIn;
				signBtnP.sprite = signIn;
			}
		}
	}

	/// <summary>
	/// The button sprite is not redrawn here, because CheckSignIn only runs from Awake.
	/// </summary>
	public void OnGoogleBtnSignOrSignOut ()
	{
		if (JGameServices.instance) {
			if (JGameServices.instance.isAlreadyConnected ()) {
				JGameServices.instance.SignOut ();
			} else {
				JGameServices.instance.SignIn ();
			}
		}
	}

	public void SwitchSound ()
	{
		if (PlayerPrefs.GetString ("Sound") == "Off") {
			PlayerPrefs.SetString ("Sound", "On");
			CheckSound ();
		} else {
			PlayerPrefs.SetString ("Sound", "Off");
			CheckSound ();
		}
	}

	public void SwitchMusic ()
	{
		if (PlayerPrefs.GetString ("Music") == "Off") {
			// Mute is written before CheckShouldApply is called, so the handler can read the new
			// value.
			PlayerPrefs.SetInt ("Mute", 0);
			PlayerPrefs.SetString ("Music", "On");
			// With no MenuBGClipHandler in the scene, only the prefs and sprites change.
			if (FindObjectOfType<MenuBGClipHandler> ()) {
				FindObjectOfType<MenuBGClipHandler> ().CheckShouldApply ();
			}
			CheckMusic ();
		} else {
			PlayerPrefs.SetInt ("Mute", 1);
			if (FindObjectOfType<MenuBGClipHandler> ()) {
				FindObjectOfType<MenuBGClipHandler> ().CheckShouldApply ();
			}

			PlayerPrefs.SetString ("Music", "Off");
			CheckMusic ();
		}
	}

	public void SwitchNotifcation ()
	{
		if (PlayerPrefs.GetString ("Notification") == "Off") {
			PlayerPrefs.SetString ("Notification", "On");
			CheckNotification ();
		} else {
			PlayerPrefs.SetString ("Notification", "Off");
			CheckNotification ();
		}
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
