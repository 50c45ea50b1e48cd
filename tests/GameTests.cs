/*
 * Drives the in-game scene. GameScene builds popups, session, field, UI, camera and services, and
 * optionally a GameManager with two arrays of three helper characters, then runs one frame. Each
 * test then changes PlayerPrefs, statics or the session. It checks lives and helpers, tutorial
 * messages, rising rescue and booster prices, and win rewards with their server upload. It also
 * checks lose, retry and pause navigation.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : GameTest
{
	/// <summary>
	/// Set only when GameScene runs with withManager true. Tests that pass false must not read it.
	/// </summary>
	GameManager manager;

	/// <summary>The Game scene: the kit's session, field, pages and camera, the popups and the game manager.</summary>
	void GameScene (int level, bool withManager = true)
	{
		// Level goes into both PlayerPrefs and LevelProfile.main, so both hold the level under
		// test before the scene opens.
		FirstLaunch ();
		MapScene.Art ();
		PlayerPrefs.SetInt ("Level", level);
		LevelProfile.main.level = level;
		Engine.OpenScene ("Game");
		Scene.Popups ();
		Scene.Make<SessionAssistant> ("Session", s => s.isPlaying = true);
		Scene.Make<FieldAssistant> ("Field");
		UIAssistant ui = Scene.Make<UIAssistant> ("UI");
		Scene.Child (ui.gameObject, "Field", false);
		Scene.Child (ui.gameObject, "Pause");
		// Size 7 is the same value D2 later expects on the help camera.
		Scene.Make<Camera> ("FieldCamera", c => c.orthographicSize = 7).gameObject.AddComponent<GameCamera> ();
		Scene.Make<JGameServices> ("GameServices");
		Scene.Make<JUnityAds> ("UnityAds");
		Scene.Make<JGoogleAnalytics> ("Analytics");
		if (withManager) {
			manager = Scene.Make<GameManager> ("GameManager", g => {
				g.kindOfHelperChar = Helpers ("Helper");
				g.kindOfHelpCharP = Helpers ("HelperP");
			});
		}
		Engine.Frame ();
	}

	static GameObject[] Helpers (string name)
	{
		return Enumerable.Range (0, 3).Select (i => {
			GameObject helper = new GameObject (name + i);
			// Index 2 is a hen and the others are dogs. Each helper starts inactive, and D1 checks
			// which one becomes active.
			MapScene.Character (helper, i == 2 ? CanvasAnimator.AvatarType.hen : CanvasAnimator.AvatarType.dog);
			helper.SetActive (false);
			return helper;
		}).ToArray ();
	}

	[Theory]
	[InlineData (3, 1)]
	[InlineData (15, 2)]
	public void D1_TheGameTakesALifeAndShowsTheHelperForTheTarget (int level, int helper)
	{
		// Entering the level with 5 lives must leave 4.
		StaticHolder.SetLives (5);
		GameScene (level);
		LoadingInGame loading = Scene.Make<LoadingInGame> ("Loading");
		Engine.Run (0.5f);
		Assert.Equal (4, StaticHolder.GetLives ());
		// Level 3 is expected to choose helper 1 and level 15 helper 2. The P array is indexed by
		// 3 - helper, so level 3 checks kindOfHelpCharP[2] and level 15 checks kindOfHelpCharP[1],
		// both inactive.
		Assert.Equal (helper, manager.indexNo);
		Assert.True (manager.kindOfHelperChar[helper].activeSelf);
		Assert.False (manager.kindOfHelpCharP[3 - helper].activeSelf);
		CanvasAnimator animator = manager.kindOfHelperChar[helper].GetComponentInChildren<CanvasAnimator> ();
		Assert.Equal (CanvasAnimator.AnimationType.idle, animator.lastAnimationRequest);
		Assert.NotNull (animator.GetComponent<UnityEngine.UI.Image> ().sprite);
		Assert.StartsWith ("Loading", loading.loadUIText.text);
		Assert.Single (loading.helpObj, h => h.activeSelf);

		manager.SetIntro ();
		// BombIntro[3] is active only for level 3.
		Assert.True (manager.BombIntro[3].activeSelf == (level == 3));
		manager.MakeJumpTo ();
		// Right after MakeJumpTo, helper 1 is scaled to 1.35 and helper 2 stays at 1. Half a
		// second later both are back at 1.
		Assert.Equal (helper == 1 ? 1.35f : 1f, animator.transform.localScale.x, 3);
		Engine.Run (0.5f);
		Assert.Equal (1f, animator.transform.localScale.x, 3);

		// Started by hand. With currentStaris unset, 61 seconds bring up no targetReached popup.
		// After it is set to 3, another 60 seconds open the popup and stop play.
		manager.StartCoroutine (manager.CheckIfTimeTakeLong ());
		Engine.Run (61f);
		Assert.Null (Scene.Open ("targetReached"));
		manager.currentStaris = 3;
		Engine.Run (60f);
		Assert.NotNull (Scene.Open ("targetReached"));
		Assert.False (SessionAssistant.main.isPlaying);
	}

	[Fact]
	public void D2_TheTutorialTalksAsTheScoreGrowsAndTheHelpCamStartsTheInGameIntro ()
	{
		GameScene (2, false);
		Engine.RegisterResource ("Hey", Scene.Prefab ("Hey", typeof(AudioSource)));
		IntroducingBomb1 bomb = Scene.Make<IntroducingBomb1> ("Intro", b => {
			// The messages are expected in order: the first after the intro, the second once the
			// score is set to 30.
			b.msg = new[] { "Match three candies in a row", "Now make a bomb of four candies", "Well done, enjoy the farm" };
			b.characterAnimatorL = MapScene.Character (b.gameObject, CanvasAnimator.AvatarType.girl);
			b.characterAnimatorP = MapScene.Character (b.gameObject, CanvasAnimator.AvatarType.girl);
		});
		IntroducerInGame inGame = Scene.Make<IntroducerInGame> ("IntroInGame", i => {
			i.msg = new[] { "Boosters help you" };
			i.characterAnimatorL = MapScene.Character (i.gameObject, CanvasAnimator.AvatarType.girl);
			// Both animator fields share one character here.
			i.characterAnimatorP = i.characterAnimatorL;
		});
		CandyHelpCam cam = Scene.Make<CandyHelpCam> ("HelpCam", c => c.gameObject.AddComponent<Camera> ());
		cam.handsToDisable = new[] { Scene.Child (cam.gameObject, "Hand") };
		// After 1.6 seconds play is paused and the help camera has size 7. RunUntil then waits up
		// to 5 seconds for the first field indicator, by which time play has resumed.
		Engine.Run (1.6f);
		Assert.False (SessionAssistant.main.isPlaying);
		Assert.Equal (7f, cam.GetComponent<Camera> ().orthographicSize);
		Assert.True (Engine.RunUntil (() => bomb.fieldIndicator[0].activeSelf, 5f));
		Assert.True (SessionAssistant.main.isPlaying);
		Engine.Run (1.2f);
		Assert.Equal ("Match three candies in a row", bomb.message[0].text);

		// Reaching 30 is expected to show the second message, hide the hand, set
		// IntroducerInGame.isMatched and fill the in-game message.
		SessionAssistant.main.score = 30;
		Engine.Run (2f);
		Assert.StartsWith ("Now make", bomb.message[1].text);
		Assert.False (cam.handsToDisable[0].activeSelf);
		Assert.True (IntroducerInGame.isMatched);
		Assert.Equal ("Boosters help you", inGame.message[0].text);

		// A destroyed Unity object compares false, so Assert.False(bomb) checks that OnSkip
		// removed the tutorial within 1.1 seconds.
		bomb.OnSkip ();
		Engine.Run (1.1f);
		Assert.False (bomb);
		Assert.True (SessionAssistant.main.isPlaying);
	}

	[Theory]
	[InlineData ("Moves")]
	[InlineData ("Time")]
	public void D3_OutOfMovesOrTimeBuysARescueWithRisingPrices (string kind)
	{
		GameScene (3, false);
		// Three diamonds pay for the first rescue at 1, leaving 2, which is too few for the next
		// price of 5. That is how the rising price is seen.
		DataHelper.SaveSingleDiamond (3);
		PopupManager.PopupPanel popup = kind == "Moves" ? PopupManager.PopupPanel.noMoreMoves : PopupManager.PopupPanel.noMoreTimes;
		PopupManager.instance.LoadPopUp (popup);
		Engine.Frame ();
		RescuePanel rescue = Object.FindObjectOfType<RescuePanel> ();
		Assert.EndsWith ("1 Diamonds", rescue.theDiamondsText[0].text);
		rescue.SendMessage (kind == "Moves" ? "BuyMoves" : "BuyTime");
		Assert.Equal (2, DataHelper.GetCurrentDiamonds ());
		// Buying moves adds 5 moves and leaves time at 0. Buying time adds 15 seconds and leaves
		// moves at 0.
		Assert.Equal (kind == "Moves" ? 5 : 0, SessionAssistant.main.movesCount);
		Assert.Equal (kind == "Moves" ? 0f : 15f, SessionAssistant.main.timeLeft);
		Engine.Run (1f);
		Assert.False (rescue);

		PopupManager.instance.LoadPopUp (popup);
		Engine.Frame ();
		rescue = Object.FindObjectOfType<RescuePanel> ();
		Assert.EndsWith ("5 Diamonds", rescue.theDiamondsText[1].text);
		rescue.SendMessage (kind == "Moves" ? "BuyMoves" : "BuyTime");
		// The refused purchase leaves RescueCount at 1, counting only the earlier buy.
		Assert.Equal ("Not enough diamond", rescue.msgText[0].text);
		Assert.Equal (1, PlayerPrefs.GetInt ("RescueCount"));

		rescue.SendMessage ("CheckForVideoAvail");
		Assert.True (rescue.videoBtn[0].activeSelf);
		rescue.SendMessage ("BuyMovesByVideo");
		// The sum covers both kinds: moves give 5 from the diamond buy plus 5 from the video, and
		// time gives 15 plus 15.
		Assert.Equal (kind == "Moves" ? 10 : 30, SessionAssistant.main.movesCount + (int)SessionAssistant.main.timeLeft);
		// videoMoves is 0 after one video, and on the next open the video button is expected to
		// stay hidden.
		Assert.Equal (0, PlayerPrefs.GetInt ("videoMoves"));
		Engine.Run (1f);
		PopupManager.instance.LoadPopUp (popup);
		Engine.Frame ();
		rescue = Object.FindObjectOfType<RescuePanel> ();
		rescue.SendMessage ("CheckForVideoAvail");
		Assert.False (rescue.videoBtn[1].activeSelf);

		// SetText is expected to bring a RescueCount of 30 down to 11 and to show a price
		// containing 360.
		PlayerPrefs.SetInt ("RescueCount", 30);
		rescue.SendMessage ("SetText");
		Assert.Equal (11, PlayerPrefs.GetInt ("RescueCount"));
		Assert.Contains ("360", rescue.theDiamondsText[0].text);

		SessionAssistant.main.isPlaying = false;
		// OnNoOfContinue resumes play and resets RescueCount. OnLose also resets it and opens
		// YouLose.
		rescue.SendMessage ("OnNoOfContinue");
		Assert.True (SessionAssistant.main.isPlaying);
		Assert.Equal (0, PlayerPrefs.GetInt ("RescueCount"));
		PlayerPrefs.SetInt ("RescueCount", 4);
		rescue.SendMessage ("OnLose");
		Assert.Equal (0, PlayerPrefs.GetInt ("RescueCount"));
		Assert.NotNull (Object.FindObjectOfType<YouLose> ());
	}

	[Fact]
	public void D4_BoostersAreBoughtWithDiamondsAndThePanelsSlide ()
	{
		GameScene (3, false);
		// 12 diamonds pay for one booster at 10, leaving 2, which is then too few for the
		// 5-diamond buy.
		DataHelper.SaveSingleDiamond (12);
		BoosterHandler handler = Scene.Make<BoosterHandler> ("FingerCount", h => h.typeOfBooster = "finger");
		PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.boosterPurcase);
		BoosterPurchase purchase = Object.FindObjectOfType<BoosterPurchase> ();
		// The title slot depends on the booster: finger writes title[1], spoon writes title[0].
		purchase.SetPanel ("finger");
		Assert.Equal ("Purchase\nFinger Booster", purchase.title[1].text);
		purchase.SetPanel ("spoon");
		Assert.Equal ("Purchase\nSpoon Booster", purchase.title[0].text);
		purchase.SetPanel ("finger");
		SessionAssistant.main.isPlaying = false;
		// Play is paused first, so the check that BuyWith10 resumes it means something. The finger
		// handler's count text is expected to read 3 afterwards.
		purchase.SendMessage ("BuyWith10");
		Assert.Equal (2, DataHelper.GetCurrentDiamonds ());
		Assert.Equal ("3", handler.noOfBooster.text);
		Assert.True (SessionAssistant.main.isPlaying);
		PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.boosterPurcase);
		// The first panel may still exist, so the test takes the last BoosterPurchase found.
		purchase = Object.FindObjectsOfType<BoosterPurchase> ().Last ();
		purchase.SetPanel ("hand");
		purchase.SendMessage ("BuyWith5");
		Assert.Equal ("Not Enough Diamonds", purchase.messageText5[0].text);
		// The refused hand purchase must leave the hand count in PlayerPrefs at 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("hand"));

		BoosterPanel panel = Scene.Make<BoosterPanel> ("BoosterPanel");
		panel.objL.SetActive (true);
		// Starting the left panel at -600 checks that it slides to 0 within a second.
		panel.objL.transform.localPosition = new Vector3 (-600, 0, 0);
		Engine.Run (1f);
		Assert.Equal (0f, panel.objL.transform.localPosition.x);
		SessionAssistant.main.isPlaying = false;
		panel.ShowPage ();
		Assert.True (SessionAssistant.main.isPlaying);
		Assert.True (GameObject.Find ("Field").activeSelf);
		// GameObject.Find returns only active objects, so Field is active and Pause is inactive or
		// gone after ShowPage.
		Assert.Null (GameObject.Find ("Pause"));
		Engine.Run (1f);
		Assert.False (panel);

		BoosterPanelCont cont = Scene.Make<BoosterPanelCont> ("BoosterPanelCont");
		Engine.Run (1f);
		// BoosterPanelCont is expected to settle at x 222 and to move to 0 after SwitchInOut.
		Assert.Equal (222f, cont.transform.localPosition.x);
		cont.SwitchInOut ();
		Engine.Run (1f);
		Assert.Equal (0f, cont.transform.localPosition.x);
	}

	[Fact]
	public void D5_WinningGivesStarsTheNextLevelADiamondAGiftAndALife ()
	{
		ServerUp ();
		GameScene (3, false);
		// Levels 1 to 51 get 3 stars, except level 3 with 1 and level 4 locked at -1. The same
		// values go to the server player and to local prefs for levels 1 to 224, with the rest
		// locked.
		int[] stars = Enumerable.Repeat (3, 51).ToArray ();
		stars[2] = 1;
		stars[3] = -1;
		Player ("ann", "Annie", 0, 0, 0, stars);
		for (int i = 1; i <= 224; i++) {
			DataHelper.SavePrefForStars (i, i <= 51 ? stars[i - 1] : -1);
		}
		PlayerPrefs.SetString ("PName", "ann");
		DataHelper.SaveDiamondsAndGifts (5, 0);
		StaticHolder.SetLives (3);
		Scene.Make<PlayerManager> ("PlayerManager", p => p.name = "ann");
		// A score of 35 passes the third-star threshold of 30.
		LevelProfile.main = new LevelProfile { level = 3, firstStarScore = 10, secondStarScore = 20, thirdStarScore = 30 };
		SessionAssistant.main.score = 35;
		PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.youWin);
		YouWinPanel win = Object.FindObjectOfType<YouWinPanel> ();
		Assert.True (win.starsL[3].activeSelf);
		Assert.Equal (0, DataHelper.GetSingleLevelStar (4));
		// Immediate effects: level 4 goes from -1 to 0, diamonds from 5 to 6 and lives from 3 to
		// 4. Level moves to 4 and PreviuosLevel keeps 3.
		Assert.Equal (6, DataHelper.GetCurrentDiamonds ());
		Assert.Equal (4, StaticHolder.GetLives ());
		Assert.Equal (3, PlayerPrefs.GetInt ("PreviuosLevel"));
		Assert.Equal (4, PlayerPrefs.GetInt ("Level"));
		Assert.Equal ("LevelCom", PlayerPrefs.GetString ("ComeFrom"));
		// One second later the upload has reached the server: levels show l3:4 and l4:0, diamonds
		// read 6, and a winners entry dated today holds one gift card.
		Engine.Run (1f);
		Assert.Equal ("DiamondGift", StaticHolder.kindOfReward);
		Assert.Equal (4, DataHelper.GetSingleLevelStar (3));
		Assert.Equal (1, DataHelper.GetCurrentGiftsCards ());
		Assert.Equal (35, JGameServices.instance.bestScore);
		Assert.True (Engine.Logged ("achievement unlocked"));
		GameServer.Player ann = server.players.Single ();
		Assert.Contains ("l3:4|;l4:0|", ann.levels);
		Assert.Equal ("6", ann.diamonds);
		Assert.Equal ("151", ann.score);
		Assert.Contains ("giftcards:1", server.winners["ann"]);
		Assert.Equal (System.DateTime.Today, System.Convert.ToDateTime (DataHelper.GetDataValue (server.winners["ann"], "date:")).Date);

		// A second win on level 5, whose star is already 3, with a score of 15, keeps the saved 3
		// and gives no diamond.
		SessionAssistant.main.score = 15;
		LevelProfile.main.level = 5;
		DataHelper.SavePrefForStars (5, 3);
		PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.youWin);
		Assert.Equal (3, DataHelper.GetSingleLevelStar (5));
		Assert.Equal (6, DataHelper.GetCurrentDiamonds ());
	}

	[Fact]
	public void D6_LosingRetriesOrGoesBackToTheMapAndPauseResumes ()
	{
		GameScene (3, false);
		PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.youLose);
		Engine.Frame ();
		Assert.True (Engine.Logged ("[analytics] view Failed"));
		// OnRetry is expected to reload Game with the lose popup gone.
		Scene.Open ("youLose").SendMessage ("OnRetry");
		Engine.Run (1f);
		Assert.Equal ("Game", Application.loadedLevelName);
		Assert.Null (Scene.Open ("youLose"));

		GameScene (3, false);
		PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.targetDescription);
		Scene.Open ("targetDescription").SendMessage ("BackToPause");
		// BackToPause from targetDescription and then from Paused must leave exactly one Paused
		// panel.
		Scene.Open ("Paused").SendMessage ("BackToPause");
		Assert.Single (Object.FindObjectsOfType<MessagePanel> (), p => p.name == "Paused(Clone)");
		SessionAssistant.main.isPlaying = false;
		Scene.Open ("Paused").SendMessage ("ShowPage");
		Assert.True (SessionAssistant.main.isPlaying);
		Assert.True (GameObject.Find ("Field").activeSelf);
		SessionAssistant.main.isPlaying = false;
		PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.boosterSpoon);
		Scene.Open ("boosterSpoon").SendMessage ("ExitWithPlay");
		Assert.True (SessionAssistant.main.isPlaying);

		// A Level is added so the test can see OnLevelSelection empty Level.all.
		Level.all.Add (new Level ());
		PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.youLose);
		Scene.Open ("youLose").SendMessage ("OnLevelSelection");
		Assert.False (SessionAssistant.main.isPlaying);
		Assert.Empty (Level.all);
		// CurrentLiveTime is expected between 14 and 15 minutes ahead of now.
		Assert.InRange ((System.Convert.ToDateTime (PlayerPrefs.GetString ("CurrentLiveTime")) - System.DateTime.Now).TotalMinutes, 14, 15);
		Engine.Run (2f);
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}
}
