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
        float r = Vector3.Angle(mposition - gposition, Vector3.right);
        if (r > 30.0f && r < 150.0f)
            transform.rotation = Quaternion.Euler(0, 0, r);
    }
}
