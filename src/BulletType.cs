/// <summary>
/// The bullets the gun can load, in the order of GunController.bulletType: the normal shot, the
/// penetrating ThunderBird ("chuantou"), the smooth shot without friction ("guanghua") and the
/// double-damage DamageBullet ("dmg2").
/// </summary>
public enum BulletType
{
    normal, pen, nof, DMG2
}
