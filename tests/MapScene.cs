/*
 * Builds the objects the map scenes need. Art creates the shared sprite container and its sounds
 * once, and Character adds an animated image. Levels, Pointer and Competitors create level
 * buttons, pointers and competitor slots. LevelSelection opens that scene and wires all of these
 * into a ScrollerController.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>What the LevelSelection and UserLevelSelection scenes hold.</summary>
public static class MapScene
{
	public static void Art ()
	{
		// Guarded on SpriteContainer.instance, so repeated calls within a test add nothing.
		if (!SpriteContainer.instance) {
			Object.Instantiate (BlankArt.SpriteContainerPrefab ());
			Engine.RegisterResource ("MenuToSelection", Scene.Prefab ("MenuToSelection", typeof(AudioSource), typeof(MenuBGClipHandler)));
			Engine.RegisterResource ("Hey", Scene.Prefab ("Hey", typeof(AudioSource)));
			Engine.Frame ();
		}
	}

	public static CanvasAnimator Character (GameObject parent, CanvasAnimator.AvatarType avatar)
	{
		// avatarType is set before SetActive(true), so code that runs on activation sees the
		// chosen avatar.
		GameObject go = Scene.Child (parent, avatar + "Animator", false);
		go.AddComponent<Image> ();
		go.AddComponent<CanvasAnimator> ().avatarType = avatar;
		go.SetActive (true);
		return go.GetComponent<CanvasAnimator> ();
	}

	/// <summary>A holder with children "Level1".."Level224", 10 units apart, each with its button script and a collider.</summary>
	public static GameObject Levels<T> (string name) where T : Component
	{
		GameObject holder = new GameObject (name);
		for (int i = 1; i <= 224; i++) {
			GameObject level = Scene.Child (holder, "Level" + i);
			// Level i sits at y = 10 * i, so Level7 is at y 70.
			level.transform.localPosition = new Vector3 (0, i * 10, 0);
			level.AddComponent<T> ();
			level.AddComponent<BoxCollider2D> ();
		}
		return holder;
	}

	public static PlayerPointer Pointer (string name)
	{
		return Scene.Make<PlayerPointer> (name, p => {
			p._profilePicRen = Scene.Child (p.gameObject, "Picture").AddComponent<SpriteRenderer> ();
			p.scrollerobj = new GameObject (name + "Scroller");
		});
	}

	static GameObject[] Competitors (string name)
	{
		// Eleven competitor slots, each with a Name text mesh and a Picture sprite renderer.
		return Enumerable.Range (0, 11).Select (i => {
			Competitors c = Scene.Make<Competitors> (name + i);
			Scene.Child (c.gameObject, "Name").AddComponent<TextMesh> ();
			c._profilePicRen = Scene.Child (c.gameObject, "Picture").AddComponent<SpriteRenderer> ();
			return c.gameObject;
		}).ToArray ();
	}

	/// <summary>The LevelSelection scene, its ScrollerController last (its Start runs at the next frame).</summary>
	public static ScrollerController LevelSelection ()
	{
		Art ();
		Engine.OpenScene ("LevelSelection");
		Scene.Popups ();
		Camera cam = Scene.Make<Camera> ("PortraitCamera", c => c.transform.position = new Vector3 (0, 0, -10));
		cam.gameObject.AddComponent<ButtonChecker> ();
		Camera landscape = Scene.Make<Camera> ("LandscapeCamera");
		// The landscape camera starts inactive, leaving the portrait camera in use.
		landscape.gameObject.SetActive (false);
		Scene.Make<SubPagesManager> ("SubPagesManager");
		GameObject portrait = Levels<LevelButtonMe> ("PortraitLevels");
		GameObject landscapeLevels = Levels<LevelButtonMe> ("LandscapeLevels");
		PlayerPointer pointerP = Pointer ("PointerP");
		PlayerPointer pointerL = Pointer ("PointerL");
		GameObject[] competitorsL = Competitors ("CompetitorL");
		GameObject[] competitorsP = Competitors ("CompetitorP");
		// Made last, so every object its fields reference already exists when it starts.
		return Scene.Make<ScrollerController> ("ScrollerController", s => {
			s.thePortraitCam = cam;
			s.theLandscapeCam = landscape;
			s.portraitLevelsObj = portrait;
			s.landscapeLevelsobj = landscapeLevels;
			s.pointerP = pointerP;
			s.pointerL = pointerL;
			s.competitorsL = competitorsL;
			s.competitorsP = competitorsP;
			s.fullPanelL = Scene.Child (s.gameObject, "FullPanelL");
			s.fullPanelP = Scene.Child (s.gameObject, "FullPanelP");
		});
	}
}
