/*
 * Gives a bubble its hit points and reacts to bullet hits. Start registers the bubble in
 * BubblesList and sets its life. Each collision with a damaging bullet lowers the life, logs hit
 * data on the bullet, and plays the hit sound, shake and particles. Once life reaches zero or
 * below, the bubble spawns its burst effect, and at the end of that frame it spawns a scoring
 * MoveCurve popup and destroys itself. Then it checks whether the level is won or passed.
 */
using UnityEngine;
using System.Collections;

/*
 * 泡泡生命值脚本，里面有碰撞检测，以及泡泡爆破特效
 */
public class Record : MonoBehaviour {
	public GameObject  particle_yuan;
	public GameObject  particle_xiaoshi;
	public GameObject baozha;
	/// <summary>
	/// The radius g数值为球的直径的倒数，Scale用于生命值优点大的显示动画
	/// </summary>
	private float radiusG;

	private int life;
	/// <summary>
	/// The setter also writes the value into the child named TEXT, so that child with a TextMesh
	/// must exist.
	/// </summary>
	public int Life
	{
		get{ return life;}
		set
		{
			life = value;
			transform.Find("TEXT").GetComponent<TextMesh>().text = value.ToString();
		}
	}
	public int maxLife;
	public AudioClip[] audioclips; 
	private GameObject audio;
	private bool if1=true;
	void Start () {
		BubblesList.instance.Insert(gameObject);
		audio = GameObject.Find("AudioEffects");
		//普通泡泡的构造，Survival泡泡不等于0，除starline的其余泡泡都有生命值。
		if(GetComponent<SingleWin>()==null || !GetComponent<SingleWin>().enabled){
			if(tag!="Star"){
				// Ordinary bubbles take both values from BubbleBuiltNumber. Star bubbles and
				// bubbles with an enabled SingleWin keep the maxLife set in the inspector.
				maxLife = Life = BubblesList.instance.BubbleBuiltNumber;
			}
			else
				Life = maxLife;
		}
		else
			Life = maxLife;
	}
	

	private void OnCollisionEnter2D(Collision2D coll)
	{
        Bullet bullet;
        // Bullets with zero damage pass without hurting the bubble or logging anything.
        if ((bullet = coll.gameObject.GetComponent<Bullet>()) && bullet.damage != 0)
		{
            audio.GetComponent<AudioSource>().PlayOneShot(SoundMananger.instance.HitBubble, 2.0f);
			// The life before the hit is logged, so the bullet gets one entry per bubble it
			// strikes.
			bullet.hitBubbleLifeList.Add(Life);
            // Life can go negative: a life of 2 hit for 5 leaves -3.
            Life -= bullet.damage;
            bullet.bulletDesroyMsg.hitBubbleCount++;
			Survival.SurvivalBulletAttribute attr = bullet.GetComponent<Survival.SurvivalBulletAttribute>();
			if(attr!=null){
				Survival.SurvivalBubbleAttribute bubbleAttr = this.GetComponent<Survival.SurvivalBubbleAttribute>();
				// The bubble's SurvivalBubbleAttribute is used without a check, so any bubble hit
				// by a survival bullet must carry one.
				attr.hitBubbleColorIndexList.Add(bubbleAttr.colorIndex);
				if(bubbleAttr.tagged)
				{	
					attr.tagged = true;
				}
			}
            // For a scale of 0.3 this gives 1/3, about 0.33, so smaller bubbles shake more.
            radiusG = (1 / (transform.localScale.x * 10));
		if(Life<=0)
			{
                // DestroySelf only schedules removal, so the shake and particles below still run
                // on this frame.
                this.DestroySelf(bullet); //如果生命值小于0，则泡泡爆炸
                
			}
            iTween.ShakeScale(transform.Find("Picture").gameObject, new Vector3(radiusG, radiusG, 0), 0.5f); //泡泡受到攻击时晃动
			ContactPoint2D contact = coll.contacts[0];
			// The position is written onto the referenced particle object itself before copying,
			// so the copy appears at the contact point.
			particle_yuan.transform.position = contact.point;
			Instantiate(particle_yuan);//泡泡球中心有圈白圈，用于反映被攻击
            // In survival mode, each hit with a nonzero per-hit score also spawns a popup that
            // carries that score and no coins.
            if (SurvivalModeManager.survivalMode && Survival.SurvivalLevel.GetInstance().GetScore() != 0)
            {
                
                GameObject clone = Instantiate(baozha);
                clone.transform.position = coll.transform.position;
                clone.GetComponent<MoveCurve>().SetAddValue(Survival.SurvivalLevel.GetInstance().GetScore(), 0);
            }
        }
	}

    protected virtual void DestroySelf(Bullet bul)
	{
        // Removal waits for the end of the frame, and Record is disabled below in the meantime.
        StartCoroutine(WaitOneFrameDestroy(bul));
		particle_xiaoshi.transform.position = transform.position;
		// The burst scales with the bubble: a scale of 0.3 gives 1.
		particle_xiaoshi.transform.localScale = this.transform.localScale*10/3;
		Instantiate(particle_xiaoshi);
        
		if (GetComponent<StarsDestroyed>() != null)
			GetComponent<StarsDestroyed>().DestroyEvent();
		GetComponent<Record>().enabled = false;
    }
    

    private IEnumerator WaitOneFrameDestroy(Bullet bul)
    {
        yield return new WaitForEndOfFrame();
        baozha.transform.position = transform.position;
        GameObject bao = Instantiate(baozha);
            if (bul is Obstacle)
            {
                Obstacle.destroyRecord++;
                // Obstacle kills are counted in a shared static counter and use divisor 6 instead
                // of 3. maxLife is capped at 9, so a life of 12 scores as 9.
                bao.GetComponent<MoveCurve>().AddScoreDestroy(new DestroyBubbleMsg(Obstacle.destroyRecord, maxLife<9?maxLife:9, 6, true));
            }
            else
            {
                bul.DestroyBubblesNumber++;
                bao.GetComponent<MoveCurve>().AddScoreDestroy(new DestroyBubbleMsg(bul.DestroyBubblesNumber, maxLife<9?maxLife:9, 3));
                Combo.HitCombo.InitializeCombo(transform.position, bul.DestroyBubblesNumber);
            }
        // DestroyImmediate runs OnDestroy right away and removes the bubble from BubblesList, so
        // the target count below already excludes it.
        DestroyImmediate(gameObject, true);
        // An obstacle kill while BulletProper is inactive ends the level as a win.
        if (bul is Obstacle && BulletProper.instance.isActive == false)
            WinnerManager.instance.Win();
        // Outside survival mode, clearing the last target marks the current bullet's message as
        // passed.
        if (BubblesList.instance.GetTargetNumber() == 0 && !SurvivalModeManager.survivalMode)
            BulletProper.instance.currentBullet.bulletDesroyMsg.passOrDie = true;
    }
    private void OnDestroy()
    {
        BubblesList.instance.Remove(gameObject);
    }

}
