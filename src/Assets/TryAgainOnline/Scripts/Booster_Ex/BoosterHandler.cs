using UnityEngine;
using UnityEngine.UI;
public class BoosterHandler : MonoBehaviour {

	public Text noOfBooster;
	public string typeOfBooster;
	// Use this for initialization
	void Start () {
		CheckAndSetBoosterValue ();
	}

	/// <summary>
	/// Shows the saved count for typeOfBooster. A key that was never saved reads as 0.
	/// </summary>
	public void CheckAndSetBoosterValue(){
		noOfBooster.text = PlayerPrefs.GetInt (typeOfBooster) + "";
	}

	/// <summary>
	/// Reads the count again on every enable, so it stays current after purchases made while this
	/// object was hidden.
	/// </summary>
	void OnEnable(){
		CheckAndSetBoosterValue ();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
