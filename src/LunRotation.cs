using UnityEngine;

public class LunRotation : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Turns clockwise at 10 degrees per second.
		transform.Rotate(-Vector3.forward * Time.deltaTime * 10);
	}
	void OnTriggerEnter2D(Collider2D coll)
	{
	}
}
