// Stand-in for the ShareSDK sharing plug-in (cn.sharesdk.unity3d; a service, not rebuilt): ShowPlatformList
// reports at once through shareHandler the platform and state the host chose (ShareSDK.nextPlatform,
// ShareSDK.nextState; reset on Stubs.Engine.OnReset).
using System.Collections;
using Stubs;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
	public enum PlatformType { SinaWeibo = 1, QZone = 6, Facebook = 10, Twitter = 11, WeChat = 22, WeChatMoments = 23, QQ = 24 }

	public enum ResponseState { Success = 1, Fail = 2, Cancel = 3 }

	public class ContentType
	{
		public const int Image = 2;
	}

	public class ShareContent
	{
		public readonly Hashtable shareParams = new Hashtable();
		public readonly Hashtable customizeShareParams = new Hashtable();

		public void SetText(string text) { shareParams["text"] = text; }
		public void SetImagePath(string imagePath) { shareParams["imagePath"] = imagePath; }
		public void SetTitle(string title) { shareParams["title"] = title; }
		public void SetTitleUrl(string titleUrl) { shareParams["titleUrl"] = titleUrl; }
		public void SetSite(string site) { shareParams["site"] = site; }
		public void SetSiteUrl(string siteUrl) { shareParams["siteUrl"] = siteUrl; }
		public void SetUrl(string url) { shareParams["url"] = url; }
		public void SetShareType(int shareType) { shareParams["type"] = shareType; }

		// The content shared on `platform` instead of this one.
		public void SetShareContentCustomize(PlatformType platform, ShareContent content) { customizeShareParams[platform] = content; }
	}

	public class ShareSDK : MonoBehaviour
	{
		public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

		public EventHandler shareHandler;

		// Host settings: the platform the user picks (null: the first of the list, or SinaWeibo for the
		// full list) and how the share ends.
		public static PlatformType? nextPlatform;
		public static ResponseState nextState = ResponseState.Success;
		static int lastReqID;

		static ShareSDK()
		{
			Engine.OnReset += () => { nextPlatform = null; nextState = ResponseState.Success; lastReqID = 0; };
		}

		// platforms null: every platform. Success carries the content shared on the platform; Fail "msg" and "stack".
		public int ShowPlatformList(PlatformType[] platforms, ShareContent content, int x, int y)
		{
			int reqID = ++lastReqID;
			PlatformType type = nextPlatform ?? (platforms != null && platforms.Length > 0 ? platforms[0] : PlatformType.SinaWeibo);
			Hashtable data = null;
			if (nextState == ResponseState.Success)
				data = new Hashtable(((content.customizeShareParams[type] as ShareContent) ?? content).shareParams);
			else if (nextState == ResponseState.Fail)
				data = new Hashtable { { "msg", "share failed" }, { "stack", "ShareSDK.ShowPlatformList" } };
			Debug.Log("ShareSDK: share " + reqID + " on " + type + ": " + nextState);
			shareHandler?.Invoke(reqID, nextState, type, data);
			return reqID;
		}
	}
}
