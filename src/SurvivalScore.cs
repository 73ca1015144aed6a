/*
 * Caches the GameDataManager instance at start; UpdateScore reassigns survivalScore and then saves
 * through that instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class SurvivalScore : MonoBehaviour
{
    private GameDataManager gameData;

    void Start()
    {
        // UpdateScore depends on this cached instance, so it must run after Start.
        gameData = GameDataManager.instance;
    }

    //保存分数数据
    private void UpdateScore()
    {
        gameData.gameData.survivalScore = gameData.gameData.survivalScore;
        gameData.Save();
    }

    void Update()
    {
        
    }
}
