/*
 * Every physics step, applies a distance-based force to the first object tagged bul: a
 * chili-tagged object pushes it away and a yin-tagged one pulls it in; a yin object also destroys
 * a bul that hits it.
 */
using UnityEngine;

public class chili : MonoBehaviour {
	GameObject bal;//飞出去的球
	Vector3 bposition;//飞出去的球坐标
	Vector3 Vec;//磁场至球的新向量
	float G;//施加在球上的力的大小
	Vector2 vec2;//新向量

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		if (GameObject.FindGameObjectWithTag ("bul") != null) {
				bal = GameObject.FindGameObjectWithTag ("bul");
				bposition = bal.transform.position;
				Vec = bposition - transform.position;
				vec2.x = Vec.x;
				vec2.y = Vec.y;
				// vec2 divided by its length is a unit vector, so the applied force equals G,
				// which is 60.75 divided by the squared distance; at distance 4.5 it is 3.
				G = 3f / vec2.magnitude * 4.5f / vec2.magnitude * 4.5f;
				if (transform.tag == "chili") {
						bal.GetComponent<Rigidbody2D> ().AddForce (vec2 * G / vec2.magnitude);
				} else if (transform.tag == "yin") {
						bal.GetComponent<Rigidbody2D> ().AddForce (- vec2 * G / vec2.magnitude);
				}
		}
	
	}
	void OnCollisionEnter2D(Collision2D coll)
	{

		if(transform.tag=="yin"&&coll.transform.tag=="bul")
		{
		Destroy(coll.gameObject);
		// The Double scene clears clickdone2; every other scene clears clickdone.
		if(Application.loadedLevelName=="Double")
		{
			position.clickdone2 = false;
		}
		else
			position.clickdone = false;
		}

	}
}
