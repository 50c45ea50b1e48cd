/*
 * Holds an experience total that maps to a level, and switches between portrait and landscape HUD
 * objects based on the main camera's pixel size.
 */
using UnityEngine;

public class LevelScript : MonoBehaviour {
	/// <summary>
	/// Requirement: 750xp = 1 lvl
	/// Formula: Level = exp/750
	/// </summary>

	public int experience;
	public int Level {
		// Integer division: 1499 experience gives level 1 and 1500 gives level 2.
		get { return experience/750;}
	}
	//HUD
	public GameObject portrait;
	public GameObject landscape;
	/// <summary>
	/// A square view matches neither branch. A switch happens only when the target HUD is not
	/// already active.
	/// </summary>
	public void CheckOrientation() {
		if (Camera.main.pixelWidth > Camera.main.pixelHeight && !landscape.activeInHierarchy) {
			portrait.SetActive (false);
			landscape.SetActive (true);
		} else if (Camera.main.pixelWidth < Camera.main.pixelHeight && !portrait.activeInHierarchy) {
			portrait.SetActive (true);
			landscape.SetActive(false);
		}
	}

}
