/*
 * Shows the logged-in username next to a user icon, or "Login" when there is no Parse session.
 * Clicking the icon sends ShowLoginPage to the object named "NorvonorLogin", whose HideLoginPage
 * later sends CheckLoginDetail back here to refresh the label.
 */
using UnityEngine;
using Parse;

public class NorvonorUserDetail : MonoBehaviour {
	public GUIText usernameText;
	public GUITexture userSymbol;
	
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;
	// Use this for initialization
	void Start () {
		CheckLoginDetail ();
	}
	
	private void OpenLoginPage () {
		if (GameObject.Find ("NorvonorLogin")) {
			GameObject.Find ("NorvonorLogin").SendMessage ("ShowLoginPage");
		}
	}
	
	/// <summary>
	/// Runs at Start and again by SendMessage from the login screen; without a session, only the
	/// label text changes.
	/// </summary>
	private void CheckLoginDetail () {
		usernameText.fontSize = Screen.width / 27;
		GuiTextureSizer (userSymbol, 93, 104);
		if (ParseUser.CurrentUser != null) {
			usernameText.gameObject.SetActive (true);
			userSymbol.gameObject.SetActive (true);
			GuiTextureSizer (userSymbol, 93, 104);
			usernameText.text = string.Empty + ParseUser.CurrentUser.Username;
		} else {
			usernameText.text = "Login";
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Unlike the login screen's buttons, this click is not gated on the icon being active.
		if (userSymbol.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)) {
			OpenLoginPage ();
		}
	}
	
	/// <summary>
	/// Same scaling as the login screen: 93×104 at 1280×800 becomes 139.5×140.4 at 1920×1080.
	/// </summary>
	private void GuiTextureSizer (GUITexture guitextureName, float textureWidth, float textureHeight) {
		guitextureName.pixelInset = new Rect (0, 0,
		                                      Screen.width * (textureWidth / buildTexPageWidth),
		                                      Screen.height * (textureHeight / buildTexPageHeight));
	}
}
