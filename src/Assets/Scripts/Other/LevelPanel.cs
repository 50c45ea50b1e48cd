/*
 * Level-detail popup: it shows the level number, the target text and the earned stars, and drives
 * the Introducer's two indication steps.
 */
using UnityEngine;

public class LevelPanel : MonoBehaviour
{
	public int levelNo;
	public TextMesh levelTextP;
	public TextMesh levelTextL;
	public TextMesh targetDesP;
	public TextMesh targetDescL;
	public GameObject[] Indication;
	public GameObject[] IndicationP;
	public GameObject[] starsP;
	public GameObject[] starsL;

	void Awake ()
	{
		// The delay gives the caller time to fill in details before the Introducer message starts.
		Invoke ("IndicateNow", 1.5f);
	}

	public void IndicateNow ()
	{
		if (FindObjectOfType<Introducer> ()) {
			// Runs the Introducer's coroutine on this panel, so it stops if the panel is
			// destroyed.
			StartCoroutine (FindObjectOfType<Introducer> ().ShowMsgToPlay ());			
			Indication [0].SetActive (true);
			IndicationP [0].SetActive (true);
		}
	}

	public void SwitchSecondIndication ()
	{
		Indication [0].SetActive (false);
		IndicationP [0].SetActive (false);
		Indication [1].SetActive (true);
		IndicationP [1].SetActive (true);
	}

	public void SetLevelDetail (int levelNo)
	{
		levelTextP.text= levelTextL.text = "LEVEL " + levelNo;
		// Indexes TargetDetail.target by level number, so that array must have an entry at every
		// level used.
		targetDesP.text = TargetDetail.target[levelNo];
		targetDescL.text = TargetDetail.target[levelNo];

		EnableStars (levelNo);
	}

	void EnableStars (int lv)
	{
		// Counts from index 1: one star activates index 1, two stars activate 1 and 2, and three
		// or four stars activate every later entry; starsP must be at least as long as starsL.
		switch (DataHelper.GetSingleLevelStar(lv)) {
		case 0:
			break;
		case 1:
			for (int i = 1; i < 2; i++) {
				starsL [i].SetActive (true);
				starsP [i].SetActive (true);
			}			
			break;
		case 2:
			for (int i = 1; i < 3; i++) {
				starsL [i].SetActive (true);
				starsP [i].SetActive (true);
			}
			break;
		case 3:
			for (int i = 1; i < starsL.Length; i++) {
				starsL [i].SetActive (true);
				starsP [i].SetActive (true);
			}
			break;
		case 4:
			for (int i = 1; i < starsL.Length; i++) {
				starsL [i].SetActive (true);
				starsP [i].SetActive (true);
			}
			break;
		}
	}
}
