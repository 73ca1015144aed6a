using UnityEngine;

/// <summary>
/// Stops and restarts game time around panels such as the shop.
/// </summary>
public static class TimeManager
{
    public static void Pause()
    {
        Time.timeScale = 0;
    }

    public static void Resume()
    {
        Time.timeScale = 1;
    }
}
