namespace Survival
{
    /// <summary>
    /// The level of the endless round, kept in gameData.survivalLevelCount. SurvivalModeManager
    /// sets it to 0 when a round starts and raises it as the round goes on; each level adds 10 to
    /// the score of every hit and 0.1 to the rate of every kill score.
    /// </summary>
    public class SurvivalLevel
    {
        static SurvivalLevel instance;

        public static SurvivalLevel GetInstance()
        {
            if (instance == null)
                instance = new SurvivalLevel();
            return instance;
        }

        public int Level
        {
            get { return GameDataManager.instance.gameData.survivalLevelCount; }
            set { GameDataManager.instance.gameData.survivalLevelCount = value; }
        }

        public int GetScore()
        {
            return Level * 10;
        }

        public float GetRate()
        {
            return 1 + Level * 0.1f;
        }
    }
}
