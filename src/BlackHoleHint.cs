using UnityEngine;

/// <summary>
/// Black hole placement: the tapped bubble gets a black hole that swallows it.
/// </summary>
public class BlackHoleHint : ToolHint
{
    protected override void Start()
    {
        base.Start();
        // The gun holds its fire while the hint waits for a bubble.
        GunController.instance.ChangeState(false);
        if (Language.UseEnglish)
            hintMsg = "Touch a bubble to set the black hole";
        else
            hintMsg = "点击目标气泡以生成黑洞";
    }

    protected override void OnFingerUp(FingerUpEvent e)
    {
        base.OnFingerUp(e);
        if (!JudgeSucceed())
            return;
        // A tap that misses a bubble keeps the hint for the next tap.
        RaycastHit2D hit = Physics2D.Raycast(nowPosition, Vector2.zero);
        if (hit.collider == null || hit.collider.tag != "num")
            return;
        GameObject hole = Instantiate(ToolObj, hit.transform.position, Quaternion.identity);
        hole.transform.localScale = hit.transform.localScale * 3;
        hole.GetComponent<Heidong>().Bub = hit.collider.gameObject;
        GunController.instance.ChangeState(true);
        buttonState.SwitchTo("ToolReady", GetComponent<ToolButtonController>());
        storage--;
        Destroy(this);
    }
}
