/*
 * Base for tool hints that sit beside a ReleaseToolButton and a ToolButtonController, whose hint
 * object, tool object, storage and state it reaches through properties. Start shows the hint and
 * subscribes to finger up, down and move. OnDestroy undoes both, so overrides must call the base.
 * JudgeSucceed rejects a release below y = -4, resetting the gun and the button to "ToolReady" and
 * removing the hint.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class ToolHint : MonoBehaviour
{
    [SerializeField]
    protected GameObject HintObj { get { return GetComponent<ReleaseToolButton>().hintObj; } }
    protected GameObject ToolObj { get { return GetComponent<ReleaseToolButton>().ToolObj; } }
    protected int storage { get { return GetComponent<ToolButtonController>().storage; }set { GetComponent<ToolButtonController>().storage = value; } }
    protected Vector3 pressPosition, nowPosition;

    protected ToolsState buttonState { get { return GetComponent<ToolButtonController>().state; } }
    protected FingerManager fingerManager;
    protected string hintMsg { set { HintObj.transform.Find("text").GetComponent<Text>().text = value; } }
    protected virtual void Awake()
    {
        fingerManager = FingerManager.instance;
    }
    protected virtual void Start()
    {
		print(12312312312L);
        HintObj.SetActive(true);
        fingerManager.UpEvent.OnFingerUp += OnFingerUp;
        fingerManager.downEvent.OnFingerDown += OnFingerDown;
        fingerManager.motionEvent.OnFingerMove += OnFingerMove;
    }
    protected virtual void Update()
    {
    }
    protected virtual void OnDestroy()
    {
        fingerManager.UpEvent.OnFingerUp -= OnFingerUp;
        fingerManager.downEvent.OnFingerDown -= OnFingerDown;
        fingerManager.motionEvent.OnFingerMove -= OnFingerMove;
        HintObj.SetActive(false);
    }
    protected bool JudgeSucceed()
    {
        // A release at y = -4.5 fails, while y = -4 itself passes.
        if (nowPosition.y < -4)
        {
            //松手在指定范围外
            GunController.instance.ChangeState(true);
            buttonState.SwitchTo("ToolReady", GetComponent<ToolButtonController>());
            Destroy(this);
            HintObj.SetActive(false);
            return false;
        }
        return true;
    }
}
