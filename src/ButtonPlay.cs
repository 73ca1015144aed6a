/*
 * Starts the play transition from the home screen. Start caches the animators under the middle and
 * top panels, and one second later calls DownButtons.SetAppear. The play click plays Disappear on
 * the middle panel, sets both Disappear and Fade on the top panel, and then hides the down
 * buttons. InstLevelSel activates the level selection and moves it under the canvas.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ButtonPlay : MonoBehaviour
{
	public GameObject midPanel;
	public GameObject upPanel;
	public GameObject levelSel;
	public GameObject canvas;
	Animator[] middisAnimator;
	Animator[] updisAnimator;
	public DownButtons downButtons;

	
	// Use this for initialization
	void Start ()
	{

		middisAnimator = midPanel.GetComponentsInChildren<Animator> ();
		updisAnimator = upPanel.GetComponentsInChildren<Animator> ();
		StartCoroutine (DelayActive ());

	}

	IEnumerator DelayActive(){
		yield return new WaitForSeconds (1);
		downButtons.SetAppear();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void OnButtonPlayClick ()
	{
		Debug.Log ("Nice!!!!");
		for (int i = 0; i < middisAnimator.Length; i++) {
			Debug.Log (middisAnimator[i].name);
			middisAnimator [i].SetTrigger ("Disappear");
		}
		for (int i = 0; i < updisAnimator.Length; i++) {
			updisAnimator [i].SetTrigger ("Disappear");
			// Both triggers are set in the same frame, and each stays set until a transition in
			// the animator uses it.
			updisAnimator [i].SetTrigger ("Fade");
		}
		downButtons.SetDisappear ();

	}

	public void InstLevelSel ()
	{
		levelSel.SetActive (true);
		// Assigning transform.parent keeps the object's world position and recomputes its local
		// values relative to the canvas.
		levelSel.transform.parent = canvas.transform;
	}

}
