// Replacement for the FingerGestures touch plug-in (outside code, rebuilt small): finger down/up/motion
// events and the three detectors that raise them in Update from the touch of UnityEngine.Input (which
// has one finger; the mouse follows it).
using System;
using UnityEngine;

// What every finger event carries: the screen position.
public abstract class FingerEventData
{
	public Vector2 Position { get; set; }
}

public class FingerDownEvent : FingerEventData { }

public class FingerUpEvent : FingerEventData { }

public enum FingerMotionPhase { Started, Updated, Ended }

public class FingerMotionEvent : FingerEventData
{
	public FingerMotionPhase Phase { get; set; }
}

public abstract class FingerDetector : MonoBehaviour
{
	void Update()
	{
		if (Input.touchCount > 0) OnFinger(Input.GetTouch(0));
	}

	protected abstract void OnFinger(Touch touch);
}

public class FingerDownDetector : FingerDetector
{
	public event Action<FingerDownEvent> OnFingerDown;

	protected override void OnFinger(Touch touch)
	{
		if (touch.phase == TouchPhase.Began) OnFingerDown?.Invoke(new FingerDownEvent { Position = touch.position });
	}
}

public class FingerUpDetector : FingerDetector
{
	public event Action<FingerUpEvent> OnFingerUp;

	protected override void OnFinger(Touch touch)
	{
		if (touch.phase == TouchPhase.Ended) OnFingerUp?.Invoke(new FingerUpEvent { Position = touch.position });
	}
}

// Raised each frame the finger moved while down (Started, then Updated), and once more (Ended) when a
// finger that moved is lifted.
public class FingerMotionDetector : FingerDetector
{
	public event Action<FingerMotionEvent> OnFingerMove;
	bool moving;

	protected override void OnFinger(Touch touch)
	{
		if (touch.phase == TouchPhase.Began) moving = false;
		if (touch.phase != TouchPhase.Moved && (touch.phase != TouchPhase.Ended || !moving)) return;
		FingerMotionPhase phase = touch.phase == TouchPhase.Ended ? FingerMotionPhase.Ended : moving ? FingerMotionPhase.Updated : FingerMotionPhase.Started;
		moving = touch.phase == TouchPhase.Moved;
		OnFingerMove?.Invoke(new FingerMotionEvent { Position = touch.position, Phase = phase });
	}
}
