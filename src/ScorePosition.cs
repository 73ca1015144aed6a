/*
 * Collects a MoveCurve popup that enters this trigger: adds its nonzero score and coin to
 * ScoreManager, then destroys the popup.
 */
using UnityEngine;

public class ScorePosition : MonoBehaviour {
	int addscore;
	int addcoin;
	void OnTriggerEnter2D(Collider2D coll)
	{
		MoveCurve mov; 
		if ((mov = coll.GetComponent<MoveCurve> ())) {
			if(mov.scoreAndCoin[0]!=0)
				ScoreManager.instance.AddScore (mov.scoreAndCoin[0]);
			if(mov.scoreAndCoin[1]!=0)
				ScoreManager.instance.AddCoin (mov.scoreAndCoin[1]);
			Destroy (coll.gameObject);
		}
	}
}
