/*
 * Toggles this panel between a local x of 0 (in) and 222 (out) with a spring tween, and starts
 * out.
 */
using UnityEngine;

public class BoosterPanelCont : MonoBehaviour {

	bool isIn;
	void TweenIn()
	{
		// isIn flips when the tween starts, not when it finishes, so a quick second SwitchInOut
		// reverses direction mid-slide.
		isIn = true;
		iTween.MoveTo (gameObject, iTween.Hash ("x", 0, "islocal", true, "time", 0.5, "delay", 0.1, "easetype", "spring"));
	}
	void TweenOut()
	{
		isIn = false;
		iTween.MoveTo (gameObject , iTween.Hash("x" , 222+0 , "islocal" , true,"time" , 0.5 , "delay" , 0.1 , "easetype" , "spring"));
	}
	// Use this for initialization
	void Start () {
		TweenOut ();
	}

	public void SwitchInOut()
	{
		if (isIn) 
		{
			TweenOut ();
		}
		else
		{
			TweenIn();
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
