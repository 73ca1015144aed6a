// Stand-in for the Unity engine (host, not rebuilt): Animator without a state machine: it records the triggers and
// bools it is given, and the current state is what the host sets in currentState.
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
		public string currentState = "";
		public List<string> triggers = new List<string>();
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetTrigger(string name) { triggers.Add(name); }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = currentState };
	}
}
