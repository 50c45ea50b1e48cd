/*
 * Drives a login, sign-up and account screen for a Parse user, built from GUITexture buttons and
 * immediate-mode text fields. Every frame, Update polls mouse clicks on the buttons, and those
 * clicks switch the string currentPage. OnGUI reads currentPage to decide which input fields to
 * draw, and the submit button sends the input to sign-up or login depending on it. Sign-up, login
 * and the user-data query run asynchronously; their continuations update the texts and switch to
 * the logged-in view through ShowLogDetail, caching the user's time and credit values in
 * PlayerPrefs. Hiding the screen toggles LoginObj off and asks the user badge object to refresh.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using Parse;
using System.Threading.Tasks;

public class NorvonorLoginPage : MonoBehaviour {
	public GameObject LoginObj;
	public GUIText otheHtp2Text ;
	public GUITexture makeRechargeGui;
	public GUITexture howItWork;
	public GUITexture termsandCon;
	public GUITexture privacyPolicy;
	public GUIText otherHTPText;
	public GUITexture submintRecharge;
	public GUITexture checkStatusBtn;
	public GUITexture bgTexture;
	public GUITexture homeGui;
	public GUITexture loginGui;
	public GUITexture signUpGui;
	public GUITexture submitGui;
	public GUITexture logOutGui;
	public GUIText UserNameText;
	public GUIText passWordText;
	public GUIText retryPassWordText;
	public GUIText titleText;
	public GUIText norvonorAtRate;
	public GUIText errorMessageText;
	public GUIText logDetailText;
	public GUIText creditEarnText;	

	

	/// <summary>
	/// Screen state shared by ButtonClick and OnGUI: "Login" and "SignUp" draw input fields, while
	/// "Logout", "Recharge" and the empty string draw none.
	/// </summary>
	private string currentPage;
	/// <summary>
	/// These initial strings appear as the field contents until the player types over them, and
	/// OnGUI writes the edited text back each frame.
	/// </summary>
	public string username = "User Name";
	public string password = "Password";
	public string retryPass = "Retry Password";

	public string passwordToEdit = "My Password";
	public string Number = "Phone Number";
	public string confirmNumber = "Phone Number";
	public string Operator = "Mobile Network";
	public string Amount = "Amount";
	
	/// <summary>
	/// Reference resolution that button pixel sizes are authored against; GuiTextureSizer scales by
	/// the ratio of the real screen to these values.
	/// </summary>
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;
	
	
	// Use this for initialization
	void Start () {
		// Keeps this object alive across scene loads, so the other scene's badge can still find it
		// by name and reopen it.
		DontDestroyOnLoad(gameObject);
		SetTextures ();
		SetOtherContentImages ();
		
		// Integer division gives font sizes proportional to screen width; at 1280 wide, width / 20
		// gives 64 and width / 25 gives 51.
		UserNameText.fontSize = Screen.width / 20;
		passWordText.fontSize = Screen.width / 20;
		retryPassWordText.fontSize = Screen.width / 20;
		titleText.fontSize = Screen.width / 20;
		norvonorAtRate.fontSize = Screen.width / 20;
		errorMessageText.fontSize = Screen.width / 25;
		logDetailText.fontSize = Screen.width / 20;
		creditEarnText.fontSize = Screen.width / 25;
		// Must run after sizing, because it chooses the logged-out or logged-in layout from the
		// cached Parse session.
		CheckPage ();
	}
	
	/// <summary>
	/// With no session, the login form is shown with its buttons at height 0.38; otherwise the form
	/// controls are hidden and the account view is built.
	/// </summary>
	private void CheckPage () {
		if (ParseUser.CurrentUser == null) {
			logDetailText.text = string.Empty;
			currentPage = "Login";
			titleText.text = "LOGIN";
			ChangePosOfHomeAndSubmit (0.38f);
		}
		else	
		{
			currentPage = "Logout";
			OffAllButtons ();
			ShowLogDetail ();
		}
	}
	
	
	
	private void ShowLoginPage () {
		LoginObj.SetActive (true);
		// Re-evaluates the layout on every open, since the session may have changed while the
		// object was inactive.
		CheckPage ();
	}
	
	private void HideLoginPage () {
		LoginObj.SetActive (false);
		// The badge object is found by name, and SendMessage reaches its private CheckLoginDetail
		// so the badge shows the current username or "Login".
		if (GameObject.Find ("NorvonorUserDetail")) {
			GameObject.Find ("NorvonorUserDetail").SendMessage ("CheckLoginDetail");
		}
	}
	
	/// <summary>
	/// Requires ParseUser.CurrentUser to be non-null. The total time shown first comes from the
	/// PlayerPrefs cache; GetData overwrites it once the server record arrives.
	/// </summary>
	private void ShowLogDetail () {
		logDetailText.text = "Welcom " + ParseUser.CurrentUser.Username;
		GetData ();
		logOutGui.gameObject.SetActive (true);
		homeGui.transform.position = new Vector3 (0.76f, 0.7f, 26);
		creditEarnText.text = "Total Time : " + PlayerPrefs.GetFloat ("TotalTimeSpend");
		creditEarnText.gameObject.SetActive (true);
		ShowAllOtherContents ();
		EnableHTpText (1);
	}
	
	/// <summary>
	/// Selects the info text: 1 is the terms text, 2 privacy, 3 how it works, and any other value
	/// clears both texts. Cases 1–3 also hide the recharge buttons and clear currentPage, so no
	/// input fields are drawn.
	/// </summary>
	private void EnableHTpText (int i) {
		switch (i) {
		case 1:
			EnableTwoButton (false);
			currentPage = string.Empty;
			otherHTPText.text = "*  There is No Rule (Nothing) Just You have To Play By Login.\n*  You No Need To Click or Install Any Things Just you Have to\n  Play The Game\n*  This is Just To Promot Our Games.\n\nThanks Support Us.";
			otheHtp2Text.text = "(And We Not Recommanded Any Things Like This).";
			otheHtp2Text.transform.position = new Vector3 (0.27f, 0.45f, 26);
			break;
		case 2: 
			EnableTwoButton (false);
			currentPage = string.Empty;
			otherHTPText.text = "* The Privacy of You (the Player or User) while using our\n  Service is of the Utmost importance to us.\n* We will not share information about individaul users with\n  any third party.\n * For More Detail visit";
			otheHtp2Text.text = "privacy policy";
			otheHtp2Text.transform.position = new Vector3 (0.38f, 0.3f, 26);
			break;
		case 3: 
			EnableTwoButton (false);
			currentPage = string.Empty;
			// Case 3 leaves otheHtp2Text at whatever position the last case set, because it only
			// clears its text.
			otherHTPText.text = "* Once you Login and Play The Game Depending on How Much \n  you Spend Time In The Game Credit Will Be Earn and Will Be\n  Show Above [Your Earnig] .\n* Recharge Limit is Min 20 or Max More Then 20 i.e if You Earn \n  20 Rs You Can Make Recharge.\n  (Note:Recharge Will be Done With in 2-4 Hours After \n  Making Confirmation";
			otheHtp2Text.text = string.Empty;
			break;
		default: otherHTPText.text = string.Empty;
			otheHtp2Text.text = string.Empty;
			break;
		}
	}
	
	
	
	/// <summary>
	/// Info buttons are sized from 380×73 and the submit-recharge button from 256×83.2 at the
	/// 1280×800 reference.
	/// </summary>
	private void SetOtherContentImages () {
		GuiTextureSizer (makeRechargeGui, 380, 73);
		GuiTextureSizer (howItWork, 380, 73);
		GuiTextureSizer (termsandCon, 380, 73);
		GuiTextureSizer (privacyPolicy, 380, 73);
		GuiTextureSizer (checkStatusBtn, 380, 73);
		GuiTextureSizer (submintRecharge, 256, 83.2f);
		otherHTPText.fontSize = Screen.width / 22;
		otheHtp2Text.fontSize = Screen.width / 25;
	}
	
	private void ShowAllOtherContents () {
		makeRechargeGui.gameObject.SetActive (true);
		howItWork.gameObject.SetActive (true);
		termsandCon.gameObject.SetActive (true);
		privacyPolicy.gameObject.SetActive (true);
	}
	
	/// <summary>
	/// Calling EnableHTpText(0) clears both info texts, so a later login starts with empty info
	/// until ShowLogDetail selects case 1.
	/// </summary>
	private void HideAllOtherContents () {
		makeRechargeGui.gameObject.SetActive (false);
		howItWork.gameObject.SetActive (false);
		termsandCon.gameObject.SetActive (false);
		privacyPolicy.gameObject.SetActive (false);
		EnableHTpText (0);
		EnableTwoButton(false);
	}
	
	
	/// <summary>
	/// Only reveals the submit and check-status buttons; no handler for those two buttons is shown.
	/// </summary>
	private void ShowRechargeStuff () {
		currentPage = "Recharge";
		EnableTwoButton (true);
	}
	
	private void EnableTwoButton (bool val) {
		submintRecharge.gameObject.SetActive (val);
		checkStatusBtn.gameObject.SetActive (val);
	}
	
	private void SetCreditAndTime () {
		creditEarnText.text = "Total Time : " + PlayerPrefs.GetFloat ("TotalTimeSpend");
		creditEarnText.gameObject.SetActive (true);
	}
	
	/// <summary>
	/// Looks the user up by the email that SignUp builds from the username plus a fixed suffix,
	/// then takes the first match. The stored fields are strings, so each is parsed to a float and
	/// cached in PlayerPrefs before the text is refreshed.
	/// </summary>
	private void GetData () {
		var query = ParseUser.Query.WhereEqualTo ("email", ParseUser.CurrentUser.Username + "@samplestudio.example");
		// Scheduling on the synchronization context captured here runs the continuation on the
		// calling thread's context rather than a pool thread, which the Unity text update needs.
		query.FindAsync ().ContinueWith (t => {
			ParseUser user = t.Result.First ();
			PlayerPrefs.SetFloat ("TotalTimeSpend", float.Parse (user ["time"].ToString ()));
			PlayerPrefs.SetFloat ("CreditEarn", float.Parse (user ["creditEarn"].ToString ()));
			PlayerPrefs.SetFloat ("TotalSecondSpend", float.Parse (user ["timeInSeconds"].ToString ()));
			SetCreditAndTime ();
		}, TaskScheduler.FromCurrentSynchronizationContext ());
	}
	
	private void OffAllButtons () {
		UserNameText.gameObject.SetActive (false);
		passWordText.gameObject.SetActive (false);
		retryPassWordText.gameObject.SetActive (false);
		loginGui.gameObject.SetActive (false);
		signUpGui.gameObject.SetActive (false);
		errorMessageText.gameObject.SetActive (false);
		submitGui.gameObject.SetActive (false);
		norvonorAtRate.gameObject.SetActive (false);
		titleText.gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Restores the logged-out form and also hides the account-only credit text and logout button.
	/// </summary>
	private void OnAllButtons () {
		UserNameText.gameObject.SetActive (true);
		passWordText.gameObject.SetActive (true);
		retryPassWordText.gameObject.SetActive (true);
		loginGui.gameObject.SetActive (true);
		signUpGui.gameObject.SetActive (true);
		errorMessageText.gameObject.SetActive (true);
		submitGui.gameObject.SetActive (true);
		norvonorAtRate.gameObject.SetActive (true);
		titleText.gameObject.SetActive (true);
		creditEarnText.gameObject.SetActive (false);
		logOutGui.gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		ButtonClick ();
	}
	
	/// <summary>
	/// The email is derived from the username, which is how GetData later finds this record.
	/// </summary>
	private void SignUp () {
		var user = new ParseUser() {
			Username = username,
			Password = password,
			Email = username + "@samplestudio.example"
		};
		
		
		// Custom fields start as the string "0" so GetData's float.Parse reads 0 for a fresh
		// account.
		user ["time"] = "0";
		user ["creditEarn"] = "0";
		user ["creditDedected"] = "0";
		user ["timeInSeconds"] = "0";
		user ["rechargeDetail"] = "None";
		
		Task signUpTask = user.SignUpAsync ().ContinueWith(t => {
			if (t.IsFaulted || t.IsCanceled) {
				foreach (var e in t.Exception.InnerExceptions) {
					// Each inner exception is cast to ParseException; a failure of another type
					// would throw here.
					ParseException error = (ParseException)e;
					errorMessageText.text = "Error SignUp Please Check Internet Connection";
				}
			} else {
				SetSignUpSucessContent();
				return;
			}
			foreach (var e in t.Exception.InnerExceptions) {
				ParseException error = (ParseException)e;
				
				
			}
			foreach (var t2 in t.Exception.InnerExceptions) {
				ParseException e = (ParseException)t2;
				Debug.Log ("Error message " + e.Message);
				Debug.Log ("Error code: " + e.Code);
				// A taken username routes to SetSignUpSucessContent, which shows the account view
				// only if a session already exists and otherwise shows the "try different user
				// name" error.
				if (e.Code == ParseException.ErrorCode.UsernameTaken) {
					SetSignUpSucessContent ();
				}
			}
		}, TaskScheduler.FromCurrentSynchronizationContext ());
	}
	
	/// <summary>
	/// Resets Home to a fixed x and z, then moves Home and Submit to height val: 0.38 for login and
	/// 0.29 for sign-up, where a third field sits above.
	/// </summary>
	private void ChangePosOfHomeAndSubmit (float val) {
		errorMessageText.text = string.Empty;
		homeGui.transform.position = new Vector3 (0.32f, 0.29f, 26);
		// Also clears any previous error text.
		homeGui.transform.position = new Vector3 (homeGui.transform.position.x, val, homeGui.transform.position.z);
		submitGui.transform.position = new Vector3 (submitGui.transform.position.x, val, submitGui.transform.position.z);
	}
	
	/// <summary>
	/// Each button fires only when the cursor is inside its screen rect, the left button went down
	/// this frame and the button is active. The checks run one after another in the same frame.
	/// </summary>
	private void ButtonClick () {
		if (logOutGui.GetScreenRect ().Contains(Input.mousePosition) && Input.GetMouseButtonDown (0) && logOutGui.gameObject.activeInHierarchy) {
			OnAllButtons ();
			HideAllOtherContents ();
			logDetailText.text = string.Empty;
			errorMessageText.text = string.Empty;
			currentPage = "Login";
			titleText.text = "LOGIN";
			homeGui.transform.position = new Vector3 (0.32f, 0.37f, 26);
			ChangePosOfHomeAndSubmit (0.38f);
			// The UI is reset before the session is cleared, so nothing here reads CurrentUser
			// after logout.
			ParseUser.LogOut ();
		}	
	
		if (loginGui.GetScreenRect ().Contains(Input.mousePosition) && Input.GetMouseButtonDown (0) && loginGui.gameObject.activeInHierarchy) {
			currentPage = "Login";
			ChangePosOfHomeAndSubmit (0.38f);
			titleText.text = "LOGIN";
		}
		if (signUpGui.GetScreenRect ().Contains(Input.mousePosition) && Input.GetMouseButtonDown (0) && signUpGui.gameObject.activeInHierarchy) {
			currentPage = "SignUp";
			ChangePosOfHomeAndSubmit (0.29f);
			titleText.text = "SIGN UP";
		}
		
		if (submitGui.GetScreenRect ().Contains(Input.mousePosition) && Input.GetMouseButtonDown (0) && submitGui.gameObject.activeInHierarchy) {
			// Both branches are checked, but neither call changes currentPage synchronously, so at
			// most one runs per click.
			if (currentPage == "SignUp") {
				CheckForSignUp ();
			}
			
			if (currentPage == "Login") {
				CheckForLogin ();
			}
		}
		
		if (homeGui.GetScreenRect ().Contains(Input.mousePosition) && Input.GetMouseButtonDown (0) && homeGui.gameObject.activeInHierarchy) {
			// Hiding is delayed 0.4 seconds via Invoke, which finds the private method by name.
			Invoke ("HideLoginPage", 0.4f);
		}
		if (howItWork.GetScreenRect ().Contains(Input.mousePosition) && Input.GetMouseButtonDown (0) && howItWork.gameObject.activeInHierarchy) {
			EnableHTpText (3);
		}
		if (termsandCon.GetScreenRect ().Contains(Input.mousePosition) && Input.GetMouseButtonDown (0) && termsandCon.gameObject.activeInHierarchy) {
			EnableHTpText (1);																																			
		}
		if (privacyPolicy.GetScreenRect ().Contains(Input.mousePosition) && Input.GetMouseButtonDown (0) && privacyPolicy.gameObject.activeInHierarchy) {
			EnableHTpText (2);
		}
		
		if (makeRechargeGui.GetScreenRect ().Contains(Input.mousePosition) && Input.GetMouseButtonDown (0) && makeRechargeGui.gameObject.activeInHierarchy) {
			EnableHTpText (0);
			ShowRechargeStuff ();
		}
		
		// GetKey is true on every frame the key is held, so HideLoginPage repeats until LoginObj
		// becomes inactive.
		if (Input.GetKey (KeyCode.Escape) && LoginObj.activeInHierarchy) {
			HideLoginPage ();
		}
	}
	
	private void CheckForSignUp () {
		// Compared with plain string equality, so the untouched defaults "Password" and "Retry
		// Password" do not match.
		if (password == retryPass) {
			errorMessageText.text = "Please Wait.....";
			SignUp ();
		} else {
			errorMessageText.text = "Password Donot Match";
		}
	}
	
	private void CheckForLogin () {
		// If a session already exists, no login request is sent and only a message is shown.
		if (ParseUser.CurrentUser == null) {
			errorMessageText.text = "Please Wait While Login";
			ParseUser.LogInAsync (username, password).ContinueWith (t => {
				if (t.IsFaulted || t.IsCanceled) {
					errorMessageText.text = "Problem Login In";
					foreach (var e in t.Exception.InnerExceptions) {
						ParseException error = (ParseException)e;
						// After a failed task, a session that still exists still leads to the
						// account view; otherwise the mismatch message is shown.
						if (ParseUser.CurrentUser == null) {
							errorMessageText.text = "User Name and Password Not Match";
						} else {
							SetLogDetailContent();
						}
					}
				}	else {
					errorMessageText.text = "Sucessfully Login";
					SetLogDetailContent ();
				}
			}, TaskScheduler.FromCurrentSynchronizationContext ());
		} else {
			errorMessageText.text = "Already Login " + ParseUser.CurrentUser.Username;
		}
	}
	
	private void SetSignUpSucessContent () {
		if (ParseUser.CurrentUser != null) {
			currentPage = "Logout";
			OffAllButtons ();
			ShowLogDetail ();
		} else {
			errorMessageText.text = "Error SignUp Try Different User Name";
		}
	}
	
	
	/// <summary>
	/// Success path shared by login: with a session, it hides the form and builds the account view;
	/// without one, it falls back to the login form layout.
	/// </summary>
	private void SetLogDetailContent () {
		if (ParseUser.CurrentUser != null) {
			currentPage = "Logout";
			OffAllButtons ();
			ShowLogDetail ();
		} else {
			currentPage = "Login";
			ChangePosOfHomeAndSubmit (0.38f);
			titleText.text = "LOGIN";
		}
	}
	
	private void SetTextures () {
		// The background covers the full screen in pixels, and the buttons are scaled from a
		// 256×83.2 design size.
		bgTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		GuiTextureSizer (homeGui, 256, 83.2f);
		GuiTextureSizer (loginGui, 256, 83.2f);
		GuiTextureSizer (signUpGui, 256, 83.2f);
		GuiTextureSizer (submitGui, 256, 83.2f);
		GuiTextureSizer (logOutGui, 256, 83.2f);
	}
	
	
	
	void OnGUI () {
		// Immediate-mode fields are drawn only while the login root is active; each field is 40%
		// of screen width and 6% of width tall, limited to 25 characters.
		if (LoginObj.activeInHierarchy) {
			GUI.skin.textField.fontSize = Screen.width / 26;
			if (currentPage == "Login") {
				username = GUI.TextField (new Rect (Screen.width * 0.32f,
		                             Screen.height * 0.3f,
		                             Screen.width * 0.4f,
		                             Screen.width * 0.06f),
		                              username, 25);
				
				
				password = GUI.PasswordField (new Rect (Screen.width * 0.32f,
		                             Screen.height * 0.4f,
		                             Screen.width * 0.4f,
		                             Screen.width * 0.06f),
		                              password, "*"[0],  25);
				// Login hides the retry label and SignUp shows it again, so the label follows
				// whichever field set is drawn.
				if (retryPassWordText.gameObject.activeInHierarchy) {
					retryPassWordText.gameObject.SetActive (false);
				}
			}
			
			if (currentPage == "SignUp") {
				username = GUI.TextField (new Rect (Screen.width * 0.32f,
		                             Screen.height * 0.3f,
		                             Screen.width * 0.4f,
		                             Screen.width * 0.06f),
		                              username, 25);
				
				
				password = GUI.PasswordField (new Rect (Screen.width * 0.32f,
		                             Screen.height * 0.4f,
		                             Screen.width * 0.4f,
		                             Screen.width * 0.06f),
		                              password, "*"[0],  25);
				
				retryPass = GUI.PasswordField (new Rect (Screen.width * 0.32f,
		                             Screen.height * 0.5f,
		                             Screen.width * 0.4f,
		                             Screen.width * 0.06f),
		                              retryPass, "*"[0],  25);
				if (retryPassWordText.gameObject.activeInHierarchy == false) {
					retryPassWordText.gameObject.SetActive (true);
				}
			}
		}
	}
	
	/// <summary>
	/// Sets only the size, not the offset. Example: on a 1920×1080 screen, 256×83.2 becomes
	/// 1920×0.2 = 384 wide and 1080×0.104 ≈ 112.3 high.
	/// </summary>
	private void GuiTextureSizer (GUITexture guitextureName, float textureWidth, float textureHeight) {
		guitextureName.pixelInset = new Rect (0, 0,
		                                      Screen.width * (textureWidth / buildTexPageWidth),
		                                      Screen.height * (textureHeight / buildTexPageHeight));
	}
}
