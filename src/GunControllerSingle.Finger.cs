using UnityEngine;

public partial class GunControllerSingle
{
    /// <summary>
    /// Turns the gun toward the finger, within 30 to 150 degrees like GunController.
    /// </summary>
    void OnFingerMove(FingerMotionEvent e)
    {
        mposition = Camera.main.ScreenToWorldPoint(e.Position);
        gposition = transform.position;
        float angle = Vector3.Angle(mposition - gposition, Vector3.right);
        if (angle > 30.0f && angle < 150.0f)
            transform.rotation = Quaternion.Euler(0, 0, angle);
    }
}
