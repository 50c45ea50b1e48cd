/*
 * Animates its Text as "Loading" with 0 to 4 dots, 0.1 s per step, restarting forever by starting
 * a new coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingTextH : MonoBehaviour
{

	private Text _text;
	private string loading = "Loading";
	private string dots = "......";

	void Start ()
	{
		_text = GetComponent<Text> ();
		StartCoroutine (LoadingText ());
	}
	
	IEnumerator LoadingText ()
	{
		for (int i = 0; i < this.dots.Length - 1; i++) {
			yield return new WaitForSeconds (0.1f);
			this._text.text = this.loading + this.dots.Substring (0, i);
		}
		StartCoroutine (LoadingText ());
	}

	void Update ()
	{
	
	}
}
