using UnityEngine;

/// <summary>
/// Size of a built bubble: setscale writes ten times its scale here once it stops growing.
/// </summary>
public class Force : MonoBehaviour
{
    public int R;
}
