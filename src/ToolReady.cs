/*
 * Ready state of a tool button: building it makes the button clickable and sets its image to
 * opaque white.
 */
using UnityEngine;

public class ToolReady : ToolsState
{
    

    public ToolReady(ToolButtonController toolButton) : base(toolButton)
    {
        toolButton.button.interactable = true;
        toolButton.image.color = new Color(1, 1, 1, 1f);
    }

    void Start()
    {
        
    }

    public override void Exit()
    {
       
    }
}
