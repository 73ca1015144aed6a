// Replacement for the FingerGestures touch plug-in (outside code, rebuilt small): finger down/up/motion
// events and the three detectors that raise them from UnityEngine.Input in Update (the touches when
// touchCount > 0, else mouse button 0).
using System;
using System.Collections.Generic;
using UnityEngine;

// What every finger event carries: the screen position, the finger index and the collider object under it.
public abstract class FingerEventData
{
	public Vector2 Position { get; set; }
	public int Finger { get; set; }
	public GameObject Selection { get; set; }
}

public class FingerDownEvent : FingerEventData { }

public class FingerUpEvent : FingerEventData
{
	public float TimeHeldDown { get; set; }
}

public enum FingerMotionPhase { Started, Updated, Ended }

public class FingerMotionEvent : FingerEventData
{
	public FingerMotionPhase Phase { get; set; }
}

public abstract class FingerDetector : MonoBehaviour
{
	Vector2 mouseLast;

	void Update()
	{
		if (Input.touchCount > 0)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch t = Input.GetTouch(i);
				OnFinger(t.fingerId, t.phase, t.position);
			}
			return;
		}
		Vector2 p = Input.mousePosition;
		if (Input.GetMouseButtonDown(0)) OnFinger(0, TouchPhase.Began, p);
		else if (Input.GetMouseButtonUp(0)) OnFinger(0, TouchPhase.Ended, p);
		else if (Input.GetMouseButton(0)) OnFinger(0, p != mouseLast ? TouchPhase.Moved : TouchPhase.Stationary, p);
		mouseLast = p;
	}

	protected abstract void OnFinger(int finger, TouchPhase phase, Vector2 position);

	protected T Make<T>(int finger, Vector2 position) where T : FingerEventData, new()
	{
		GameObject selection = null;
		Camera cam = Camera.main;
		if (cam != null)
		{
			RaycastHit2D hit = Physics2D.Raycast(cam.ScreenToWorldPoint(position), Vector2.zero);
			if (hit.collider != null) selection = hit.collider.gameObject;
		}
		return new T { Finger = finger, Position = position, Selection = selection };
	}
}

public class FingerDownDetector : FingerDetector
{
	public event Action<FingerDownEvent> OnFingerDown;

	protected override void OnFinger(int finger, TouchPhase phase, Vector2 position)
	{
		if (phase == TouchPhase.Began && OnFingerDown != null) OnFingerDown(Make<FingerDownEvent>(finger, position));
	}
}

public class FingerUpDetector : FingerDetector
{
	public event Action<FingerUpEvent> OnFingerUp;
	readonly Dictionary<int, float> downTime = new Dictionary<int, float>();

	protected override void OnFinger(int finger, TouchPhase phase, Vector2 position)
	{
		if (phase == TouchPhase.Began) downTime[finger] = Time.time;
		if (phase != TouchPhase.Ended && phase != TouchPhase.Canceled) return;
		float start;
		float held = downTime.TryGetValue(finger, out start) ? Time.time - start : 0;
		downTime.Remove(finger);
		if (OnFingerUp == null) return;
		FingerUpEvent e = Make<FingerUpEvent>(finger, position);
		e.TimeHeldDown = held;
		OnFingerUp(e);
	}
}

// Raised each frame a finger moved while down (Started, then Updated), and once more (Ended) when a
// finger that moved is lifted.
public class FingerMotionDetector : FingerDetector
{
	public event Action<FingerMotionEvent> OnFingerMove;
	readonly HashSet<int> moving = new HashSet<int>();

	protected override void OnFinger(int finger, TouchPhase phase, Vector2 position)
	{
		FingerMotionPhase motion;
		if (phase == TouchPhase.Moved) motion = moving.Add(finger) ? FingerMotionPhase.Started : FingerMotionPhase.Updated;
		else if ((phase == TouchPhase.Ended || phase == TouchPhase.Canceled) && moving.Remove(finger)) motion = FingerMotionPhase.Ended;
		else
		{
			if (phase == TouchPhase.Began) moving.Remove(finger);
			return;
		}
		if (OnFingerMove == null) return;
		FingerMotionEvent e = Make<FingerMotionEvent>(finger, position);
		e.Phase = motion;
		OnFingerMove(e);
	}
}
