/*
 * Adds hintObj and ToolObj references to ToolButtonController for its subclasses.
 */
using UnityEngine;
using UnityEngine.UI;

/**
 * 主要集成需要释放状态的父类
 */


public class ReleaseToolButton : ToolButtonController
{
    public GameObject hintObj;
    public GameObject ToolObj;

    
}
