/*
 * Tests for the level-selection map and the player's map-side panels. The Map helper seeds saved
 * stars and the current level, then builds the map through MapScene, which every test in the first
 * class uses. Each test drives the map through the Engine clock with Frame, Run and RunUntil, or
 * with clicks and key presses, and reads labels, popups and PlayerPrefs. Some of the state is
 * static: StaticHolder flags, ScrollerController.isSidePanel, SubPagesManager.pagesCount and
 * PlayerManager.competitorsList. Tests set that state before building the map because the map
 * reads it when it starts. A second class covers the intro, lives refilling and the back key.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests : GameTest
{
	/// <summary>
	/// Builds a map with levels 1 to 3 holding 3, 4 and 2 stars and levels 4 to 224 saved as -1,
	/// which the lock assertions treat as locked. The level argument becomes the current level, so
	/// a test can start as if it had just come back from a given level.
	/// </summary>
	ScrollerController Map (int level = 3)
	{
		FirstLaunch ();
		DataHelper.SavePrefForStars (1, 3);
		DataHelper.SavePrefForStars (2, 4);
		DataHelper.SavePrefForStars (3, 2);
		for (int i = 4; i <= 224; i++) {
			DataHelper.SavePrefForStars (i, -1);
		}
		PlayerPrefs.SetInt ("Level", level);
		return MapScene.LevelSelection ();
	}

	/// <summary>
	/// Level buttons are looked up by name under the landscape root, so a button for level n must
	/// be named "Level" + n.
	/// </summary>
	static Transform Button (ScrollerController map, int level)
	{
		return map.landscapeLevelsobj.transform.Find ("Level" + level);
	}

	/// <summary>
	/// Reads whether the sprite for an exact star count is enabled on a button's star holder; a
	/// level saved with 4 stars shows only its "4Star" sprite.
	/// </summary>
	static bool Star (Transform button, int stars)
	{
		return button.Find ("StarHolder(Clone)").Find (stars + "Star").GetComponent<SpriteRenderer> ().enabled;
	}

	[Fact]
	public void C1_TheMapShowsStarsLocksTotalsPointersAndTheRatePopup ()
	{
		// The PlayerManager must exist before the map starts, since the name, rank and totals
		// labels are filled from it at startup.
		Scene.Make<PlayerManager> ("PlayerManager", p => {
			p.nikename = "Annabel";
			p.rank = "2";
		});
		PlayerPrefs.SetInt ("Ach0", 1);
		PlayerPrefs.SetInt ("Ach7", 1);
		DataHelper.SaveDiamondsAndGifts (12, 3);
		SubPagesManager.pagesCount = 3;
		// Fixes pagesCount at 3 before the map is built so the last assertion can show the map
		// raises it by one.
		ScrollerController map = Map ();
		Engine.Frame ();
		Assert.True (Star (Button (map, 1), 3));
		Assert.True (Star (Button (map, 2), 4));
		// Only the sprite for the saved count is on; level 2 has 4 stars, so its 3-star sprite
		// stays off.
		Assert.False (Star (Button (map, 2), 3));
		Assert.NotNull (Button (map, 4).Find ("LockBtn(Clone)"));
		Assert.Null (Button (map, 3).Find ("LockBtn(Clone)"));
		// Saving 0 stars turns the lock off once the button refreshes, so -1 marks a locked level
		// and 0 marks an open level with no stars yet.
		DataHelper.SavePrefForStars (4, 0);
		Button (map, 4).GetComponent<LevelButtonMe> ().SetStartUpDetail (4);
		Engine.Frame ();
		Assert.Null (Button (map, 4).Find ("LockBtn(Clone)"));
		// The nickname is set to a longer value, but the label is expected to show only its first
		// five characters.
		Assert.Equal ("Annab", map.userNameL.text);
		Assert.Equal ("2", map.rankP.text);
		// Two achievement prefs are set, so the count reads 2 out of the 15 the label counts
		// against.
		Assert.Equal ("2/15", map.achNoL.text);
		Assert.Equal ("12", map.diamondsP.text);
		Assert.Equal ("3", map.giftsL.text);
		Assert.Equal ("2%", map.percentGiftP.text);
		// The pointer is expected on the button for the current level, 3, which Map stored in the
		// "Level" pref.
		Assert.Same (map.portraitLevelsObj.transform.Find ("Level3").gameObject, map.pointerP.levelObj);
		Assert.NotNull (Scene.Open ("rateKind2"));
		Assert.Equal (4, SubPagesManager.pagesCount);
	}

	[Fact]
	public void C1_BackFromAWonLevelTheRewardPanelShowsTheTotalsBeforeTheReward ()
	{
		// Coming back from level 224 with a diamond reward pending makes the map open the reward
		// panel before anything else.
		StaticHolder.isGuest = true;
		Scene.Make<PlayerManager> ("PlayerManager");
		PlayerPrefs.SetString ("ComeFrom", "LevelCom");
		PlayerPrefs.SetInt ("PreviuosLevel", 224);
		StaticHolder.kindOfReward = "Diamond";
		DataHelper.SaveDiamondsAndGifts (12, 3);
		SubPagesManager.pagesCount = 6;
		// With the current level at 225, the map behaves as if level 224 had just been won.
		ScrollerController map = Map (225);
		Engine.Frame ();
		Assert.Equal ("Guest", map.userNameP.text);
		Assert.Equal ("None", map.rankL.text);
		// Twelve diamonds are saved, but the label shows 11 because the pending one-diamond reward
		// is held back until it is claimed.
		Assert.Equal ("11", map.diamondsL.text);
		RewardPanel reward = Object.FindObjectOfType<RewardPanel> ();
		Assert.True (reward.diamondL.activeSelf);
		Assert.False (reward.giftL.activeSelf);
		// The map resets ComeFrom to "Menu" as soon as it has read it, so a later visit does not
		// show the reward again.
		Assert.Equal ("Menu", PlayerPrefs.GetString ("ComeFrom"));
		reward.SendMessage ("ClaimReward");
		Engine.Run (1.5f);
		// After the claim, the pointer is expected on the level that was just won, and the diamond
		// total catches up to the saved 12.
		Assert.Same (map.portraitLevelsObj.transform.Find ("Level224").gameObject, map.pointerP.levelObj);
		Assert.Equal ("12", map.diamondsL.text);
		Assert.Null (Scene.Open ("rewardPanel"));
		Assert.NotNull (Scene.Open ("rateKind2"));
	}

	[Fact]
	public void C2_TappingALevelOpensItsPopupUnlessTheMapIsBusy ()
	{
		ScrollerController map = Map ();
		Engine.Run (1f);
		Camera cam = map.thePortraitCam;
		// Moving the camera and shifting the scroll content puts the map in a moving state, so the
		// click below must not open a level popup.
		cam.transform.position = new Vector3 (0, 30, -10);
		map.scrollerRect.anchoredPosition = new Vector2 (0, 50);
		Engine.Frame ();
		Engine.Click (640, 400);
		Engine.Run (2f);
		Assert.Null (Object.FindObjectOfType<LevelPanel> ());

		// The static side-panel flag also blocks level taps, and it has to be cleared again
		// because other code reads it later.
		ScrollerController.isSidePanel = true;
		Engine.Click (640, 400);
		Engine.Run (2f);
		Assert.Null (Object.FindObjectOfType<LevelPanel> ());
		ScrollerController.isSidePanel = false;

		// Level 5 is saved as locked, so loading it only logs and opens nothing.
		Button (map, 5).GetComponent<LevelButtonMe> ().LoadLevel ();
		Engine.Run (2f);
		Assert.True (Engine.Logged ("Its lock"));
		Assert.Null (Object.FindObjectOfType<LevelPanel> ());

		// The same point is clicked a third time, and this time it opens level 3's popup, so the
		// two earlier refusals came from the busy state and the side-panel flag and not from where
		// the click landed.
		Engine.Click (640, 400);
		Engine.Run (2f);
		LevelPanel panel = Object.FindObjectOfType<LevelPanel> ();
		Assert.Equal ("LEVEL 3", panel.levelTextL.text);
		Assert.Equal ("Reach 80 points", panel.targetDesP.text);
		Assert.True (panel.starsL[2].activeSelf);
		Assert.False (panel.starsP[3].activeSelf);

		// While a level popup is open, tapping another level must not change the current level.
		Button (map, 1).GetComponent<LevelButtonMe> ().LoadLevel ();
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
		panel.SendMessage ("ExitPanel");
		Engine.Run (1f);
		// With no lives left, tapping a level opens the buy-lives popup instead of the level
		// popup.
		StaticHolder.SetLives (0);
		Button (map, 2).GetComponent<LevelButtonMe> ().LoadLevel ();
		Engine.Run (2f);
		Assert.NotNull (Scene.Open ("buylives"));
		Assert.Null (Object.FindObjectOfType<LevelPanel> ());

		// Builds a clickable settings button in the scene that sends "OpenSetting" to the map, and
		// puts the camera back so the click lands on it.
		GameObject settings = Scene.Child (new GameObject ("Settings"), "Button");
		settings.AddComponent<BoxCollider2D> ();
		ButtonMethod method = settings.AddComponent<ButtonMethod> ();
		method.objToSend = map.gameObject;
		method.messageToSend = "OpenSetting";
		cam.transform.position = new Vector3 (0, 0, -10);
		Engine.Click (640, 400);
		Assert.True (map.settingPanelL.activeSelf);
		// The scroll mask is pushed off to the side and far down; after one frame x is expected
		// back at 0 and y stopped at -4000.
		map.transform.position = new Vector3 (5, 0, 0);
		map.theScrollMaskImage.transform.localPosition = new Vector3 (0, -5000, 0);
		Engine.Frame ();
		Assert.Equal (0f, map.theScrollMaskImage.transform.localPosition.x);
		Assert.Equal (-4000f, map.theScrollMaskImage.transform.localPosition.y);
	}

	[Fact]
	public void C3_PlayFromTheLevelPopupLoadsTheGameWhileLivesLast ()
	{
		ScrollerController map = Map ();
		Engine.Frame ();
		PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.leveldetailPopu);
		// With no lives, PlayGame stays on the map and never starts the cloud transition.
		StaticHolder.SetLives (0);
		Object.FindObjectOfType<LevelPanel> ().SendMessage ("PlayGame");
		Engine.Run (2f);
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Assert.Null (Scene.Open ("Cloud"));

		StaticHolder.SetLives (2);
		PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.leveldetailPopu);
		Object.FindObjectOfType<LevelPanel> ().SendMessage ("PlayGame");
		// With lives left, the cloud transition starts at once and the Game scene is loaded about
		// 1.2 seconds later.
		Assert.NotNull (Scene.Open ("Cloud"));
		Engine.Run (1.2f);
		Assert.Equal ("Game", Application.loadedLevelName);
	}

	[Fact]
	public void C4_CompetitorsStandAtTheirLevelsAndOpenTheirOwnMap ()
	{
		ServerUp ();
		Player ("bob", "Bobby", 12, 5, 2, 3, 4, 1);
		Player ("ann", "Annie", 7, 5, 0, 3);
		Scene.Make<PlayerManager> ("PlayerManager", p => {
			p.name = "ann";
			p.nikename = "Annie";
			p.showTopPlayer = true;
		});
		// Competitor entries are added to the static list before the map is built, because the map
		// places the competitor markers when it starts.
		PlayerManager.competitorsList.Add (new Competitors ("Bobby", 4, "", 0));
		PlayerManager.competitorsList.Add (new Competitors ("Annie", 2, "", 1));
		ScrollerController map = Map ();
		// Registers scene builders so that loading a competitor's map and coming back with Escape
		// each rebuild a working scene.
		Engine.RegisterScene ("UserLevelSelection", UserMap);
		Engine.RegisterScene ("LevelSelection", () => {
			Scene.Popups ();
			Scene.Make<JFacebook> ("Facebook");
		});
		Engine.Frame ();
		// The competitor at level 4 is expected to stand on level 4's button; the third landscape
		// marker has no competitor and stays hidden.
		Assert.Equal (Button (map, 4).position, map.competitorsL[1].transform.position);
		Assert.Equal ("Bobby", map.competitorsP[1].GetComponentInChildren<TextMesh> ().text);
		Assert.False (map.competitorsL[2].activeSelf);

		// Opening a competitor's map takes two steps: the marker opens a panel, and the panel
		// loads the other player's map.
		map.competitorsL[1].GetComponent<Competitors> ().OpenCompetitorLevel ();
		Object.FindObjectOfType<CompetitorPanel> ().OpenCompetitorLevel ();
		Assert.True (Engine.RunUntil (() => Application.loadedLevelName == "UserLevelSelection", 5f));
		Engine.Frame ();
		UserLevelSelection user = Object.FindObjectOfType<UserLevelSelection> ();
		Assert.Equal ("Bobby", user.userName.text);
		Assert.Equal ("1", user.giftNoL.text);
		Assert.Equal ("0%", user.percentP.text);
		// The other player's map is expected to show that player's stars, locks, gifts and
		// percentage as recorded on the server.
		Assert.Equal (1, DataHelper.GetUserRank ());
		Transform level2 = user.landscapeLevelsobj.transform.Find ("Level2");
		Assert.True (level2.Find ("StarHolder(Clone)").Find ("4Star").GetComponent<SpriteRenderer> ().enabled);
		Assert.NotNull (user.landscapeLevelsobj.transform.Find ("Level4").Find ("LockBtn(Clone)"));
		Assert.Same (user.portraitButtons[1], user.pointerP.levelObj);
		// Moving the scroll mask far off here too is expected to snap its x back to 0.
		user.transform.position = new Vector3 (5, 0, 0);
		user.theScrollMaskImage.transform.localPosition = new Vector3 (0, 100000, 0);
		Engine.Frame ();
		Assert.Equal (0f, user.theScrollMaskImage.transform.localPosition.x);

		Engine.PressKey (KeyCode.Escape);
		Assert.True (Engine.RunUntil (() => Application.loadedLevelName == "LevelSelection", 3f));
		// Reloading the game refreshes the competitor list from the server, so the first
		// competitor's level is read again as 4.
		PlayerManager.instance.LoadGame ();
		Engine.Run (1f);
		Assert.Equal (4, PlayerManager.competitorsList[0].level);
	}

	/// <summary>
	/// Builds the scene for another player's map: portrait and landscape level sets made of
	/// UserLevelButton, one camera used for both orientations, and one pointer used as both the
	/// portrait and the landscape pointer.
	/// </summary>
	static void UserMap ()
	{
		Scene.Popups ();
		Camera cam = Scene.Make<Camera> ("PortraitCamera");
		GameObject portrait = MapScene.Levels<UserLevelButton> ("PortraitLevels");
		GameObject landscape = MapScene.Levels<UserLevelButton> ("LandscapeLevels");
		// A null is put in front so that index n holds the "Level" + n object, matching how the
		// assertions use portraitButtons[1].
		GameObject[] p = new[] { (GameObject)null }.Concat (Enumerable.Range (1, 224).Select (i => portrait.transform.Find ("Level" + i).gameObject)).ToArray ();
		GameObject[] l = new[] { (GameObject)null }.Concat (Enumerable.Range (1, 224).Select (i => landscape.transform.Find ("Level" + i).gameObject)).ToArray ();
		Scene.Make<UserLevelSelection> ("UserLevelSelection", u => {
			u.thePortraitCam = cam;
			u.theLandscapeCam = cam;
			u.portraitLevelsObj = portrait;
			u.landscapeLevelsobj = landscape;
			u.portraitButtons = p;
			u.landscapeButtons = l;
			u.pointerP = MapScene.Pointer ("PointerP");
			u.pointerP.levelObj = p[1];
			u.pointerL = u.pointerP;
		});
	}

	[Fact]
	public void C5_SidePanelsOpenWithTheirContent ()
	{
		ServerUp ();
		Player ("bob", "Bobby", 12, 5, 9);
		Player ("cid", "Cidi", 12, 5, 4);
		Scene.Make<PlayerManager> ("PlayerManager", p => p.name = "ann");
		DataHelper.SaveDiamondsAndGifts (12, 30);
		PlayerPrefs.SetInt ("TotalDaysLeftForGift", 12);
		ScrollerController map = Map ();
		// The gift graph is added under the landscape gift panel so that opening that panel fills
		// the graph.
		GiftGraph graph = Scene.Add<GiftGraph> (map.giftpanelL);
		Engine.Frame ();

		map.OpenSetting ();
		Engine.Run (0.5f);
		Assert.True (map.settingPanelP.activeSelf);
		Assert.True (ScrollerController.isSidePanel);
		// An open side panel slides the full panel to x 530 and sets the static side-panel flag.
		Assert.Equal (530f, map.fullPanelL.transform.localPosition.x);

		// Opening one side panel is expected to close whichever one was open before.
		map.OpenGiftPanel ();
		Engine.Run (0.2f);
		Assert.False (map.settingPanelP.activeSelf);
		// With 30 gifts saved, the graph is expected to read 20%, to show 80% left and to fill a
		// fifth of its bar.
		Assert.Equal ("20%", graph.percentbarTextL.text);
		Assert.Equal ("80% left", graph.percentGiftTextP.text);
		Assert.Equal (0.2f, graph.graphBarP.fillAmount, 3);
		Assert.Equal ("Bobby & Cidi", graph.currentCompitetor1L.text);

		map.OpenWLL ();
		Engine.Run (0.2f);
		Assert.True (map.daysToP.activeSelf);
		Assert.Equal ("12 Days to Go", map.toGoes[1].text);
		Assert.Equal ("Cidi", map.competiter2[0].text);
		// Once a winner is announced and the second winner is this player's own name, the winner
		// view is shown; any other name shows the loser view.
		StaticHolder.secoundWinner = "ann";
		DataHelper.winnerAnounce = "true";
		map.OpenWLL ();
		Engine.Run (0.2f);
		Assert.True (map.winnerL.activeSelf);
		Assert.Equal ("ann", map.competiter2[0].text);
		StaticHolder.secoundWinner = "cid";
		map.OpenWLL ();
		Engine.Run (0.2f);
		Assert.True (map.looserP.activeSelf);
		map.OpenSetting ();
		Assert.False (map.looserP.activeSelf);
		// The ToGo label is expected to switch to the winner text once the announcement flag is
		// set.
		ToGo toGo = Scene.Make<ToGo> ("ToGo");
		Engine.Frame ();
		Assert.Equal ("Winner announced", toGo.toGoP.text);

		// The fill form sets the side-panel flag only after its delay, so the flag still reads
		// false right after the call.
		map.OpenFillForm ();
		Assert.False (ScrollerController.isSidePanel);
		Engine.Run (1f);
		Assert.True (map.fillFormL.activeSelf);
		Assert.True (ScrollerController.isSidePanel);
		map.CloseSidePanel ();
		Engine.Run (0.5f);
		Assert.Equal (0f, map.fullPanelP.transform.localPosition.x);

		map.OpenPrivacyPolicy ();
		map.OpenHowIWill ();
		// Both links open through the platform's URL call, which the engine records in its log.
		Assert.True (Engine.Logged ("OpenURL http://studio.example/privacy.html"));
		Assert.True (Engine.Logged ("OpenURL http://studio.example/candyfarm.html"));
		map.OpenDiamondPanel ();
		Assert.NotNull (Scene.Open ("watchvideodiamond"));

		// Called once with no game-services object in the scene; then, with a connected service,
		// the call signs out and returns to the menu.
		map.SignInOrSignOut ();
		JGameServices games = Scene.Make<JGameServices> ("GameServices", g => g.connected = true);
		map.SignInOrSignOut ();
		Assert.False (games.isAlreadyConnected ());
		Assert.True (Engine.RunUntil (() => Application.loadedLevelName == "Menu", 1f));
	}
}

public class MapIntroAndLivesTests : GameTest
{
	[Fact]
	public void C6_TheIntroTalksThenPointsTheNewPlayerToTheLevelPopup ()
	{
		FirstLaunch ();
		// Only level 1 is left open, as a new player would have it, so the intro points at level
		// 1.
		for (int i = 2; i <= 224; i++) {
			DataHelper.SavePrefForStars (i, -1);
		}
		ScrollerController map = MapScene.LevelSelection ();
		// The intro root starts inactive, and the Introducer's character fields are filled before
		// it is turned on.
		GameObject intro = Scene.Child (map.gameObject, "Intro", false);
		Introducer introducer = Scene.Add<Introducer> (intro, x => {
			x.characterAnimatorL = MapScene.Character (intro, CanvasAnimator.AvatarType.girl);
			x.characterAnimatorP = MapScene.Character (intro, CanvasAnimator.AvatarType.girl);
		});
		foreach (string name in new[] { "dog", "piggy", "hen", "cow", "dogP", "piggyP", "henP", "cowP" }) {
			GameObject friend = Scene.Child (intro, name);
			MapScene.Character (friend, CanvasAnimator.AvatarType.dog);
			// Fills each friend field by reflection, so the names in this array must match the
			// Introducer's public field names exactly.
			typeof(Introducer).GetField (name).SetValue (introducer, friend);
		}
		HelpSteps steps = Scene.Add<HelpSteps> (intro);
		map.introObj = new[] { intro, Scene.Child (map.gameObject, "Intro2", false) };
		Engine.Frame ();

		map.CheckToStartIntro ();
		Engine.Run (1f);
		Assert.StartsWith ("Hi, I am", introducer.message[0].text);
		// The player cannot play while the intro is still talking.
		Assert.False (introducer.canPlay);
		// The dog is moved off to the side and expected back at x 0 once its line plays.
		introducer.dog.transform.localPosition = new Vector3 (-500, 0, 0);
		Assert.True (Engine.RunUntil (() => introducer.message[1].text.StartsWith ("This is Teddy"), 20f));
		Engine.Run (1f);
		Assert.Equal (0f, introducer.dog.transform.localPosition.x);
		Assert.True (Engine.RunUntil (() => introducer.canPlay, 60f));
		Assert.True (steps.StepObjL[0].activeSelf);

		// Tapping level 1 during the intro opens the popup with its hint steps, which advance over
		// time and set the Intro pref to 1.
		map.landscapeLevelsobj.transform.Find ("Level1").GetComponent<LevelButtonMe> ().LoadLevel ();
		Engine.Run (3.5f);
		LevelPanel panel = Object.FindObjectOfType<LevelPanel> ();
		Assert.True (panel.Indication[0].activeSelf);
		Assert.True (Engine.RunUntil (() => panel.Indication[1].activeSelf, 20f));
		Assert.Equal (1, PlayerPrefs.GetInt ("Intro"));

		// Skipping stores 2 and destroys the introducer, which reads as false after the next
		// frame.
		introducer.OneSkip ();
		Assert.Equal (2, PlayerPrefs.GetInt ("Intro"));
		Engine.Frame ();
		Assert.False (introducer);
		// With Intro set back to 1, closing the popup is expected to turn on the second intro
		// object.
		PlayerPrefs.SetInt ("Intro", 1);
		panel.SendMessage ("ExitPanelAndCheckIntro");
		Assert.True (map.introObj[1].activeSelf);
	}

	[Fact]
	public void C7_LivesComeBackWithTimeAndAVideoGivesOne ()
	{
		FirstLaunch ();
		Scene.Popups ();
		Scene.Make<JUnityAds> ("UnityAds");
		StaticHolder.SetLives (3);
		// A refill time one second in the past means a life is due on the first timer tick.
		PlayerPrefs.SetString ("CurrentLiveTime", System.DateTime.Now.AddSeconds (-1).ToString ());
		SubTimer timer = Scene.Make<SubTimer> ("Lives", t => {
			t.isbyValue = true;
			t.prefString = t.dicKeyType = "CurrentLiveTime";
			t.keys = new[] { "CurrentLiveTime" };
			t.text = "{0}";
			t.updateDelay = 1;
			// The timer counts down from 15 minutes, so after a refill the label reads 15 or 14
			// minutes and some seconds.
			t.minuteToGo = 15;
		});
		LivesHandler lives = timer.gameObject.AddComponent<LivesHandler> ();
		Engine.Run (1.1f);
		Assert.Equal (4, StaticHolder.GetLives ());
		Engine.Run (1.1f);
		Assert.Matches ("^1[45]:[0-9][0-9]$", timer.timeTextUI.text);

		PlayerPrefs.SetString ("CurrentLiveTime", System.DateTime.Now.AddSeconds (-1).ToString ());
		Engine.Run (2.1f);
		Assert.Equal (5, StaticHolder.GetLives ());
		// At 5 lives the label shows the count instead of a countdown.
		Assert.Equal ("5", timer.timeText[0].text);

		StaticHolder.SetLives (0);
		lives.LoadBuyLives ();
		// Watching the video from the buy-lives popup gives exactly one life and shows the success
		// popup.
		Scene.Open ("buylives").SendMessage ("WatchVideoForLives");
		Assert.Equal (1, StaticHolder.GetLives ());
		Assert.NotNull (Scene.Open ("succOneLive"));
	}

	[Fact]
	public void C8_BackOnTheMapClosesThePopupOrGoesToTheMenu ()
	{
		FirstLaunch ();
		MapScene.LevelSelection ();
		Engine.Frame ();
		PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.buylives);
		// The first Escape only closes the open popup; the second starts the cloud transition and
		// loads the menu.
		Engine.PressKey (KeyCode.Escape);
		Engine.Run (1f);
		Assert.Null (Scene.Open ("buylives"));
		Engine.PressKey (KeyCode.Escape);
		Assert.NotNull (Scene.Open ("Cloud"));
		Engine.Run (1.2f);
		Assert.Equal ("Menu", Application.loadedLevelName);
	}
}
