/*
 * Unavailable tool state: the button is disabled and tinted grey (0.784 ≈ 200/255) at half
 * opacity, and Exit does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Forbidden : ToolsState
{
    public Forbidden (ToolButtonController toolButton) : base(toolButton)
    {
        toolButton.button.interactable = false;
        toolButton.image.color = new Color(.784f, .784f, .784f, .5f);
    }
    public override void Exit()
    {
    }
}
