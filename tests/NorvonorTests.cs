/*
 * Tests for the page that logs players in to earn credit and for the credit that play time earns,
 * both built on ParseUser. GUITexture buttons are placed in viewport coordinates and clicked
 * through their screen rectangles. Each step then runs one frame and checks the page texts, the
 * current user and the saved values.
 */
using Parse;
using UnityEngine;
using Xunit;

public class NorvonorTests : GameTest
{
	/// <summary>
	/// GUITexture positions are viewport fractions, so x and y here run from 0 to 1 across the
	/// screen.
	/// </summary>
	static void Place (GUITexture gui, float x, float y)
	{
		gui.transform.position = new Vector3 (x, y, 0);
	}

	static void ClickOn (GUITexture gui)
	{
		// Clicks one pixel inside the button's lower-left corner so the hit falls inside its
		// screen rectangle.
		Rect r = gui.GetScreenRect ();
		Engine.Click (r.x + 1, r.y + 1);
	}

	/// <summary>
	/// Runs one frame for pending replies to arrive, then asserts the condition.
	/// </summary>
	static void WaitFor (System.Func<bool> done)
	{
		Engine.Frame ();
		Assert.True (done ());
	}

	[Fact]
	public void G1_TheLoginPageSignsUpLogsInAndOutAndShowsItsTexts ()
	{
		NorvonorLoginPage page = Scene.Make<NorvonorLoginPage> ("NorvonorLogin", p => {
			Place (p.loginGui, 0.1f, 0.9f);
			Place (p.signUpGui, 0.3f, 0.9f);
			Place (p.logOutGui, 0.5f, 0.9f);
			Place (p.submitGui, 0.6f, 0.5f);
			Place (p.howItWork, 0.1f, 0.1f);
			Place (p.termsandCon, 0.3f, 0.1f);
			Place (p.privacyPolicy, 0.5f, 0.1f);
			Place (p.makeRechargeGui, 0.7f, 0.1f);
			Place (p.checkStatusBtn, 0.9f, 0.3f);
			Place (p.submintRecharge, 0.9f, 0.1f);
			p.LoginObj.SetActive (true);
			p.logOutGui.gameObject.SetActive (false);
			p.howItWork.gameObject.SetActive (false);
		});
		NorvonorUserDetail detail = Scene.Make<NorvonorUserDetail> ("NorvonorUserDetail", d => Place (d.userSymbol, 0.9f, 0.6f));
		Engine.Frame ();
		Assert.Equal ("LOGIN", page.titleText.text);
		Assert.Equal ("Login", detail.usernameText.text);

		ClickOn (page.signUpGui);
		Assert.Equal ("SIGN UP", page.titleText.text);
		page.username = "ann";
		page.password = "secret";
		// Mismatched passwords are refused before anything is sent.
		page.retryPass = "secrets";
		ClickOn (page.submitGui);
		Assert.Equal ("Password Donot Match", page.errorMessageText.text);
		page.retryPass = "secret";
		ClickOn (page.submitGui);
		WaitFor (() => page.otheHtp2Text.text.StartsWith ("(And We"));
		Assert.Equal ("Welcom ann", page.logDetailText.text);
		WaitFor (() => page.creditEarnText.text == "Total Time : 0");
		Assert.Equal ("ann", ParseUser.CurrentUser.Username);
		ParseUser account = ParseUser.CurrentUser;

		// Logging out clears the current user and returns the title to LOGIN.
		ClickOn (page.logOutGui);
		Assert.Null (ParseUser.CurrentUser);
		Assert.Equal ("LOGIN", page.titleText.text);
		page.password = "wrong";
		ClickOn (page.submitGui);
		WaitFor (() => page.errorMessageText.text == "User Name and Password Not Match");
		// Saved time and seconds are set on the account before logging in again; the later checks
		// show the login copies them into the page and prefs.
		account ["time"] = "0.35";
		account ["timeInSeconds"] = "1260";
		page.password = "secret";
		ClickOn (page.submitGui);
		WaitFor (() => page.otheHtp2Text.text.StartsWith ("(And We"));
		Assert.Equal ("Sucessfully Login", page.errorMessageText.text);
		WaitFor (() => page.creditEarnText.text == "Total Time : 0.35");
		Assert.Equal (1260f, PlayerPrefs.GetFloat ("TotalSecondSpend"));
		Assert.True (page.logOutGui.gameObject.activeSelf);

		ClickOn (page.logOutGui);
		// Signing up again with the same name fails and leaves no current user.
		ClickOn (page.signUpGui);
		ClickOn (page.submitGui);
		WaitFor (() => page.errorMessageText.text == "Error SignUp Try Different User Name");
		Assert.Null (ParseUser.CurrentUser);

		page.password = "secret";
		ClickOn (page.loginGui);
		ClickOn (page.submitGui);
		WaitFor (() => page.otheHtp2Text.text.StartsWith ("(And We"));
		Assert.Contains ("There is No Rule", page.otherHTPText.text);
		Assert.False (page.submintRecharge.gameObject.activeSelf);
		ClickOn (page.howItWork);
		Assert.Contains ("Credit Will Be Earn", page.otherHTPText.text);
		ClickOn (page.privacyPolicy);
		Assert.Equal ("privacy policy", page.otheHtp2Text.text);
		ClickOn (page.makeRechargeGui);
		Assert.True (page.submintRecharge.gameObject.activeSelf);
		Assert.True (page.checkStatusBtn.gameObject.activeSelf);
		// Going home hides the login page; tapping the user symbol opens it again and reloads the
		// time from the account.
		ClickOn (page.homeGui);
		Engine.Run (0.5f);
		Assert.False (page.LoginObj.activeSelf);
		Assert.Equal ("ann", detail.usernameText.text);
		account ["time"] = "0.5";
		ClickOn (detail.userSymbol);
		Assert.True (page.LoginObj.activeSelf);
		WaitFor (() => page.creditEarnText.text == "Total Time : 0.5");
		// Escape closes the open login page.
		Engine.PressKey (KeyCode.Escape);
		Assert.False (page.LoginObj.activeSelf);
	}

	[Fact]
	public void G2_PlayTimeEarnsCreditEvery180SecondsWhileSignedIn ()
	{
		// No credit is counted while no user is signed in, even after 181 seconds.
		Scene.Make<CreditHandler> ("Credit");
		Engine.Run (181f);
		Assert.Equal (0f, PlayerPrefs.GetFloat ("TotalTimeSpend"));
		ParseUser user = new ParseUser { Username = "ann", Password = "secret" };
		user.SignUpAsync ();
		Engine.Run (180f);
		// Time is stored in hours: 180 seconds is saved as 0.05, just as 1260 seconds matched 0.35
		// in the login test. Each period also adds 0.2 credit, both to prefs and to the user.
		Assert.Equal (0.05f, PlayerPrefs.GetFloat ("TotalTimeSpend"), 4);
		Assert.Equal (0.2f, PlayerPrefs.GetFloat ("CreditEarn"), 4);
		Assert.Equal (180f, PlayerPrefs.GetFloat ("TotalSecondSpend"));
		Assert.Equal ("0.05", user.Saved ("time"));
		Assert.Equal ("0.2", user.Saved ("creditEarn"));
		Assert.Equal ("180", user.Saved ("timeInSeconds"));
	}
}
