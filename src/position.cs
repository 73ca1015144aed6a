/*
 * Static fields in two parallel sets, shared across scripts without an instance.
 */
using UnityEngine;

public class position
{
    public static bool ball;
    public static Vector3 spawn;
    public static bool clickdone;
    public static int score;
    public static bool ball2;
    public static Vector3 spawn2;
    public static bool clickdone2;
}
