public partial class LevelSelRotation
{
    /// <summary>
    /// A press holds the wheel (isLock false, so it does not snap) and stops any run-on spin.
    /// </summary>
    void OnFingerDown(FingerDownEvent e)
    {
        isLock = false;
        fingerPosPre = e.Position.x;
        slowTemp = 0;
    }

    /// <summary>
    /// The wheel turns with the finger's sideways move, one degree per rotateSpeed screen units; the
    /// last move is kept in slowTemp so FixedUpdate lets the wheel run on and slow down. The motion's
    /// end (the finger lifted) carries no move, so the run-on is kept.
    /// </summary>
    void OnFingerMove(FingerMotionEvent e)
    {
        if (e.Phase == FingerMotionPhase.Ended)
        {
            return;
        }
        fingerNowPos = e.Position.x;
        fingerMoveDis = fingerNowPos - fingerPosPre;
        fingerPosPre = fingerNowPos;
        transform.Rotate(0, 0, fingerMoveDis / rotateSpeed);
        slowTemp = fingerMoveDis / rotateSpeed * slowRate;
        isRotating = true;
    }
}
