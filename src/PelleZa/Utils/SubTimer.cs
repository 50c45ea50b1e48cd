/*
 * Shows a countdown to a deadline stored as a date string under prefString in PlayerPrefs.
 * Initialize registers one formatting function under dicKeyType, and UpdateLabel calls the
 * function for each entry of keys and writes string.Format(text, results) to every assigned
 * TextMesh, UI Text and GUIText. Update limits this to once per updateDelay of unscaled time. When
 * the deadline passes, it sends GainSomethingByTime to this object, can push the deadline forward,
 * and in isbyValue mode sets the life count from how long the deadline has been overdue.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SubTimer : MonoBehaviour
{

	public delegate string lootWord ();

	public TextMesh[] timeText;
	public UnityEngine.UI.Text timeTextUI;
	public GUIText timeTextGui;
	public string prefString;
	public string emptyText = string.Empty;
	public string dicKeyType;
	public bool isDone = true;
	bool initialized;


	public float updateDelay;
	public bool isbyValue;
	public string text;
	public string[] keys;
	float lastTime;

	public bool shouldContinuToNextTime = false;
	/// <summary>
	/// Dictionary.Add throws on a repeated key, and the initialized flag keeps Initialize to one
	/// run per instance.
	/// </summary>
	public Dictionary<string, lootWord> lootWords = new Dictionary<string, lootWord> ();

	public int secondsToGo;
	public int minuteToGo=30;
	public int hoursToGo;

	void Start ()
	{
		
	}

	void Awake ()
	{
		if (!initialized) {
			Initialize ();
		}
	}

	void Initialize ()
	{
		lootWords.Add ((dicKeyType), () => {
			// An unset key yields an empty string, which Convert.ToDateTime rejects with a
			// FormatException. The stored value is written with the current culture and parsed the
			// same way.
			TimeSpan span = Convert.ToDateTime (PlayerPrefs.GetString (prefString)) - DateTime.Now;
			if (span.TotalSeconds <= 0) {
				if (shouldContinuToNextTime) {
					Debug.Log ("Sala yah ku update hora");
					// The next deadline counts from now, not from the old deadline; the overdue
					// span below still uses the old one.
					TimeSpan sp = new TimeSpan (hoursToGo, minuteToGo, secondsToGo);
					DateTime dt = DateTime.Now.Add (sp);
					PlayerPrefs.SetString (prefString, dt.ToString ());
					UpdateStuff ();
				} else {
					UpdateStuff ();
				}

				if (isbyValue) {
					if (StaticHolder.GetLives () < 5) {
						// The span is negative once overdue. With minuteToGo 30 and the deadline
						// 95 minutes past, -95 is at most -90, so lives become 3; under 30 minutes
						// past, they are unchanged.
						if (span.TotalMinutes <= (minuteToGo * -4)) {
							StaticHolder.SetLives (4);
						} else if (span.TotalMinutes <= (minuteToGo * -3)) {
							StaticHolder.SetLives (3);
						} else if (span.TotalMinutes <= (minuteToGo * -2)) {
							StaticHolder.SetLives (2);
						} else if (span.TotalMinutes <= (minuteToGo * -1)) {
							StaticHolder.SetLives (1);
						}
					}
					isDone = true;
					return StaticHolder.GetLives () + (string.Empty);
				} else {
					return emptyText;
				}


			} else {
				if (span.Days > 0) {
					return span.Days + " Days";
				} 

				// Hours are not shown, so 1 h 5 min 7 s left displays as 05:07.
				return string.Format ("{0:00}:{1:00}", span.Minutes, span.Seconds);
			}
		});
		initialized = true;
	}

	void StartNextTime ()
	{
		TimeSpan t = new TimeSpan (hoursToGo, minuteToGo, secondsToGo);
		DateTime nextTime = DateTime.Now.Add (t);
		PlayerPrefs.SetString (prefString, nextTime.ToString ());
	}

	void UpdateLabel ()
	{
		// Results line up with keys by index. A key with no registered function contributes the
		// life count in isbyValue mode, or emptyText otherwise.
		object[] objs = new object[keys.Length];
		for (int i = 0; i < keys.Length; i++) {
			if (lootWords.ContainsKey (keys [i])) {
				objs [i] = lootWords [keys [i]] ();
			} else {
				if (isbyValue) {
					objs [i] = StaticHolder.GetLives ();
				} else {
					objs [i] = emptyText;
				}
			}
		}
		if (timeText.Length > 0) {
			for (int i = 0; i < timeText.Length; i++) {
				// At five or more lives the format string is skipped and only the count is shown.
				if (isbyValue) {
					if (StaticHolder.GetLives () < 5) {
						timeText [i].text = string.Format (text, objs) + (string.Empty);
					} else {
						timeText [i].text = StaticHolder.GetLives () + (string.Empty);
					}
				} else {
					timeText [i].text = string.Format (text, objs);
				}
			}
		}
		if (timeTextGui) {
			timeTextGui.text = string.Format (text, objs);
		}
		if (timeTextUI) {
			if (isbyValue) {

				if (StaticHolder.GetLives () < 5) {
					timeTextUI.text = string.Format (text, objs) + (string.Empty);
				} else {
					timeTextUI.text = StaticHolder.GetLives () + (string.Empty);
				}
			} else {
				timeTextUI.text = string.Format (text, objs);
			}

		}
	}

	void Update ()
	{
		if (updateDelay <= 0)
			return;
		// lastTime starts at 0, so with updateDelay 1 the first label update waits until one
		// second of unscaled time has passed. It then repeats each second, even while timeScale is
		// 0.
		if (lastTime + updateDelay > Time.unscaledTime)
			return;
		lastTime = Time.unscaledTime;
		UpdateLabel ();
	}

	void UpdateStuff ()
	{
		// Every component on this GameObject with a GainSomethingByTime method receives it, and no
		// error occurs if none has one.
		SendMessage ("GainSomethingByTime", SendMessageOptions.DontRequireReceiver);
	}
}
