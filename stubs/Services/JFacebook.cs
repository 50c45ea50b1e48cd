// Stand-in for the Facebook SDK wrapper (JFacebook): sign-in, profile picture, sharing; no Facebook account is reached.
using System.Collections;
using UnityEngine;

public class JFacebook : MonoBehaviour
{
	public static JFacebook instance;
	/// <summary>The Facebook account, as the scene or a test sets it.</summary>
	public string email = "fbplayer@mail.example";
	public string fbid = "1000";
	public bool connected;
	public Texture2D profilePic;

	void Awake ()
	{
		instance = this;
	}

	public void SignIn ()
	{
		connected = true;
		Debug.Log ("[facebook] signed in " + email);
		PlayerManager.instance.email = email;
		PlayerManager.instance.name = DataHelper.GetNameFromEmail (email);
		PlayerManager.instance.fbid = fbid;
		Menu menu = FindObjectOfType<Menu> ();
		if (menu) {
			menu.StartCoroutine (menu.IsFirstTimeLogin ());
		}
	}

	public bool isAlreadyConnected ()
	{
		return connected;
	}

	public IEnumerator LoadProfilePic (string id)
	{
		WWW www = new WWW ("http://graph.facebook.com/" + id + "/picture?type=square");
		yield return www;
		if (www.error == null) {
			profilePic = www.texture;
		}
	}

	public void ShareForStep1 ()
	{
		Debug.Log ("[facebook] posted step 1");
		StaticHolder.SetStep1AsCompleted ();
		if (FindObjectOfType<MessagePanel> ()) {
			FindObjectOfType<MessagePanel> ().ShareSuccessfulCallBack ();
		}
	}

	public void PostForWhatsApp ()
	{
		Debug.Log ("[device] share " + StaticHolder.whatsApp_url);
	}
}
