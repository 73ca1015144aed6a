using UnityEngine;

/// <summary>
/// On a star bubble: bursting it earns a bonus star for the level's result.
/// </summary>
public class StarsDestroyed : MonoBehaviour
{
    public void DestroyEvent()
    {
        ScoreManager.instance.stars++;
    }
}
