/*
 * Hint for placing the repulsion tool, with the game slowed to one eighth speed while it lives. A
 * release that passes JudgeSucceed spawns the tool at the finger, five units further on z. It then
 * spends one stored use and raises UseRepulsionHint before removing itself.
 */
using UnityEngine;

public class RepulsionHint : ToolHint
{
    public static System.Action UseRepulsionHint;
    protected override void Start()
    {
        base.Start();
        Time.timeScale = 0.125f;
		
		if (Language.UseEnglish) {
			hintMsg = "Touch to set the repulsive field";
		} 
		else {
			hintMsg = "点击屏幕释放斥力场";
		}
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Restores normal speed whichever way the hint ends.
        Time.timeScale = 1;
    }

    protected override void OnFingerUp(FingerUpEvent e)
    {
        base.OnFingerUp(e);
        if (!JudgeSucceed())
            return;
        
        ToolObj.transform.position = new Vector3(nowPosition.x, nowPosition.y, nowPosition.z + 5);
        Instantiate(ToolObj);
        GetComponent<ToolButtonController>().state.SwitchTo("ToolReady", GetComponent<ToolButtonController>());
        storage--;

        if (UseRepulsionHint != null)
            UseRepulsionHint();
        Destroy(this);
    }

   
}
