/*
 * Base behaviour for popup panels: it starts the panel's animators, and its handlers run game, ad,
 * sharing, rating, sign-in and scene actions before closing the panel. Closing goes through
 * ExitPanel and OnExitPanel, which set every child Animator to its exit index and destroy the
 * panel 0.85 s later, so code after the call still runs. Sharing and rating rewards use paired
 * flags: the action sets its own flag, starts a timer with a StartNextTime message and clears
 * isTimerFinishBy, GainSomethingByTime later sets it, and a focus change checks both one second
 * afterwards.
 */
using UnityEngine;
using System.Collections;
public class MessagePanel : MonoBehaviour
{
	/// <summary>
	/// previoustime is set to Time.time when the share reward is paid out.
	/// </summary>
	private float previoustime, currenttime;
	/// <summary>
	/// Set by ShareToS2 and cleared when CheckIsShare pays the reward.
	/// </summary>
	private bool isInSharingNative;
	/// <summary>
	/// Set by RateTheApp and cleared when CheckisRated pays the reward.
	/// </summary>
	private bool isRatedClick;
	/// <summary>
	/// Set only by GainSomethingByTime; each check needs it together with its own flag, and each
	/// grant clears it so a later focus change cannot pay twice.
	/// </summary>
	private bool isTimerFinishBy;
	// Use this for initialization
	void Start()
	{
		// The stored rating value is reset to 0 each time any panel starts.
		PlayerPrefs.SetInt("Rated", 0);
		// Animators in normal update mode advance with scaled time, so a timeScale of 0 would
		// freeze the panel.
		Time.timeScale = 1;
		Animator[] animator = transform.GetComponentsInChildren<Animator>();
		for (int i = 0; i < animator.Length; i++)
		{
			animator[i].enabled = true;
		}
	}

	void PlayGame()
	{
		// When a level-selection scroller exists the level loads through it; otherwise the level
		// starts directly on the current field.
		if (FindObjectOfType<ScrollerController>())
		{
			FindObjectOfType<ScrollerController>().LoadGame();
		}
		else
		{
			FieldAssistant.main.StartLevel();
		}
		ExitPanel();
	}
	public void ExitPanel()
	{
		OnExitPanel();
	}

	void OnNoOfContinue()
	{
		// Continuing resets the rescue price step to the first entry of RescuePanel's price table.
		PlayerPrefs.SetInt("RescueCount", 0);
		FindObjectOfType<SessionAssistant>().Continue();
		ExitPanel();
	}
	void WatchVideoForLives()
	{
		if (JUnityAds.instance)
		{
			JUnityAds.instance.GiveRewards();
		}
	}
	void BuyMovesByVideo()
	{
		// Video moves are offered only while videoMoves is above 0; VideoCallBackSucc sets it to 0
		// after granting.
		if (PlayerPrefs.GetInt("videoMoves") > 0)
		{
			if (JUnityAds.instance)
			{
				JUnityAds.instance.GiveRewards();
			}
		}
	}
	/// <summary>
	/// Runs after a rewarded video succeeds; what it grants depends on which panel component shares
	/// this GameObject.
	/// </summary>
	void VideoCallBackSucc()
	{
		Debug.Log("--------------------------------------");
		if (GetComponent<RescuePanel>())
		{
			if (GetComponent<RescuePanel>().kindOfPanel == "Moves")
			{
				FindObjectOfType<SessionAssistant>().AddExtraMoves();
				// StartNextTime goes to every component on this GameObject, and without
				// DontRequireReceiver Unity logs an error if none handles it.
				SendMessage("StartNextTime");
				PlayerPrefs.SetInt("videoMoves", 0);
			}
			else
			{
				FindObjectOfType<SessionAssistant>().AddExtraTime();
				SendMessage("StartNextTime");
				PlayerPrefs.SetInt("videoMoves", 0);
			}
		}
		if (GetComponent<BuyLivess>())
		{
			Debug.Log("---------------dfasdfsadf----------------------");
				// One life is added only while the count is at most 5.
				if (StaticHolder.GetLives() <= 5)
				{
					PopupManager.instance.LoadPopUp(PopupManager.PopupPanel.succOneLive);
					Debug.Log("Doing This");
					StaticHolder.SetLives(StaticHolder.GetLives() + 1);
				}
		}
		ExitPanel();
	}
	void OnLose()
	{
		ExitPanel();
		// The panel starts closing first, then the rescue price step resets before the lose popup
		// opens.
		PlayerPrefs.SetInt("RescueCount", 0);
		SessionAssistant.main.ShowLosePopup();
	}

