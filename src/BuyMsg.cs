/*
 * Quantity dialog for buying a shop item. Init supplies the item and its unit price, and OnEnable
 * pops the board open with the count reset to one. The plus and minus buttons change the count and
 * the total shown. Get hands the count and the total cost to the item, and for four named items it
 * reports one Adjust event per unit. Coins are read from the ShopManager on the parent object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class BuyMsg : MonoBehaviour
{

    public Text buyNumText;
    public GameObject addButton;
    public GameObject delButton;
    [HideInInspector]
    private ShopItemsMsg shop;
    [HideInInspector]
    private int price;
    private int buyNum = 1;
    private Transform Board;
    private Text MSG => transform.Find("Board").Find("Text").GetComponent<Text>();

    /// <summary>
    /// Reads and writes the parent's ShopManager, so this dialog must sit directly under that
    /// object.
    /// </summary>
    private int coins
    {
        get => transform.parent.GetComponent<ShopManager>().coins;
        set
        {
          transform.parent.GetComponent<ShopManager>().coins = value;
        }
    }


    /// <summary>
    /// Must run before the dialog is enabled, since OnEnable builds its message from price.
    /// </summary>
    public void Init(ShopItemsMsg shop, int price)
    {
        this.shop = shop;
        this.price = price;
    }




    void OnEnable()
    {
        Board = transform.Find("Board");
        if(!Language.UseEnglish)
        {
            MSG.text = "确定花费<color=#F0BD00FF>" + price.ToString() + "金币</color>购买该道具?";
            MSG.fontSize = 54;
        }
        else
        {
            MSG.text = "Be sure to spend<color=#F0BD00FF>" + price.ToString() + "coins</color> to buy this item?";
            MSG.fontSize = 42;
        }

        // The board starts at zero scale and grows to full size in 0.2 seconds; SetUpdate(true)
        // lets the tween run even while Time.timeScale is zero.
        Board.localScale = new Vector3(0, 0, 0);
        Board.DOScale(1, 0.2f).SetUpdate(true);
        buyNum = 1;
        RefreshNum();
    }

    private void Update()
    {
        // Hides the plus button when one more unit would cost more than the coins held: with price
        // 50, 120 coins and a count of 2, the check gives 150, which exceeds 120.
        if (buyNum * price + price > coins)
        {
            addButton.SetActive(false);
        }
        else
        {
            addButton.SetActive(true);
        }
       

    }

    public void Get(Text buyNum)
    {

        // The count is parsed from the label text, and the total cost is that count times the unit
        // price.
        shop.Get(int.Parse(buyNum.text), int.Parse(buyNum.text) * price);
        if (shop.gameObject.name == "穿透弹信息")
        {
            com.adjust.sdk.AdjustEvent adjustEvent = new com.adjust.sdk.AdjustEvent("ADJUST_EVENT_TOKEN_1");
            
            // One event is sent per unit bought, so buying 3 sends it three times.
            for (int i = 0; i < int.Parse(buyNum.text); i++)
            {
             
                com.adjust.sdk.Adjust.trackEvent(adjustEvent);
            }
               

        }
       

        if (shop.gameObject.name == "传送门信息")
        {
            com.adjust.sdk.AdjustEvent adjustEvent = new com.adjust.sdk.AdjustEvent("ADJUST_EVENT_TOKEN_2");

            for (int i = 0; i < int.Parse(buyNum.text); i++)
            {
                com.adjust.sdk.Adjust.trackEvent(adjustEvent);
            }
               

        }

        if (shop.gameObject.name == "黑洞信息")
        {
            com.adjust.sdk.AdjustEvent adjustEvent = new com.adjust.sdk.AdjustEvent("ADJUST_EVENT_TOKEN_3");

            for (int i = 0; i < int.Parse(buyNum.text); i++)
            {
                com.adjust.sdk.Adjust.trackEvent(adjustEvent);
            }
               

        }

        if (shop.gameObject.name == "斥力场信息")
        {
            com.adjust.sdk.AdjustEvent adjustEvent = new com.adjust.sdk.AdjustEvent("ADJUST_EVENT_TOKEN_4");

            for (int i = 0; i < int.Parse(buyNum.text); i++)
            {
                com.adjust.sdk.Adjust.trackEvent(adjustEvent);
            }
               

        }


    }

    public void Cancel()
    {
        gameObject.SetActive(false);
    }
    public void AddNum()
    {
        buyNum = buyNum + 1;
        RefreshNum();
    }
    public void DelNum()
    {
        if (buyNum >= 1)
        {
            buyNum = buyNum - 1;
            RefreshNum();
        }
    }

    private void RefreshNum()
    {
        buyNumText.text = buyNum.ToString();

        if (!Language.UseEnglish)
        {
            MSG.text = "确定花费<color=#F0BD00FF>" + (price * buyNum).ToString() + "金币</color>购买该道具?";
            MSG.fontSize = 54;
        }
        else
        {
            MSG.text = "Be sure to spend<color=#F0BD00FF>" + (price * buyNum).ToString() + "coins</color> to buy this item?";
            MSG.fontSize = 42;
        }


    }


    public void AddPrice()
    {
    }


}
