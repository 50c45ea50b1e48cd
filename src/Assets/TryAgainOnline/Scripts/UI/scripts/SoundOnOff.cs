/*
 * GUITexture toggle for global sound, stored in PlayerPrefs as "Sound" = "On" or "Off", which
 * drives AudioListener.volume and the button texture.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour {

	public Texture onTexture;
	public Texture OffTexture;

	// Use this for initialization
	void Awake () {
		// Must run before CheckSound. On the very first run "Sound" is unset, and any value other
		// than "On" would mute.
		FirstTimeSoundOn();

		CheckSound();
	}
	
	void Start () {
	
	}

	void Update(){

		// Polls the mouse each frame instead of using UI events, and fires once on the frame the
		// left button goes down over the texture.
		if(transform.GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition)){
			if(Input.GetMouseButtonDown(0)){
				SwitchSound();
			}
		}

	
	}

	void FirstTimeSoundOn(){
		// The one-time flag keeps a later "Off" from being reset to "On" on each launch.
		if(PlayerPrefs.GetInt("OneTimeSoundCheck")==0){
			Debug.Log("SoundOn");
			PlayerPrefs.SetString("Sound","On");
			PlayerPrefs.SetInt("OneTimeSoundCheck",1);
			AudioListener.volume=1;
		}

	}

	void CheckSound(){
		if (PlayerPrefs.GetString ("Sound") != "On") {
			AudioListener.volume =0;
			transform.GetComponent<GUITexture>().texture=OffTexture;
		} else {
			AudioListener.volume =1;
			transform.GetComponent<GUITexture>().texture=onTexture;
		}
	}

	void SwitchSound(){

		if (PlayerPrefs.GetString ("Sound") != "On") {
			transform.GetComponent<GUITexture>().texture=onTexture;
			Debug.Log("On");
			PlayerPrefs.SetString("Sound","On");
			AudioListener.volume=1;
		} else {
			AudioListener.volume =0;
			transform.GetComponent<GUITexture>().texture=OffTexture;
			PlayerPrefs.SetString("Sound","Off");
			Debug.Log("Off");
		}
		
	}
}
