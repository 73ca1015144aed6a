/*
 * A tool button for toolsNumber.guanghua that changes the next shot. A click with stock left runs
 * the base click, switches spawnBullet to BulletType.nof and shows the guanghua sprite on the fire
 * button. Every bullet destroy then restores the normal bullet and the fire sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderButton : ToolButtonController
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
            GameDataManager.instance.gameData.toolsNumber.guanghua = value;
            GameDataManager.instance.Save();
            Storage = value;
        }
    }
    protected override void Awake()
    {
        base.Awake();
        // This goes through the setter, so Awake refreshes the label and calls Save with the
        // loaded value.
        storage = GameDataManager.instance.gameData.toolsNumber.guanghua;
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

        spawnBullet.changeType(BulletType.nof);
        fireButton.sprite = Resources.Load("guanghua", typeof(Sprite)) as Sprite;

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
    /// Unlike PowerButton's ToCommon, this leaves the tool state untouched, and it runs on every
    /// destroy even when no nof shot was fired.
    /// </summary>
    protected void ToCommon(BulletDestroyMsg msg)
    {
        print(123123);
        fireButton.sprite = Resources.Load("fire", typeof(Sprite)) as Sprite;
        spawnBullet.changeType(BulletType.normal);
    }
}
