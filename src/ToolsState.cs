using UnityEngine;
using System;

/// <summary>
/// Base of the tool button states; each state is a fresh object made by name in SwitchTo.
/// </summary>
public class ToolsState : UnityEngine.Object
{
    public ToolButtonController toolButton;

    public ToolsState(ToolButtonController toolButton)
    {
        this.toolButton = toolButton;
    }

    public virtual void Update()
    {
    }

    public virtual void FixedUpdate()
    {
    }

    public virtual void Exit()
    {
    }

    public void SwitchTo(string TypeName, ToolButtonController toolButton)
    {
        // A Locked state ignores every switch, so a locked button stays locked until InitState
        // replaces the state directly.
        if (GetType().ToString() == "Locked")
            return;

        Exit();
        // TypeName must match a class name exactly, because the type is found by its name and
        // built with the button as the only constructor argument (passed as object, not through the
        // bool conversion of UnityEngine.Object).
        toolButton.state = (ToolsState)Activator.CreateInstance(Type.GetType(TypeName),(object)toolButton);
        
    }

}
