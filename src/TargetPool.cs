/*
 * Holds a static four-slot int array shared by all instances, plus an ifnull flag that defaults to
 * true.
 */
using UnityEngine;

public class TargetPool : MonoBehaviour {
    public static int[] tools=new int[4];
    public bool ifnull=true;
}
