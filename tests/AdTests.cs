/*
 * Exercises the ad controller, the small and big banner handlers and the video-reward components.
 * Each test builds a scene, advances engine time with Engine.Run, then checks log lines,
 * PlayerPrefs, statics and transform positions. Tests start with ServerUp, which starts a
 * GameServer whose config Config can rewrite, or with ServerDown, which points WWW at an
 * unreachable address so the default path is taken. Count lets a test tell one logged event from
 * two.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class AdTests : GameTest
{
	/// <summary>The shipped config with some attributes changed, served in its place.</summary>
	void Config (params string[] replacements)
	{
		// Config needs ServerUp first, because it reads the file server.configPath names. A second
		// call reads the copy written by the first, so edits accumulate.
		string xml = File.ReadAllText (server.configPath);
		// Arguments are (old, new) pairs. With an odd count the last one is skipped, because i + 1
		// must stay in range. Each Replace changes every occurrence of its old text, so an old
		// text must be specific enough to match only the attribute meant.
		for (int i = 0; i + 1 < replacements.Length; i += 2) {
			xml = xml.Replace (replacements[i], replacements[i + 1]);
		}
		// The edited XML goes to a new file and configPath is repointed to it, so the file
		// configPath first named is only read, never written.
		server.configPath = Path.Combine (Application.persistentDataPath, "candyfarm.xml");
		File.WriteAllText (server.configPath, xml);
	}

	static int Count (string text)
	{
		// Matches the text anywhere in an entry. A line logged twice counts 2, and a longer line
		// that contains the text counts too.
		return Engine.log.Count (l => l.Contains (text));
	}

	[Fact]
	public void F1_TheAdControllerShowsEachPlacesNetworkAfterItsWait ()
	{
		ServerUp ();
		// Rewrites the levelfail and levelcom attributes and one appId, so the log lines below
		// show which network each place reached.
		Config ("levelfail=\"u\"", "levelfail=\"zz\"", "levelcom=\"c\"", "levelcom=\"ad\"", "appId=\"com.galrotor.samuraicreed\"", "appId=\"com.example.candyfarm\"");
		Scene.Popups ();
		JAdController ads = Scenes.AdController ().GetComponent<JAdController> ();
		// 18 seconds of engine time let startup finish before the setup log lines, the hidden
		// close button and the sleep timeout are checked.
		Engine.Run (18f);
		Assert.False (SmallAdsHandler.instance.closeGui.gameObject.activeSelf);
		Assert.NotEqual (0f, SmallAdsHandler.instance.whatsAppshareImage.GetComponent<GUITexture> ().pixelInset.width);
		foreach (string created in new[] { "[chartboost] cached", "[adcolony] configured", "[admob] interstitial created", "[admob] banner created", "[admob] interstitial loaded", "[gplus] button created at 13,425", "[notification] scheduled local", "[notification] scheduled test" }) {
			Assert.True (Engine.Logged (created), created);
		}
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);

		// The second immediate show of the same place must add nothing, so exactly one shown line
		// is counted.
		ads.ShowAd ("levelfail");
		ads.ShowAd ("levelfail");
		Assert.Equal (1, Count ("[unityads] ad shown"));
		ads.ShowAd ("levelcom");
		// Right after the levelfail show, levelcom shows nothing. After 23 more seconds the same
		// call shows one interstitial.
		Assert.Equal (0, Count ("[admob] interstitial shown"));
		Engine.Run (23f);
		ads.ShowAd ("levelcom");
		Assert.Equal (1, Count ("[admob] interstitial shown"));
		ads.ShowAd ("menu");
		Assert.Equal (1, Count ("[chartboost] shown"));
		// LoadAd for menu is expected to cache a second time, making the count 2.
		ads.LoadAd ("menu");
		Assert.Equal (2, Count ("[chartboost] cached"));

		// Once DisableAds is 1, neither a show nor a load adds to the earlier counts, even after
		// 41 more seconds.
		PlayerPrefs.SetInt ("DisableAds", 1);
		Engine.Run (41f);
		ads.ShowAd ("menu");
		ads.LoadAd ("levelcom");
		Assert.Equal (1, Count ("[chartboost] shown"));
		Assert.Equal (1, Count ("[admob] interstitial loaded"));

		PlayerPrefs.SetInt ("Level", 3);
		// Two calls must still leave exactly one PushNotificationsAndroid in the scene.
		ads.AddPushWoosh ();
		ads.AddPushWoosh ();
		Assert.Single (Object.FindObjectsOfType<PushNotificationsAndroid> ());
		ads.HideBanner ();
		Assert.False (ads.GetComponent<JGoogleDll> ().bannerShown);
		ads.ShowBanner ();
		Assert.True (ads.GetComponent<JGoogleDll> ().bannerShown);
		PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.loadingAds);
		// Half a second after this message, the LoadingAdsText opened by the loadingAds popup must
		// be gone.
		ads.SendMessage ("DestroyLoadingAdText");
		Engine.Run (0.5f);
		Assert.Null (Object.FindObjectOfType<LoadingAdsText> ());
	}

	[Fact]
	public void F1_WithTheServerDownEachPlaceGetsItsDefault ()
	{
		// No server is started, so the test expects the cache line but no configure line, and
		// levelfail still reaching a video network.
		ServerDown ();
		JAdController ads = Scenes.AdController ().GetComponent<JAdController> ();
		Engine.Run (18f);
		Assert.True (Engine.Logged ("[chartboost] cached"));
		Assert.False (Engine.Logged ("[adcolony] configured"));
		ads.ShowAd ("levelfail");
		Assert.True (Engine.Logged ("[unityads] ad shown"));
	}

	[Fact]
	public void F2_TheSmallBannerReadsWinnersAndDaysAndSlidesInAndOut ()
	{
		ServerUp ();
		// Besides setting a first winner and the announce flag, the last pair rewrites the
		// banner's appId so the store click below can be matched to this config.
		Config ("firstwinner=\"None\"", "firstwinner=\"Ann\"", "isWinneranounce=\"false\"", "isWinneranounce=\"true\"", "<bannerAdToShow appName=\"Samurai Creed\" appId=\"com.galrotor.samuraicreed\"", "<bannerAdToShow appName=\"Samurai Creed\" appId=\"com.galrotor.first\"");
		Scenes.AdController ();
		SmallAdsHandler banner = SmallAdsHandler.instance;
		Engine.Run (0.5f);
		Assert.Equal ("Ann", StaticHolder.firstWinner);
		Assert.Equal ("None", StaticHolder.thirdWinner);
		Assert.Equal ("true", DataHelper.winnerAnounce);
		Assert.StartsWith ("https://play.google.com", StaticHolder.whatsApp_url);
		Assert.Equal (12, DataHelper.GetMonthServerG ());
		int day = System.DateTime.Now.Day, month = System.DateTime.Now.Month;
		// The expected value depends on today's month: 31 minus the day in December, 61 minus it
		// in November, 92 minus it in October, otherwise 0. On the 10th of November that is 51.
		Assert.Equal (month == 12 ? 31 - day : month == 11 ? 61 - day : month == 10 ? 92 - day : 0, DataHelper.GetTotalDaysLeft ());
		// The downloaded picture is expected to be 50 pixels wide and to be the texture on the
		// share image.
		Assert.Equal (50, banner.whatsAppshareImage.GetComponent<GUITexture> ().texture.width);
		Assert.Equal (50, banner._downloadedTexture.width);
		Assert.True (banner.closeGui.gameObject.activeSelf);

		banner.SendMessage ("ShowAd");
		Engine.Run (1f);
		// After ShowAd the banner sits at x 0.78, and once closed at -2. Positions are compared to
		// three decimal places.
		Assert.Equal (0.78f, banner.transform.position.x, 3);
		Engine.Click (1000, 360);
		Assert.True (Engine.Logged ("OpenURL market://details?id=com.galrotor.first"));
		// While ismoreGameShowing is true the close click leaves the banner in place. After the
		// flag is cleared, the same click slides it out within a second.
		MoreGameAction.ismoreGameShowing = true;
		Engine.Click (1130, 600);
		Assert.Equal (0.78f, banner.transform.position.x, 3);
		MoreGameAction.ismoreGameShowing = false;
		Engine.Click (1130, 600);
		Engine.Run (1f);
		Assert.Equal (-2f, banner.transform.position.x, 3);
		// A ShowAd sent right after closing must leave the banner out even 16 seconds later.
		banner.SendMessage ("ShowAd");
		Engine.Run (16f);
		Assert.Equal (-2f, banner.transform.position.x, 3);

		// The appId is rewritten again mid-test. After 45 seconds a click must open the store page
		// for the new id.
		Config ("com.galrotor.first", "com.galrotor.second");
		Engine.Run (45f);
		banner.SendMessage ("ShowAd");
		Engine.Run (1f);
		Engine.Click (1000, 360);
		Assert.True (Engine.Logged ("OpenURL market://details?id=com.galrotor.second"));
		// Loading LevelSelection must move the banner back out.
		Application.LoadLevel ("LevelSelection");
		Engine.Run (1f);
		Assert.Equal (-2f, banner.transform.position.x, 3);
	}

	[Fact]
	public void F2_OfflineTheBannerKeepsTheSavedServerDays ()
	{
		ServerDown ();
		Scenes.AdController ();
		Engine.Run (0.5f);
		// With no server, the saved day and month are expected and no texture is downloaded.
		Assert.Equal (31, DataHelper.GetLastDayServerG ());
		Assert.Equal (12, DataHelper.GetMonthServerG ());
		Assert.Null (SmallAdsHandler.instance._downloadedTexture);
	}

	[Fact]
	public void F3_TheBigAdLoadsShowsClosesAndOpensTheStore ()
	{
		ServerUp ();
		GameObject controller = Scenes.AdController ();
		BigAdHandler big = Object.FindObjectOfType<BigAdHandler> ();
		Engine.Run (0.5f);
		Assert.Equal (1280, big.smallBannerTexture.GetComponent<GUITexture> ().pixelInset.width);
		ScrollerController map = Scene.Make<ScrollerController> ("Map");
		// Disabling the map stops its Update, so only the hand-sent ShowCBigAds message drives it.
		map.enabled = false;
		map.SendMessage ("ShowCBigAds");
		Engine.Run (1f);
		Assert.Equal (0f, big.transform.position.x, 3);
		// A click on the shown ad opens the store page, and 8 seconds later the ad is expected
		// back at x -5.
		Engine.Click (100, 100);
		Assert.True (Engine.Logged ("OpenURL market://details?id=com.galrotor.samuraicreed"));
		Engine.Run (8f);
		Assert.Equal (-5f, big.transform.position.x, 3);

		UserLevelSelection user = Scene.Make<UserLevelSelection> ("UserMap");
		user.enabled = false;
		user.SendMessage ("ShowCBigAds");
		Engine.Run (1f);
		Assert.Equal (0f, big.transform.position.x, 3);
		// This click is expected to close the ad, which is at -5 again one second later.
		Engine.Click (1160, 690);
		Engine.Run (1f);
		Assert.Equal (-5f, big.transform.position.x, 3);
		// ShowCBannerAds sent to the controller slides the small banner in to x 0.78.
		controller.SendMessage ("ShowCBannerAds");
		Engine.Run (1f);
		Assert.Equal (0.78f, SmallAdsHandler.instance.transform.position.x, 3);

		Engine.log.Clear ();
		// The GUITexture is added inside the setup callback, so it exists before the handler runs.
		// A handler with dontUseMe set must stay at x 0 and get no texture after ShowAd.
		BigAdHandler unused = Scene.Make<BigAdHandler> ("UnusedBigAd", b => {
			b.dontUseMe = true;
			b.smallBannerTexture.AddComponent<GUITexture> ();
		});
		Engine.Run (0.5f);
		unused.SendMessage ("ShowAd");
		Engine.Run (1f);
		Assert.Equal (0f, unused.transform.position.x);
		Assert.Null (unused.smallBannerTexture.GetComponent<GUITexture> ().texture);
	}

	[Fact]
	public void F4_AdColonyPlaysVideosAndRewardsTheOpenStore ()
	{
		JAdColony colony = Scene.Make<JAdColony> ("AdColony");
		// All three store prefabs exist before the reward is checked at the end.
		foreach (string store in new[] { "StoreCharge", "StoreCoins", "StoreGems" }) {
			Object.Instantiate (Engine.Prefab (store));
		}
		GUITexture button = Scene.Make<GUITexture> ("AdColonyButton", g => {
			g.transform.position = new Vector3 (0.5f, 0.5f, 0);
			g.pixelInset = new Rect (0, 0, 50, 50);
		});
		JAdColonyLSH lsh = button.gameObject.AddComponent<JAdColonyLSH> ();
		Engine.Frame ();
		// Before any load, ShowAd is expected to log that no video is available.
		colony.ShowAd ();
		Assert.True (Engine.Logged ("Video Not Available"));
		lsh.action = "Load";
		// Each click runs the JAdColonyLSH action set just before it: Load configures once, Show
		// plays a video, Hide comes last.
		Engine.Click (660, 420);
		Assert.Equal (1, Count ("[adcolony] configured"));
		lsh.action = "Show";
		Engine.Click (660, 420);
		Assert.True (Engine.Logged ("[adcolony] video shown"));
		// 2.1 seconds after the video, the configure line is expected a second time.
		Engine.Run (2.1f);
		Assert.Equal (2, Count ("[adcolony] configured"));
		lsh.action = "Hide";
		Engine.Click (660, 420);
		// After Hide, PlayerPrefs are expected to hold one life, 100 coins and one gem.
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentLives"));
		Assert.Equal (100, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Gems"));
	}
}
