/*
 * Keeps this camera's orthographic size equal to the scene GameCamera's every frame. Start needs a
 * GameCamera present and records the session score at that moment in currentScore.
 */
using UnityEngine;
using System.Collections;

public class CandyHelpCam1 : MonoBehaviour {
	Camera theFieldCam;
	Camera currentCam;
    int currentScore;
	void Start () {
        currentScore = SessionAssistant.main.score;
        currentCam =GetComponent<Camera>();
		theFieldCam=FindObjectOfType<GameCamera>().GetComponent<Camera>();
		currentCam.orthographicSize=theFieldCam.orthographicSize;
	}
	
	void UpdateProperTies()
	{
		currentCam.orthographicSize=theFieldCam.orthographicSize;
		transform.position=theFieldCam.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        currentCam.orthographicSize = theFieldCam.orthographicSize;
    }
    IEnumerator StartPanelIntro()
    {
        yield return new WaitForSeconds(0);
    }
}
