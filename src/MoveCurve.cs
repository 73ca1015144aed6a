/*
 * Flies a score popup from `from` along a spherical path, then destroys it once it sits on `to`.
 * The popup carries a score and coin pair that ScorePosition reads when the popup reaches its
 * trigger.
 */
using UnityEngine;

public class MoveCurve : MonoBehaviour {
	public Transform from;
	public Transform to;
	Vector3 center=new Vector3();
	private float progress;
	bool started;
	public int hurt;
	public int[] scoreAndCoin = new int[2];
	// Use this for initialization
	void Start () {
		started=true;
			
		
	}

	// Update is called once per frame
	void Update () {
		if (started)
		{
			// At 5 per second, progress reaches 1 after 0.2 seconds, and Vector3.Slerp clamps t to
			// 1 after that.
			progress += 5*Time.deltaTime;
			// The curve's end point lies 15% of the way up from `from` toward `to`, and halfway
			// between them on x.
			center.y = (to.position.y-from.position.y)*0.15f+from.position.y;
	        center.x = (to.position.x+from.position.x) * 0.5f ;
			center.z = to.position.z;
	        transform.position = Vector3.Slerp(from.position, center, progress);
			if(transform.position==to.position)
			{
				Destroy(gameObject);
			}
		}	
	}
	public void SetAddValue(int score,int coin)
	{
		scoreAndCoin[0] = score;
		scoreAndCoin[1] = coin;
	}
	public void AddScoreDestroy(DestroyBubbleMsg msg)
	{
		int maxLife = msg.destroyBubbleMaxLife;
		// With maxLife 3 and mutiple 3, this gives 10*4*3/3 = 40. A second bullet kill then scores
		// (2*2-1)*40 = 120.
		int unitScore = 10*(1+maxLife)*maxLife/msg.mutiple;
		int destroyNumber = msg.destroyBubbleNumber;
		int destroyScore = 0;
		if(!msg.obstacle)
			destroyScore=(2*destroyNumber - 1)*unitScore;
		else
		{
			int Multinumber = Mathf.Min(2,destroyNumber)-1;
			float accelerate = Obstacle.addScoreMethod[Multinumber];
			// The (int) cast applies to accelerate alone, so any fractional factor is truncated
			// before it is multiplied.
			destroyScore = (int)accelerate*unitScore;
		}
		
		// In survival mode the displayed score is scaled by the level rate, while the coin value
		// stays the unscaled destroyScore.
		SetAddValue((int)(destroyScore*(SurvivalModeManager.survivalMode?Survival.SurvivalLevel.GetInstance().GetRate():1f)),destroyScore);
	}
}
