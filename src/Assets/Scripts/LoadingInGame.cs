/*
 * Shows help objects chosen by the saved level and animates a looping "Loading" label with dots.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingInGame : MonoBehaviour
{
	public GameObject[] helpObj;
	public Text loadUIText;
	private string loadtext = "Loading";
	private string dots = "...........";

	void Awake ()
	{
		EnableHelp ();
		StartCoroutine (LoadingText ());
	}

	IEnumerator LoadingText ()
	{
		loadUIText.text = this.loadtext;
		yield return new WaitForSeconds (0);
		// With 11 dots the loop shows 0 to 8 of them at 0.1 s each, then starts a fresh copy of
		// itself to repeat.
		for (int i = 0; i < this.dots.Length - 2; i++) {
			yield return new WaitForSeconds (0.1f);
			this.loadUIText.text = this.loadtext + this.dots.Substring (0, i);
		}
		StartCoroutine (LoadingText ());
	}

	void EnableHelp ()
	{
		switch (PlayerPrefs.GetInt ("Level")) {
		case 1:
			break;
		case 2:
			helpObj [0].SetActive (true);
			break;
		case 3:
			helpObj [2].SetActive (true);
			break;
		case 4:
			helpObj [2].SetActive (true);
			break;
		case 5:
			helpObj [3].SetActive (true);
			break;
		default:
			// Random.Range with int bounds excludes 3, so this picks index 0, 1 or 2; it also
			// covers an unset Level of 0.
			helpObj [Random.Range (0, 3)].SetActive (true);
			break;
		}
	}

	void Update ()
	{
	}
}
