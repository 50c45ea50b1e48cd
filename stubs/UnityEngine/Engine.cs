// The stand-in engine's host side: the scene, the frame loop on a simulated clock, messages, coroutines, Invoke,
// Destroy, scene loads and resources, as Unity runs them. The start and the tests drive it; it is not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> all = new List<GameObject> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly List<string> sceneOrder = new List<string> ();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>> ();
		static readonly List<Tuple<Object, float>> destroys = new List<Tuple<Object, float>> ();
		static readonly Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]> ();
		internal static string pendingScene;

		/// <summary>Game seconds of one frame.</summary>
		public static float step = 0.05f;
		public static int frameCount;
		public static bool quit;
		/// <summary>Everything the game logged, in order.</summary>
		public static readonly List<string> log = new List<string> ();
		/// <summary>Exceptions thrown by scripts, logged as Unity logs them.</summary>
		public static readonly List<Exception> exceptions = new List<Exception> ();
		/// <summary>Echo the log to the console (the start sets it).</summary>
		public static bool echo;
		/// <summary>Folder of Application.persistentDataPath; setting CANDYFARM_DATA_PATH.</summary>
		public static string dataPath = Environment.GetEnvironmentVariable ("CANDYFARM_DATA_PATH") ?? Path.Combine (Path.GetTempPath (), "candyfarm");

		/// <summary>Empties the world; PlayerPrefs are cleared unless kept (a second start).</summary>
		public static void Reset (bool keepPrefs = false)
		{
			foreach (GameObject g in all.ToArray ()) {
				g.destroyed = true;
				g.components.ForEach (c => c.destroyed = true);
			}
			all.Clear ();
			scenes.Clear ();
			sceneOrder.Clear ();
			resources.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			destroys.Clear ();
			log.Clear ();
			exceptions.Clear ();
			mainThreadOwner = Thread.CurrentThread;
			pendingScene = null;
			quit = false;
			frameCount = 0;
			Time.Reset ();
			Input.Reset ();
			Screen.width = 1280;
			Screen.height = 800;
			AudioListener.volume = 1f;
			Application.loadedLevelName = string.Empty;
			Application.loadedLevel = -1;
			Random.InitState (1);
			PlayerPrefs.Reload (keepPrefs);
		}

		public static void RegisterScene (string sceneName, Action build)
		{
			scenes[sceneName] = build;
			sceneOrder.Add (sceneName);
		}

		public static void RegisterResource (string resourceName, Object prefab)
		{
			resources[resourceName] = prefab;
		}

		internal static Object LoadResource (string resourceName)
		{
			Object o;
			return resources.TryGetValue (resourceName, out o) ? o : null;
		}

		/// <summary>A prefab: an object outside the scene, with no lifecycle, that Instantiate copies.</summary>
		public static GameObject Prefab (string prefabName)
		{
			GameObject g = new GameObject (prefabName, false);
			all.Add (g);
			return g;
		}

		/// <summary>Makes the scene as a scene load does, without unloading anything.</summary>
		public static void OpenScene (string sceneName)
		{
			Application.loadedLevelName = sceneName;
			Application.loadedLevel = sceneOrder.IndexOf (sceneName);
			Action build;
			if (scenes.TryGetValue (sceneName, out build) && build != null) {
				build ();
			}
		}

		internal static void Add (GameObject g)
		{
			all.Add (g);
		}

		internal static List<GameObject> SceneObjects ()
		{
			return all.Where (g => g.inScene && !g.destroyed).ToList ();
		}

		static List<Behaviour> Live ()
		{
			return SceneObjects ().Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<Behaviour> ().Where (b => b.isActiveAndEnabled).ToList ();
		}

		static readonly MainThread mainThread = new MainThread ();
		static Thread mainThreadOwner;

		/// <summary>One frame, on the main thread. As in Unity, the main thread's SynchronizationContext runs what is
		/// posted to it (task continuations scheduled on it) at the start of the next frame; continuations attached
		/// without a scheduler run on the thread pool, where the engine's API refuses to be called.</summary>
		public static void Frame ()
		{
			SynchronizationContext outer = SynchronizationContext.Current;
			mainThreadOwner = Thread.CurrentThread;
			SynchronizationContext.SetSynchronizationContext (mainThread);
			try {
				FrameBody ();
			} finally {
				SynchronizationContext.SetSynchronizationContext (outer);
			}
		}

		/// <summary>Unity's engine calls throw off the main thread.</summary>
		internal static void MainThreadOnly (string member)
		{
			if (mainThreadOwner != null && Thread.CurrentThread != mainThreadOwner) {
				throw new UnityException (member + " can only be called from the main thread.");
			}
		}

		sealed class MainThread : SynchronizationContext
		{
			readonly List<Tuple<SendOrPostCallback, object>> queue = new List<Tuple<SendOrPostCallback, object>> ();

			public override void Post (SendOrPostCallback d, object state)
			{
				lock (queue) {
					queue.Add (Tuple.Create (d, state));
				}
			}

			internal void RunQueued ()
			{
				Tuple<SendOrPostCallback, object>[] now;
				lock (queue) {
					now = queue.ToArray ();
					queue.Clear ();
				}
				foreach (Tuple<SendOrPostCallback, object> t in now) {
					t.Item1 (t.Item2);
				}
			}
		}

		static void FrameBody ()
		{
			mainThread.RunQueued ();
			Input.BeginFrame ();
			foreach (Behaviour b in Live ()) {
				if (!b.started && b.awoken && b.isActiveAndEnabled) {
					b.started = true;
					object r = Message (b, "Start", null);
					if (r is IEnumerator) {
						((MonoBehaviour)b).StartCoroutine ((IEnumerator)r);
					}
				}
			}
			foreach (Behaviour b in Live ()) {
				if (b.started && b.isActiveAndEnabled) {
					Message (b, "Update", null);
				}
			}
			foreach (Tuple<MonoBehaviour, string, float> inv in invokes.Where (i => i.Item3 <= Time.time).ToList ()) {
				invokes.Remove (inv);
				if (inv.Item1) {
					Call (inv.Item1, inv.Item2, null);
				}
			}
			WWW.WaitForRequests ();
			foreach (Coroutine c in coroutines.ToList ()) {
				if (!c.done && !(c.waiting is WaitForEndOfFrame) && c.Ready ()) {
					c.Step ();
				}
			}
			foreach (Behaviour b in Live ()) {
				if (b.started && b.isActiveAndEnabled) {
					Message (b, "OnGUI", null);
				}
			}
			foreach (Coroutine c in coroutines.ToList ()) {
				if (!c.done && c.waiting is WaitForEndOfFrame) {
					c.Step ();
				}
			}
			coroutines.RemoveAll (c => c.done);
			foreach (Tuple<Object, float> d in destroys.Where (d => d.Item2 <= Time.time).ToList ()) {
				destroys.Remove (d);
				DestroyNow (d.Item1);
			}
			if (pendingScene != null) {
				LoadScene ();
			}
			// Writes changed PlayerPrefs to disk at the end of every frame; Unity writes them only
			// on Save or when the application quits.
			PlayerPrefs.Save ();
			frameCount++;
			Time.Advance (step);
		}

		/// <summary>Runs frames for this much game time.</summary>
		public static void Run (float seconds)
		{
			float end = Time.unscaledTime + seconds;
			while (Time.unscaledTime < end - step / 2) {
				Frame ();
			}
		}

		/// <summary>Runs frames until the condition holds (true) or the game time is up (false).</summary>
		public static bool RunUntil (Func<bool> condition, float maxSeconds = 60f)
		{
			float end = Time.unscaledTime + maxSeconds;
			while (!condition ()) {
				if (Time.unscaledTime >= end) {
					return false;
				}
				Frame ();
			}
			return true;
		}

		/// <summary>A click at a screen point: the button goes down for one frame and up the next.</summary>
		public static void Click (float x, float y)
		{
			Input.mousePosition = new Vector3 (x, y, 0);
			Input.pressMouse = true;
			Frame ();
			Frame ();
		}

		/// <summary>A key held down for one frame.</summary>
		public static void PressKey (KeyCode key)
		{
			Input.pressKey = key;
			Frame ();
		}

		/// <summary>The game leaves focus and comes back, as after another app.</summary>
		public static void Focus (bool hasFocus)
		{
			foreach (MonoBehaviour b in Live ().OfType<MonoBehaviour> ()) {
				Call (b, "OnApplicationFocus", hasFocus);
			}
		}

		static void LoadScene ()
		{
			string sceneName = pendingScene;
			pendingScene = null;
			foreach (GameObject g in SceneObjects ().Where (g => g.transform.parent == null && !g.keepOnLoad)) {
				DestroyNow (g);
			}
			Log ("Loaded scene " + sceneName);
			OpenScene (sceneName);
			foreach (MonoBehaviour b in SceneObjects ().Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ()) {
				Call (b, "OnLevelWasLoaded", Application.loadedLevel);
			}
		}

		internal static void ScheduleDestroy (Object obj, float at)
		{
			destroys.Add (Tuple.Create (obj, at));
		}

		static void DestroyNow (Object obj)
		{
			if (obj.destroyed) {
				return;
			}
			GameObject g = obj as GameObject;
			if (g == null) {
				Component c = (Component)obj;
				if (c is Behaviour && ((Behaviour)c).isActiveAndEnabled) {
					Message (c, "OnDisable", null);
				}
				End (c);
				c.gameObject.components.Remove (c);
				return;
			}
			List<Transform> tree = g.transform.SelfAndDescendants ().ToList ();
			foreach (Behaviour b in tree.SelectMany (t => t.gameObject.components).OfType<Behaviour> ().Where (b => b.isActiveAndEnabled).ToList ()) {
				Message (b, "OnDisable", null);
			}
			foreach (Transform t in tree) {
				t.gameObject.components.ForEach (End);
				t.gameObject.destroyed = true;
				all.Remove (t.gameObject);
			}
			if (g.transform.parent != null) {
				g.transform.parent.children.Remove (g.transform);
			}
		}

		static void End (Component c)
		{
			if (c is Behaviour && ((Behaviour)c).awoken) {
				Message (c, "OnDestroy", null);
			}
			c.destroyed = true;
			StopCoroutines (c as MonoBehaviour);
			invokes.RemoveAll (i => i.Item1 == (object)c);
		}

		internal static void StopCoroutines (MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines.Where (c => ReferenceEquals (c.owner, owner))) {
				c.done = true;
			}
		}

		/// <summary>Behaviours that went from inactive to active get Awake (once) and OnEnable; the others OnDisable.</summary>
		internal static void Activation (List<Behaviour> before, List<Behaviour> after)
		{
			foreach (Behaviour b in after.Except (before).ToList ()) {
				if (!b.awoken && b.gameObject.activeInHierarchy) {
					b.awoken = true;
					Message (b, "Awake", null);
				}
				if (b.isActiveAndEnabled) {
					Message (b, "OnEnable", null);
				}
			}
			foreach (Behaviour b in before.Except (after).ToList ()) {
				if (b.awoken && b.enabled && !b.destroyed) {
					Message (b, "OnDisable", null);
					StopCoroutines (b as MonoBehaviour);
				}
			}
		}

		internal static void Enabled (Behaviour b, bool value)
		{
			if (value) {
				Message (b, "OnEnable", null);
			} else {
				Message (b, "OnDisable", null);
			}
		}

		static MethodInfo[] Methods (Type type, string methodName)
		{
			string key = type.FullName + "." + methodName;
			MethodInfo[] found;
			if (!methodCache.TryGetValue (key, out found)) {
				List<MethodInfo> list = new List<MethodInfo> ();
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType) {
					list.AddRange (t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where (m => m.Name == methodName && m.GetParameters ().Length <= 1 && !m.IsGenericMethodDefinition));
				}
				found = list.GroupBy (m => m.GetParameters ().Length).Select (grp => grp.First ()).ToArray ();
				methodCache[key] = found;
			}
			return found;
		}

		static object Message (Component c, string methodName, object arg)
		{
			object result = null;
			Invoke (c, methodName, arg, ref result);
			return result;
		}

		/// <summary>Calls a method by name on a script, any visibility, with no argument or one; false when it has none.</summary>
		internal static bool Call (object target, string methodName, object arg)
		{
			object result = null;
			return Invoke (target, methodName, arg, ref result);
		}

		static bool Invoke (object target, string methodName, object arg, ref object result)
		{
			MethodInfo[] methods = Methods (target.GetType (), methodName);
			if (methods.Length == 0) {
				return false;
			}
			MethodInfo m = methods.FirstOrDefault (x => x.GetParameters ().Length == (arg == null ? 0 : 1)) ?? methods[0];
			ParameterInfo[] ps = m.GetParameters ();
			object[] args = ps.Length == 0 ? null : new object[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance (ps[0].ParameterType) : null) };
			try {
				result = m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Exception inner = e.InnerException;
				exceptions.Add (inner);
				Log ("Exception: " + inner.GetType ().Name + ": " + inner.Message + "\n" + inner.StackTrace);
			}
			return true;
		}

		internal static void Log (string line)
		{
			log.Add (line);
			if (echo) {
				Console.WriteLine (line);
			}
		}

		/// <summary>True when a logged line contains the text.</summary>
		public static bool Logged (string text)
		{
			return log.Any (l => l.Contains (text));
		}
	}
}
