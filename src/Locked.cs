/*
 * Locked tool state: hides the icon child, disables the button and makes its image fully
 * transparent, and Exit re-shows only the icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class Locked : ToolsState
{
    public Locked(ToolButtonController toolButton) : base(toolButton)
    {
        toolButton.transform.Find("icon").gameObject.SetActive(false);
        toolButton.button.interactable = false;
        toolButton.image.color = new Color(1, 1, 1, 0);
    }
    void Start()
    {
        
    }

    public override void Exit()
    {
        toolButton.transform.Find("icon").gameObject.SetActive(true);
    }
}
