/// <summary>
/// The penetrating tool shot (BulletType.pen, "chuantou"): it hurts every bubble on its way and
/// bounces off walls only.
/// </summary>
public class ThunderBird : Bullet
{
    protected override void Start()
    {
        base.Start();
        bulletDesroyMsg.toolBullet = true;
        SoundMananger.instance.playOneShot(SoundMananger.instance.chuantoudan);
    }

    protected override bool Bounces(bool bubble)
    {
        return !bubble;
    }
}
