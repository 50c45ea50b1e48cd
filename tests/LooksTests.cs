/*
 * Checks display components one after another in a single scene: animators switching sprites and
 * scale, images taken from the sprite container, and the player pointer following a level. It also
 * covers orientation switching, a growing loading text, timed destruction, sort order and the
 * debug text. MapScene.Art must create the sprite container before any animator is made.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LooksTests : GameTest
{
	[Fact]
	public void H1_CharactersAnimatePicturesFitAndScreensFollowTheOrientation ()
	{
		MapScene.Art ();
		SpriteContainer art = SpriteContainer.instance;
		CanvasAnimator dog = MapScene.Character (new GameObject ("Dog"), CanvasAnimator.AvatarType.dog);
		Image dogImage = dog.GetComponent<Image> ();
		dog.playAnimationType (CanvasAnimator.AnimationType.idle);
		Assert.Same (art.dogIdleContent[0], dogImage.sprite);
		// Two frames move the idle animation from its first sprite to the second.
		Engine.Frame ();
		Engine.Frame ();
		Assert.Same (art.dogIdleContent[1], dogImage.sprite);
		dog.StopAllAnimation ();
		// The 0.35 scale and y 20 set here are expected back at 1 and 0 within half a second of
		// the jump.
		dog.AdjustScaleTo (new Vector3 (0.35f, 0.35f, 0.35f));
		dog.AdjustPosition (new Vector3 (5, 20, 0));
		dog.playAnimationType (CanvasAnimator.AnimationType.jump);
		Assert.Same (art.dogjump[0], dogImage.sprite);
		Assert.Equal (20f, dog.transform.localPosition.y);
		Engine.Run (0.5f);
		Assert.Equal (1f, dog.transform.localScale.x, 3);
		Assert.Equal (0f, dog.transform.localPosition.y);
		dog.playAnimationType (CanvasAnimator.AnimationType.idlemouth);
		Assert.Same (art.dogidleMouth[0], dogImage.sprite);
		// After StopAllAnimation the sprite stays the same for half a second.
		dog.StopAllAnimation ();
		Sprite still = dogImage.sprite;
		Engine.Run (0.5f);
		Assert.Same (still, dogImage.sprite);

		GameObject henObject = new GameObject ("Hen");
		// Unity delays Awake on an inactive object until it is activated, so avatarType is already
		// hen when the animator wakes.
		henObject.SetActive (false);
		henObject.AddComponent<SpriteRenderer> ();
		SpriteAnimator hen = henObject.AddComponent<SpriteAnimator> ();
		hen.avatarType = SpriteAnimator.AvatarType.hen;
		henObject.SetActive (true);
		hen.playAnimationType (SpriteAnimator.AnimationType.idle);
		Assert.Same (art.henIdleContent[0], henObject.GetComponent<SpriteRenderer> ().sprite);
		hen.StopAllAnimation ();
		hen.AdjustScaleTo (Vector3.one);
		hen.playAnimationType (SpriteAnimator.AnimationType.jump);
		Assert.Same (art.henjump[0], henObject.GetComponent<SpriteRenderer> ().sprite);
		Engine.Run (0.5f);
		Assert.Equal (1f, henObject.transform.localScale.x);

		Assert.Same (art.farmImage, Scene.Make<GetSpriteFromSC> ("Farm", g => {
			g._kindof = GetSpriteFromSC.KindOfImage.farm;
			g.gameObject.AddComponent<Image> ();
		}).GetComponent<Image> ().sprite);
		// No kind is set, so the panel is expected to get panelP1Image and a scale of 2.
		GetSpriteFromSC panel = Scene.Make<GetSpriteFromSC> ("Panel", g => g.gameObject.AddComponent<SpriteRenderer> ());
		Assert.Same (art.panelP1Image, panel.GetComponent<SpriteRenderer> ().sprite);
		Assert.Equal (2f, panel.transform.localScale.x);

		Scene.Make<JFacebook> ("Facebook", f => f.profilePic = new Texture2D (128, 128));
		GameObject level = new GameObject ("Level7");
		level.transform.localPosition = new Vector3 (0, 70, 0);
		// The level object sits at y 70. Within two seconds the pointer is expected at y 69 to 70,
		// showing the Facebook picture at scale 2.
		PlayerPointer pointer = Scene.Make<PlayerPointer> ("Pointer", p => {
			p._profilePicRen = Scene.Child (p.gameObject, "Picture").AddComponent<SpriteRenderer> ();
			p.levelObj = level;
		});
		Engine.Run (2f);
		Assert.Same (JFacebook.instance.profilePic, pointer._profilePicRen.sprite.texture);
		Assert.Equal (2f, pointer._profilePicRen.transform.localScale.x);
		Assert.InRange (pointer.transform.localPosition.y, 69f, 70f);

		Camera cam = Scene.Make<Camera> ("Camera");
		ScreenController screen = Scene.Make<ScreenController> ("Screen");
		LevelScript hud = Scene.Make<LevelScript> ("Hud", l => l.experience = 1600);
		Engine.Frame ();
		Assert.True (screen.landscape.activeSelf);
		Assert.False (screen.portrait.activeSelf);
		// A screen taller than wide switches ScreenController to portrait on the next frame. The
		// hud is switched by calling CheckOrientation directly.
		Screen.width = 800;
		Screen.height = 1280;
		Engine.Frame ();
		hud.CheckOrientation ();
		Assert.True (screen.portrait.activeSelf);
		Assert.False (screen.landscape.activeSelf);
		Assert.True (hud.portrait.activeSelf);
		// An experience of 1600 is expected to give Level 2.
		Assert.Equal (2, hud.Level);

		Text loading = Scene.Make<Text> ("Loading");
		loading.gameObject.AddComponent<LoadingTextH> ();
		Engine.Run (0.3f);
		Assert.StartsWith ("Loading", loading.text);
		Engine.Run (0.3f);
		// Another 0.3 seconds add at least one dot after Loading.
		Assert.Matches ("^Loading\\.+$", loading.text);

		DestroyInSec gone = Scene.Make<DestroyInSec> ("Gone", d => d.timeToDestroy = 1f);
		GameObject text = new GameObject ("Text3D");
		Renderer textRenderer = text.AddComponent<Renderer> ();
		text.AddComponent<SortThe3Dtext> ().sortLayerNo = 7;
		Debugger debugger = Scene.Make<Debugger> ("Debugger", d => d.gameObject.AddComponent<GUIText> ());
		Engine.Frame ();
		Assert.Equal (7, textRenderer.sortingOrder);
		// The font size follows the width set above: 800 / 18 is 44 in integer division.
		Assert.Equal (800 / 18, debugger._text.fontSize);
		Assert.Equal (Color.red.r, debugger._text.color.r);
		Assert.True (gone);
		Engine.Run (1f);
		Assert.False (gone);
		// After loading Menu, the debugger survives and the camera is destroyed.
		Application.LoadLevel ("Menu");
		Engine.Frame ();
		Assert.True (debugger);
		Assert.False (cam);
	}
}
