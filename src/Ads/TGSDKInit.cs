/*
 * Starts the ad SDK when the object wakes. It initializes the SDK with the app and channel ids and
 * registers handlers that log each preload, show, completion, click and reward result. It then
 * requests a preload.
 */
using Together;
using UnityEngine;
namespace Ads
{

    public class TGSDKInit : MonoBehaviour
    {
        /// <summary>
        /// 初始化时调用，请在 Awake 函数中调用
        /// </summary>
        void Awake()
        {
            TGSDK.Initialize("YOUR_TGSDK_APP_ID", "YOUR_TGSDK_CHANNEL_ID");
            // Handlers are assigned before PreloadAd, so the preload's success or failure reaches
            // the logging handlers.
            TGSDK.PreloadAdSuccessCallback = OnPreloadAdSuccess;
            TGSDK.PreloadAdFailedCallback = OnPreloadAdFailed;
            TGSDK.CPAdLoadedCallback = OnCPAdLoaded;

            TGSDK.AdShowSuccessCallback = OnAdShowSuccess;
            TGSDK.AdShowFailedCallback = OnAdShowFailed;
            TGSDK.AdCompleteCallback = OnAdComplete; //视频广告能够播放完全
            TGSDK.AdClickCallback = OnAdClick; //广告点击
            TGSDK.AdRewardSuccessCallback = OnAdRewardSuccess; //广告成功获得奖励
            TGSDK.AdRewardFailedCallback = OnAdRewardFailed; //广告失败奖励，不能获得奖励

            TGSDK.PreloadAd();
        }

        /// <summary>
        /// Each handler receives the SDK's result or error string and logs it with the event name.
        /// None of them change game state.
        /// </summary>
        public void OnPreloadAdSuccess(string ret)
        {
            Debug.Log("OnPreloadAdSuccess  " + ret);
        }

        public void OnPreloadAdFailed(string error)
        {
            Debug.Log("OnPreloadAdFailed   " + error);
        }

        public void OnCPAdLoaded(string ret)
        {
            Debug.Log("OnCPAdLoaded  " + ret);
        }

        public void OnAdShowSuccess(string ret)
        {
            Debug.Log("OnAdShowSuccess   " + ret);

        }

        public void OnAdShowFailed(string error)
        {
            Debug.Log("OnAdShowFailed   " + error);
        }

        public void OnAdComplete(string ret)
        {
            Debug.Log("OnAdComplete    " + ret);
        }

        public void OnAdClose(string ret)
        {
            Debug.Log("OnAdClose   " + ret);
        }

        public void OnAdClick(string ret)
        {
            Debug.Log("OnAdClick   " + ret);
        }

        public void OnAdRewardSuccess(string ret)
        {
            Debug.Log("OnAdRewardSuccess   " + ret);
        }

        public void OnAdRewardFailed(string error)
        {
            Debug.Log(" OnAdRewardFailed    " + error);
        }
    }
}
