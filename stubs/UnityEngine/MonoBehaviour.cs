// Stand-in for the Unity engine (host, not rebuilt): MonoBehaviour (coroutines, Invoke, print) and the yield instructions.
// Messages (Awake, Start, Update, ...) are found by reflection and sent by Stubs.Engine.
using System.Collections;
using System.Reflection;
using Stubs;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Engine.Method(GetType(), methodName, out _);
			if (m != null) return StartCoroutine((IEnumerator)m.Invoke(this, null));
			Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}

		public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);

		public static void print(object message) => Debug.Log(message);
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame { }

	// A running coroutine: what it waits for (null: the next frame; a WWW is done at once), since which frame, until when.
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal System.Collections.Generic.Stack<IEnumerator> parents = new System.Collections.Generic.Stack<IEnumerator>();
		internal object wait;
		internal int frame;
		internal double until;
		internal bool done;
		internal Coroutine() { }
	}
}
