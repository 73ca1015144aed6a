/*
 * Shop entry for the tool counted in toolsNumber.chuansong. Its storage setter updates the Storage
 * label, writes the count into GameData and saves at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class PortalItem : ShopItemsMsg {
	public override int storage
    {
        get { return Storage; }
        set
        {
            transform.Find("Storage").Find("Text").GetComponent<Text>().text = value.ToString();
            GameDataManager.instance.gameData.toolsNumber.chuansong = value;
            GameDataManager.instance.Save();
            Storage = value;
        }
    }
    
    public override void OnEnable()
    {
        // The base call runs first because it sets data and button. The item stays greyed out with
        // "???" while toolsUnlock[2] is false.
        base.OnEnable();
        storage = GameDataManager.instance.gameData.toolsNumber.chuansong;
        if (!data.toolsUnlock[2])
        {
            button.interactable = false;
            button.GetComponentInChildren<Text>().color = new Color(1, 1, 1, 0.5f);
            text.text = "???";
        }
    }
}
