/*
 * Each frame, when tagged xiao, it sets the start speed of two child particle systems to 1.5 times
 * the x scale (scale 2 gives 3), and schedules destroying the object after 1.1 seconds.
 */
using UnityEngine;
using System.Collections;

public class ParticleDestroy : MonoBehaviour {
	void Update()
	{
		if (gameObject.tag == "xiao") {
			transform.Find ("xiaoshi1").GetComponent<ParticleSystem> ().startSpeed = 1.5f * transform.localScale.x;
			transform.Find ("xiaoshi2").GetComponent<ParticleSystem> ().startSpeed = 1.5f * transform.localScale.x;
				
		}

		StartCoroutine (WaitDestroy ());

	}
	IEnumerator WaitDestroy()
	{
		yield return new WaitForSeconds (1.1f);
		Destroy (gameObject);
	} 

}
