/*
 * Registers itself with BubblesList as a target bubble on Start and removes itself when destroyed.
 */
using UnityEngine;

public class SingleWin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		BubblesList.instance.AddTargetBubbles(this);
	}
	
	void OnDestroy () {
		BubblesList.instance.RemoveTargetBubbles (this);
	}
}
