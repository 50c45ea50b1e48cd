/*
 * Sets up a level-select button. It adds a star display or a lock from the saved star count, then
 * opens a lives or level-detail popup when pressed.
 */
using UnityEngine;
using System.Collections;

public class LevelButtonMe : MonoBehaviour
{
	public int levelNo;
	private PopupManager popUpMan;
	private GameObject starHolder;
	private GameObject lockbtn;

	/// <summary>
	/// Must run before LoadLevel, because it sets popUpMan; calling it again replaces the previous
	/// star holder and lock.
	/// </summary>
	public void SetStartUpDetail (int levNo)
	{
		if (transform.transform.FindChild ("StarHolder(Clone)")) {
			Destroy (transform.transform.FindChild ("StarHolder(Clone)").gameObject);
		}
		if (lockbtn) {
			Destroy (lockbtn);
		}
		levelNo = levNo;
		popUpMan = FindObjectOfType<PopupManager> ();
		starHolder = Instantiate (popUpMan.starHolderPrefab);
		starHolder.transform.parent = transform;
		starHolder.transform.localPosition = Vector3.zero;
		starHolder.transform.localScale = new Vector3 (1f, 1f, 1f);

		EnableStarForTheLevel ();
	}

	void LockTheLevel ()
	{
		if (levelNo == 1) {
			return;
		}
		lockbtn = Instantiate (popUpMan.lockBtn);
		lockbtn.transform.parent = transform;
		lockbtn.transform.localPosition = Vector3.zero;
		lockbtn.transform.localScale = new Vector3 (0.85f, 0.85f, 0.85f);
	}

	void EnableStarForTheLevel ()
	{
		// A missing key reads as 0, which shows no star and does not lock the level; -1 locks it
		// and 1 to 4 enables the matching star sprite.
		switch (PlayerPrefs.GetInt ("NoOfStarForLevel" + levelNo + string.Empty)) {
		case -1:
			LockTheLevel ();
			break;
		case 0:
			break;
		case 1:
			starHolder.transform.Find ("1Star").GetComponent<SpriteRenderer> ().enabled = true;
			break;
		case 2:
			starHolder.transform.Find ("2Star").GetComponent<SpriteRenderer> ().enabled = true;
			break;
		case 3:
			starHolder.transform.Find ("3Star").GetComponent<SpriteRenderer> ().enabled = true;
			break;
		case 4:
			starHolder.transform.Find ("4Star").GetComponent<SpriteRenderer> ().enabled = true;
			break;
		}
	}

	/// <summary>
	/// Ignores the press while scrolling, while an Introducer blocks play, while a message panel is
	/// open, or while the side panel is open.
	/// </summary>
	public void LoadLevel ()
	{
		
		if (FindObjectOfType<ScrollerController> ().isScrolling) {
			return;
		}
		if (FindObjectOfType<Introducer> () && !FindObjectOfType<Introducer> ().canPlay) {
			return;
		}
		if (FindObjectOfType<MessagePanel> ()) {
			return;
		}
		if (ScrollerController.isSidePanel) {
			return;
		}
		PlayerPrefs.SetInt ("Level", levelNo);
		FindObjectOfType<ScrollerController> ().positionThePlayer ();
		StartCoroutine (LoadPopLevelPanel ());

	}

	IEnumerator LoadPopLevelPanel ()
	{
		// The condition reduces to: level 1, or a level whose saved star count is not -1.
		if ((levelNo != 1 && PlayerPrefs.GetInt ("NoOfStarForLevel" + levelNo + string.Empty) != -1) || levelNo == 1) {
			if (FindObjectOfType<LevelPanel> () == null) {
				yield return new WaitForSeconds (1.5f);
				// Clamps a negative life count to 0 before the check below.
				if (StaticHolder.GetLives () <= 0) {
					StaticHolder.SetLives (0);
				}
				if (StaticHolder.GetLives () <= 0) {
					if (!FindObjectOfType<MessagePanel> ()) {
						popUpMan.LoadPopUp (PopupManager.PopupPanel.buylives);
					} 
					yield break;
				}
					if (FindObjectOfType<LevelPanel> () == null) {
						popUpMan.LoadPopUp (PopupManager.PopupPanel.leveldetailPopu);
						FindObjectOfType<LevelPanel> ().SetLevelDetail (levelNo);
					}
			}
		} else {
			Debug.Log ("Its lock");
		}
	}
}
