/*
 * Opens a small level view from the rotating level selector, but acts only when LevelSelRotation
 * on the same object reports a clickCount of 2. It then plays Disappear on the level icons and the
 * frame, activates smallLevel, and switches on the sign object that matches selectedLevelIndex.
 * SetDisActiveDelay checks the same condition and deactivates a given object 0.8 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ButtonLevel : MonoBehaviour
{

	public GameObject levelsP;
	public GameObject frame;
	public GameObject smallLevel;
	public GameObject sagittarius;
	public GameObject aquarius;
	public GameObject cancer;
	public GameObject leo;

	Animator[] levelsAnimator;
	Animator frameAnimator;

	LevelSelRotation levelSelRotatetion;



	// Use this for initialization
	void Start ()
	{
		levelsAnimator = levelsP.GetComponentsInChildren<Animator> ();
		frameAnimator = frame.GetComponent<Animator> ();
		// LevelSelRotation must be on this same GameObject, or both click handlers throw.
		levelSelRotatetion = gameObject.GetComponent<LevelSelRotation> ();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void OnClickButtonSel ()
	{
		if (levelSelRotatetion.clickCount == 2) {
			for (int i = 0; i < levelsAnimator.Length; i++) {
				levelsAnimator [i].SetTrigger ("Disappear");
			}
			frameAnimator.SetTrigger ("Disappear");
			smallLevel.SetActive (true);
			// Only indices 0 to 3 have a sign object. For example, index 2 turns on cancer, while
			// 4 to 11 and any other value activate only smallLevel.
			switch (levelSelRotatetion.selectedLevelIndex) {
			case 0://sagittarius
				sagittarius.SetActive (true);
				break;
			case 1://aquarius
				aquarius.SetActive (true);
				break;
			case 2://cancer
				cancer.SetActive (true);
				break;
			case 3://leo
				leo.SetActive (true);
				break;
			case 4:
				break;
			case 5:
				break;
			case 6:
				break;
			case 7:
				break;
			case 8:
				break;
			case 9:
				break;
			case 10:
				break;
			case 11:
				break;
			default:
				break;
			}
			if (levelSelRotatetion.selectedLevelIndex == 0) {
				sagittarius.SetActive (true);
			}
		}

	}

	IEnumerator Delay (GameObject obj)
	{
		yield return new WaitForSeconds (0.8f);
		obj.SetActive (false);
	}

	public void SetDisActiveDelay (GameObject obj)
	{
		// This is the same count check as in OnClickButtonSel, so the object is hidden only in the
		// state in which the small level view opens.
		if (levelSelRotatetion.clickCount == 2) {
			StartCoroutine (Delay (obj));
		}

	}



}
