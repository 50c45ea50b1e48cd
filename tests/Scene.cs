/*
 * Builds test fixtures by creating GameObjects, adding scripts and filling their empty public
 * fields through reflection, so scripts find in Awake what a scene or prefab would have given
 * them. Make holds a new object inactive while Add wires the fields and runs the optional setup,
 * then activates it. Prefab reaches the generic Add through reflection for each script type it is
 * given. Popups fills a PopupManager with one prefab per popup name, with Popup choosing the
 * scripts for each name and Timer configuring the SubTimer on timed popups. Open finds a popup
 * after it has been instantiated.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Builds what the game's scenes and prefabs would hold, with blank placeholders where art is missing.</summary>
public static class Scene
{
	/// <summary>
	/// Fields of these component types get a new active child carrying that component.
	/// </summary>
	static readonly Type[] parts = { typeof(Text), typeof(TextMesh), typeof(InputField), typeof(Image), typeof(GUIText), typeof(GUITexture), typeof(SpriteRenderer), typeof(Camera), typeof(RectTransform), typeof(AudioSource) };

	/// <summary>A scene object whose script's fields are wired (see Wire) and set before its Awake, as a scene's are.</summary>
	public static T Make<T> (string name, Action<T> setup = null, GameObject parent = null) where T : Component
	{
		GameObject go = new GameObject (name);
		// Unity holds back Awake while the object is inactive, so it runs only at the
		// SetActive(true) below, after Add has wired the fields and run setup.
		go.SetActive (false);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		T c = Add<T> (go, setup);
		go.SetActive (true);
		return c;
	}

	/// <summary>Adds a script and gives each of its empty public fields a part: GameObjects as inactive children,
	/// texts, images and GUI elements as active children, four of each array, blank textures and sprites.</summary>
	public static T Add<T> (GameObject go, Action<T> setup = null) where T : Component
	{
		T c = go.AddComponent<T> ();
		foreach (FieldInfo f in typeof(T).GetFields (BindingFlags.Instance | BindingFlags.Public)) {
			object v = f.GetValue (c);
			// A field is skipped if it already holds a value, unless that value is an empty array.
			if (v != null && !(v is Array && ((Array)v).Length == 0)) {
				continue;
			}
			// For an array field, the element type decides which placeholder fills each slot.
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType () : f.FieldType;
			Func<int, object> part = null;
			if (t == typeof(GameObject)) {
				// Children are named after the field plus an index: a field "icons" gives "icons0"
				// to "icons3" as an array, or "icons0" alone.
				part = i => Child (go, f.Name + i, false);
			} else if (parts.Contains (t)) {
				part = i => Child (go, f.Name + i, true).AddComponent (t);
			} else if (t == typeof(Texture2D) || t == typeof(Texture)) {
				part = i => new Texture2D (64, 64) { name = f.Name + i };
			} else if (t == typeof(Sprite)) {
				part = i => Sprite.Create (new Texture2D (64, 64) { name = f.Name + i }, new Rect (0, 0, 64, 64), new Vector2 (0.5f, 0.5f));
			}
			// Fields of any other type are left untouched.
			if (part == null) {
				continue;
			}
			if (f.FieldType.IsArray) {
				Array a = Array.CreateInstance (t, 4);
				for (int i = 0; i < 4; i++) {
					a.SetValue (part (i), i);
				}
				f.SetValue (c, a);
			} else {
				f.SetValue (c, part (0));
			}
		}
		// Setup runs after wiring, so it can replace any placeholder.
		if (setup != null) {
			setup (c);
		}
		return c;
	}

	public static GameObject Child (GameObject parent, string name, bool active = true)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent.transform;
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// Add is generic, so it is called through reflection with each script type and a null setup.
	/// </summary>
	public static GameObject Prefab (string name, params Type[] scripts)
	{
		GameObject p = Engine.Prefab (name);
		foreach (Type s in scripts) {
			typeof(Scene).GetMethod ("Add").MakeGenericMethod (s).Invoke (null, new object[] { p, null });
		}
		return p;
	}

	/// <summary>PopupManager with a prefab for every popup (a MessagePanel and the popup's own scripts), the star holder and the lock.</summary>
	public static PopupManager Popups ()
	{
		return Make<PopupManager> ("PopupManager", pm => {
			// Enum.GetNames lists names in value order, so Panelprefab follows the enum minus
			// "none" and "winneranounce".
			string[] names = Enum.GetNames (typeof(PopupManager.PopupPanel)).Where (n => n != "none" && n != "winneranounce").ToArray ();
			pm.Panelprefab = names.Select (n => Popup (n)).ToArray ();
			pm.starHolderPrefab = Engine.Prefab ("StarHolder");
			// Four children named "1Star" to "4Star", each with a disabled SpriteRenderer.
			for (int i = 1; i <= 4; i++) {
				GameObject star = new GameObject (i + "Star");
				star.transform.parent = pm.starHolderPrefab.transform;
				star.AddComponent<SpriteRenderer> ().enabled = false;
			}
			pm.lockBtn = Engine.Prefab ("LockBtn");
		});
	}

	/// <summary>
	/// Names without a case get a prefab of the same name with MessagePanel only, while
	/// "cloudPopUp", "loadingAds" and "paused" get differently named prefabs and no MessagePanel
	/// for the first two.
	/// </summary>
	static GameObject Popup (string name)
	{
		switch (name) {
		case "cloudPopUp":
			return Prefab ("Cloud");
		case "loadingAds":
			return Prefab ("LoadingAds", typeof(LoadingAdsText));
		case "paused":
			return Prefab ("Paused", typeof(MessagePanel));
		case "signInPlay":
			return Prefab (name, typeof(MessagePanel), typeof(SignInHandler));
		case "subscribewithfb":
			return Prefab (name, typeof(MessagePanel), typeof(SignInFBHandler));
		case "leveldetailPopu":
			return Prefab (name, typeof(MessagePanel), typeof(LevelPanel));
		case "buylives":
			return Prefab (name, typeof(MessagePanel), typeof(BuyLivess));
		case "noMoreMoves":
		case "noMoreTimes":
			GameObject rescue = Timer (Prefab (name, typeof(MessagePanel), typeof(RescuePanel), typeof(SubTimer)), "videoMovesTime");
			// The two rescue popups share scripts and differ only in this value: "Moves" or
			// "Time".
			rescue.GetComponent<RescuePanel> ().kindOfPanel = name == "noMoreMoves" ? "Moves" : "Time";
			return rescue;
		case "rewardPanel":
			return Prefab (name, typeof(MessagePanel), typeof(RewardPanel));
		case "competetorPanle":
			return Prefab (name, typeof(MessagePanel), typeof(CompetitorPanel));
		case "boosterPurcase":
			return Prefab (name, typeof(MessagePanel), typeof(BoosterPurchase));
		case "youWin":
			return Prefab (name, typeof(MessagePanel), typeof(YouWinPanel));
		case "youLose":
			return Prefab (name, typeof(MessagePanel), typeof(YouLose));
		case "watchvideodiamond":
			return Timer (Prefab (name, typeof(MessagePanel), typeof(VideoRewardPanel), typeof(SubTimer)), "videoDiamondTime");
		case "rateKind2":
			return Timer (Prefab (name, typeof(MessagePanel), typeof(SubTimer)), "RateTime");
		case "step2":
			return Timer (Prefab (name, typeof(MessagePanel), typeof(SubTimer)), "Bonus1NextTime");
		}
		return Prefab (name, typeof(MessagePanel));
	}

	/// <summary>A popup's timer, as its prefab sets it: one minute, read every second.</summary>
	public static GameObject Timer (GameObject popup, string pref)
	{
		// Every caller adds SubTimer to the prefab before passing it here.
		SubTimer t = popup.GetComponent<SubTimer> ();
		t.prefString = pref;
		t.dicKeyType = pref;
		t.keys = new string[] { pref };
		t.text = "{0}";
		t.updateDelay = 1;
		t.minuteToGo = 1;
		return popup;
	}

	public static GameObject Open (string popup)
	{
		// Instantiate appends "(Clone)" to the name, and GameObject.Find sees only active objects.
		return GameObject.Find (popup + "(Clone)");
	}
}
