/*
 * Checks the coin rewards offered in the menu: the shop's ad button and the share button. The ad,
 * share and tracking services are driven through static fields: TGSDK.loaded,
 * ShareSDK.nextPlatform and nextState, and Adjust.tracked. The coins must match both in memory
 * (Data) and on disk (Saved). The ad cooldown is kept as wall-clock text in Data.ClickTime, so the
 * tests move that value back instead of waiting five minutes.
 */
using System;
using System.Threading;
using cn.sharesdk.unity3d;
using com.adjust.sdk;
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RewardTests : TestEnv
{
    /// <summary>
    /// Both properties look the button up on every access, so they still work after a scene reload.
    /// </summary>
    static Button AdsButton => Engine.Find("AdsButton").GetComponent<Button>();
    static string AdsLabel => Engine.Find("AdsButton").GetComponentInChildren<Text>().text;

    // MAIN_TEST

    [Fact]
    public void AnAdGrantsCoinsThenCoolsDownForFiveMinutes()
    {
        Menu();
        Click("Shop");
        Assert.True(AdsButton.interactable);
        Assert.True(AdsButton.GetComponent<Animator>().enabled);
        Click("AdsButton");
        // The grant is one of four amounts, and any of them passes.
        Assert.Contains(Data.Coins, new[] { 600, 720, 888, 1000 });
        Assert.Equal(Data.Coins, Saved().Coins);
        Assert.Equal(Data.Coins.ToString(), Engine.Find("CoinsAnim(Clone)").GetComponentInChildren<TextMesh>().text);
        Assert.Equal(Data.Coins.ToString(), GameObject.Find("Canvas/ShopPannel/Coins").GetComponent<Text>().text);
        Assert.False(AdsButton.interactable);
        Engine.Run(0.6f);
        // 0.6 s into the 300 s cooldown the label reads 4'59" or 4'58": minutes before the
        // apostrophe, seconds before the quote.
        Assert.Matches("^4'5[89]\"$", AdsLabel);

        // The close time is kept in the save as wall-clock time: moved back to one second before the five minutes end.
        Data.ClickTime = (DateTime.Now - new TimeSpan(0, 4, 59)).ToString();
        Click("ShopReturn");
        Engine.Run(0.4f);
        Click("Shop");
        Assert.False(AdsButton.interactable);
        // The cooldown is measured against DateTime.Now, not game time, so the test needs a real
        // one-second sleep to pass its end.
        Thread.Sleep(1100);
        Engine.Run(0.6f);
        Assert.True(AdsButton.interactable);
        Assert.Equal("免费金币", AdsLabel);
    }

    // MAIN_TEST

    [Fact]
    public void AShareFromTheMenuPaysOncePerDay()
    {
        Menu();
        ShareSDK.nextPlatform = PlatformType.WeChat;
        Click("Share");
        // The second click on the same day adds nothing, so the total stays at one share's 200.
        Click("Share");
        Assert.Equal(200, Data.Coins);
        Assert.Equal(200, Saved().Coins);
    }

    [Fact]
    public void WithoutAnAdTheButtonGivesNoCoins()
    {
        Menu();
        Click("Shop");
        Together.TGSDK.loaded = false;
        Click("AdsButton");
        Assert.Equal(0, Data.Coins);
        Assert.True(AdsButton.interactable);
        // [^1] is the last tracked event: an ad that is not loaded is reported as unavailable.
        Assert.Equal("YOUR_ADJUST_REWARD_UNAVAILABLE_EVENT_TOKEN", Adjust.tracked[^1]);
    }

    // Reopened within five minutes of the last ad the button counts down what is left; later it is ready.
    [Theory]
    [InlineData(2, false, "^2'5\\d\"$")]
    [InlineData(6, true, "^免费金币$")]
    public void TheCooldownSurvivesARestart(int minutesAgo, bool ready, string label)
    {
        // A ClickTime 2 minutes back leaves about 3 minutes, so the label is 2'5x; 6 minutes back
        // is past the 5-minute cooldown.
        Menu(d => d.ClickTime = (DateTime.Now - TimeSpan.FromMinutes(minutesAgo)).ToString());
        Click("Shop");
        Engine.Run(0.6f);
        Assert.Equal(ready, AdsButton.interactable);
        Assert.Matches(label, AdsLabel);
    }

    [Theory]
    [InlineData(ResponseState.Fail, "fail! throwable stack = ShareSDK.ShowPlatformList; error msg = share failed")]
    [InlineData(ResponseState.Cancel, "cancel !")]
    public void AFailedOrCancelledShareGivesNothing(ResponseState state, string log)
    {
        Menu();
        string shareTime = Data.ShareTime;
        ShareSDK.nextState = state;
        Click("Share");
        Assert.Equal(0, Data.Coins);
        // ShareTime is left unchanged, and no event is tracked.
        Assert.Equal(shareTime, Data.ShareTime);
        Assert.Empty(Adjust.tracked);
        Assert.Contains(log, Engine.Logs);
    }

    // Chinese content, English for Facebook and Twitter; one event for the platform and one for menu or game.
    [Theory]
    [InlineData(PlatformType.QQ, false, "ADJUST_EVENT_TOKEN_QQ", "ADJUST_EVENT_TOKEN_SHARE_MENU", @"\u5411\u60a8")]
    [InlineData(PlatformType.Twitter, false, "ADJUST_EVENT_TOKEN_TWITTER", "ADJUST_EVENT_TOKEN_SHARE_MENU", "Recommend a good game")]
    [InlineData(PlatformType.Facebook, true, "ADJUST_EVENT_TOKEN_FACEBOOK", "ADJUST_EVENT_TOKEN_SHARE_GAME", "Recommend a good game")]
    [InlineData(PlatformType.WeChatMoments, true, "ADJUST_EVENT_TOKEN_WECHAT_MOMENTS", "ADJUST_EVENT_TOKEN_SHARE_GAME", @"\u5411\u60a8")]
    public void ASuccessfulShareTracksItsPlatformAndScene(PlatformType platform, bool inLevel, string platformEvent, string sceneEvent, string text)
    {
        if (inLevel)
        {
            Engine.LoadScene("1");
            Click("PauseButton");
        }
        else Menu();
        // Tracking is cleared after the scene has loaded, so only the share's two events remain,
        // in order: platform, then menu or game.
        Adjust.tracked.Clear();
        ShareSDK.nextPlatform = platform;
        Click("Share");
        Assert.Equal(new[] { platformEvent, sceneEvent }, Adjust.tracked);
        // The share content is matched in the log as the start of its JSON "text" value.
        Assert.Contains(Engine.Logs, l => l.Contains("\"text\":\"" + text));
        Assert.Equal(200, Data.Coins);
    }
}
