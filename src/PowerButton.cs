/*
 * A tool button for toolsNumber.dmg2 that changes the next shot instead of placing anything. A
 * click with stock left runs the base click, switches spawnBullet to DMG2 and shows the dmg2
 * sprite on the fire button. When the bullet is destroyed, ToCommon restores the normal bullet and
 * the fire sprite and returns the button to ToolReady.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerButton : ToolButtonController
{

    [SerializeField]
    private Image fireButton;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    public override int storage
    {
        get
        {
            return Storage;
        }
        set
        {
            transform.Find("icon").Find("Text").GetComponent<Text>().text = value.ToString();
            GameDataManager.instance.gameData.toolsNumber.dmg2 = value;
            GameDataManager.instance.Save();
            Storage = value;
        }
    }
    protected override void Awake()
    {
        base.Awake();
        // This assignment goes through the setter, so Awake writes the loaded value back,
        // refreshes the label and calls Save.
        storage = GameDataManager.instance.gameData.toolsNumber.dmg2;
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
    }
    
    public override void Click()
    {
        if (storage <= 0)
        {
            return;
        }

        base.Click();

        spawnBullet.changeType(BulletType.DMG2);
        fireButton.sprite = Resources.Load("dmg2", typeof(Sprite)) as Sprite;

    }

    private void OnEnable()
    {
        BulletProper.instance.destroyEvent += ToCommon;
    }
    private void OnDisable()
    {
        BulletProper.instance.destroyEvent -= ToCommon;
    }

    /// <summary>
    /// Runs on every bullet destroy, whether or not a DMG2 shot was fired.
    /// </summary>
    protected void ToCommon(BulletDestroyMsg msg)
    {
        state.SwitchTo("ToolReady", this);
        fireButton.sprite = Resources.Load("fire", typeof(Sprite)) as Sprite;
        spawnBullet.changeType(BulletType.normal);
    }
}
