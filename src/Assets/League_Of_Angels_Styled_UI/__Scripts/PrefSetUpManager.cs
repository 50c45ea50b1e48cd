/*
 * Writes default PlayerPrefs once per install: on Awake, while FirstTimee reads 0 or less, which a
 * missing key returns, it sets sound options, the starting level and gems, zeroed counters and
 * timestamps for timed rewards. Most timers are set to the current moment so their rewards are
 * available at once, while the bonus timers are staggered. Timestamps are saved as
 * DateTime.ToString text in the current culture.
 */
using UnityEngine;

public class PrefSetUpManager : MonoBehaviour 
{
    

	/// <summary>
	/// Captured once so all current-time stamps written in Awake match.
	/// </summary>
	System.DateTime nextTime;

	void Awake()
	{
		if (PlayerPrefs.GetInt("FirstTimee") <= 0)
		{
			PlayerPrefs.SetString("Sound", "On");
			PlayerPrefs.SetString("Music", "On");
			PlayerPrefs.SetString("Notification", "On");
			// Setting the flag here keeps later launches from overwriting progress.
			PlayerPrefs.SetInt("FirstTimee", 1);

			PlayerPrefs.SetInt("Level", 1);
			PlayerPrefs.SetInt("Gems", 20);
			nextTime = System.DateTime.Now;

			PlayerPrefs.SetString("videoDiamondTime", nextTime.ToString());
			PlayerPrefs.SetString("videoMovesTime", nextTime.ToString());
            PlayerPrefs.SetInt("CurrentLive", 5);

            PlayerPrefs.SetInt("DiamondVideo", 1);
            // 1 marks the video moves offer as available; RescuePanel hides its video buttons at
            // 0.
            PlayerPrefs.SetInt("videoMoves", 1);
			PlayerPrefs.SetString("RateTime", nextTime.ToString());

			PlayerPrefs.SetString("CurrentLiveTime", nextTime.ToString());

			PlayerPrefs.SetString("FreeLootNextTime", nextTime.ToString());
			System.TimeSpan timeToGo3 = new System.TimeSpan(24, 0, 00);                                  // the end delay is 24 hour
			System.DateTime endTime3 = System.DateTime.Now + timeToGo3;
			
			System.TimeSpan timeToGo4 = new System.TimeSpan(48, 0, 00);                                  // the end delay is 48 hour
			System.DateTime endTime4 = System.DateTime.Now + timeToGo4;

			System.TimeSpan timeToGo5 = new System.TimeSpan(72, 0, 00);                                  // the end delay is 72 hour
			System.DateTime endTime5 = System.DateTime.Now + timeToGo5;


			PlayerPrefs.SetString("DailyLootNextTime", nextTime.ToString());
			PlayerPrefs.SetString("TrainingNextTime", nextTime.ToString());
			PlayerPrefs.SetString("FreePowerNextTime", nextTime.ToString());
            PlayerPrefs.SetString("FreeCoinsNextTime", nextTime.ToString());
            PlayerPrefs.SetString("FreeGemsNextTime", nextTime.ToString());
            PlayerPrefs.SetString("DailyChallengeNextTime", nextTime.ToString());

			System.TimeSpan timeToGo1 = new System.TimeSpan(00, 00, 00);                                  // the end delay is 00 hour
			System.DateTime endTime1 = System.DateTime.Now + timeToGo1;

			System.TimeSpan timeToGo2 = new System.TimeSpan(24, 00, 00);                                  // the end delay is 24 hour
			System.DateTime endTime2 = System.DateTime.Now + timeToGo2;

			// Bonus unlocks are staggered: Bonus1 now, Bonus2 after 24 hours, Bonus3 after 48 and
			// Bonus4 after 72.
			PlayerPrefs.SetString("Bonus1NextTime", endTime1.ToString());
			PlayerPrefs.SetString("Bonus2NextTime", endTime2.ToString());
			PlayerPrefs.SetString("Bonus3NextTime", endTime4.ToString());
			PlayerPrefs.SetString("Bonus4NextTime", endTime5.ToString());

			PlayerPrefs.SetInt("CurrentLives", 4);
			PlayerPrefs.SetInt("NoOfFreeLoot", 0);
			PlayerPrefs.SetInt("NoOfDailyLoot", 0);
			PlayerPrefs.SetInt("NoOfTraining", 0);

            PlayerPrefs.SetInt("FreeRewardCoins", 0);
            PlayerPrefs.SetInt("FreeRewardPower", 0);
            PlayerPrefs.SetInt("FreeRewardGems", 0);
            PlayerPrefs.SetInt("DailyChallenge", 0);

			PlayerPrefs.SetString("Sound", "On");
			PlayerPrefs.SetString("Music", "On");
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
