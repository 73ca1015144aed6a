namespace AchieveMent
{
    /// <summary>
    /// Runs the achievement checks of one game event.
    /// </summary>
    abstract class Factory
    {
        public abstract void CreateAchieves();
    }

    /// <summary>
    /// A shot was fired; fireTime is how long the gun was ready before it.
    /// </summary>
    public class FireBulletMsg
    {
        public float fireTime;
    }

    /// <summary>
    /// The player died: the round's score, and the bubbles left on the board with their summed life.
    /// </summary>
    public class DeathMsg
    {
        public int score;
        public int bubblesNumber;
        public int bubbblesLifeSum;
    }
}
