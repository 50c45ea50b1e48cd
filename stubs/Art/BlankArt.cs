// Missing art: blank placeholder textures for the SpriteContainer resource (the game's character frames and panels).
using UnityEngine;

public static class BlankArt
{
	/// <summary>The SpriteContainer prefab that Resources.Load("SpriteContainer") gives, each texture blank, two frames per animation.</summary>
	public static GameObject SpriteContainerPrefab ()
	{
		GameObject prefab = Engine.Prefab ("SpriteContainer");
		SpriteContainer container = prefab.AddComponent<SpriteContainer> ();
		foreach (System.Reflection.FieldInfo f in typeof(SpriteContainer).GetFields ()) {
			if (f.FieldType == typeof(Texture2D)) {
				f.SetValue (container, new Texture2D (256, 256));
			} else if (f.FieldType == typeof(Texture2D[])) {
				f.SetValue (container, new Texture2D[] { new Texture2D (256, 256), new Texture2D (256, 256) });
			}
		}
		return prefab;
	}
}
