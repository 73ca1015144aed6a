/*
 * Shop entry for the tunshi tool that shows its saved count and locks itself while toolsUnlock[1]
 * is false.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlackHoleItem : ShopItemsMsg
{

    public override int storage
    {

        get => Storage;

        // Every assignment refreshes the Storage label, writes the count into game data and saves
        // right away.
        set
        {
            transform.Find("Storage").Find("Text").GetComponent<Text>().text = value.ToString();
            GameDataManager.instance.gameData.toolsNumber.tunshi = value;
            GameDataManager.instance.Save();
            Storage = value;
        }
    }

   


  




    public override void OnEnable()
    {
        base.OnEnable();
        // Going through the setter redraws the label from saved data each time the entry is shown.
        storage = GameDataManager.instance.gameData.toolsNumber.tunshi;

        if (!data.toolsUnlock[1])
        {
            button.interactable = false;
            button.GetComponentInChildren<Text>().color = new Color(1, 1, 1, 0.5f);
            text.text = "???";

        }
        print(GameDataManager.instance.gameData.toolsNumber.tunshi);
      


    }

  
}
