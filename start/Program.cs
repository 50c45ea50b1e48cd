// The start: the host's part for the first scene only. It creates the Splash scene's objects with their real scripts,
// starts the game server stand-in (unless WWW_BASE_URL names one), registers the SpriteContainer resource (blank art), runs the engine until the Menu scene is loaded, printing the log.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static int Main ()
	{
		Engine.echo = true;
		Engine.Reset (true);
		GameServer server = string.IsNullOrEmpty (WWW.baseUrl) ? GameServer.Start () : null;
		Console.WriteLine ("Game server stand-in at " + WWW.baseUrl);
		Scenes.Register ();
		Engine.OpenScene ("Splash");
		bool menu = Engine.RunUntil (() => Application.loadedLevelName == "Menu", 30f);
		PlayerPrefs.Save ();
		Console.WriteLine (menu ? "Menu scene loaded after " + Time.time + " s of game time" : "Menu scene not reached");
		if (server != null) {
			server.Dispose ();
		}
		return menu ? 0 : 1;
	}
}

/// <summary>What the first scene holds, as the Unity project would.</summary>
public static class Scenes
{
	public static void Register ()
	{
		Engine.RegisterScene ("Splash", Splash);
		Engine.RegisterScene ("Menu", null);
		Engine.RegisterResource ("SpriteContainer", BlankArt.SpriteContainerPrefab ());
	}

	public static void Splash ()
	{
		new GameObject ("PrefSetUpManager").AddComponent<PrefSetUpManager> ();
		GameObject splash = new GameObject ("Splash");
		splash.SetActive (false);
		SplashLoader loader = splash.AddComponent<SplashLoader> ();
		loader.bg = new GameObject ("Background").AddComponent<GUITexture> ();
		loader._textureLandscape = new Texture2D (1280, 800);
		loader.landscapeImage = new GameObject ("LandscapeImage").AddComponent<Image> ();
		splash.SetActive (true);
		new GameObject ("PlayerManager").AddComponent<PlayerManager> ();
	}
}
