// A small replacement for iTween (an outside animation asset): Hash and MoveTo, moving an object's position
// (or local position with "islocal") to the given x and/or y after "delay" over "time" game seconds.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	float? toX, toY;
	bool isLocal;
	float duration, delay, elapsed;
	Vector3 from;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		foreach (iTween running in System.Linq.Enumerable.OfType<iTween> (target.components)) {
			Destroy (running);
		}
		iTween tween = target.AddComponent<iTween> ();
		tween.toX = Number (args, "x");
		tween.toY = Number (args, "y");
		tween.isLocal = args.ContainsKey ("islocal") && (bool)args["islocal"];
		tween.duration = Number (args, "time") ?? 1f;
		tween.delay = Number (args, "delay") ?? 0f;
	}

	static float? Number (Hashtable args, string key)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args[key]) : (float?)null;
	}

	Vector3 Current {
		get { return isLocal ? transform.localPosition : transform.position; }
		set {
			if (isLocal) {
				transform.localPosition = value;
			} else {
				transform.position = value;
			}
		}
	}

	void Update ()
	{
		if (delay > 0) {
			delay -= Time.deltaTime;
			if (delay <= 0) {
				from = Current;
			}
			return;
		}
		if (elapsed == 0 && delay == 0) {
			from = Current;
		}
		elapsed += Time.deltaTime;
		float t = duration <= 0 ? 1f : Math.Min (1f, elapsed / duration);
		Vector3 to = new Vector3 (toX ?? from.x, toY ?? from.y, from.z);
		// The move is linear here, while iTween's default easing is not, and keys such as easetype
		// or oncomplete are ignored.
		Vector3 now = Vector3.Lerp (from, to, t);
		Current = new Vector3 (now.x, now.y, Current.z);
		if (t >= 1f) {
			Destroy (this);
		}
	}
}
