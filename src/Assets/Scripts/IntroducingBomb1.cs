/*
 * Runs a scripted tutorial. Panels slide in and a typed message pauses play, then each later score
 * rise moves to the next message while no message is typing; the second message slides the panels
 * out and destroys this object. Start records a score baseline and begins the opening message.
 * Update compares the current score with that baseline and calls MessageIt, which stops any
 * running coroutine before it starts the next one. SwitchCharAnim keeps both character animators
 * in step, and OnSkip ends the sequence at any point.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class IntroducingBomb1 : MonoBehaviour
{
	public Text[] message;
	public GameObject[] fieldIndicator;
	public bool isMatched;

	[TextArea]
	public string splitMessage;
	public GameObject TotalPanel;
	public GameObject TotalPanelP;
	public bool isSplit;

	/// <summary>
	/// Count of score-triggered messages started so far: 1 selects Message1, 2 selects Message2,
	/// and higher values start nothing.
	/// </summary>
	private int countOfMessage = 0;
	/// <summary>
	/// True while Message1 or Message2 runs. It stays false during the opening message, so scoring
	/// then cancels that message and jumps to Message1.
	/// </summary>
	private bool isInMsgProgress;
	private int currentScore;

	[TextArea]
	public string[] msg;
	public int noOfMsg;
	public CanvasAnimator characterAnimatorL;
	public CanvasAnimator characterAnimatorP;

	void Start ()
	{
		Invoke ("SoundClip" , 0.8f);
		currentScore = SessionAssistant.main.score;
		StartCoroutine (SayToMatchCandy ());
	}

	void SoundClip ()
	{
		// The sound object is always created; the preference only decides whether its AudioSource
		// is enabled.
		GameObject sound = Instantiate (Resources.Load ("Hey")) as GameObject;
		sound.transform.position = Camera.main.transform.position;
		if (PlayerPrefs.GetString ("Sound") == "Off") {
			return;
		}
		sound.GetComponent<AudioSource> ().enabled = true;
	}

	IEnumerator SayToMatchCandy ()
	{
		message [0].text = string.Empty;
		message [1].text = string.Empty;

		iTween.MoveTo (TotalPanel, iTween.Hash ("x", 0, "islocal", true, "time", 0.8, "delay", 0.1, "easetype", "linear"));
		iTween.MoveTo (TotalPanelP, iTween.Hash ("x", 0, "islocal", true, "time", 0.8, "delay", 0.1, "easetype", "linear"));

		SwitchCharAnim (CanvasAnimator.AnimationType.idle);
		yield return new WaitForSeconds (1.5f);
		// Play is paused once the panels have arrived and resumes when eight characters are shown.
		SessionAssistant.main.isPlaying = false;
			
		yield return new WaitForSeconds (0);
		SwitchCharAnim (CanvasAnimator.AnimationType.idlemouth);
		// The loop counts up to Length inclusive, so the last step shows the whole string; a
		// 20-character message takes 21 steps of 0.08 s, about 1.7 s.
		for (int i = 0; i <= msg [0].Length; i++) {
			// Pins both panels at x = 0 on every step while the text types.
			TotalPanel.transform.localPosition = new Vector3 (0f, TotalPanel.transform.localPosition.y, TotalPanel.transform.localPosition.z);
			TotalPanelP.transform.localPosition = new Vector3 (0f, TotalPanelP.transform.localPosition.y, TotalPanelP.transform.localPosition.z);
			message [0].text = string.Empty + msg [0].Substring (0, i);
			message [1].text = string.Empty + msg [0].Substring (0, i);
			if (i == 8) {
				SessionAssistant.main.isPlaying = true;
			}
			yield return new WaitForSeconds (0.08f);
			// Checked after the wait, so a message shorter than 15 characters never shows this
			// indicator.
			if (i == 15) {
				fieldIndicator [0].SetActive (true);
			}
		}
		SwitchCharAnim (CanvasAnimator.AnimationType.idle);
		SessionAssistant.main.isPlaying = true;
		yield return new WaitForSeconds (2f);
	}

	public void OnSkip ()
	{
		// Stops the running message so it cannot pause play again or re-show an indicator after
		// the skip.
		StopAllCoroutines ();
		SessionAssistant.main.isPlaying = true;

		iTween.MoveTo (TotalPanel, iTween.Hash ("x", -1000, "islocal", true, "time", 1, "delay", 0.1, "easetype", "linear"));
		iTween.MoveTo (TotalPanelP, iTween.Hash ("x", -1000, "islocal", true, "time", 1, "delay", 0.1, "easetype", "linear"));
		DisableAllField ();
		Destroy (gameObject, 1f);
	}

	IEnumerator Message1 ()
	{
		isInMsgProgress = true;
		fieldIndicator [0].SetActive (false);
		yield return new WaitForSeconds (0);
		SwitchCharAnim (CanvasAnimator.AnimationType.idlemouth);
		for (int i = 0; i <= msg [1].Length; i++) {
			message [0].text = string.Empty + msg [1].Substring (0, i);
			message [1].text = string.Empty + msg [1].Substring (0, i);
			yield return new WaitForSeconds (0.08f);
			if (i == 15) {
				// Moves the score baseline, so only points scored after this step trigger
				// Message2.
				currentScore = SessionAssistant.main.score;
				fieldIndicator [1].SetActive (true);
			}
		}
		SwitchCharAnim (CanvasAnimator.AnimationType.idle);
		// Shows optional follow-up text after a 1.5 s pause; play resumes once nine of its
		// characters are shown.
		if (isSplit) {
			yield return new WaitForSeconds (1.5f);
			SwitchCharAnim (CanvasAnimator.AnimationType.idlemouth);
			for (int i = 0; i <= splitMessage.Length; i++) {
				message [0].text = string.Empty + splitMessage.Substring (0, i);
				message [1].text = string.Empty + splitMessage.Substring (0, i);
				yield return new WaitForSeconds (0.08f);
				if (i == 9) {
					SessionAssistant.main.isPlaying = true;
				}
			}
		}
		SwitchCharAnim (CanvasAnimator.AnimationType.idle);
		SessionAssistant.main.isPlaying = true;
		yield return new WaitForSeconds (2f);
		isInMsgProgress = false;
	}

	IEnumerator Message2 ()
	{
		isInMsgProgress = true;
		fieldIndicator [1].SetActive (false);
		yield return new WaitForSeconds (0);
		SwitchCharAnim (CanvasAnimator.AnimationType.idlemouth);
		for (int i = 0; i <= msg [2].Length; i++) {
			message [0].text = string.Empty + msg [2].Substring (0, i);
			message [1].text = string.Empty + msg [2].Substring (0, i);
			yield return new WaitForSeconds (0.08f);
		}
		SwitchCharAnim (CanvasAnimator.AnimationType.idle);
		yield return new WaitForSeconds (2f);
		isInMsgProgress = false;

		iTween.MoveTo (TotalPanel, iTween.Hash ("x", -1000, "islocal", true, "time", 1, "delay", 0.1, "easetype", "linear"));
		iTween.MoveTo (TotalPanelP, iTween.Hash ("x", -1000, "islocal", true, "time", 1, "delay", 0.1, "easetype", "linear"));

		Destroy (gameObject, 1f);
	}

	private void DisableAllField ()
	{
		for (int i = 0; i < fieldIndicator.Length; i++) {
			fieldIndicator [i].SetActive (false);
		}
	}

	void Update ()
	{
		// StartCoroutine runs Message1 or Message2 up to its first yield, which sets
		// isInMsgProgress at once, so one score rise starts one message.
		if (SessionAssistant.main.score > currentScore && !isInMsgProgress) {
			countOfMessage++;
			MessageIt (countOfMessage);
		}
	}

	private void MessageIt (int countno)
	{
		StopAllCoroutines ();
		switch (countno) {
		case 1:
			StartCoroutine (Message1 ());
			break;
		case 2:
			StartCoroutine (Message2 ());
			break;
		}
	}

	private void SwitchCharAnim (CanvasAnimator.AnimationType animType)
	{
		// Stops both animators before either starts, so the two stay on the same animation.
		characterAnimatorL.StopAllAnimation ();
		characterAnimatorP.StopAllAnimation ();
		characterAnimatorL.playAnimationType (animType);
		characterAnimatorP.playAnimationType (animType);
	}
}
