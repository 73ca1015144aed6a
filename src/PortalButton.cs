/*
 * A releasable tool button whose count is kept in toolsNumber.chuansong. Firing a bullet moves it
 * from ToolReady to Forbidden, and a bullet's destruction moves it back from Forbidden. A click
 * with stock left runs the base click, adds a PortalHint and reports an Adjust event. Reset also
 * ends any PortalHint still attached.
 */
using UnityEngine;
using UnityEngine.UI;
using com.adjust.sdk;

public class PortalButton : ReleaseToolButton
{
    public override int storage {
        get{
            return Storage;
        }
        set{
            transform.Find("icon").Find("Text").GetComponent<Text>().text = value.ToString();
            GameDataManager.instance.gameData.toolsNumber.chuansong = value;
            GameDataManager.instance.Save();
            Storage = value;
        }
    }
    protected override void Awake()
    {
        base.Awake();
    }
    public override void RefreshStorage()
    {
        storage = GameDataManager.instance.gameData.toolsNumber.chuansong;
    }

    private void OnEnable()
    {//装子弹出发/销毁 更改状态
        //订阅子弹发射和子弹销毁事件 更改状态
        BulletProper.instance.fireBulletEvent += ToForbidden;
        BulletProper.instance.destroyEvent += ToReady;
    }
    private void OnDisable()
    {
        BulletProper.instance.fireBulletEvent -= ToForbidden;
        BulletProper.instance.destroyEvent -= ToReady;
    }
    /// <summary>
    /// Only a Forbidden button is restored, so a destroy event leaves a Chosen or Locked state
    /// alone.
    /// </summary>
    private void ToReady(BulletDestroyMsg msg)
    {
        //子弹爆炸，恢复激活状态
        if (state is Forbidden)
        {
            state.SwitchTo("ToolReady", this);
        }
        
    }

    /// <summary>
    /// This public overload switches to ToolReady from any state, without the check above.
    /// </summary>
    public void ToReady()
    {
        state.SwitchTo("ToolReady", this);
    }
    /// <summary>
    /// Only ToolReady is disabled when a shot is fired, so a button that is already Chosen or
    /// Locked keeps its state.
    /// </summary>
    private void ToForbidden()
    {
        //拾取子弹
        if (state is ToolReady)
        {
            state.SwitchTo("Forbidden", this);
        }
    }
    // Start is called before the first frame update
    void Start()
    {


    }
    
    public override void Click()
    {
        if (storage <= 0)
        {
            return;
        }

        base.Click();
        base.gameObject.AddComponent<PortalHint>();
        AdjustEvent adEvent = new AdjustEvent("PORTAL_EVENT_TOKEN");
        Adjust.trackEvent(adEvent);
    }

    public override void Reset()
    {
        base.Reset();
        // After the base reset, a PortalHint left on the button is ended through
        // DestoryForJudgeFail.
        if (base.gameObject.GetComponent<PortalHint>() != null)
        {
            base.gameObject.GetComponent<PortalHint>().DestoryForJudgeFail();
        }
    }
}
