/// <summary>
/// The ordinary shot (BulletType.normal).
/// </summary>
public class NormalBullet : Bullet
{
}
