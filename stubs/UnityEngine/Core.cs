// Stand-ins for Unity's static services: Time, Input, Screen, Application, Debug, Random, Resources, PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public class UnityException : Exception
	{
		public UnityException (string message) : base (message)
		{
		}
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float deltaTime { get { return Engine.step * timeScale; } }
		public static float timeScale = 1f;

		internal static void Reset ()
		{
			time = 0f;
			unscaledTime = 0f;
			timeScale = 1f;
		}

		internal static void Advance (float step)
		{
			time += step * timeScale;
			unscaledTime += step;
		}
	}

	public enum KeyCode
	{
		None,
		Escape,
		Return,
		Space
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool pressMouse;
		internal static KeyCode pressKey;
		static bool down, up;
		static KeyCode key;

		internal static void Reset ()
		{
			mousePosition = Vector3.zero;
			pressMouse = down = up = false;
			pressKey = key = KeyCode.None;
		}

		internal static void BeginFrame ()
		{
			up = down;
			down = pressMouse;
			pressMouse = false;
			key = pressKey;
			pressKey = KeyCode.None;
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && up;
		}

		public static bool GetKey (KeyCode k)
		{
			return k != KeyCode.None && key == k;
		}

		public static bool GetKeyDown (KeyCode k)
		{
			// Same as GetKey here: both are true only in the one frame the key was set. In Unity,
			// GetKey stays true while the key is held, and GetKeyDown is true only in the first
			// frame.
			return GetKey (k);
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// These are fixed values, whereas Unity reports whether the game runs in the editor and
		/// whether play mode is on.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }

		public static string persistentDataPath {
			get {
				Directory.CreateDirectory (Engine.dataPath);
				return Engine.dataPath;
			}
		}

		public static void LoadLevel (string name)
		{
			Engine.pendingScene = name;
		}

		public static void OpenURL (string url)
		{
			Engine.Log ("[device] OpenURL " + url);
		}

		public static void Quit ()
		{
			Engine.quit = true;
			Engine.Log ("[device] Quit");
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Engine.Log (message + "");
		}

		public static void LogWarning (object message)
		{
			Engine.Log ("Warning: " + message);
		}

		public static void LogError (object message)
		{
			Engine.Log ("Error: " + message);
		}
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 1, so every run draws the same sequence until InitState is called; Unity
		/// starts from a seed that differs between runs.
		/// </summary>
		static System.Random random = new System.Random (1);

		public static void InitState (int seed)
		{
			random = new System.Random (seed);
		}

		public static int Range (int min, int max)
		{
			return max <= min ? min : random.Next (min, max);
		}

		public static float Range (float min, float max)
		{
			return min + (float)random.NextDouble () * (max - min);
		}
	}

	public static class Resources
	{
		public static Object Load (string path)
		{
			return Engine.LoadResource (path);
		}
	}

	/// <summary>Kept in memory and in playerprefs.json under persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement> ();
		static bool dirty;

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "playerprefs.json"); } }

		internal static void Reload (bool keep)
		{
			values = new Dictionary<string, JsonElement> ();
			dirty = false;
			if (!keep) {
				File.Delete (FilePath);
			} else if (File.Exists (FilePath)) {
				values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>> (File.ReadAllText (FilePath));
			}
		}

		public static void Save ()
		{
			if (dirty) {
				File.WriteAllText (FilePath, JsonSerializer.Serialize (values));
				dirty = false;
			}
		}

		static void Set (string key, object value)
		{
			Engine.MainThreadOnly ("PlayerPrefs");
			values[key] = JsonSerializer.SerializeToElement (value);
			dirty = true;
		}

		public static void SetInt (string key, int value)
		{
			Set (key, value);
		}

		public static void SetFloat (string key, float value)
		{
			Set (key, value);
		}

		public static void SetString (string key, string value)
		{
			Set (key, value);
		}

		public static int GetInt (string key)
		{
			JsonElement e;
			return values.TryGetValue (key, out e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32 (out int i) ? i : 0;
		}

		public static float GetFloat (string key)
		{
			JsonElement e;
			return values.TryGetValue (key, out e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle () : 0f;
		}

		public static string GetString (string key)
		{
			JsonElement e;
			return values.TryGetValue (key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString () : string.Empty;
		}

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}

		public static void DeleteAll ()
		{
			values.Clear ();
			dirty = true;
		}
	}
}
