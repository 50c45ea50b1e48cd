/*
 * Each run of the coroutine SayAboutOtherStuff types the next string of msg into both Text fields,
 * adding one character every 0.08 s, while both character animators play idlemouth, then switches
 * them to idle. Once every string has been shown, further runs end at once. Start resets the
 * static isMatched to false.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class IntroducerInGame : MonoBehaviour
{
	public static bool isMatched;
	public Text[] message;

	[TextArea]
	public string[] msg;
	public CanvasAnimator characterAnimatorL;
	public CanvasAnimator characterAnimatorP;

	private int countOfMessage = 0;

	void Start ()
	{
		isMatched = false;
	}

	public IEnumerator SayAboutOtherStuff ()
	{
		if (countOfMessage >= msg.Length) {
			yield break;
		}
		SwitchCharAnim (CanvasAnimator.AnimationType.idlemouth);
		// The loop counts up to the full length so the last step shows the whole string: a
		// 10-character message takes 11 steps, about 0.88 s.
		for (int i = 0; i <= msg [countOfMessage].Length; i++) {
			message [0].text = string.Empty + msg [countOfMessage].Substring (0, i);
			message [1].text = string.Empty + msg [countOfMessage].Substring (0, i);
			yield return new WaitForSeconds (0.08f);
		}
		SwitchCharAnim (CanvasAnimator.AnimationType.idle);
		countOfMessage++;
	}

	private void SwitchCharAnim (CanvasAnimator.AnimationType animType)
	{
		characterAnimatorL.StopAllAnimation ();
		characterAnimatorP.StopAllAnimation ();
		characterAnimatorL.playAnimationType (animType);
		characterAnimatorP.playAnimationType (animType);
	}
}
