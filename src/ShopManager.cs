/*
 * Mirrors the GameData coin count on a text label. Every assignment to coins writes the value
 * back, updates the label and saves.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class ShopManager : MonoBehaviour {
	[SerializeField]
	Text coinsText;
	
    public int coins
    {
        get { return GameDataManager.instance.gameData.Coins; }
        set
        {
            GameDataManager.instance.gameData.Coins = value;
            coinsText.text = value.ToString();
            GameDataManager.instance.Save();
        }
    }

	void OnEnable()
	{
		coins = GameDataManager.instance.gameData.Coins;
		// Subscribed only while enabled and removed in OnDisable, so a disabled shop does not
		// react to coinChange.
		ScoreManager.coinChange += Refresh;
	}

	void Refresh()
	{
		coins = GameDataManager.instance.gameData.Coins;
	}

	void OnDisable()
	{
		ScoreManager.coinChange -= Refresh;
	}
}
