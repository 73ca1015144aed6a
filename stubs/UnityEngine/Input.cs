// Stand-in for the Unity engine (host, not rebuilt): Input (one touch that also drives the mouse, or with Engine.Mouse the mouse alone; keys), set through Stubs.Engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input
	{
		// Host events wait in a queue; each frame takes at most one touch event.
		static readonly Queue<(TouchPhase phase, Vector2 pos)> pending = new Queue<(TouchPhase, Vector2)>();
		static readonly HashSet<KeyCode> keysPending = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		static bool touching;
		static Touch touch;

		public static int touchCount => touching && !Stubs.Engine.Mouse ? 1 : 0;
		public static Touch GetTouch(int index)
		{
			if (touchCount == 0 || index != 0) throw new System.ArgumentException("Index out of bounds.");
			return touch;
		}
		// The mouse follows the touch: button 0 goes down when it begins and up when it ends; the position stays where it was last.
		public static Vector3 mousePosition => touch.position;
		public static bool GetMouseButtonDown(int button) => button == 0 && touching && touch.phase == TouchPhase.Began;
		public static bool GetMouseButtonUp(int button) => button == 0 && touching && touch.phase == TouchPhase.Ended;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

		internal static void Enqueue(TouchPhase phase, Vector2 pos) => pending.Enqueue((phase, pos));
		internal static void PressKey(KeyCode key) => keysPending.Add(key);

		// Called by Engine.Frame before the frame: the next host event becomes this frame's state.
		internal static void BeginFrame()
		{
			keysDown.UnionWith(keysPending);
			keysPending.Clear();
			if (touching) touch.phase = TouchPhase.Stationary;
			if (pending.Count == 0) return;
			var (phase, pos) = pending.Dequeue();
			if (phase == TouchPhase.Began) touching = true;
			else if (!touching) return;
			touch = new Touch { position = pos, phase = phase };
		}

		// Called by Engine.Frame after the frame: the keys go up, an ended touch is lifted.
		internal static void EndFrame()
		{
			keysDown.Clear();
			if (touching && touch.phase == TouchPhase.Ended) touching = false;
		}

		// Called by Engine.Reset: no input pending.
		internal static void Clear()
		{
			pending.Clear();
			keysPending.Clear(); keysDown.Clear();
			touching = false;
			touch = default;
		}
	}
}
