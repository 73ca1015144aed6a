/*
 * Base for shop entries. OnEnable caches the buy board, price label, game data and button.
 * BuyClick opens the board when the coins cover the price, and Get completes a purchase. Coins are
 * read and written through the parent's ShopManager, so each item must sit directly under it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItemsMsg : MonoBehaviour {
	[SerializeField]
	Text priceText;
	[SerializeField]
	protected int price;
	[SerializeField]
	protected Text text;
	protected Button button;
	[Range(0,100)]
	protected int Storage;
	GameObject BuyBoard;
	protected bool isLock;
	protected GameData data;
	int coins
    {
        get { return transform.parent.GetComponent<ShopManager>().coins; }
        set { transform.parent.GetComponent<ShopManager>().coins = value; }
    }

	public virtual int storage{get;set;}

	public virtual void OnEnable()
	{
		BuyBoard = transform.parent.Find("BuyBoard").gameObject;
		priceText.text = price.ToString();
        data = GameDataManager.instance.gameData;
        button = GetComponentInChildren<Button>();
    }

	public virtual void BuyClick()
	{
		// Coins equal to the price are enough to open the buy board.
		if (coins >= price)
		{
			BuyBoard.GetComponent<BuyMsg>().Init(this, price);
			BuyBoard.SetActive(true);		
		}
	}

	public void Get(int buyNum, int totalPrice)
	{
		// Goes through the ShopManager setter, which saves and relabels: 100 coins minus a total
		// of 30 leaves 70. Storage then grows by buyNum through the subclass setter.
		coins -= totalPrice;
		storage += buyNum;
		BuyBoard.SetActive(false);
		GameObject toolButton = GameObject.Find("ToolButton");
		if (toolButton != null)
		{
			// Updates any in-game tool buttons and the score display so they show the new stock.
			for (int i = 0; i < toolButton.GetComponentsInChildren<ToolButtonController>().Length; i++)
			{
				toolButton.GetComponentsInChildren<ToolButtonController>()[i].RefreshStorage();
			}
		}
		if(ScoreManager.instance!=null)
		{
			ScoreManager.instance.Refresh();
		}
	}
}