	public void ShareToS1()
	{
		if (JFacebook.instance && JFacebook.instance.isAlreadyConnected())
		{
			JFacebook.instance.ShareForStep1();
		}
		else if (JFacebook.instance)
		{
			JFacebook.instance.SignIn();
		}
	}
	public void ShareSuccessfulCallBack()
	{
		ExitPanel();
		PopupManager.instance.LoadPopUp(PopupManager.PopupPanel.step1com);
	}
	public void ShareToS2()
	{
		Debug.Log("Step 2");
		if (JFacebook.instance)
		{
			JFacebook.instance.PostForWhatsApp();
			isInSharingNative = true;
			// The flag is cleared after starting the timer so that only a later
			// GainSomethingByTime marks the wait as done.
			SendMessage("StartNextTime", SendMessageOptions.DontRequireReceiver);
			isTimerFinishBy = false;
			Debug.Log("false timer");
		}
	}
	void CheckisRated()
	{
		// Pays only when the rate button was pressed and the timer has since finished; for example
		// 120 diamonds become 170.
		if (isRatedClick && isTimerFinishBy)
		{
			isRatedClick = false;
			isTimerFinishBy = false;
			ExitPanel();
			DataHelper.SaveSingleDiamond(DataHelper.GetCurrentDiamonds() + 50);
			PlayerManager.instance.UpdateImpldg();
			StaticHolder.SetIsRated();
			if (ScrollerController.instance)
			{
				ScrollerController.instance.UpdateDiamondAndGift(DataHelper.GetCurrentDiamonds(), DataHelper.GetCurrentGiftsCards());
			}
			PopupManager.instance.LoadPopUp(PopupManager.PopupPanel.succReward50Diamonds);
		}
	}
	void OnApplicationFocus(bool hasFocus)
	{
		// OnApplicationFocus fires both on gaining and on losing focus; either way both checks run
		// one second later.
		Invoke("CheckisRated", 1f);
		Invoke("CheckIsShare", 1f);
	}

	void CheckIsShare()
	{
		if (isInSharingNative && isTimerFinishBy)
		{
			isInSharingNative = false;
			// Two lives are added only at 4 or fewer, so 4 becomes 6; above that the step is still
			// marked complete.
			if (StaticHolder.GetLives() <= 4)
			{
				StaticHolder.SetLives(StaticHolder.GetLives() + 2);
				PopupManager.instance.LoadPopUp(PopupManager.PopupPanel.succTwoDiamond);
			}
			PlayerPrefs.SetString("Step2Completed", "true");
			previoustime = Time.time;	
			isTimerFinishBy = false;
			ExitPanel();
		}
	}
	void OnDisable()
	{
	}

	void RateTheApp()
	{
		isRatedClick = true;
		SendMessage("StartNextTime", SendMessageOptions.DontRequireReceiver);
		isTimerFinishBy = false;
		Application.OpenURL("market://details?id=com.example.candyfarm");
	}
	void MoreInfo()
	{
		Application.OpenURL("http://gamestudio.example/candyfarmcontest");
	}
	public void NoThanksExit()
	{
		ExitPanel();
	}
	void SetLockForLevel()
	{
		string name = PlayerPrefs.GetString("PName");
		// The body runs once: on the first call with no saved player name it marks levels 1 to 230
		// with -1 stars.
		if (PlayerPrefs.GetInt("CheckLockFirstTime") <= 0)
		{
			if (string.IsNullOrEmpty(name))
			{
				PlayerPrefs.SetInt("CheckLockFirstTime", 1);

				string allLocksL = string.Empty;
				for (int i = 0; i < 230; i++)
				{
					int starvalue = -1;
					// Level numbers are one-based, so i = 0 stores level 1.
					DataHelper.SavePrefForStars(i + 1, -1);
					allLocksL += "l" + i + ":" + starvalue + "|;";
				}
			}

		}
	}

