/*
 * A singleton that shows the running score and coin total. Changing coins writes them into
 * GameData and saves at once. The static AddCoins can change coins from anywhere and then raises
 * coinChange, which Refresh listens to so the display reloads from GameData. Shake stays false
 * until Start has set the initial values, so those first updates don't shake.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {
	public static ScoreManager instance;
	private int Score;
	private int Coin;
	private int realAddScore;

	private bool Shake;
	public static Action coinChange;
	public int stars =0;
	/// <summary>
	/// Saves straight to GameData, and the display follows only through the coinChange subscribers.
	/// </summary>
	public static void AddCoins(int coins)
	{
		GameDataManager.instance.gameData.Coins += coins;
		GameDataManager.instance.Save();
		if(coinChange!=null)
			coinChange();
	}

	private int score {
		get{ return Score; }
		// The text is updated before the backing field, and the score label shakes only after
		// Start has run.
		set{ transform.Find("Score").Find("MSG").GetComponent<Text>().text = value.ToString();Score = value;
            if (Shake)
            {
                iTween.ShakeScale(transform.Find("Score").gameObject, new Vector3(0.1f, 0.1f, 0), 0.5f);
            }
		}
	}
	private int coin {
		get{ return Coin;}
		set
		{ 
            transform.Find("Money").Find("MSG").GetComponent<Text>().text = value.ToString();                         
			// Every coin change is saved to disk at once, including the value set during Start.
			GameDataManager.instance.gameData.Coins = value;
			GameDataManager.instance.Save();
			Coin = value;
		}
	}
	void Awake()
	{
		instance  = this;
		// The subscription made here is removed in OnDestroy, so a destroyed manager is not called
		// back.
		coinChange +=Refresh;
	}
	void Start () {
		score = 0;
		coin = GameDataManager.instance.gameData.Coins;
		Shake = true;
		
			
	}
	public void Refresh()
	{
		coin = GameDataManager.instance.gameData.Coins;
	}
	public void AddScore(int x)
	{
		print("addsocre"+x);
			score += x;
	}
	public void AddCoin(int x)
	{
		coin += x;
	}
	public int GetCoinNumber()
	{
		return coin;
	}
	public int GetScoreNumber()
	{
		return score;
	}
	void OnDestroy()
	{
		coinChange-=Refresh;
	}
}
