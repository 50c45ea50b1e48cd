/*
 * Keeps this camera's orthographic size matched to the scene's GameCamera every frame. The first
 * time the session score rises above zero while the static IntroducerInGame.isMatched flag is
 * false, it hides the hand objects, sets the flag and starts the IntroducerInGame's
 * SayAboutOtherStuff coroutine. Because the flag is static, the intro fires only once across
 * instances until something resets it.
 */
using UnityEngine;
using System.Collections;

public class CandyHelpCam : MonoBehaviour {
	Camera theFieldCam;
	Camera currentCam;
    public GameObject[] handsToDisable;
	void Start () {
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
        if (!IntroducerInGame.isMatched && SessionAssistant.main.score > 0)
        {
            DisableHands();
            IntroducerInGame.isMatched = true;
            StartCoroutine(StartPanelIntro());
        }
    }
    void DisableHands()
    {
        for (int i = 0; i < handsToDisable.Length; i++)
            handsToDisable[i].SetActive(false);
    }
    IEnumerator StartPanelIntro()
    {
        StartCoroutine(FindObjectOfType<IntroducerInGame>().SayAboutOtherStuff());
        yield return new WaitForSeconds(0);
    }
}
