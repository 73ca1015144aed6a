/*
 * Retags the object every frame from its Rigidbody2D motion, bul2 while it moves or spins and 0
 * otherwise; a scene change resets the shared static destroyRecord.
 */
using UnityEngine;

public class Tag : MonoBehaviour {
	public static int destroyRecord = 0; 

	// Use this for initialization
	void Start () {
		LevelManager.instance.OnSceneChange += OnSceneChange;
	}

	void OnSceneChange()
	{
		destroyRecord = 0;
	}
	// Update is called once per frame
	void Update () {
		// Angular velocity is signed, so both directions are tested; for example, -0.5 counts as
		// spinning.
		if (gameObject.GetComponent<Rigidbody2D> ().velocity.magnitude >= 0.1f
		    || gameObject.GetComponent<Rigidbody2D> ().angularVelocity >= 0.1f
		    || gameObject.GetComponent<Rigidbody2D> ().angularVelocity <= -0.1f) {
			gameObject.tag = "bul2";
		}
		else {
			gameObject.tag = "0";
		} 
		
	}
}
