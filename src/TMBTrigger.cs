/*
 * Short-lived trigger that destroys itself after 0.1 s. A "num" or "4" collider touched before
 * then calls ToolsManager's huifu with 5 and sets the parent's "Scale" animation. It also destroys
 * its transform parent 0.3 s later.
 */
using UnityEngine;
using System.Collections;

public class TMBTrigger : MonoBehaviour
{
    public GameObject parent;    
	// Use this for initialization
	void Start ()
    {
        StartCoroutine(Des ());

    }
	
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "num" || coll.gameObject.tag == "4")
        {
            GameObject.Find("ToolsManager").GetComponent<ToolsManager>().huifu(5);            
            parent.GetComponent<Animator>().SetBool("Scale", true);
            Destroy(transform.parent.gameObject, 0.3f);
        }
    }
    IEnumerator Des(){
        yield return new WaitForSeconds(0.1f);
        Destroy(gameObject);
    }
}
