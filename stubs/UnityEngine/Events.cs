// Stand-in for the Unity engine (host, not rebuilt): UnityEvent and UnityAction (run-time listeners only).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	[Serializable]
	public class UnityEvent
	{
		List<UnityAction> calls;
		public void AddListener(UnityAction call) => (calls ??= new List<UnityAction>()).Add(call);
		public void RemoveListener(UnityAction call) => calls?.Remove(call);
		public void RemoveAllListeners() => calls?.Clear();
		public void Invoke() { if (calls != null) foreach (UnityAction a in calls.ToArray()) a(); }
	}

	[Serializable]
	public class UnityEvent<T0>
	{
		List<UnityAction<T0>> calls;
		public void AddListener(UnityAction<T0> call) => (calls ??= new List<UnityAction<T0>>()).Add(call);
		public void RemoveListener(UnityAction<T0> call) => calls?.Remove(call);
		public void RemoveAllListeners() => calls?.Clear();
		public void Invoke(T0 arg0) { if (calls != null) foreach (UnityAction<T0> a in calls.ToArray()) a(arg0); }
	}
}
