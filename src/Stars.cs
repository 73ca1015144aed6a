/*
 * Counts shots fired: the static instance exposes Step, which starts at zero on Awake and rises by
 * one on each BulletProper fire event.
 */
using UnityEngine;

public class Stars : MonoBehaviour {
	public static Stars instance;
	public int doubleStars;
	public int tribleStars;		
	int step;


	public int Step {
		get {
			return step;
		}
	}

	void Awake()
	{
		instance = this;
		step = 0;
		BulletProper.instance.fireBulletEvent += AddStep;
	}

	void AddStep()
	{
		step++;
	}
	void OnDestroy()
	{
		BulletProper.instance.fireBulletEvent -= AddStep;
	}
}
