/*
 * Drives a ShareSDK share dialog and handles its results. Start hooks OnShareResultHandler into
 * the ShareSDK component on the same GameObject. OnShareButtonDown takes a screenshot and opens
 * the platform list. The handler logs each successful share as Adjust events and pays AddCoins at
 * most once per 22 hours, saving the share time through GameDataManager. Start must run before the
 * button is used, because ssdk is only assigned there.
 */
using UnityEngine;
using System.Collections;
using cn.sharesdk.unity3d;
using System;
using com.adjust.sdk;
using Common;

public class Share : MonoBehaviour
{


    public GUISkin demoSkin;

    public ShareSDK ssdk;

    public GameObject CoinsAnim;
    /// <summary>
    /// Coins granted per rewarded share, passed to both the coin animation and the score.
    /// </summary>
    public int AddCoins;

    private int isShared;

    void Start()
    {
        ssdk = this.gameObject.GetComponent<ShareSDK>();
        // This handler receives every share outcome reported by the SDK.
        ssdk.shareHandler = OnShareResultHandler;
    }

    string GetImagePath()
    {
        // Points into the assets folder inside the Android package through a jar URL.
        return "jar:file://" + Application.dataPath + "!/assets/Icon.png";
    }


    public void OnShareButtonDown()
    {
        // A relative file name makes Unity write the screenshot under persistentDataPath on
        // mobile, which is where SetImagePath below looks.
        Application.CaptureScreenshot("Icon.png");

        ShareContent content = new ShareContent();
        content.SetText("向您推荐一款好游戏.");
        content.SetImagePath(Application.persistentDataPath + "/Icon.png");
        content.SetTitle("Bubbbbles");
        content.SetTitleUrl("https://www.taptap.com/app/APP_ID");
        content.SetSite("Bubbbbles");
        content.SetSiteUrl("https://www.taptap.com/app/APP_ID");
        content.SetUrl("https://www.taptap.com/app/APP_ID");
        // Marks this as an image share that uses the screenshot above.
        content.SetShareType((int)ContentType.Image);
        //重写内容
        ShareContent FacebookContent = new ShareContent();
        FacebookContent.SetText("Recommend a good game");
        FacebookContent.SetImagePath(Application.persistentDataPath + "/Icon.png");
        FacebookContent.SetTitle("Bubbbbles");
        FacebookContent.SetTitleUrl("https://www.taptap.com/app/APP_ID");
        FacebookContent.SetSite("Bubbbbles");
        FacebookContent.SetSiteUrl("https://www.taptap.com/app/APP_ID");
        FacebookContent.SetUrl("https://www.taptap.com/app/APP_ID");
        FacebookContent.SetShareType((int)ContentType.Image);
        // The same English content replaces the Chinese text for both Facebook and Twitter; other
        // platforms get the default content.
        content.SetShareContentCustomize(PlatformType.Facebook, FacebookContent);
        content.SetShareContentCustomize(PlatformType.Twitter, FacebookContent);

        ssdk.ShowPlatformList(null, content, 100, 100);
    }

    void OnShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            // Platforms are matched by enum name text; each listed platform fires its own event,
            // and platforms not listed here fire none.
            if (type.ToString() == PlatformType.QQ.ToString())
            {
                AdjustEvent adjustEvent = new AdjustEvent("ADJUST_EVENT_TOKEN_QQ");
                Adjust.trackEvent(adjustEvent);
            }
            if (type.ToString() == PlatformType.QZone.ToString())
            {
                AdjustEvent adjustEvent = new AdjustEvent("ADJUST_EVENT_TOKEN_QZONE");
                Adjust.trackEvent(adjustEvent);
            }
            if (type.ToString() == PlatformType.WeChat.ToString())
            {
                AdjustEvent adjustEvent = new AdjustEvent("ADJUST_EVENT_TOKEN_WECHAT");
                Adjust.trackEvent(adjustEvent);
            }
            if (type.ToString() == PlatformType.WeChatMoments.ToString())
            {
                AdjustEvent adjustEvent = new AdjustEvent("ADJUST_EVENT_TOKEN_WECHAT_MOMENTS");
                Adjust.trackEvent(adjustEvent);
            }
            if (type.ToString() == PlatformType.Facebook.ToString())
            {
                AdjustEvent adjustEvent = new AdjustEvent("ADJUST_EVENT_TOKEN_FACEBOOK");
                Adjust.trackEvent(adjustEvent);
            }
            if (type.ToString() == PlatformType.Twitter.ToString())
            {
                AdjustEvent adjustEvent = new AdjustEvent("ADJUST_EVENT_TOKEN_TWITTER");
                Adjust.trackEvent(adjustEvent);
            }
            if (type.ToString() == PlatformType.SinaWeibo.ToString())
            {
                AdjustEvent adjustEvent = new AdjustEvent("ADJUST_EVENT_TOKEN_SINA_WEIBO");
                Adjust.trackEvent(adjustEvent);
            }
            // Scene index 1, the menu, counts as a menu share. Any other scene counts as an in-game share.
            if (Application.loadedLevel == 1)
            {
                AdjustEvent adjustEvent = new AdjustEvent("ADJUST_EVENT_TOKEN_SHARE_MENU");
                Adjust.trackEvent(adjustEvent);
            }
            else
            {
                AdjustEvent adjustEvent = new AdjustEvent("ADJUST_EVENT_TOKEN_SHARE_GAME");
                Adjust.trackEvent(adjustEvent);
            }
            // With ShareTime at 08:00 and a share at 07:00 the next day, 23 hours exceed 22, so
            // coins are paid and ShareTime resets. A share at 05:00, 21 hours later, pays nothing.
            if (DateTime.Now - DateTime.Parse(GameDataManager.instance.gameData.ShareTime) > new TimeSpan(22, 0, 0))
            {
                GetCoins();
                // Stores the time as text so the Parse above can read it on the next share; Save
                // persists it.
                GameDataManager.instance.gameData.ShareTime = DateTime.Now.ToString();
                GameDataManager.instance.Save();
            }
            print("share successfully - share result :");
            print(MiniJSON.jsonEncode(result));
        }
        else if (state == ResponseState.Fail)
        {
            // Failed results carry the error under the "stack" and "msg" keys.
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }
    void GetCoins()
    {
        // Plays the coin animation and adds the same amount to the score.
        AdsGetCoins.Instance(CoinsAnim, AddCoins);
        ScoreManager.AddCoins(AddCoins);
    }
}
