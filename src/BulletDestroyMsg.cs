using System.Collections.Generic;

/// <summary>
/// One shot's result, filled while the bullet flies and handed on when it ends: BulletProper's
/// destroyEvent takes it as BulletDestroyMsg, the shot achievements as BulletDestroyMessage.
/// </summary>
public class BulletDestroyMessage
{
    public bool toolBullet;
    /// <summary>
    /// Set when the shot fell through the death line, or cleared the level's last target.
    /// </summary>
    public bool passOrDie;
    /// <summary>
    /// Cleared while a normal bullet is inside a Trigger zone, where no bubble may be built.
    /// </summary>
    public bool normalCanbuild = true;
    public bool autoFire;
    public int hitBubbleCount;
    public int destroyBubbleCount;
    public int hitWallCount;
    /// <summary>
    /// Life of each bubble hit, taken before the hit.
    /// </summary>
    public List<int> BubblesLifeList = new List<int>();
    /// <summary>
    /// Colour of each bubble hit; survival bubbles only.
    /// </summary>
    public List<int> BubblesColorIndexList = new List<int>();

    public bool Death { get { return passOrDie; } }
}

public class BulletDestroyMsg : BulletDestroyMessage
{
}
