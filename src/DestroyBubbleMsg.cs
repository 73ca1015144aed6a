/*
 * Carries the inputs for scoring one destroyed bubble to MoveCurve.AddScoreDestroy: a running
 * destroy count, the bubble's capped max life, the divisor in the score formula, and whether an
 * obstacle caused it.
 */
using UnityEngine;
public class DestroyBubbleMsg {
	public int destroyBubbleNumber;
	public int destroyBubbleMaxLife;
	public int mutiple;
	public bool obstacle;
	/// <summary>
	/// This form leaves obstacle at its default of false, so the message is scored on the bullet
	/// path.
	/// </summary>
	public DestroyBubbleMsg(int destroyBubbleNumber,int destroyBubbleMaxLife,int mutiple)
	{
		this.destroyBubbleNumber = destroyBubbleNumber;
		this.destroyBubbleMaxLife = destroyBubbleMaxLife;
		this.mutiple = mutiple;
	}
	public DestroyBubbleMsg(int destroyBubbleNumber,int destroyBubbleMaxLife,int mutiple,bool obstacle)
	{
		this.destroyBubbleNumber = destroyBubbleNumber;
		this.destroyBubbleMaxLife = destroyBubbleMaxLife;
		this.mutiple = mutiple;
		this.obstacle = obstacle;
	}
}
