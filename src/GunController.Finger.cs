/*
 * 手指事件：按下和滑动瞄准，松手发射。
 */
public partial class GunController
{
    void OnFingerDown(FingerDownEvent e)
    {
        GunRotate(e.Position, true);
    }

    void OnFingerMove(FingerMotionEvent e)
    {
        GunRotate(e.Position, false);
    }

    /// <summary>
    /// Releasing fires when the gun is free and the finger was not on UI; any other release is a
    /// wrong fire.
    /// </summary>
    void OnFingerUp(FingerUpEvent e)
    {
        if (canControll && !OnUI)
            Fire(false);
        else
            FireFireWrongEvent();
    }
}
