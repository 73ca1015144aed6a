/*
 * Shows the best endless score, read from the last levelScore entry, in Chinese or English each
 * time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndlessHighestScore : MonoBehaviour
{
    public Text highestScoreText;
    private int highestScore;
    public int HighestScore
    {
        get
        {
            return highestScore;
        }

        set
        {
            // Negative values are dropped, so setting -5 keeps the old score.
            if (value>=0)
            {
                highestScore = value;
            }
        }
    }

    void Start()
    {
        
    }

    void OnEnable()
    {
        // Writes the field directly, so the setter's negative check does not apply here.
        highestScore = GameDataManager.instance.gameData.levelScore[GameDataManager.instance.gameData.levelScore.Length-1];
        if (!Language.UseEnglish)
        {
            highestScoreText.text = "最高分 " + highestScore;
        }
        else
        {
            highestScoreText.text = "Best score " + highestScore;
        }
    }

    void Update()
    {
        
    }
}
