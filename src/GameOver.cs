using UnityEngine;
using System.Collections;
/*
 * 判断GameOver并且触发相关函数
 */ 
public class GameOver : MonoBehaviour {
    public GameObject effect;
    public GameObject BoomEffect;
    GameObject Gameover;
    GameObject DeathObj;
    GameObject RebornObj;

    GameObject audio;
    public AudioClip audioclips;
    private bool hasTrigger = false;
	// Use this for initialization
	void Start () {
		audio = GameObject.Find("AudioEffects");
        Gameover = GameObject.Find("Canvas").transform.Find("GameOver").gameObject;
        RebornObj = GameObject.Find("Canvas").transform.Find("ReBorn").gameObject;
        // The death screen starts as the revive screen; ChangeDeathObj switches it to the game
        // over screen.
        ChangeDeathObjToReborn();
        RebornObj.GetComponentInChildren<AdsReborn>().rebornEvent += new AdsReborn.Reborn(Reborn);
    }

    void Reborn()
    {
        hasTrigger = false;
    }

    void OnDestroy()
    {
        // The revive panel is hidden when the scene is left, so the search includes inactive objects.
        if(RebornObj!=null)
            RebornObj.GetComponentInChildren<AdsReborn>(true).rebornEvent -= new AdsReborn.Reborn(Reborn);

    }
	void OnTriggerStay2D (Collider2D other)
    {
        Bullet b = other.GetComponent<Bullet>();

        // Ignores non-bullets, obstacles, bullets still moving up, and everything once triggered.
        // Only the reborn event, or the removal of a tool bullet, clears hasTrigger.
        if ((!b) || b is Obstacle || b.bulletVelocity.y > 0 || hasTrigger == true)
            return;

        {
            hasTrigger = true;
            StartCoroutine(Destroy(b));
			// Tool bullets are still removed after a second but do not end the game.
			if(b.bulletDesroyMsg.toolBullet)
				return;
			b.bulletDesroyMsg.passOrDie = true;
			GameObject clone =GameObject.Instantiate (effect);
			GameObject boom = Instantiate(BoomEffect);//炸弹紫色爆炸效果
            boom.transform.position = BulletProper.instance.currentBullet.transform.position;
			
			Camera.main.GetComponent<ShakeCamera> ().isshakeCamera = true;
			BulletProper.instance.isDead = true;
            StartCoroutine(gameoverShow());
            audio.GetComponent<AudioSource>().PlayOneShot(audioclips);
        }


	}
	public void buttonReturn()
	{
		// Reloads the current scene from the start.
		Application.LoadLevel(Application.loadedLevel);
	}

	private IEnumerator gameoverShow()
	{
		// The death screen waits one second, the same delay as the bullet's destroy message.
		yield return new WaitForSeconds (1.0f);
		DeathObj.SetActive (true);
	}

	private IEnumerator SpriteShow()
	{
		GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (0.45f);
		GetComponent<SpriteRenderer> ().enabled = true;
	}
	/// <summary>
	/// Destroy the specified bul.
	/// </summary>
	/// <param name="bul">Bul.</param>

	private IEnumerator Destroy(Bullet bul)
	{ 
		yield return new WaitForSeconds(1.0f);
		bul.SendDestroyMsg ();
		// A tool bullet does not end the game, so the line listens again once it is gone.
		if (bul.bulletDesroyMsg.toolBullet)
			hasTrigger = false;
	}

    public void ChangeDeathObj()
    {
        DeathObj = Gameover;
    }

    public void ChangeDeathObjToReborn()
    {
        DeathObj = RebornObj;
    }
}
