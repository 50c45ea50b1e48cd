/*
 * Tests for settings toggles, video and rating rewards, sharing steps and the game-services
 * buttons and avatars. Button<T> builds a clickable GUITexture carrying a given behaviour, and
 * ClickOn hits it through its screen rectangle. Reward tests watch diamonds and lives change in
 * DataHelper, in StaticHolder and on map labels. Time-gated rewards are released by setting their
 * saved time one second in the past and giving the engine focus or time.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RewardTests : GameTest
{
	/// <summary>
	/// The object stays inactive until the texture, inset and behaviour are in place, so the
	/// behaviour starts up on a finished button.
	/// </summary>
	static GUITexture Button<T> (string name, float x) where T : Component
	{
		GameObject go = new GameObject (name);
		go.SetActive (false);
		go.transform.position = new Vector3 (x, 0.5f, 0);
		GUITexture gui = go.AddComponent<GUITexture> ();
		gui.pixelInset = new Rect (0, 0, 50, 50);
		gui.texture = new Texture2D (50, 50);
		Scene.Add<T> (go);
		go.SetActive (true);
		return gui;
	}

	static void ClickOn (GUITexture gui)
	{
		Rect r = gui.GetScreenRect ();
		Engine.Click (r.x + 1, r.y + 1);
	}

	[Fact]
	public void E1_SettingsToggleSoundMusicNotificationsAndSignIn ()
	{
		FirstLaunch ();
		MapScene.Art ();
		// Sound starts off and game services start connected, so the first sprites checked are the
		// off, on and sign-out sprites.
		PlayerPrefs.SetString ("Sound", "Off");
		JGameServices games = Scene.Make<JGameServices> ("GameServices", g => g.connected = true);
		JNotificationNative notes = Scene.Make<JNotificationNative> ("Notifications");
		MenuBGClipHandler music = (Object.Instantiate (Engine.Prefab ("MenuToSelection")) as GameObject).AddComponent<AudioSource> ().gameObject.AddComponent<MenuBGClipHandler> ();
		// The menu music plays at 0.899 volume, drops to 0 when music is switched off, and returns
		// when it is switched back on.
		Assert.Equal (0.899f, music.GetComponent<AudioSource> ().volume);
		SoundAndMusciManager settings = Scene.Make<SoundAndMusciManager> ("Settings");
		Assert.Same (settings.offBtn, settings.soundImageP.sprite);
		Assert.Same (settings.onBtn, settings.musicImageL.sprite);
		Assert.Same (settings.signOut, settings.signBtnL.sprite);

		settings.SwitchSound ();
		Assert.Same (settings.onBtn, settings.soundImageL.sprite);
		settings.SwitchMusic ();
		Assert.Equal ("Off", PlayerPrefs.GetString ("Music"));
		Assert.Same (settings.offBtn, settings.musicImageP.sprite);
		Assert.Equal (0f, music.GetComponent<AudioSource> ().volume);
		settings.SwitchMusic ();
		Assert.Equal (0.899f, music.GetComponent<AudioSource> ().volume);

		settings.SwitchNotifcation ();
		Assert.Same (settings.offBtn, settings.notiImageL.sprite);
		// With notifications off, nothing is scheduled; turning them back on lets the test
		// notification schedule one.
		notes.SetLocalNotification ();
		Assert.Equal (0, notes.scheduled);
		settings.SwitchNotifcation ();
		notes.TestNotification ();
		Assert.Equal (1, notes.scheduled);

		settings.OnGoogleBtnSignOrSignOut ();
		Assert.False (games.isAlreadyConnected ());
		settings.OnGoogleBtnSignOrSignOut ();
		Assert.True (games.isAlreadyConnected ());

		// The sound toggle turns sound on when it starts, and a click on it turns sound off and
		// mutes the listener.
		SoundOnOff onOff = Scene.Make<SoundOnOff> ("SoundOnOff", s => {
			s.gameObject.transform.position = new Vector3 (0.5f, 0.5f, 0);
			s.gameObject.AddComponent<GUITexture> ().pixelInset = new Rect (0, 0, 50, 50);
		});
		Assert.Equal ("On", PlayerPrefs.GetString ("Sound"));
		Assert.Same (onOff.onTexture, onOff.GetComponent<GUITexture> ().texture);
		Engine.Click (660, 420);
		Assert.Equal ("Off", PlayerPrefs.GetString ("Sound"));
		Assert.Equal (0f, AudioListener.volume);
		Assert.Same (onOff.OffTexture, onOff.GetComponent<GUITexture> ().texture);
	}

	[Fact]
	public void E2_VideosGiveDiamondsAndComeBackWithTime ()
	{
		FirstLaunch ();
		DataHelper.SaveDiamondsAndGifts (4, 0);
		ScrollerController map = MapScene.LevelSelection ();
		Scene.Make<JUnityAds> ("UnityAds");
		Engine.Frame ();
		map.OpenDiamondPanel ();
		VideoRewardPanel panel = Object.FindObjectOfType<VideoRewardPanel> ();
		Engine.Frame ();
		Assert.Equal ("Video Available", panel.availableOrNotText[0].text);
		// A watched video adds one diamond, uses up the video, sets the next time in the future
		// and then closes the panel.
		panel.SendMessage ("WatchVideo");
		Assert.Equal (5, DataHelper.GetCurrentDiamonds ());
		Assert.Equal ("5", map.diamondsL.text);
		Assert.Equal (0, PlayerPrefs.GetInt ("DiamondVideo"));
		Assert.True (System.Convert.ToDateTime (PlayerPrefs.GetString ("videoDiamondTime")) > System.DateTime.Now);
		Engine.Run (1f);
		Assert.False (panel);

		map.OpenDiamondPanel ();
		panel = Object.FindObjectOfType<VideoRewardPanel> ();
		Engine.Run (1.1f);
		Assert.Equal ("Video \nNot Available", panel.availableOrNotText[1].text);
		// With the next time in the past, the panel shows the video as available again on its next
		// update.
		PlayerPrefs.SetString ("videoDiamondTime", System.DateTime.Now.AddSeconds (-1).ToString ());
		Engine.Run (1.1f);
		Assert.Equal ("Video Available", panel.availableOrNotText[1].text);
		panel.SendMessage ("ExitPanel");
		Engine.Run (1f);

		// A reward already watched and a reward for a locked level destroy themselves, and only
		// the open one remains.
		PlayerPrefs.SetInt ("IsAlreadyWatch4", 1);
		DataHelper.SavePrefForStars (9, -1);
		Reward2Diamonds watched = Scene.Make<Reward2Diamonds> ("Reward4", r => r.no = 4);
		Reward2Diamonds locked = Scene.Make<Reward2Diamonds> ("Reward9", r => r.no = 9);
		Reward2Diamonds reward = Scene.Make<Reward2Diamonds> ("Reward1", r => r.no = 1);
		Engine.Frame ();
		Assert.False (watched);
		Assert.False (locked);
		Assert.True (reward);
		// Claiming this reward adds two diamonds, marks it watched and shows the success popup.
		reward.OnReward2 ();
		Engine.Run (3.5f);
		Assert.Equal (7, DataHelper.GetCurrentDiamonds ());
		Assert.Equal ("7", map.diamondsP.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("IsAlreadyWatch1"));
		Assert.NotNull (Scene.Open ("succReward2Diamonds"));
		Assert.False (reward);
	}

	[Fact]
	public void E3_RatingTheAppGivesFiftyDiamondsOnce ()
	{
		ServerUp ();
		Player ("ann", "Annie", 3, 10, 0, 3);
		FirstLaunch ();
		PlayerPrefs.SetString ("PName", "ann");
		DataHelper.SaveDiamondsAndGifts (10, 0);
		Scene.Make<PlayerManager> ("PlayerManager", p => p.name = "ann");
		Scene.Make<ServiceAssistant> ("Services");
		ScrollerController map = MapScene.LevelSelection ();
		Engine.Frame ();
		PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.rateKind2);
		GameObject rate = Scene.Open ("rateKind2");
		// Choosing No Thanks only puts the reminder off, and rating opens the store page.
		rate.SendMessage ("NoThanks");
		Assert.True (Engine.Logged ("rate reminder put off"));
		rate.SendMessage ("OnRate");
		rate.SendMessage ("RateTheApp");
		Assert.True (Engine.Logged ("OpenURL market://details?id=com.example.candyfarm"));
		// Coming back before RateTime has passed gives no reward.
		Engine.Focus (true);
		Engine.Run (1.5f);
		Assert.Equal (10, DataHelper.GetCurrentDiamonds ());

		// Once RateTime has passed, returning to the app gives 50 diamonds one time, and the total
		// is saved to the server as well.
		PlayerPrefs.SetString ("RateTime", System.DateTime.Now.AddSeconds (-1).ToString ());
		Engine.Run (1.1f);
		Engine.Focus (true);
		Engine.Run (1.5f);
		Assert.Equal (60, DataHelper.GetCurrentDiamonds ());
		Assert.True (StaticHolder.IsRated ());
		Assert.Equal ("60", map.diamondsL.text);
		Assert.Equal ("60", server.players.Single ().diamonds);
		Assert.NotNull (Scene.Open ("succReward50Diamonds"));
		Engine.Focus (true);
		Engine.Run (1.5f);
		Assert.Equal (60, DataHelper.GetCurrentDiamonds ());
	}

	[Fact]
	public void E4_SharingOnFacebookAndWhatsAppCompletesTheSteps ()
	{
		FirstLaunch ();
		Scene.Popups ();
		Scene.Make<PlayerManager> ("PlayerManager");
		JFacebook facebook = Scene.Make<JFacebook> ("Facebook");
		Engine.Frame ();
		PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.step1);
		MessagePanel step1 = Scene.Open ("step1").GetComponent<MessagePanel> ();
		// The first share only connects Facebook; the second completes step 1.
		step1.ShareToS1 ();
		Assert.True (facebook.isAlreadyConnected ());
		Assert.Equal ("fbplayer", PlayerManager.instance.name);
		Assert.False (StaticHolder.IsStep1Completed ());
		step1.ShareToS1 ();
		Assert.True (StaticHolder.IsStep1Completed ());
		Assert.NotNull (Scene.Open ("step1com"));

		StaticHolder.SetLives (4);
		PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.step2);
		MessagePanel step2 = Scene.Open ("step2").GetComponent<MessagePanel> ();
		step2.ShareToS2 ();
		Assert.True (Engine.Logged ("[device] share " + StaticHolder.whatsApp_url));
		// Returning after Bonus1NextTime has passed completes step 2 and adds two lives.
		PlayerPrefs.SetString ("Bonus1NextTime", System.DateTime.Now.AddSeconds (-1).ToString ());
		Engine.Run (1.1f);
		Engine.Focus (true);
		Engine.Run (1.5f);
		Assert.Equal (6, StaticHolder.GetLives ());
		Assert.True (StaticHolder.IsStep2Completed ());
		Assert.NotNull (Scene.Open ("succTwoDiamond"));

		// Old screenshots are deleted so that exactly one PNG is left to check.
		foreach (string png in Directory.GetFiles (Application.persistentDataPath, "*.png")) {
			File.Delete (png);
		}
		WhatsUpShare share = Scene.Make<WhatsUpShare> ("Share");
		Engine.Frame ();
		// 0x89 is the first byte of the PNG file signature.
		Assert.Equal (0x89, File.ReadAllBytes (Directory.GetFiles (Application.persistentDataPath, "*.png").Single ())[0]);
		Assert.True (Engine.Logged ("MainActivity.CallStatic ShareMeClick"));
		share.StartCoroutine (share.ShareScreenshot ());
		Engine.Frame ();
		Assert.True (Engine.Logged ("Call startActivity"));
		Assert.True (Engine.Logged ("Call setType(image/png)"));
	}

	[Fact]
	public void E5_GameServicesButtonsAndAvatars ()
	{
		Scene.Popups ();
		Scene.Make<JGameServices> ("GameServices");
		Scene.Make<JGplusCaller> ("Gplus");
		Scene.Make<JGoogleAnalytics> ("Analytics");
		ClickOn (Button<GoogleAch> ("Ach", 0.1f));
		Assert.True (Engine.Logged ("achievements shown"));
		ClickOn (Button<GoogleLead> ("Lead", 0.3f));
		Assert.True (Engine.Logged ("leaderboard shown"));
		GUITexture gplus = Button<GplusHideAndShow> ("Gplus", 0.5f);
		JGplusCaller caller = Object.FindObjectOfType<JGplusCaller> ();
		ClickOn (gplus);
		Assert.True (caller.IsCreated ());
		Assert.True (Engine.Logged ("view G+ Sign Page"));
		// Two more clicks show the G+ panel and then hide it again.
		ClickOn (gplus);
		ClickOn (gplus);
		Assert.False (caller.shown);
		// Once the caller is destroyed, a new button creates it again on its first click.
		Object.Destroy (caller.gameObject);
		Object.Destroy (gplus.gameObject);
		Engine.Frame ();
		Engine.log.Clear ();
		ClickOn (Button<GplusHideAndShow> ("Gplus", 0.5f));
		Assert.True (Engine.Logged ("view G+ Sign Page"));

		GUITexture face = Button<FacebookAvatar> ("Face", 0.7f);
		GUITexture google = Button<GoogleAvatar> ("Google", 0.9f);
		Texture original = face.texture;
		Texture2D picture = new Texture2D (100, 100);
		face.GetComponent<FacebookAvatar> ().SetAvatar (1, picture);
		google.GetComponent<GoogleAvatar> ().SetAvatar (1, picture);
		Assert.Same (picture, google.texture);
		// An avatar index of 0 leaves the Facebook button's own texture in place.
		face.GetComponent<FacebookAvatar> ().SetAvatar (0, picture);
		Assert.Same (original, face.texture);

		Engine.log.Clear ();
		PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.announce);
		// While the announcement popup is open, opening achievements does nothing; once the popup
		// is closed, the call goes through.
		ScrollerController map = Scene.Make<ScrollerController> ("Map");
		map.enabled = false;
		map.OpenAch ();
		Assert.False (Engine.Logged ("achievements shown"));
		Object.Destroy (Scene.Open ("announce"));
		Engine.Frame ();
		map.OpenAch ();
		Assert.True (Engine.Logged ("achievements shown"));
	}
}
