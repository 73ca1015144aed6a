/*
 * A releasable tool button whose count is kept in toolsNumber.tunshi. Firing a bullet switches it
 * to Forbidden and a bullet's destruction switches it to ToolReady. A click with stock left runs
 * the base click, attaches a BlackHoleHint and reports an Adjust event.
 */
using UnityEngine;
using UnityEngine.UI;
using com.adjust.sdk;

public class BlackHoleButton : ReleaseToolButton
{

    /// <summary>
    /// Holds the last BlackHoleButton whose Awake ran.
    /// </summary>
    public static BlackHoleButton instance;
    //parent class storage
    public override int storage {
        get {
            return Storage;//调用父类的
        }
        // Keeps the label, the saved count and the Storage field in step, so every assignment also
        // calls Save.
        set {
            transform.Find("icon").Find("Text").GetComponent<Text>().text = value.ToString();
            GameDataManager.instance.gameData.toolsNumber.tunshi = value;
            GameDataManager.instance.Save();
            Storage = value;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        print( unlocked );
        instance = this;
    }

    public override void RefreshStorage()
    {
        storage = GameDataManager.instance.gameData.toolsNumber.tunshi;
    }
    private void OnEnable()
    {//装子弹出发/销毁 更改状态
        // BulletProper.instance must already exist when this runs.
        BulletProper.instance.fireBulletEvent += ToForbidden;
        BulletProper.instance.destroyEvent += ToReady;
    }
    private void OnDisable()
    {
        BulletProper.instance.fireBulletEvent -= ToForbidden;
        BulletProper.instance.destroyEvent -= ToReady;
    }
    private void ToReady(BulletDestroyMsg msg)
    {//可用
        state.SwitchTo("ToolReady",this);
    }
    private void ToForbidden()
    {//不可用
        state.SwitchTo("Forbidden",this);
    }

    public override void Click()
    {
        // With zero or negative stock the click adds no hint and sends no event.
        if(storage <= 0)
        {
            return;
        }
        base.Click();
        base.gameObject.AddComponent<BlackHoleHint>();
        AdjustEvent adEvent = new AdjustEvent("BLACKHOLE_EVENT_TOKEN");
        Adjust.trackEvent(adEvent);
    }
}
