using UnityEngine;

/// <summary>
/// Portal placement: the press marks the first portal, the release sets both under one
/// PortalsManager.
/// </summary>
public class PortalHint : ToolHint
{
    protected override void Start()
    {
        base.Start();
        GunController.instance.ChangeState(false);
        if (Language.UseEnglish)
            hintMsg = "Press, slide and release to set the portals";
        else
            hintMsg = "按住, <color=#F0BD00FF>滑动</color>, 以释放传送门";
    }

    protected override void OnFingerUp(FingerUpEvent e)
    {
        base.OnFingerUp(e);
        if (!JudgeSucceed())
            return;
        PortalsManager manager = new GameObject("Portals").AddComponent<PortalsManager>();
        manager.SetChild(Instantiate(ToolObj, new Vector3(pressPosition.x, pressPosition.y, pressPosition.z + 5), Quaternion.identity).transform);
        manager.SetChild(Instantiate(ToolObj, new Vector3(nowPosition.x, nowPosition.y, nowPosition.z + 5), Quaternion.identity).transform);
        // The button stays Chosen while the pair lives; PortalsManager readies it when the pair goes.
        GunController.instance.ChangeState(true);
        storage--;
        Destroy(this);
    }

    public void DestoryForJudgeFail()
    {
        GunController.instance.ChangeState(true);
        Destroy(this);
    }
}