	public void SignInConti()
	{

		if (JGameServices.instance)
		{
			JGameServices.instance.SignIn();
		}
		else
		{
			// In the editor without the game services object, sign-in success is simulated by
			// messaging this GameObject.
			if (Application.isEditor)
			{
				SendMessage("SignInSucc");
			}
		}
		
	}
	public void PlayAsGuest()
	{
		
		string name = PlayerPrefs.GetString("PName");
		if (string.IsNullOrEmpty(name))
		{
			SetLockForLevel();
		}
		FindObjectOfType<PopupManager>().LoadPopUp(PopupManager.PopupPanel.cloudPopUp);
		// The coroutine runs on this panel, which this method does not destroy, so the 1.5 s wait
		// completes.
		StartCoroutine(LoadScene("LevelSelection", 1.50f));
		StaticHolder.isGuest = true;
		PlayerManager.instance.LoadGuestStuff();
	}
	void OnExitSpecialCheck()
	{
		OnExitPanel();

		Invoke("CheckIsInGame", 0.8f);
	}
	void ExitWithPlay()
	{
		OnExitPanel();
		SessionAssistant.main.isPlaying = true;
	}

	void NoThanks()
	{
		
		if (FindObjectOfType<ServiceAssistant>())
		{
			FindObjectOfType<ServiceAssistant>().Later();
		}
	}

	void OnRate()
	{
		Application.OpenURL("market://details?id=com.example.candyfarm");
	}

	void OnExitPanel()
	{
		Animator[] animator = transform.GetComponentsInChildren<Animator>();
		for (int i = 0; i < animator.Length; i++)
		{
			// Every child Animator receives Index 1; the 0.85 s destroy delay bounds how long any
			// exit animation can play.
			animator[i].SetInteger("Index", 1);
		}

		Destroy(gameObject, 0.85f);
	}

	void CheckIsInGame()
	{
		if (Application.loadedLevelName == "Game")
		{
		}
	}

	public void GainSomethingByTime()
	{
		isTimerFinishBy = true;
	}

	void TargetModeDescription()
	{
		ExitPanel();
		FindObjectOfType<PopupManager>().LoadPopUp(PopupManager.PopupPanel.targetDescription);
	}

	void BackToPause()
	{
		ExitPanel();
		// Destroy is delayed, so this panel still exists here; only the panel FindObjectOfType
		// returns reopens pause, and only when no paused clone is open.
		if (GameObject.Find("Paused(Clone)") == null && FindObjectOfType<MessagePanel>() == this)
		{
			FindObjectOfType<PopupManager>().LoadPopUp(PopupManager.PopupPanel.paused);
		}
	}

	public void ShowPage()
	{
		ExitPanel();
		SessionAssistant.main.isPlaying = true;
		FindObjectOfType<UIAssistant>().ShowPage("Field");
	}

	void OnRetry()
	{
		ExitPanel();
		FindObjectOfType<SessionAssistant>().RestartLevel();
	}

	void SetNextTimeForLive()
	{
		System.TimeSpan timeToGo = new System.TimeSpan(0, 15, 00);
		System.DateTime endTime = System.DateTime.Now + timeToGo;
		// The deadline is saved with DateTime.ToString, so whatever reads CurrentLiveTime must
		// parse it in the same culture.
		PlayerPrefs.SetString("CurrentLiveTime", endTime.ToString());
	}

	void OnLevelSelection()
	{
		FindObjectOfType<PopupManager>().LoadPopUp(PopupManager.PopupPanel.cloudPopUp);
		// Static level data and bomb mix data are cleared before leaving the scene.
		Level.all.Clear();
		BombMixEffect.data.Clear();
		// The wait is 1.55 s but this panel is destroyed 0.85 s after ExitPanel, and coroutines
		// stop with their object, so it runs on PopupManager.
		PopupManager.instance.StartCoroutine(LoadScene("LevelSelection", 1.55f));
		SetNextTimeForLive();
		Debug.Log(StaticHolder.GetLives() + " Current Lives");
		ExitPanel();
	}
	IEnumerator LoadScene(string sceneName, float times)
	{
		if (FindObjectOfType<SessionAssistant>())
		{
			// The session quits at once; only the scene load waits for the delay.
			FindObjectOfType<SessionAssistant>().Quit();
		}
		yield return new WaitForSeconds(times);
		Application.LoadLevel(sceneName);
	}
	void ExitPanelAndCheckIntro()
	{
		ExitPanel();
		if (ScrollerController.instance)
		{
			ScrollerController.instance.CheckToStartIntro();
		}
	}


	void OnQuit()
	{
		Application.Quit();
	}

	// Update is called once per frame
	void Update()
	{
	}
}
