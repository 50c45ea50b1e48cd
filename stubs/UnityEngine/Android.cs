// Device stand-in for Unity's AndroidJavaClass and AndroidJavaObject: calls are logged and answer stand-in objects.
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject (string className, params object[] args)
		{
			this.className = className;
		}

		/// <summary>
		/// Unity's calls run the Java method and return its result; this stub returns the name
		/// string, a new stub object, or default for other types.
		/// </summary>
		static object Answer<T> (string name)
		{
			if (typeof(T) == typeof(string)) {
				return name;
			}
			if (typeof(AndroidJavaObject).IsAssignableFrom (typeof(T))) {
				return new AndroidJavaObject (name);
			}
			return default(T);
		}

		void Log (string kind, string methodName, object[] args)
		{
			Engine.Log ("[device] " + className + "." + kind + " " + methodName + "(" + string.Join (", ", args.Select (a => a + "")) + ")");
		}

		public void Call (string methodName, params object[] args)
		{
			Log ("Call", methodName, args);
		}

		public T Call<T> (string methodName, params object[] args)
		{
			Log ("Call", methodName, args);
			return (T)Answer<T> (className + "." + methodName);
		}

		public void CallStatic (string methodName, params object[] args)
		{
			Log ("CallStatic", methodName, args);
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			Log ("CallStatic", methodName, args);
			return (T)Answer<T> (className + "." + methodName);
		}

		public T GetStatic<T> (string fieldName)
		{
			Log ("GetStatic", fieldName, new object[0]);
			return (T)Answer<T> (fieldName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className)
		{
		}
	}
}
