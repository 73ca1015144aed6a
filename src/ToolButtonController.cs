/*
 * Base for tool buttons, holding the saved charge count and a ToolsState object that receives
 * Update and FixedUpdate. Awake reads the unlock flag and count from saved data, then starts in
 * ToolReady if unlocked or Locked otherwise; Click moves to Chosen, and Reset or ToCommon go back
 * to ToolReady.
 */
using UnityEngine;
using UnityEngine.UI;


public class ToolButtonController : MonoBehaviour
{
    protected int Storage = 0;

    [SerializeField]
    int index;

    protected bool UnLocked;

    protected GunController spawnBullet;

    [HideInInspector]
    public ToolsState state;

    public virtual int storage
    {
        set
        {
            Storage = value;
        }
        get
        {
            return Storage;
        }
    }

    public virtual bool unlocked
    {
        // The assigned value is not used: the setter reloads the flag from toolsUnlock at this
        // button's index.
        set
        {
            UnLocked = GameDataManager.instance.gameData.toolsUnlock[index];
        }
        get
        {
            return UnLocked;
        }
    }

    public virtual void RefreshStorage() { }

    public Button button
    {
        get
        {
            return GetComponent<Button>();
        }
    }

    public Image image
    {
        get
        {
            return GetComponent<Image>();
        }
    }

    protected virtual void Awake()
    {
        unlocked = GameDataManager.instance.gameData.toolsUnlock[index];
        // Subclasses override RefreshStorage to load their count; the base version leaves Storage
        // at 0.
        RefreshStorage();
        if (unlocked)
        {
            InitState();
        }
        else
        {
            state = new Locked(this);
        }
        spawnBullet = GunController.instance;
    }

    protected virtual void Update()
    {
        state.Update();
    }

    protected virtual void FixedUpdate()
    {
        state.FixedUpdate();
    }

    public virtual void Click()
    {
        state.SwitchTo("Chosen", this);
    }

    protected virtual void ToCommon()
    {
        state.SwitchTo("ToolReady", this);
    }

    public virtual void Reset()
    {
        state.SwitchTo("ToolReady", this);
    }

    public virtual void InitState()
    {
        state = new ToolReady(this);
        transform.Find("icon").gameObject.SetActive(true);
        print(state);
    }

}
