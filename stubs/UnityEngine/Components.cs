// Stand-ins for Unity's built-in components: Camera, 2D physics, renderers, text, audio, animator, textures and sprites, GUI.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>
		/// Unity gives the first enabled camera tagged MainCamera; this stub gives whichever Camera
		/// it finds, tag or not.
		/// </summary>
		public static Camera main { get { return FindObjectOfType<Camera> (); } }

		public int pixelWidth { get { return Screen.width; } }

		public int pixelHeight { get { return Screen.height; } }

		/// <summary>Maps a screen point through this orthographic camera.</summary>
		public Ray ScreenPointToRay (Vector3 point)
		{
			float aspect = (float)pixelWidth / pixelHeight;
			Vector3 p = transform.position;
			float x = p.x + (point.x / pixelWidth - 0.5f) * 2f * orthographicSize * aspect;
			float y = p.y + (point.y / pixelHeight - 0.5f) * 2f * orthographicSize;
			return new Ray (new Vector3 (x, y, p.z), new Vector3 (0, 0, 1));
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		/// <summary>With a zero direction: the active collider under the point.</summary>
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction)
		{
			// The direction is ignored. This stub finds only an enabled collider that contains the
			// origin, unlike Unity, which casts along the direction.
			return new RaycastHit2D { collider = Object.FindObjectsOfType<Collider2D> ().FirstOrDefault (c => c.enabled && c.OverlapPoint (origin)) };
		}
	}

	public class Collider2D : Behaviour
	{
		public virtual bool OverlapPoint (Vector2 point)
		{
			// Base colliders never report a hit here, so only a BoxCollider2D can be found by
			// Raycast. Unity tests the shape of every 2D collider.
			return false;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);
		public Vector2 offset;

		public override bool OverlapPoint (Vector2 point)
		{
			Vector3 p = transform.position;
			Vector3 s = transform.lossyScale;
			float w = size.x * Math.Abs (s.x), h = size.y * Math.Abs (s.y);
			return new Rect (p.x + offset.x - w / 2, p.y + offset.y - h / 2, w, h).Contains (point);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Animator : Behaviour
	{
		public readonly System.Collections.Generic.Dictionary<string, int> integers = new System.Collections.Generic.Dictionary<string, int> ();

		public void SetInteger (string name, int value)
		{
			integers[name] = value;
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>A valid PNG of this size, blank (the stand-in keeps no pixels).</summary>
		public byte[] EncodeToPNG ()
		{
			MemoryStream raw = new MemoryStream ();
			using (ZLibStream z = new ZLibStream (raw, CompressionLevel.Fastest, true)) {
				byte[] row = new byte[1 + width * 4];
				for (int y = 0; y < height; y++) {
					z.Write (row, 0, row.Length);
				}
			}
			MemoryStream png = new MemoryStream ();
			png.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] ihdr = new byte[13];
			BigEndian (ihdr, 0, width);
			BigEndian (ihdr, 4, height);
			ihdr[8] = 8;
			ihdr[9] = 6;
			Chunk (png, "IHDR", ihdr);
			Chunk (png, "IDAT", raw.ToArray ());
			Chunk (png, "IEND", new byte[0]);
			return png.ToArray ();
		}

		/// <summary>The texture of a PNG's bytes, sized from its header (8x8 when it is no PNG, as Unity's error texture).</summary>
		internal static Texture2D FromPng (byte[] data)
		{
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') {
				return new Texture2D (8, 8);
			}
			return new Texture2D (data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19], data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23]);
		}

		static void BigEndian (byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}

		static void Chunk (Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			BigEndian (head, 0, data.Length);
			for (int i = 0; i < 4; i++) {
				head[4 + i] = (byte)type[i];
			}
			s.Write (head, 0, 8);
			s.Write (data, 0, data.Length);
			uint crc = 0xffffffff;
			foreach (byte x in head.Skip (4).Concat (data)) {
				crc ^= x;
				for (int k = 0; k < 8; k++) {
					crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
				}
			}
			byte[] tail = new byte[4];
			BigEndian (tail, 0, (int)~crc);
			s.Write (tail, 0, 4);
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot)
		{
			// The pivot argument is ignored, unlike Unity's Sprite.Create.
			return new Sprite { texture = texture, rect = rect, name = texture.name };
		}
	}

	public class GUIText : Behaviour
	{
		string content = "";

		public string text {
			get { return content; }
			set {
				Engine.MainThreadOnly ("set_text");
				content = value;
			}
		}
		public int fontSize;
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		/// <summary>Its transform position as a fraction of the screen, plus pixelInset.</summary>
		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin
	{
		public GUIStyle textField = new GUIStyle ();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin ();

		public static string TextField (Rect position, string text, int maxLength)
		{
			// This stub draws nothing and returns the text unchanged, whereas Unity's field shows
			// an editable box and returns what the player typed.
			return text;
		}

		public static string PasswordField (Rect position, string password, char maskChar, int maxLength)
		{
			return password;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class TextAreaAttribute : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute (string tooltip)
		{
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class InputField : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
	}
}

namespace UnityEngine.Advertisements
{
	// Only a `using` of the scripts names this namespace.
	public static class Advertisement
	{
	}
}
