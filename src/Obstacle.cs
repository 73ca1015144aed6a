/// <summary>
/// A moving obstacle that hurts bubbles like a bullet but is never fired: it has no flight, and its
/// kills are scored apart.
/// </summary>
public class Obstacle : Bullet
{
    /// <summary>
    /// Obstacle kills of the current level: Tag's counter, which a scene change resets.
    /// </summary>
    public static int destroyRecord { get { return Tag.destroyRecord; } set { Tag.destroyRecord = value; } }
    /// <summary>
    /// Score factor of the first obstacle kill and of every later one.
    /// </summary>
    public static float[] addScoreMethod = { 1f, 2f };

    protected override void Start()
    {
    }
}
