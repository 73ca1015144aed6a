/*
 * Counts flights of the bullet tagged "bul" on a text countdown from 4, then plays "Begin" and
 * destroys itself 0.3 s later. A "num" collider it touches loses two Life, except that a Life of
 * exactly 1 goes to 0.
 */
using UnityEngine;
using System.Collections;

public class TMB : MonoBehaviour
{
    GameObject bullet;
    float mFloat;
    int count;
    bool boo;
    bool flightCounted;
	public Animator TMBanim;
    void Start(){
        count=0;
        boo=false;
        flightCounted=false;
        GetComponentInChildren<TextMesh>().text="4";
    }
    void Update(){
        if(bullet==null)
            bullet=GameObject.FindWithTag("bul");
        // flightCounted holds until the bullet stops surviving, so each flight is counted once and
        // not once per frame.
        if(bullet.GetComponent<Bullet>().Survive&&!flightCounted){            
            count+=1;
            // After the first flight count is 1 and the text shows 3, and after the fourth it
            // shows 0 and count reaches 4.
            int flightsLeft=4-count;
            boo=true;
            flightCounted=true;
            GetComponentInChildren<TextMesh>().text=flightsLeft.ToString();
            
        }
        if(!bullet.GetComponent<Bullet>().Survive&&flightCounted){
            flightCounted=false; 
        }
        if(count==4){
			TMBanim.SetBool("Begin", true);
			StartCoroutine(_destroy());
        }
    }
    void OnTriggerEnter2D(Collider2D obj)
    {
        print("trigger");
        if(obj.gameObject.tag=="num"){
            if(obj.GetComponent<Record>().Life==1){
                obj.GetComponent<Record>().Life=0;
            }else{
                obj.GetComponent<Record>().Life-=2;
            }
        }
    }
    IEnumerator _destroy ()
	{
		yield return new WaitForSeconds (0.3f);
		Destroy (gameObject);
	}
}
