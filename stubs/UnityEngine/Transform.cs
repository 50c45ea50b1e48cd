// Stand-in for Unity's Transform and RectTransform: a parent/child tree with position and scale (no rotation).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				Vector3 worldScale = lossyScale;
				SetParentRaw (value);
				Vector3 parentScale = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3 (Div (worldScale.x, parentScale.x), Div (worldScale.y, parentScale.y), Div (worldScale.z, parentScale.z));
				position = world;
			}
		}

		static float Div (float a, float b)
		{
			return b == 0 ? a : a / b;
		}

		internal void SetParentRaw (Transform value)
		{
			List<Behaviour> before = gameObject.ActiveBehaviours ();
			if (parentTransform != null) {
				parentTransform.children.Remove (this);
			}
			parentTransform = value;
			if (value != null) {
				value.children.Add (this);
				bool inScene = value.gameObject.inScene;
				foreach (Transform t in SelfAndDescendants ()) {
					t.gameObject.inScene = inScene;
				}
			}
			Engine.Activation (before, gameObject.ActiveBehaviours ());
		}

		internal void TakeOver (Transform old)
		{
			CopyFrom (old);
			parentTransform = old.parentTransform;
			if (parentTransform != null) {
				parentTransform.children[parentTransform.children.IndexOf (old)] = this;
			}
			children.AddRange (old.children);
			foreach (Transform c in children) {
				c.parentTransform = this;
			}
		}

		internal void CopyFrom (Transform other)
		{
			localPosition = other.localPosition;
			localScale = other.localScale;
			if (this is RectTransform && other is RectTransform) {
				((RectTransform)this).anchoredPosition = ((RectTransform)other).anchoredPosition;
			}
		}

		public Vector3 lossyScale {
			get {
				Vector3 p = parentTransform == null ? Vector3.one : parentTransform.lossyScale;
				return new Vector3 (p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}

		public Vector3 position {
			get {
				if (parentTransform == null) {
					return localPosition;
				}
				Vector3 s = parentTransform.lossyScale;
				Vector3 p = parentTransform.position;
				return new Vector3 (p.x + s.x * localPosition.x, p.y + s.y * localPosition.y, p.z + s.z * localPosition.z);
			}
			set {
				if (parentTransform == null) {
					localPosition = value;
					return;
				}
				Vector3 s = parentTransform.lossyScale;
				Vector3 p = parentTransform.position;
				localPosition = new Vector3 (Div (value.x - p.x, s.x), Div (value.y - p.y, s.y), Div (value.z - p.z, s.z));
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			// An index out of range throws the list's ArgumentOutOfRangeException here, not
			// Unity's exception for a missing child.
			return children[index];
		}

		public Transform Find (string childName)
		{
			// Only a direct child's exact name is matched, unlike Unity, where a "/" separated
			// path can reach deeper children.
			return children.FirstOrDefault (c => !c.destroyed && c.gameObject.name == childName);
		}

		public Transform FindChild (string childName)
		{
			return Find (childName);
		}

		internal IEnumerable<Transform> SelfAndDescendants ()
		{
			yield return this;
			foreach (Transform c in children.ToArray ()) {
				foreach (Transform t in c.SelfAndDescendants ()) {
					yield return t;
				}
			}
		}
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// Nothing links anchoredPosition to localPosition here, while in Unity setting it moves
		/// the object; CopyFrom carries it over separately.
		/// </summary>
		public Vector2 anchoredPosition;
	}
}
