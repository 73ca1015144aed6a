/*
 * Static helpers for each level's best score and star count in the shared GameData. Entries are
 * indexed by LevelManager's current 1-based levelIndex, so level 3 reads and writes entry 2. The
 * setters save after every write.
 */
using UnityEngine;

public class LevelIndex : MonoBehaviour
{
    public static string[] LevelName = { "FirstGame ", "Second ", "Third ", "4th " };
    public static int[] levelsCount = {15, 13, 5, 9};
    public static int GetMaxScore()
    {
        return GameDataManager.instance.gameData.levelScore[LevelManager.instance.levelIndex-1];
    }

    public static void InitData(GameData data)
    {
        // Zeroes score and stars for the first 43 entries. Unlike the setters, this does not call
        // Save.
        for(int i=0;i<43;i++)
        {
            data.levelScore[i]=0;
            data.levelStar[i]=0;
        }
    }

    public static int GetMaxStar()
    {
        return GameDataManager.instance.gameData.levelStar[LevelManager.instance.levelIndex-1];
    }

    public static void SetMaxScore(int Score)
    {
        GameDataManager.instance.gameData.levelScore[LevelManager.instance.levelIndex-1] = Score;
        print(LevelManager.instance.levelIndex-1);
        GameDataManager.instance.Save();
    }

    public static void SetMaxStar(int Star)
    {
        GameDataManager.instance.gameData.levelStar[LevelManager.instance.levelIndex-1] = Star;
        GameDataManager.instance.Save();
    }
}
