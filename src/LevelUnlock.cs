using UnityEngine;

/// <summary>
/// In the last level of a big level: the first win shows its "Panel" in place of the Winner panel
/// and unlocks big level bigLevelIndex (1-based).
/// </summary>
public class LevelUnlock : MonoBehaviour
{
    public static LevelUnlock instance;
    public int bigLevelIndex;

    void Awake()
    {
        instance = this;
    }

    public void Active()
    {
        GameDataManager.instance.gameData.LevelUnlock[bigLevelIndex - 1] = true;
        GameDataManager.instance.Save();
    }
}
