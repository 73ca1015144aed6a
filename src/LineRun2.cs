using UnityEngine;

public class LineRun2 : MonoBehaviour {
	float length;
	float speed;
	public Vector3 c1;
	public Vector3 c2;
	// Use this for initialization
	void Start () {
		length = Random.Range (4f, 8f);
		speed = 30;
		c1.y=5.2f;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// Slides down at 30 units per second from 5.2; c2 sits the random length above c1.
		c1.y-=speed*Time.deltaTime;
		c2.y = c1.y + length;
		
		GetComponent<LineRenderer>().SetPosition (0, c1);
		GetComponent<LineRenderer>().SetPosition (1, c2);
		// Once the top end passes -5 the line hides, and Start resets it for its next run.
		if (c2.y <=-5) {
			gameObject.SetActive(false);
			Start();
		}
	}
	
}
