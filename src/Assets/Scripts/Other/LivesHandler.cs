/*
 * Refills lives over time. When SubTimer reports done and lives are below 5, it adds one life,
 * clears the flag and sends StartNextTime while lives are still under 5.
 */
using UnityEngine;

public class LivesHandler : MonoBehaviour
{
	void Start ()
	{
	}

	void CheckLives ()
	{
		if (StaticHolder.GetLives () < 5) {
			if (!GetComponent<SubTimer> ().isDone) {
				SendMessage ("StartNextTime");
			}
		}
	}

	public void LoadBuyLives ()
	{
		if (FindObjectOfType<MessagePanel> ()) {
			return;
		}
		PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.buylives);
	}

	void GainSomethingByTime ()
	{
		if (StaticHolder.GetLives () < 5) {
			if (GetComponent<SubTimer> ().isDone) {
				Debug.Log ("Executing");
				GetComponent<SubTimer> ().isDone = false;
				StaticHolder.SetLives (StaticHolder.GetLives () + 1);
				CheckLives ();
			}
		}
	}

	void Update ()
	{
	}
}
