/*
 * When the unlock animation ends, readies the tool button, arms the repulsion hint for the next
 * shot and starts the delayed auto-select.
 */
using UnityEngine;

public class RepusionUnlock : ToolsUnlcok
{ 
    public override void Start()
    {
        base.Start();
    }

    protected override void Move()
    {
        toolButton.InitState();
        BulletProper.instance.fireBulletEvent += GetComponent<RepulsionButtonHint>().Fire;
        StartCoroutine(DelayToPlay());
    }

}
