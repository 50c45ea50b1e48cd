/*
 * Tests for the start menu: the play button, Google and Facebook sign-in, playing as a guest,
 * loading a player's records from the server, the quit popup and the prize form. MenuScene
 * registers the scenes a test can reach and opens Menu with a PlayerManager, a game-services
 * component and a Facebook component whose account details are preset. The test server from
 * GameTest is switched up or down, and each flow is checked through the scene that loads, the
 * popup that opens, PlayerPrefs and the records left on the server.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Registers the menu's music prefab and the LevelSelection and Menu scenes, then opens Menu
	/// and returns its Menu component after one frame.
	/// </summary>
	Menu MenuScene ()
	{
		FirstLaunch ();
		Engine.RegisterResource ("MenuToSelection", Scene.Prefab ("MenuToSelection", typeof(AudioSource), typeof(MenuBGClipHandler)));
		Engine.RegisterScene ("LevelSelection", () => Scene.Popups ());
		Engine.RegisterScene ("Menu", () => {
			Scene.Make<Camera> ("Camera");
			Scene.Popups ();
			Scene.Make<PlayerManager> ("PlayerManager");
			Scene.Make<JGameServices> ("GameServices", g => g.email = "ann@mail.example");
			Scene.Make<JFacebook> ("Facebook", f => {
				f.email = "fay@mail.example";
				f.fbid = "555";
			});
			Scene.Make<Menu> ("Menu");
		});
		Engine.OpenScene ("Menu");
		Engine.Frame ();
		return Object.FindObjectOfType<Menu> ();
	}

	/// <summary>
	/// Waits up to ten seconds of engine time for the map scene to load.
	/// </summary>
	static bool LevelSelectionLoaded ()
	{
		return Engine.RunUntil (() => Application.loadedLevelName == "LevelSelection", 10f);
	}

	[Theory]
	[InlineData (false, false, "ann", "LevelSelection")]
	[InlineData (false, false, "", "signInPlay")]
	[InlineData (true, true, "ann", "LevelSelection")]
	[InlineData (true, false, "", "signInPlay")]
	public void B1_PlayLoadsTheKnownPlayerOrOpensTheSignIn (bool up, bool signedIn, string previous, string expected)
	{
		// Each row sets the server state, whether game services are signed in and the last saved
		// player name; with a saved name the map loads even when the server is down, and with no
		// name the sign-in popup opens.
		if (up) {
			ServerUp ();
			Player ("ann", "Annie", 10, 5, 0, 2, 0);
		} else {
			ServerDown ();
		}
		Menu menu = MenuScene ();
		JGameServices.instance.connected = signedIn;
		PlayerPrefs.SetString ("PName", previous);
		menu.LoadLevelSelection ();
		if (expected == "LevelSelection") {
			Assert.True (LevelSelectionLoaded ());
			Assert.Equal ("ann", PlayerManager.instance.name);
		} else {
			Engine.Run (1f);
			Assert.NotNull (Scene.Open (expected));
			Assert.Equal ("Menu", Application.loadedLevelName);
		}
	}

	[Fact]
	public void B2_GoogleSignInOfANewPlayerAsksSubscriptionAndAFreeNickname ()
	{
		ServerUp ();
		Player ("bob", "Bobby", 10, 5, 0, 2);
		MenuScene ().OpenSignPanel ();
		GameObject popup = Scene.Open ("signInPlay");
		SignInHandler handler = popup.GetComponent<SignInHandler> ();
		// A new Google player is first asked about the subscription, then for a nickname.
		popup.SendMessage ("SignInConti");
		Engine.Run (0.5f);
		Assert.True (handler.subscriptionL.activeSelf);

		handler.YesSubs ();
		Engine.Run (0.5f);
		Assert.True (handler.nikeNameL.activeSelf);
		handler.nikeHelpObjL.SetActive (true);
		// The help object is moved off screen; pressing OK with the empty nickname field is
		// expected to slide it back to x 0.
		handler.nikeHelpObjL.transform.localPosition = new Vector3 (700, 0, 0);
		handler.NikeOk ();
		Engine.Run (1.5f);
		Assert.Equal (0f, handler.nikeHelpObjL.transform.localPosition.x);

		// A nickname the server already holds is refused with its message, which appears in the
		// portrait text as well.
		handler.nikeTextL.text = "Bobby";
		handler.NikeOk ();
		Engine.Run (0.5f);
		Assert.Equal ("Nike name \nalready exist \ntry again", handler.messageNikeTextP.text);

		// With the server down, the request fails and the internet message is shown.
		ServerDown ();
		handler.NikeOkP ();
		Engine.Run (0.5f);
		Assert.Equal ("Please \nCheck The \nInternet", handler.messageNikeTextL.text);

		// Points requests back at the test server so the next nickname request can reach it.
		WWW.baseUrl = server.url;
		handler.nikeTextP.text = "Annie";
		handler.NikeOkP ();
		Assert.True (LevelSelectionLoaded ());
		// The new record is expected to hold the chosen nickname, the "Yes" subscription and 20
		// starting diamonds.
		GameServer.Player ann = server.players.Single (p => p.name == "ann");
		Assert.Equal ("Annie", ann.nike);
		Assert.Equal ("Yes", ann.subscribe);
		Assert.Equal ("20", ann.diamonds);
	}

	[Fact]
	public void B3_FacebookSignInCreatesThePlayerWithItsFacebookId ()
	{
		ServerUp ();
		MenuScene ().ConnectWithFacebook ();
		Engine.Run (1f);
		SignInFBHandler handler = Object.FindObjectOfType<SignInFBHandler> ();
		Assert.True (handler.subscriptionP.activeSelf);
		// Declining the subscription stores "No" on the new record.
		handler.NoSubs ();
		Engine.Run (0.5f);
		handler.nikeTextL.text = "Fayza";
		handler.NikeOk ();
		Assert.True (LevelSelectionLoaded ());
		// The record's name and Facebook id are expected to come from the Facebook component
		// MenuScene set up.
		GameServer.Player fay = server.players.Single ();
		Assert.Equal ("fay", fay.name);
		Assert.Equal ("No", fay.subscribe);
		Assert.Equal ("555", fay.fbid);
		Assert.Equal ("555", PlayerManager.instance.fbid);
		Engine.Run (0.5f);
		Assert.Equal (50, JFacebook.instance.profilePic.width);
	}

	[Fact]
	public void B4_PlayAsGuestLocksTheLevelsAndOpensTheMap ()
	{
		MenuScene ().OpenSignPanel ();
		Scene.Open ("signInPlay").GetComponent<MessagePanel> ().PlayAsGuest ();
		Assert.True (StaticHolder.isGuest);
		Assert.Equal ("Guest", PlayerPrefs.GetString ("PName"));
		// Playing as a guest saves -1 for every level from 2 up, so only level 1 stays open.
		Assert.Equal (-1, DataHelper.GetSingleLevelStar (2));
		Assert.Equal (-1, DataHelper.GetSingleLevelStar (224));
		Assert.True (LevelSelectionLoaded ());
	}

	[Fact]
	public void B5_LoadGameBringsTheRecordsRankCompetitorsAndTop10 ()
	{
		ServerUp ();
		// The first player has a Facebook id and the second has none, which is why only the second
		// profile picture slot gets a texture.
		Player ("ann", "Annie", 7, 33, 1, 3, 4, 0).fbid = "77";
		Player ("bob", "Bobby", 12, 5, 2, 3, 3, 3, 0);
		MenuScene ();
		PlayerManager.instance.name = "ann";
		PlayerManager.instance.LoadGame ();
		Assert.True (LevelSelectionLoaded ());
		Assert.Equal (3, DataHelper.GetSingleLevelStar (1));
		Assert.Equal (4, DataHelper.GetSingleLevelStar (2));
		Assert.Equal (-1, DataHelper.GetSingleLevelStar (4));
		// The current level is expected to be 3, the first level the records leave without stars.
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (33, DataHelper.GetCurrentDiamonds ());
		Assert.Equal (1, DataHelper.GetCurrentGiftsCards ());
		Assert.Equal ("Annie", PlayerPrefs.GetString ("PNike"));
		Assert.Equal ("2", PlayerManager.instance.rank);
		Assert.Equal ("Bobby", PlayerManager.instance.competitor1);
		Assert.Equal ("Annie", PlayerManager.instance.competitor2);
		Engine.Run (1f);
		Assert.True (PlayerManager.instance.showTopPlayer);
		// The competitor list is expected to be ordered with the other player first, and it only
		// fills in after a short wait.
		Assert.Equal (new[] { "Bobby", "Annie" }, PlayerManager.competitorsList.Select (c => c.name));
		Assert.Equal (5, PlayerManager.competitorsList[0].level);
		Assert.Null (PlayerManager.instance.usersProfilePic[0]);
		Assert.Equal (50, PlayerManager.instance.usersProfilePic[1].width);

		// An unknown player is created on the server with the nickname already set, and the
		// nickname is saved locally too.
		PlayerManager.instance.name = "cid";
		PlayerManager.instance.nikename = "Cidi";
		PlayerManager.instance.LoadGame ();
		Engine.Run (1f);
		Assert.Equal ("Cidi", server.players.Single (p => p.name == "cid").nike);
		Assert.Equal ("Cidi", PlayerPrefs.GetString ("PNike"));

		Engine.Run (3f);
		Engine.OpenScene ("Menu");
		PlayerManager.instance.name = "dan";
		PlayerManager.instance.LoadGame ();
		// Even when the server goes down after the player connects, the map still loads.
		Assert.True (Engine.RunUntil (() => PlayerManager.instance.isPlayerConnected, 5f));
		ServerDown ();
		Assert.True (LevelSelectionLoaded ());
	}

	[Fact]
	public void B6_BackOnTheMenuOpensTheQuitPopupWhichQuits ()
	{
		MenuScene ();
		Engine.PressKey (KeyCode.Escape);
		// On the menu, Escape opens the quit popup, and OnQuit quits the application.
		GameObject quit = Scene.Open ("quitgame");
		Assert.NotNull (quit);
		quit.SendMessage ("OnQuit");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void B7_ThePrizeFormReachesTheServerOrSaysItFailed ()
	{
		ServerUp ();
		MenuScene ();
		// A successful submit sends the name field as "namePost" and opens the success popup; when
		// the server is down, the failure popup opens instead.
		SubmitForm form = Scene.Make<SubmitForm> ("Form", f => f.name.text = "Ann Lee");
		form.OnSubmit ();
		Engine.Run (0.2f);
		Assert.Equal ("Ann Lee", server.forms.Single ()["namePost"]);
		Assert.NotNull (Scene.Open ("succsubmited"));

		ServerDown ();
		form.OnSubmit ();
		Engine.Run (0.2f);
		Assert.NotNull (Scene.Open ("oopsfailedForm"));
	}
}
