// Stand-in for the Adjust SDK (com.adjust.sdk; a service, not rebuilt): trackEvent records and logs the
// token. Cleared on Stubs.Engine.OnReset.
using System.Collections.Generic;
using Stubs;
using UnityEngine;

namespace com.adjust.sdk
{
	public class AdjustEvent
	{
		public readonly string eventToken;

		public AdjustEvent(string eventToken)
		{
			this.eventToken = eventToken;
		}
	}

	public static class Adjust
	{
		// The tokens tracked so far, in order.
		public static readonly List<string> tracked = new List<string>();

		static Adjust()
		{
			Engine.OnReset += tracked.Clear;
		}

		public static void trackEvent(AdjustEvent adjustEvent)
		{
			tracked.Add(adjustEvent.eventToken);
			Debug.Log("Adjust: event " + adjustEvent.eventToken);
		}
	}
}
