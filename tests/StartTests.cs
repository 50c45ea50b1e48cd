/*
 * Checks start-up: PrefSetUpManager writing first-launch defaults that a later launch keeps, and
 * the splash scene showing its image, loading the sprite container and switching to Menu.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void A1_FirstLaunchSetsPrefsOnceAndASecondLaunchKeepsThem ()
	{
		// These checks run before any frame, so the defaults must be written when the component is
		// added.
		new GameObject ("PrefSetUpManager").AddComponent<PrefSetUpManager> ();
		Assert.Equal ("On", PlayerPrefs.GetString ("Music"));
		Assert.Equal ("On", PlayerPrefs.GetString ("Notification"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (5, StaticHolder.GetLives ());
		Assert.Equal (20, PlayerPrefs.GetInt ("Gems"));
		Assert.NotEmpty (PlayerPrefs.GetString ("CurrentLiveTime"));

		// Changed values stand for a player's choices, which the second launch must not overwrite.
		PlayerPrefs.SetString ("Sound", "Off");
		PlayerPrefs.SetInt ("Level", 7);
		Engine.Frame ();
		Engine.Reset (true);
		new GameObject ("PrefSetUpManager").AddComponent<PrefSetUpManager> ();
		Assert.Equal ("Off", PlayerPrefs.GetString ("Sound"));
		Assert.Equal (7, PlayerPrefs.GetInt ("Level"));
	}

	[Fact]
	public void A2_SplashLoadsTheSpriteContainerThenTheMenu ()
	{
		Scenes.Register ();
		Engine.OpenScene ("Splash");
		Assert.NotNull (Object.FindObjectOfType<SplashLoader> ().landscapeImage.sprite);

		// After three seconds the container is loaded, yet Splash is still the loaded scene.
		Engine.Run (3f);
		Assert.True (SpriteContainer.instance);
		Assert.Equal (2, SpriteContainer.instance.dogIdleContent.Length);
		Assert.Equal ("Splash", Application.loadedLevelName);

		Assert.True (Engine.RunUntil (() => Application.loadedLevelName == "Menu", 2f));
		// The splash object is gone after the switch, while both singletons remain.
		Assert.Null (GameObject.Find ("Splash"));
		Assert.True (SpriteContainer.instance);
		Assert.True (PlayerManager.instance);
	}
}
