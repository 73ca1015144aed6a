/// <summary>
/// The smooth tool shot (BulletType.nof, "guanghua"): no friction, so it flies until the death line
/// takes it.
/// </summary>
public class SmoothBullet : Bullet
{
    protected override void Start()
    {
        base.Start();
        friction = 1;
        bulletDesroyMsg.toolBullet = true;
    }
}
