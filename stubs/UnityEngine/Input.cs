// Stand-in for the Unity engine (host, not rebuilt): Input (one touch that also drives the mouse, keys), set through Stubs.Engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		// Host events wait in a queue; each frame takes at most one touch event.
		static readonly Queue<(TouchPhase phase, Vector2 pos)> pending = new Queue<(TouchPhase, Vector2)>();
		static readonly HashSet<KeyCode> keysPending = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		static bool touching;
		static Touch touch;
		static bool mouseDown, mouseUp;

		public static int touchCount => touching ? 1 : 0;
		public static Touch[] touches => touching ? new[] { touch } : new Touch[0];
		public static Touch GetTouch(int index)
		{
			if (!touching || index != 0) throw new System.ArgumentException("Index out of bounds.");
			return touch;
		}
		public static Vector3 mousePosition { get; private set; }
		public static bool GetMouseButton(int button) => button == 0 && touching && touch.phase != TouchPhase.Ended;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
		public static bool GetKey(KeyCode key) => keysDown.Contains(key);
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);

		internal static void Enqueue(TouchPhase phase, Vector2 pos) => pending.Enqueue((phase, pos));
		internal static void PressKey(KeyCode key) => keysPending.Add(key);

		// Called by Engine.Frame before the frame: the next host event becomes this frame's state.
		public static void BeginFrame()
		{
			keysDown.UnionWith(keysPending);
			keysPending.Clear();
			if (touching) touch.phase = TouchPhase.Stationary;
			if (pending.Count == 0) return;
			var (phase, pos) = pending.Dequeue();
			if (phase == TouchPhase.Began)
			{
				touching = true;
				mouseDown = true;
				touch = new Touch { fingerId = 0, position = pos, phase = TouchPhase.Began };
			}
			else if (!touching) return;
			else
			{
				touch.position = pos;
				touch.phase = phase;
				if (phase == TouchPhase.Ended) mouseUp = true;
			}
			mousePosition = pos;
		}

		// Called by Engine.Frame after the frame: per-frame flags go, an ended touch is lifted.
		public static void EndFrame()
		{
			mouseDown = mouseUp = false;
			keysUp.Clear();
			keysUp.UnionWith(keysDown);
			keysDown.Clear();
			if (touching && touch.phase == TouchPhase.Ended) touching = false;
		}

		// Called by Engine.Reset: no input pending, and the host's PointerOverUI/QuitRequested back to false.
		public static void Clear()
		{
			Stubs.Engine.PointerOverUI = Stubs.Engine.QuitRequested = false;
			pending.Clear();
			keysPending.Clear(); keysDown.Clear(); keysUp.Clear();
			touching = mouseDown = mouseUp = false;
			touch = default;
			mousePosition = Vector3.zero;
		}
	}
}
