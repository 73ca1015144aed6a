// Stand-in for the TGSDK ad SDK (Together namespace; a service, not rebuilt): preloading reports an ad
// loaded, ShowAd plays it at once and raises its callbacks. Cleared on Stubs.Engine.OnReset.
using System;
using Stubs;
using UnityEngine;

namespace Together
{
	public static class TGSDK
	{
		public static Action<string> PreloadAdSuccessCallback, PreloadAdFailedCallback, CPAdLoadedCallback, VideoAdLoadedCallback,
			AdShowSuccessCallback, AdShowFailedCallback, AdCompleteCallback, AdClickCallback, AdRewardSuccessCallback, AdRewardFailedCallback, AdCloseCallback;
		public static bool loaded;

		static TGSDK()
		{
			Engine.OnReset += () =>
			{
				PreloadAdSuccessCallback = PreloadAdFailedCallback = CPAdLoadedCallback = VideoAdLoadedCallback = AdShowSuccessCallback = AdShowFailedCallback =
					AdCompleteCallback = AdClickCallback = AdRewardSuccessCallback = AdRewardFailedCallback = AdCloseCallback = null;
				loaded = false;
			};
		}

		public static void Initialize(string appId, string channelId)
		{
			Debug.Log("TGSDK: initialized " + appId + " / " + channelId);
		}

		public static void PreloadAd()
		{
			loaded = true;
			Debug.Log("TGSDK: ad preloaded");
			PreloadAdSuccessCallback?.Invoke("");
			CPAdLoadedCallback?.Invoke("");
			VideoAdLoadedCallback?.Invoke("");
		}

		public static bool CouldShowAd(string sceneId)
		{
			return loaded;
		}

		public static void ShowAd(string sceneId)
		{
			if (!loaded)
			{
				Debug.Log("TGSDK: no ad loaded for " + sceneId);
				AdShowFailedCallback?.Invoke("no ad loaded");
				return;
			}
			Debug.Log("TGSDK: showing ad " + sceneId);
			AdShowSuccessCallback?.Invoke(sceneId);
			AdCompleteCallback?.Invoke(sceneId);
			AdRewardSuccessCallback?.Invoke(sceneId);
			AdCloseCallback?.Invoke(sceneId);
		}
	}
}
