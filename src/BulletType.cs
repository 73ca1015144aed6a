/// <summary>
/// The bullets the gun can load, in the order of GunController.bulletType: the normal shot, the
/// smooth shot without friction ("guanghua"), the double-damage DamageBullet ("dmg2") and the
/// penetrating ThunderBird ("chuantou").
/// </summary>
public enum BulletType
{
    normal, nof, DMG2, pen
}
