/*
 * Leaves the small level view and returns to the big level selection. The click plays Disappear on
 * every animator under smallLevel, and half a second later SetActive shows the level panel.
 * SetDisActiveDelay waits two seconds and then deactivates smallLevel and the four sign objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Button2BigLevelSel : MonoBehaviour
{
	public GameObject level_UpPanel;
	public GameObject smallLevel;
	Animator[] smallLevelAnimator;
	Animator[] levelAnimator;

	public DownButtons downButtons;

	public GameObject sagittarius;
	public GameObject aquarius;
	public GameObject cancer;
	public GameObject leo;
	
	// Use this for initialization
	void Start ()
	{
		levelAnimator = level_UpPanel.GetComponentsInChildren<Animator> ();
		smallLevelAnimator = smallLevel.GetComponentsInChildren<Animator> ();
		
	}

	public void OnButtonHomeClick ()
	{
		// The array is fetched again on each click because children of smallLevel may be activated
		// after Start, and inactive ones are left out of the array.
		smallLevelAnimator = smallLevel.GetComponentsInChildren<Animator> ();
		for (int i = 0; i < smallLevelAnimator.Length; i++) {
			smallLevelAnimator [i].SetTrigger ("Disappear");
		}
		// Invoke finds the method by its name string, so renaming SetActive makes this call do
		// nothing.
		Invoke ("SetActive", 0.5f);
	}

	public void SetActive ()
	{
		level_UpPanel.SetActive (true);
	}

	public void SetDisActive ()
	{
		level_UpPanel.SetActive (false);
		
	}

	IEnumerator Delay ()
	{
		yield return new WaitForSeconds (2);
		smallLevel.SetActive (false);
		sagittarius.SetActive (false);
		aquarius.SetActive (false);
		cancer.SetActive (false);
		leo.SetActive (false);
	}

	public void SetDisActiveDelay ()
	{
		StartCoroutine (Delay ());

	}

}
