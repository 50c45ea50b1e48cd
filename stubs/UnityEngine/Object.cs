// Stand-in for Unity's UnityEngine.Object, GameObject and Component (the host engine is not rebuilt).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string ownName = "";

		public virtual string name { get { return ownName; } set { ownName = value; } }

		static bool IsNull (Object o)
		{
			return ReferenceEquals (o, null) || o.destroyed;
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull (o);
		}

		public static bool operator == (Object a, Object b)
		{
			if (IsNull (a) || IsNull (b)) {
				return IsNull (a) && IsNull (b);
			}
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return other is Object ? this == (Object)other : other == null && IsNull (this);
		}

		public override int GetHashCode ()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this);
		}

		/// <summary>
		/// The short type name is used here, giving "Cube (GameObject)", where Unity gives the full
		/// name, "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString ()
		{
			return name + " (" + GetType ().Name + ")";
		}

		public static Object Instantiate (Object original)
		{
			if (ReferenceEquals (original, null)) {
				throw new ArgumentException ("The Object you want to instantiate is null.");
			}
			return Cloner.Clone (original);
		}

		public static T Instantiate<T> (T original) where T : Object
		{
			return (T)Instantiate ((Object)original);
		}

		public static void Destroy (Object obj)
		{
			Destroy (obj, 0f);
		}

		public static void Destroy (Object obj, float t)
		{
			if (!IsNull (obj)) {
				Engine.ScheduleDestroy (obj, Time.time + t);
			}
		}

		/// <summary>
		/// A child object is only flagged here, with no warning; as in Unity, it still goes with
		/// its root on a scene load, but Unity also logs that this works only for root objects.
		/// </summary>
		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
			if (go != null) {
				go.keepOnLoad = true;
			}
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return FindObjectsOfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// Only components are searched, so asking for GameObject gives an empty array in this
		/// stub, unlike Unity, which returns the active game objects.
		/// </summary>
		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return Engine.SceneObjects ().Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ().ToArray ();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool selfActive = true;

		public bool activeSelf { get { return selfActive; } }
		internal bool inScene;
		internal bool keepOnLoad;
		Transform ownTransform;

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name) : this (name, true)
		{
		}

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			ownTransform = new Transform ();
			Attach (ownTransform);
			if (inScene) {
				Engine.Add (this);
			}
		}

		public Transform transform { get { return ownTransform; } }

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return inScene && !destroyed && selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the whole name is compared, so a path such as Parent/Child finds nothing in this
		/// stub, while Unity follows such a path down the hierarchy.
		/// </summary>
		public static GameObject Find (string name)
		{
			return Engine.SceneObjects ().FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public void SetActive (bool value)
		{
			Engine.MainThreadOnly ("SetActive");
			if (selfActive == value) {
				return;
			}
			List<Behaviour> before = ActiveBehaviours ();
			selfActive = value;
			Engine.Activation (before, ActiveBehaviours ());
		}

		internal List<Behaviour> ActiveBehaviours ()
		{
			return transform.SelfAndDescendants ().Where (t => t.gameObject.activeInHierarchy).SelectMany (t => t.gameObject.components).OfType<Behaviour> ().ToList ();
		}

		internal void Attach (Component c)
		{
			c.owner = this;
			components.Add (c);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			Component c = Cloner.Create (type);
			if (c is Transform) {
				Transform t = (Transform)c;
				t.TakeOver (ownTransform);
				components[components.IndexOf (ownTransform)] = t;
				t.owner = this;
				ownTransform = t;
				return t;
			}
			Attach (c);
			if (activeInHierarchy && c is Behaviour) {
				Engine.Activation (new List<Behaviour> (), new List<Behaviour> { (Behaviour)c });
			}
			return c;
		}

		public T GetComponent<T> () where T : class
		{
			return components.Where (c => !c.destroyed).OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> () where T : class
		{
			return GetComponentsInChildren<T> ().FirstOrDefault ();
		}

		public T[] GetComponentsInChildren<T> () where T : class
		{
			return transform.SelfAndDescendants ().Where (t => t.gameObject.activeInHierarchy || !inScene).SelectMany (t => t.gameObject.components).Where (c => !c.destroyed).OfType<T> ().ToArray ();
		}

		public void SendMessage (string methodName)
		{
			SendMessage (methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			SendMessage (methodName, null, options);
		}

		public void SendMessage (string methodName, object value)
		{
			SendMessage (methodName, value, SendMessageOptions.RequireReceiver);
		}

		/// <summary>
		/// Components of an inactive object still receive the message here, while Unity sends no
		/// messages to inactive objects.
		/// </summary>
		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray ()) {
				if (c is MonoBehaviour && !c.destroyed) {
					received |= Engine.Call (c, methodName, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner == null ? null : owner.transform; } }

		public override string name {
			get { return owner == null ? base.name : owner.name; }
			set { if (owner == null) base.name = value; else owner.name = value; }
		}

		public T GetComponent<T> () where T : class
		{
			return owner.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () where T : class
		{
			return owner.GetComponentInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> () where T : class
		{
			return owner.GetComponentsInChildren<T> ();
		}

		public void SendMessage (string methodName)
		{
			owner.SendMessage (methodName);
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			owner.SendMessage (methodName, options);
		}

		public void SendMessage (string methodName, object value)
		{
			owner.SendMessage (methodName, value);
		}

		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			owner.SendMessage (methodName, value, options);
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) {
					return;
				}
				isEnabled = value;
				if (owner != null && owner.activeInHierarchy) {
					Engine.Enabled (this, value);
				}
			}
		}

		public bool isActiveAndEnabled {
			get { return isEnabled && !destroyed && owner != null && owner.activeInHierarchy; }
		}
	}

	// Copies objects as Unity's Instantiate does: serialized (public) fields copied, references inside the clone remapped.
	static class Cloner
	{
		internal static Component Create (Type type)
		{
			ConstructorInfo ctor = type.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return (Component)(ctor != null ? ctor.Invoke (null) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject (type));
		}

		internal static Object Clone (Object original)
		{
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = CopyTree (root, null, map);
			copy.name = root.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToList ()) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					CopyFields (pair.Key, pair.Value, map);
				}
			}
			Engine.Activation (new List<Behaviour> (), copy.ActiveBehaviours ());
			return map[original];
		}

		static GameObject CopyTree (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject (source.name, true);
			copy.selfActive = source.selfActive;
			map[source] = copy;
			foreach (Component c in source.components) {
				if (c is Transform) {
					if (c.GetType () != typeof(Transform)) {
						copy.AddComponent (c.GetType ());
					}
					copy.transform.CopyFrom ((Transform)c);
					copy.transform.SetParentRaw (parent);
					map[c] = copy.transform;
				} else {
					Component n = Create (c.GetType ());
					copy.Attach (n);
					if (c is Behaviour) {
						((Behaviour)n).enabled = ((Behaviour)c).enabled;
					}
					map[c] = n;
				}
			}
			foreach (Transform child in source.transform.children) {
				CopyTree (child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static void CopyFields (Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType (); t != null && t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if ((f.IsPublic || f.IsDefined (typeof(SerializeField), false)) && Serialized (f.FieldType)) {
						f.SetValue (to, Remap (f.GetValue (from), map));
					}
				}
			}
		}

		/// <summary>
		/// Lists and other classes that are not Unity objects are left out here, so such fields
		/// keep the clone's own initial values, while Unity also copies List fields and
		/// serializable classes.
		/// </summary>
		static bool Serialized (Type t)
		{
			if (t.IsArray) {
				return Serialized (t.GetElementType ());
			}
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom (t);
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals (o, null) && map.ContainsKey (o)) {
				return map[o];
			}
			Array a = value as Array;
			if (a != null) {
				Array copy = (Array)a.Clone ();
				for (int i = 0; i < copy.Length; i++) {
					copy.SetValue (Remap (copy.GetValue (i), map), i);
				}
				return copy;
			}
			return value;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}
}
