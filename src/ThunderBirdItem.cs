/*
 * Shop entry for the tool counted in toolsNumber.chuantou, locked while toolsUnlock[0] is false.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThunderBirdItem : ShopItemsMsg {
	public override int storage
    {
        get { return Storage; }
        set
        {
            // Each assignment rewrites the label and the GameData count, then saves, so loading
            // the count in OnEnable also triggers a save.
            transform.Find("Storage").Find("Text").GetComponent<Text>().text = value.ToString();
            GameDataManager.instance.gameData.toolsNumber.chuantou = value;
            GameDataManager.instance.Save();
            Storage = value;
        }
    }

    void Awake()
    {
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // base.OnEnable must run first to fill data and button. When the tool is locked, isLock is
        // set and the button is greyed with "???".
        if (!data.toolsUnlock[0])
        {
            isLock = true;
        }
        storage = GameDataManager.instance.gameData.toolsNumber.chuantou;
        if (!data.toolsUnlock[0])
        {
            button.interactable = false;
            button.GetComponentInChildren<Text>().color = new Color(1, 1, 1, 0.5f);
            text.text = "???";
        }
        print(GameDataManager.instance.gameData.toolsNumber.chuantou);
    }
}
