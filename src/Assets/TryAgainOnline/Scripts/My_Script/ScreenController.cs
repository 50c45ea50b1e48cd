/*
 * Every frame, even in edit mode, activates whichever of the portrait or landscape objects fits
 * the main camera's aspect. When shouldUPdateScroll is set, it then asks a ScrollerController in
 * the scene to update.
 */
using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes Update, and so CheckOrientation, run in the editor as well.
/// </summary>
[ExecuteInEditMode ()]
public class ScreenController : MonoBehaviour {
	
	public GameObject portrait;
	public GameObject landscape;

	public bool shouldUPdateScroll=false;

	void Awake(){


	}

	// Use this for initialization
	void Start () {}

	public void CheckOrientation() {
		// The null checks on landscape and portrait let the component sit in a scene with one
		// object unassigned.
		if (Camera.main.pixelWidth > Camera.main.pixelHeight && landscape && !landscape.activeInHierarchy) {
			landscape.SetActive (true);
			portrait.SetActive (false);
			// This branch looks for the scroller only while playing. The portrait branch below
			// looks for it in edit mode too.
			if(Application.isPlaying && FindObjectOfType<ScrollerController>()){
				if(shouldUPdateScroll){
					FindObjectOfType<ScrollerController>().updateScroller();
			}}
		} if(Camera.main.pixelWidth < Camera.main.pixelHeight && portrait && !portrait.activeInHierarchy) {

			landscape.SetActive (false);
			portrait.SetActive (true);
			if(FindObjectOfType<ScrollerController>()){
				if(shouldUPdateScroll){
					Debug.Log("Process From Here");
					FindObjectOfType<ScrollerController>().updateScroller();
				}
			}
			
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		CheckOrientation();
	}
}
