using UnityEngine;

public class LineRun : MonoBehaviour {
	float length;
	float speed;
	public Vector3 v1;
	public Vector3 v2;
	// Use this for initialization
	void Start () {
		length = Random.Range (4f, 8f);
		speed = 30;
		v1.x=2.66f;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// Slides left at 30 units per second; v2 trails v1 by the random length.
		v1.x-=speed*Time.deltaTime;
		v2.x = v1.x + length;
	
		GetComponent<LineRenderer>().SetPosition (0, v1);
		GetComponent<LineRenderer>().SetPosition (1, v2);
		// Once the right end passes -3 the line hides, and Start resets it for its next run.
		if (v2.x <= -3f) {
			gameObject.SetActive(false);
			Start();
		}
	}

}
