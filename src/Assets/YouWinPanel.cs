/*
 * Runs the level-complete flow in Awake. It awards stars and rewards, advances PlayerPrefs "Level"
 * and records the previous one, tags "ComeFrom" for the level map, schedules an ad, logs
 * analytics, unlocks achievements, and restores one life up to a cap of 5. The score is pushed
 * 0.25 s later.
 */
using UnityEngine;
using System.Collections;

public class YouWinPanel : MonoBehaviour 
{
	int firstScore;
	int SecondScore;
	int thirdScore;
	public GameObject[] starsL;
	public GameObject[] starsP;
	private JGoogleAnalytics jGoogleAnalytics;
	int score;
	/// <summary>
	/// Stays 0 when the score is below the first threshold.
	/// </summary>
	int noOfStarGet;
	
	void Awake()
	{
		// SetStars runs before Level is incremented, while LevelProfile still describes the
		// finished level.
		SetStars();
		PlayerPrefs.SetInt("PreviuosLevel",PlayerPrefs.GetInt("Level"));
		PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level") +1);
		
		PlayerPrefs.SetString("ComeFrom","LevelCom");
		
		StartCoroutine( ShowAd("levelcom",1.45f,1.65f) );
		SendDataToGoogle();
		UnlockAch();
		// Lives are only added below 5, so the count never passes 5 here.
		if(StaticHolder.GetLives() < 5)
		{
			StaticHolder.SetLives(StaticHolder.GetLives()+1);
		}
		Invoke("PushScore",0.25f);
		
	}
	
	void PushScore()
	{
		if(FindObjectOfType<JGameServices>())
		{
			FindObjectOfType<JGameServices>().submitScore(SessionAssistant.main.score);	
		}
	}
	
	
	
	void UnlockAch()
	{
		if(FindObjectOfType<JGameServices>())
		{
			FindObjectOfType<JGameServices>().UnLockAch();	
		}
	}
	
	void connectwithfacebook()
	{
		
		if(JFacebook.instance)
		{
			JFacebook.instance.ShareForStep1();
		}
	}
	
	void WhatsAppShare()
	{
		if(JFacebook.instance)
		{
			JFacebook.instance.PostForWhatsApp();
		}
	}

	void SendDataToGoogle()
	{
		if(FindObjectOfType<JGoogleAnalytics>())
		{
			jGoogleAnalytics = FindObjectOfType<JGoogleAnalytics>();
		}
		
		if(jGoogleAnalytics)
		{
			jGoogleAnalytics.SendView("Win");
			jGoogleAnalytics.SetKey("SCREEN","Completed");
			jGoogleAnalytics.SendEvent("Level",""+PlayerPrefs.GetInt("Level"),"At LevelCompleted");	
		}
	}

	IEnumerator ShowAd(string at,float xval,float yval)
	{
		yield return new WaitForSeconds( Random.Range(xval,yval) );
		if(FindObjectOfType<JAdController>())
		{
			FindObjectOfType<JAdController>().ShowAd(at);
		}
	}

	void SetStars()
	{
		// The stored best star count for this level, read before any new value is saved.
		int holdLevel = DataHelper.GetSingleLevelStar(LevelProfile.main.level);
		
		int currentLevelnum = LevelProfile.main.level +1 ;
		score = SessionAssistant.main.score;
		firstScore = LevelProfile.main.firstStarScore;
		SecondScore = LevelProfile.main.secondStarScore;
		thirdScore = LevelProfile.main.thirdStarScore;
		// Thresholds are checked in order, and each one met overwrites noOfStarGet. With
		// thresholds 1000/2000/3000, a score of 2500 lights stars 1 and 2 and gives 2.
		if(score >= firstScore)
		{
			// The star arrays are indexed from 1 to 3, so each needs at least four elements.
			starsL[1].SetActive(true);	
			starsP[1].SetActive(true);
			noOfStarGet = 1;
			
			
			int holdLevel4NextLevel = DataHelper.GetSingleLevelStar(currentLevelnum);
			// The first star unlocks the next level only if its stored value is -1, and sets it to
			// 0.
			if(holdLevel4NextLevel == -1)
			{
				PlayerPrefs.SetInt("NoOfStarForLevel"+currentLevelnum+"",0);
			}
		}

		if(score >= SecondScore)
		{
			starsL[2].SetActive(true);	
			starsP[2].SetActive(true);
			noOfStarGet = 2;
		}

		if(score >= thirdScore)
		{
			starsL[3].SetActive(true);	
			starsP[3].SetActive(true);
			noOfStarGet = 3;
		}

		// A diamond is given only when the previous best was below 3, so replaying a 3-star level
		// gives none.
		if(holdLevel < 3 && noOfStarGet == 3)
		{
			DataHelper.SaveSingleDiamond(DataHelper.GetCurrentDiamonds() +1);
			StaticHolder.kindOfReward = "Diamond";
		}

		if(holdLevel <4 && noOfStarGet == 3 && PlayerManager.instance)
		{
			PlayerManager.instance.CheckAndSaveGiftCard(LevelProfile.main.level);
		}

		// Saves only improvements. A stored -1 with no star earned still saves 0.
		if(holdLevel < noOfStarGet)
		{
			DataHelper.SaveSingleLevelStars(noOfStarGet);
		}
	}

	
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
