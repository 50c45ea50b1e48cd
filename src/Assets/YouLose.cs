/*
 * On the level-failed screen, schedules a "levelfail" ad after a random 1.45–1.65 s delay. It also
 * reports a "Failed" view, screen key and level event to JGoogleAnalytics, when that component is
 * present in the scene.
 */
using UnityEngine;
using System.Collections;

public class YouLose : MonoBehaviour 
{
	private JGoogleAnalytics jGoogleAnalytics;
	// Use this for initialization
	void Start () 
	{
		StartCoroutine( ShowAd("levelfail",1.45f,1.65f) );
		SendDataToGoogle();
	}

	IEnumerator ShowAd(string at,float xval,float yval)
	{
		yield return new WaitForSeconds( Random.Range(xval,yval) );
		if(FindObjectOfType<JAdController>())
		{
			FindObjectOfType<JAdController>().ShowAd(at);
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
			jGoogleAnalytics.SendView("Failed");
			jGoogleAnalytics.SetKey("SCREEN","Failed");
			// The level number sent is the PlayerPrefs value "Level" at the time of failure.
			jGoogleAnalytics.SendEvent("Level",""+PlayerPrefs.GetInt("Level"),"At Failed");	
		}
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
