using UnityEngine;
using Together;

/// <summary>
/// The revive panel. It is laid out shown, so GameOver finds it at Start, and hides itself once
/// started; the death line shows it again. Watching an ad revives once: the gun is free again, the
/// death line listens again, and the next death shows the game over screen.
/// </summary>
public class AdsReborn : MonoBehaviour
{
    public delegate void Reborn();
    public event Reborn rebornEvent;

    void Start()
    {
        gameObject.SetActive(false);
    }

    public void Click()
    {
        if (!TGSDK.CouldShowAd("YOUR_TGSDK_SCENE_ID"))
            return;
        TGSDK.AdCloseCallback = OnAdClose;
        TGSDK.ShowAd("YOUR_TGSDK_SCENE_ID");
    }

    void OnAdClose(string ret)
    {
        TGSDK.AdCloseCallback = null;
        BulletProper.instance.isDead = false;
        GunController.instance.ChangeState(true);
        GameObject.Find("downline").GetComponent<GameOver>().ChangeDeathObj();
        gameObject.SetActive(false);
        if (rebornEvent != null)
            rebornEvent();
    }
}
