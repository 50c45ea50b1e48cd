using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class UnityAdHandler : MonoBehaviour {

	public Button ShowAdBtn;
	// Use this for initialization
	void Start () {}

	void OpenUnityAd(){
	}

	// Update is called once per frame
	void Update () {
	
	}
}
