using UnityEngine;

/// <summary>
/// Marks the fire button so the gun can find it.
/// </summary>
public class FireButtonInstance : MonoBehaviour
{
    public static FireButtonInstance instance;

    void Awake()
    {
        instance = this;
    }
}
