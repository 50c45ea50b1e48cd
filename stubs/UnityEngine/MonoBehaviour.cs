// Stand-in for Unity's MonoBehaviour, coroutines and yield instructions.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			if (gameObject == null || !gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine (this, routine);
			Engine.coroutines.Add (c);
			c.Step ();
			return c;
		}

		public void StopAllCoroutines ()
		{
			Engine.StopCoroutines (this);
		}

		/// <summary>
		/// A name that matches no method is dropped silently when its time comes in this stub,
		/// whereas Unity logs an error for a method it can't invoke.
		/// </summary>
		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (System.Tuple.Create (this, methodName, Time.time + time));
		}

		public void CancelInvoke ()
		{
			Engine.invokes.RemoveAll (i => ReferenceEquals (i.Item1, this));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal bool done;
		internal object waiting;
		float resumeAt;
		int yieldFrame;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push (routine);
		}

		internal bool Ready ()
		{
			if (waiting is WaitForSeconds) {
				return Time.time >= resumeAt && Engine.frameCount > yieldFrame;
			}
			if (waiting is Coroutine) {
				return ((Coroutine)waiting).done;
			}
			if (waiting is WWW) {
				return ((WWW)waiting).isDone;
			}
			return Engine.frameCount > yieldFrame;
		}

		internal void Step ()
		{
			while (!done) {
				if (stack.Count == 0 || !owner) {
					done = true;
					return;
				}
				IEnumerator top = stack.Peek ();
				bool moved;
				try {
					moved = top.MoveNext ();
				} catch (System.Exception e) {
					Engine.exceptions.Add (e);
					Engine.Log ("Exception: " + e.GetType ().Name + ": " + e.Message + "\n" + e.StackTrace);
					done = true;
					return;
				}
				if (done) {
					return;
				}
				if (!moved) {
					stack.Pop ();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) {
					stack.Push ((IEnumerator)y);
					continue;
				}
				waiting = y;
				yieldFrame = Engine.frameCount;
				if (y is WaitForSeconds) {
					resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				}
				return;
			}
		}
	}
}
