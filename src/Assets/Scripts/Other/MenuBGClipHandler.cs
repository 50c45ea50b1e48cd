/*
 * Keeps menu music alive across scene loads, silencing it when music is off or muted.
 */
using UnityEngine;

public class MenuBGClipHandler : MonoBehaviour
{
	private float currentVolume;

	void Awake ()
	{
		currentVolume = GetComponent<AudioSource> ().volume;
		DontDestroyOnLoad (gameObject);
		CheckShouldApply ();
	}

	public void CheckShouldApply ()
	{
		// Any volume other than 0 is reset to 0.899, replacing the AudioSource's starting volume.
		if (PlayerPrefs.GetString ("Music") == "Off" || PlayerPrefs.GetInt ("Mute") == 1) {
			GetComponent<AudioSource> ().volume = 0;
		} else {
			GetComponent<AudioSource> ().volume = 0.899f;
		}
	}

	public void OnLevelWasLoaded (int level)
	{
		// Removes the music once a scene containing a GameManager loads.
		if (FindObjectOfType<GameManager> ()) {
			Destroy (gameObject);
		}
	}

	void Start ()
	{
	}

	void Update ()
	{
	}
}
