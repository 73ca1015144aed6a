/*
 * Tool button for the piercing bullet, whose count is saved under toolsNumber.chuantou. Choosing
 * it switches the gun to the pen bullet and the matching fire sprite; while it is chosen, each
 * touch-down spawns a growing energy effect on the gun and a wrong fire shrinks it away. While
 * enabled, each fired bullet switches the button to Forbidden and may use up one charge, and that
 * bullet's destruction returns it to ToolReady with the normal bullet.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ThunderBirdButton : ReleaseToolButton
{
    [SerializeField]
    Image fireButton;

    [SerializeField]
    GameObject energy;

    GameObject ener;

    public static ThunderBirdButton instance;

    /// <summary>
    /// Every assignment, including the load in RefreshStorage, rewrites the icon/Text label, stores
    /// the value in the saved data and calls Save.
    /// </summary>
    public override int storage
    {
        set
        {
            transform.Find("icon").Find("Text").GetComponent<Text>().text = value.ToString();
            GameDataManager.instance.gameData.toolsNumber.chuantou = value;
            GameDataManager.instance.Save();
            Storage = value;
        }
        get
        {
            return Storage;
        }
    }

    protected override void Awake()
    {
        base.Awake();
    }

    public override void RefreshStorage()
    {
        storage = GameDataManager.instance.gameData.toolsNumber.chuantou;
    }

    private void Start()
    {
        GunController.instance.touchDown += Down;
        GunController.instance.fireWrong += EnergyDelete;
        instance = this;
    }

    protected override void Update()
    {
        base.Update();
    }

    private void EnergyDelete()
    {
        if (state is Chosen && ener != null)
        {
            // The shrinking effect itself is destroyed, even if a new touch-down replaced ener.
            GameObject shrinking = ener;
            ener.transform.DOScale(0, 0.5f).OnComplete(() => { Destroy(shrinking); });
        }
    }

    private void Down()
    {
        if (state is Chosen)
        {
            ener = Instantiate(energy);
            ener.transform.parent = GunController.instance.transform;
            ener.transform.DOScale(1, 0.5f);
            // Sits at local (2, 0, 0) with a 90-degree z rotation under the gun while its scale
            // grows to 1 over 0.5 s.
            ener.transform.localPosition = new Vector3(2, 0, 0);
            ener.transform.localEulerAngles = new Vector3(0, 0, 90);
        }
    }

    public override void Click()
    {
        // With no charges left the click is ignored and the state does not change.
        if (storage <= 0)
            return;

        base.Click();

        spawnBullet.changeType(BulletType.pen);
        fireButton.sprite = Resources.Load("chuantou", typeof(Sprite)) as Sprite;
        gameObject.AddComponent<ThunderBirdHint>();
        com.adjust.sdk.AdjustEvent adjustEvent = new com.adjust.sdk.AdjustEvent("YOUR_ADJUST_EVENT_TOKEN");
        com.adjust.sdk.Adjust.trackEvent(adjustEvent);
    }

    void OnEnable()
    {
        // Bullet events are tied to enable and disable, so a disabled button neither switches on
        // firing nor resets on bullet destruction.
        BulletProper.instance.fireBulletEvent += ToForbidden;
        BulletProper.instance.destroyEvent += ToCommon;
    }

    void OnDisable()
    {
        BulletProper.instance.fireBulletEvent -= ToForbidden;
        BulletProper.instance.destroyEvent -= ToCommon;
    }

    void OnDestroy()
    {
        // Touch handlers are added once in Start, so they stay while the object is only disabled.
        GunController.instance.touchDown -= Down;
        GunController.instance.fireWrong -= EnergyDelete;
    }

    void ToForbidden()
    {
        EnergyDelete();

        state.SwitchTo("Forbidden", this);
        // A charge is used only when the gun's current bullet is entry 3 of its bulletType list.
        if (GunController.instance.bullet == GunController.instance.bulletType[3])
            storage--;
    }

    protected void ToCommon(BulletDestroyMsg msg)
    {

        // Reverts what Click set up: ToolReady state, the fire sprite and the normal bullet.
        state.SwitchTo("ToolReady", this);
        fireButton.sprite = Resources.Load("fire", typeof(Sprite)) as Sprite;
        print(spawnBullet);
        spawnBullet.changeType(BulletType.normal);
    }
}
