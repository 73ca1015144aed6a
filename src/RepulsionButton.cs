/*
 * A releasable tool button for toolsNumber.chili, with the reverse timing of the other release
 * tools. It is usable only while a bullet is in flight: it switches to ToolReady when a bullet is
 * fired and to Forbidden when one is destroyed, and on destruction it also removes any
 * RepulsionHint left on it. A click with stock left runs the base click, adds a RepulsionHint and
 * reports an Adjust event. Reset and InitState both put it back to Forbidden.
 */
using UnityEngine;
using UnityEngine.UI;
using com.adjust.sdk;

public class RepulsionButton : ReleaseToolButton
{
    /// <summary>
    /// Read only in Awake, where it picks ToolReady over Forbidden as the starting state.
    /// </summary>
    private bool forceUse;
    public override int storage {
        get {
            return Storage;
        }
        set {
            transform.Find("icon").Find("Text").GetComponent<Text>().text = value.ToString();
            GameDataManager.instance.gameData.toolsNumber.chili = value;
            GameDataManager.instance.Save();
            Storage = value;
        }
    }
    //初始化冷弹弹跳稳定按钮状态
    protected override void Awake()
    {
        // Replaces whatever state base.Awake set: Locked when not unlocked, otherwise Forbidden,
        // or ToolReady when forceUse is true.
        base.Awake();
        if (unlocked)
        {
            if (!forceUse)
            {
                state = new Forbidden(this);
            }
            else
            {
                state = new ToolReady(this);
            }
        }
        else
        {
            state = new Locked(this);
        }

    }
    public void ForceUse() {
        forceUse = true;
        print(1);
    }



    public override void RefreshStorage()
    {
        storage = GameDataManager.instance.gameData.toolsNumber.chili;
    }
    void Start()
    {

    }

    //订阅子弹发射和销毁事件 更改状态
    private void OnEnable()
    {
        BulletProper.instance.fireBulletEvent += ToReady;
        BulletProper.instance.destroyEvent += ToForbidden;
    }
    private void OnDisable()
    {
        BulletProper.instance.fireBulletEvent -= ToReady;
        BulletProper.instance.destroyEvent -= ToForbidden;
    }

    //子弹进入飞行状态，启用状态
    private void ToReady()
    {
        state.SwitchTo("ToolReady", this);
    }
    private void ToForbidden(BulletDestroyMsg msg)
    {
        state.SwitchTo("Forbidden", this);

        // This keeps a RepulsionHint added by Click from outliving the bullet.
        RepulsionHint hint = GetComponent<RepulsionHint>();
        if (hint != null)
        {
            Destroy(hint);
        }
        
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

        base.gameObject.AddComponent<RepulsionHint>();

        AdjustEvent adEvent = new AdjustEvent("REPULSION_EVENT_TOKEN");
        Adjust.trackEvent(adEvent);
    }

    public override void Reset()
    {
        // Does not call base.Reset and only forces the Forbidden state.
        state.SwitchTo("Forbidden",this);
    }


    public override void InitState()
    {
        // Assigns a new Forbidden directly instead of going through SwitchTo, and re-shows the
        // icon because Locked hides it.
        state = new Forbidden(this);
        transform.Find("icon").gameObject.SetActive(true);
    }

}
