/*
 * Counts page loads in a static counter shared by every instance and offers a rating popup on some
 * counts. On start it also makes sure a menu sound object sits at the main camera.
 */
using UnityEngine;

public class SubPagesManager : MonoBehaviour
{
	public static SubPagesManager instance;

	public static int pagesCount;

	void Awake ()
	{
		instance = this;
	}

	void SetSoundClip ()
	{
		// Relies on Unity naming an instantiated copy with a "(Clone)" suffix. If one exists, the
		// MenuBGClipHandler found in the scene is moved instead.
		if (!GameObject.Find ("MenuToSelection(Clone)")) {
			GameObject soundObj = Instantiate (Resources.Load ("MenuToSelection")) as GameObject;
			soundObj.transform.position = Camera.main.transform.position;
		} else {
			FindObjectOfType<MenuBGClipHandler> ().transform.position = Camera.main.transform.position;
		}
	}

	// Use this for initialization
	void Start ()
	{
		SetSoundClip ();
	}

	void ShowAds ()
	{
	}

	public void LoadPage ()
	{

		// At counts 3, 6, 8, 10 and 12 an unrated player gets the rating popup; a rated one gets
		// the ShowAds call.
		switch (pagesCount) {
		case 3:
			if (!StaticHolder.IsRated ()) {
				PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.rateKind2);
			} else {
				ShowAds ();
			}
			break;
		case 6:
			if (!StaticHolder.IsRated ()) {
				PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.rateKind2);
			} else {
				ShowAds ();
			}
			break;
		case 8:
			if (!StaticHolder.IsRated ()) {
				PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.rateKind2);
			} else {
				ShowAds ();
			}
			break;
		case 10:
			if (!StaticHolder.IsRated ()) {
				PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.rateKind2);
			} else {
				ShowAds ();
			}
			break;
		case 12:
			if (!StaticHolder.IsRated ()) {
				PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.rateKind2);
			} else {
				ShowAds ();
			}
			break;
		}
		// Counts wrap around: at 12 the popup case runs, the counter becomes 13 and is reset to 1,
		// so 0 occurs only on the first load.
		pagesCount++;
		if (pagesCount >= 13) {
			pagesCount = 1;
		}

	}

	// Update is called once per frame
	void Update ()
	{
		
	}

}
