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
		AdController ();
	}

	static GameObject Hidden (string name, Vector3 position)
	{
		GameObject go = new GameObject (name);
		go.SetActive (false);
		go.transform.position = position;
		return go;
	}

	static GUITexture Picture (GameObject parent, string name, Vector3 localPosition, bool active)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = localPosition;
		go.SetActive (active);
		return go.AddComponent<GUITexture> ();
	}

	/// <summary>The ads kept across scenes: AdController with the service stand-ins and JAdsHandler, the small banner and the big ad.</summary>
	public static GameObject AdController ()
	{
		GameObject small = Hidden ("SmallAds", new Vector3 (-2, 0.44f, 0));
		SmallAdsHandler banner = small.AddComponent<SmallAdsHandler> ();
		banner.packageId = "com.example.candyfarm";
		banner.smallBannerTexture = Picture (small, "Banner", Vector3.zero, true).gameObject;
		banner.closeGui = Picture (small, "Close", new Vector3 (0.1f, 0.3f, 0), false);
		banner.whatsAppshareImage = Picture (small, "WhatsAppImage", new Vector3 (0, -1, 0), true).gameObject;
		small.SetActive (true);

		GameObject big = Hidden ("BigAd", new Vector3 (-5, 0, 0));
		BigAdHandler bigAd = big.AddComponent<BigAdHandler> ();
		bigAd.packageId = banner.packageId;
		bigAd.playMod = "Candy";
		bigAd.smallBannerTexture = Picture (big, "Ad", Vector3.zero, true).gameObject;
		bigAd.closeGui = Picture (big, "Close", new Vector3 (0.9f, 0.85f, 0), false);
		big.SetActive (true);

		GameObject ads = Hidden ("AdController", Vector3.zero);
		foreach (System.Type service in new[] { typeof(JGoogleAnalytics), typeof(JGoogleDll), typeof(ChartboostExample), typeof(JAdColony), typeof(JGplusCaller), typeof(JNotificationNative), typeof(JUnityAds), typeof(JGameServices), typeof(JFacebook), typeof(JAdController) }) {
			ads.AddComponent (service);
		}
		JAdsHandler handler = ads.AddComponent<JAdsHandler> ();
		handler.bigAds = big;
		handler.bannerAd = small;
		ads.SetActive (true);
		return ads;
	}
}
