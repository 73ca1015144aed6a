/*
 * Selected tool state: the button is disabled and tinted yellow (1, 216/255 ≈ 0.85, 0), and Exit
 * restores nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Chosen : ToolsState
{
    public Chosen (ToolButtonController toolButton) : base(toolButton)
    {
        toolButton.button.interactable = false;
        toolButton.image.color = new Color(255 / 255f, 216 / 255f, 0);
    }
    public override void Exit()
    {
        
    }

}
