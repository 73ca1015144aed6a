/*
 * Ranks the player's score in levelScore[42] among the stored RankScores, sorted high to low, and
 * shows the rank, a percentage and the score.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class VirtualRankList : MonoBehaviour
{
    GameData gameData;

    [SerializeField]
    Text rank, percent, score;

    public List<int> rankList = new List<int>();

    void Awake()
    {
        gameData = GameDataManager.instance.gameData;
        for(int i=0;i<gameData.RankScores.Length;++i)
        {
            rankList.Add(gameData.RankScores[i]);
        }
        rankList.Add( gameData.levelScore[42]);
        print(rankList.Contains(gameData.levelScore[42]));
        rankList.Sort();
        rankList.Reverse();

        var count = rankList.Count;
        // Rank is 1-based; on a tie the player gets the better rank, since IndexOf finds the first
        // match.
        var rankIndex = rankList.IndexOf( gameData.levelScore[42]);
        rank.text = (rankIndex+1).ToString();

        // With 4 stored scores and the player second, count is 5, rankIndex is 1 and the percent
        // is 1 - 1/4 = 75.0%.
        var percentAge= 1 - ((float)rankIndex / (count - 1));
        percent.text = (percentAge * 100).ToString("0.0") + "%";

        score.text = gameData.levelScore[42].ToString();
    }
}
