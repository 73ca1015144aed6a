using UnityEngine;

/// <summary>
/// The finger half of ToolHint: positions are kept in world space.
/// </summary>
public partial class ToolHint
{
    protected virtual void OnFingerDown(FingerDownEvent e)
    {
        pressPosition = nowPosition = Camera.main.ScreenToWorldPoint(e.Position);
    }

    protected virtual void OnFingerMove(FingerMotionEvent e)
    {
        nowPosition = Camera.main.ScreenToWorldPoint(e.Position);
    }

    protected virtual void OnFingerUp(FingerUpEvent e)
    {
        nowPosition = Camera.main.ScreenToWorldPoint(e.Position);
    }
}
