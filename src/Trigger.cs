/*
 * Tracks NormalBullet bullets in this trigger area: entering or staying sets their
 * bulletDesroyMsg.normalCanbuild to false, and leaving sets it back to true.
 */
using UnityEngine;

public class Trigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerStay2D(Collider2D coll)
	{
		Bullet bullet = coll.GetComponent<Bullet> ();
		// The is test is false when GetComponent finds no Bullet, so colliders without one are
		// ignored.
		if (bullet is NormalBullet) {
			bullet.bulletDesroyMsg.normalCanbuild=false;
		}
	}
	void OnTriggerEnter2D(Collider2D coll)
	{
		Bullet bullet = coll.GetComponent<Bullet> ();
		if (bullet is NormalBullet) {
						print ("进入");
						bullet.bulletDesroyMsg.normalCanbuild = false;
				}
	}
	void OnTriggerExit2D(Collider2D coll)
	{
		Bullet bullet = coll.GetComponent<Bullet> ();
		if (bullet is NormalBullet) {
			print("出去");
			bullet.bulletDesroyMsg.normalCanbuild=true;
		}
	}
}
