/*
 * Every 180 seconds, while a Parse user is signed in, adds to the playtime and credit counters in
 * PlayerPrefs and writes them to that user's Parse record. saveUserData waits, calls AddCredit,
 * and then starts a new copy of itself, so the loop runs as long as the component does.
 */
using System.Collections;
using Parse;
using UnityEngine;

public class CreditHandler : MonoBehaviour
{
	private float startTime;

	private int totalTime;

	private bool paused;

	private void Start()
	{
		base.StartCoroutine(this.saveUserData());
	}

	private IEnumerator saveUserData()
	{
		yield return new WaitForSeconds(180f);
		if (ParseUser.CurrentUser != null)
		{
			// Twenty ticks (3600 s) add 1.0 here and, through AddCredit, 4.0 to CreditEarn.
			PlayerPrefs.SetFloat("TotalTimeSpend", PlayerPrefs.GetFloat("TotalTimeSpend") + 0.05f);
			this.AddCredit();
		}
		base.StartCoroutine(this.saveUserData());
	}

	private void AddCredit()
	{
		PlayerPrefs.SetFloat("CreditEarn", PlayerPrefs.GetFloat("CreditEarn") + 0.2f);
		PlayerPrefs.SetFloat("TotalSecondSpend", PlayerPrefs.GetFloat("TotalSecondSpend") + 180f);
		this.SaveDataToSite();
	}

	private void SaveDataToSite()
	{
		if (ParseUser.CurrentUser != null)
		{
			ParseUser.CurrentUser["time"] = PlayerPrefs.GetFloat("TotalTimeSpend").ToString();
			ParseUser.CurrentUser["timeInSeconds"] = PlayerPrefs.GetFloat("TotalSecondSpend").ToString();
			ParseUser.CurrentUser["creditEarn"] = PlayerPrefs.GetFloat("CreditEarn").ToString();
			// The values are stored as strings, and the save is started without waiting for its
			// result.
			ParseUser.CurrentUser.SaveAsync();
			this.startTime = Time.time;
			PlayerPrefs.SetInt("dailyTime", 0);
			UnityEngine.Debug.Log("Time Saving");
		}
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		this.paused = pauseStatus;
	}

	private void Update()
	{
	}
}
