// Stand-in for the match-3 kit the game is built on (its board is not rebuilt): the session, the field, the level's
// profile and the UI pages, with the calls Candy Farm's scripts make of them.
using System.Collections.Generic;
using UnityEngine;

public class SessionAssistant : MonoBehaviour
{
	public static SessionAssistant main;
	public int score;
	public bool isPlaying;
	public int movesCount;
	public float timeLeft;

	void Awake ()
	{
		main = this;
	}

	public void Continue ()
	{
		isPlaying = true;
	}

	public void AddExtraMoves ()
	{
		movesCount += 5;
		isPlaying = true;
	}

	public void AddExtraTime ()
	{
		timeLeft += 15;
		isPlaying = true;
	}

	public void ShowLosePopup ()
	{
		isPlaying = false;
		PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.youLose);
	}

	public void Quit ()
	{
		isPlaying = false;
	}

	public void RestartLevel ()
	{
		Application.LoadLevel ("Game");
	}

	void CallByForTimeTaken ()
	{
		isPlaying = false;
		PopupManager.instance.LoadPopUp (PopupManager.PopupPanel.targetReached);
	}
}

public class FieldAssistant : MonoBehaviour
{
	public static FieldAssistant main;

	void Awake ()
	{
		main = this;
	}

	public void StartLevel ()
	{
		LevelProfile.main.level = PlayerPrefs.GetInt ("Level");
		SessionAssistant.main.score = 0;
		SessionAssistant.main.isPlaying = true;
	}
}

/// <summary>The level's data, set by the level's scene.</summary>
public class LevelProfile
{
	public static LevelProfile main = new LevelProfile ();
	public int level;
	public int firstStarScore;
	public int secondStarScore;
	public int thirdStarScore;
}

public class Level
{
	public static List<Level> all = new List<Level> ();
}

public class BombMixEffect : MonoBehaviour
{
	public static Dictionary<string, BombMixEffect> data = new Dictionary<string, BombMixEffect> ();
}

public class UIAssistant : MonoBehaviour
{
	/// <summary>Shows its child page of that name and hides the others.</summary>
	public void ShowPage (string pageName)
	{
		foreach (Transform page in transform.children) {
			page.gameObject.SetActive (page.gameObject.name == pageName);
		}
	}
}

public class GameCamera : MonoBehaviour
{
}

public class ServiceAssistant : MonoBehaviour
{
	public void Later ()
	{
		Debug.Log ("[kit] rate reminder put off");
	}
}
