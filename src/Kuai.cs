using UnityEngine;

public class Kuai : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D coll)
	{
		Debug.Log ("Collider!!!!!!!!!!!!!!!!!!"); 
		// Only objects moving at speed 1 or less are destroyed on entering.
		if(coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude<=1){
		Destroy (coll.gameObject);
		}
	}
}
