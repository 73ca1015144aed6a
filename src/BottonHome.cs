/*
 * Returns the menu to its home screen. Start caches the Animator components under the middle, top,
 * level and small-level panels. The home click then brings back the top and middle panels, plays
 * Disappear on both level panels, and asks DownButtons to animate in. The other public methods
 * show or hide the level panel, and the delayed one switches a given object off two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BottonHome : MonoBehaviour
{
	public GameObject midPanel;
	public GameObject upPanel;
	public GameObject level_UpPanel;
	public GameObject smallLevel;

	Animator[] smallLevelAnimator;
	Animator[] middisAnimator;
	Animator[] updisAnimator;
	Animator[] levelAnimator;

	public DownButtons downButtons;

	
	// Use this for initialization
	void Start ()
	{
		
		// Both panels are looked up by name here, which replaces anything assigned in the
		// Inspector.
		midPanel = GameObject.Find ("MidPanel");
		upPanel = GameObject.Find ("UpPanel");


		middisAnimator = midPanel.GetComponentsInChildren<Animator> ();
		updisAnimator = upPanel.GetComponentsInChildren<Animator> ();
		// level_UpPanel and smallLevel are not looked up, so they must be assigned in the
		// Inspector. GetComponentsInChildren skips inactive children, so animators on objects that
		// are disabled at Start are never triggered.
		levelAnimator= level_UpPanel.GetComponentsInChildren<Animator> ();
		smallLevelAnimator = smallLevel.GetComponentsInChildren<Animator> ();


		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void OnButtonHomeClick ()
	{
		for (int i = 0; i < updisAnimator.Length; i++) {
			Debug.Log (updisAnimator[i].name);
			updisAnimator [i].SetTrigger ("Normal");
		}
		for (int i = 0; i < levelAnimator.Length; i++) {
			Debug.Log (levelAnimator[i].name);
			levelAnimator [i].SetTrigger ("Disappear");
		}
		for (int i = 0; i < middisAnimator.Length; i++) {
			Debug.Log (middisAnimator[i].name);
			middisAnimator [i].SetTrigger ("Appear");
		}

		for (int i = 0; i < smallLevelAnimator.Length; i++) {
			smallLevelAnimator [i].SetTrigger ("Disappear");
		}

		downButtons.SetAppearAnim();
	}

	public void SetActive ()
	{

		level_UpPanel.SetActive (true);

		
	}

	public void SetDisActive ()
	{
		level_UpPanel.SetActive (false);
	}

	IEnumerator Delay (GameObject obj)
	{
		yield return new WaitForSeconds (2);
		obj.SetActive (false);
	}

	/// <summary>
	/// Each call starts its own coroutine. If this object is deactivated before the two seconds
	/// pass, obj is left active.
	/// </summary>
	public void SetDisActiveDelay (GameObject obj)
	{
		StartCoroutine (Delay (obj));
	}

}
