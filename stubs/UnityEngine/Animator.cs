// Stand-in for the Unity engine (host, not rebuilt): Animator that records its parameters (no state machine; the host sets currentState).
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) => name == state;
	}

	public class Animator : Behaviour
	{
		// Stand-in records, read by the host and tests.
		public List<string> triggers = new List<string>();
		public List<string> resetTriggers = new List<string>();
		public List<string> played = new List<string>();
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public Dictionary<string, int> ints = new Dictionary<string, int>();
		public Dictionary<string, float> floats = new Dictionary<string, float>();
		public string currentState = "";

		public void SetTrigger(string name) => triggers.Add(name);
		public void ResetTrigger(string name) { triggers.Remove(name); resetTriggers.Add(name); }
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
		public void SetInteger(string name, int value) => ints[name] = value;
		public void SetFloat(string name, float value) => floats[name] = value;
		public void Play(string stateName) => Play(stateName, -1);
		public void Play(string stateName, int layer, float normalizedTime = 0) { played.Add(stateName); currentState = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = currentState };
	}
}
