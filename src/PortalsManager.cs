/*
 * Keeps a pair of portals parented under this object and ends both together. Two SetReady calls
 * arm it, and a SetTrigger after that counts as a wrong release. A wrong release finishes the
 * portals once and gives one tool back to the "Hole" button. Each non-tool bullet reported through
 * BulletProper's destroy event adds to fireCount, and the third also finishes the portals.
 * TriggerAchieve raises the static ToAndBack when one bullet is reported by two different portals.
 */
using UnityEngine;
public class PortalsManager : MonoBehaviour
{
    Portal portal1,portal2;
    int readyCount;
    bool ready;//两个传送门都ready
    bool trigger;
    int fireCount;
    bool wrongReleaseFlag;
    public static System.Action ToAndBack;
    public void SetReady(){
        readyCount++;
        // Only the second call sets ready, and later calls leave it true.
        if(readyCount==2){
            ready=true;
        }
    }
    public void SetTrigger(){
        trigger=true;
        if(ready){
            WrongRelease();
        }
    }
    void Awake(){
        BulletProper.instance.destroyEvent+=Addcount;
    }
    // Use this for initialization
    void Start ()
    {
        fireCount=0;
    }
    void Addcount(BulletDestroyMsg msg){
        if(msg.toolBullet)return;
        fireCount++;
        if(fireCount==3) Finish();
    }
	// Update is called once per frame
	void Update ()
    {

	}
    public void SetChild(Transform child){
        child.SetParent(transform);
        // With two children, portal1 keeps the first one, while portal2 is overwritten on every
        // call and ends on the last.
        if(portal1==null)portal1=child.GetComponent<Portal>();
        portal2=child.GetComponent<Portal>();
        child.GetComponent<Portal>().parent=this;
    }
    NormalBullet bullet;
    Portal port;
    bool Fire;
    public void TriggerAchieve(Portal p,NormalBullet b){
        if(Fire)return;
        // The first report from a bullet records it and its portal; a second report from a
        // different portal counts as passing through both, and ToAndBack fires once.
        if(!b.Equals(bullet)){
            bullet=b;
            port=p;
        }
        else{
            if(port==null)
                port=p;
            else{
                if(!port.Equals(p)){
                    if(ToAndBack!=null){
                        ToAndBack();
                        Fire=true;
                    }
                    
                }
                
            }
        }
    }
    void Finish(){
        portal1.Finish();
		portal2.Finish();
		Destroy(gameObject,0.25f);
    }
    void OnDestroy(){
        BulletProper.instance.destroyEvent-=Addcount;
        GameObject.Find("Hole").GetComponent<PortalButton>().ToReady();
    }
    public void WrongRelease()
    {
		// The flag keeps repeated wrong releases from finishing twice or refunding more than one
		// tool.
		if(!wrongReleaseFlag){
            wrongReleaseFlag=true;
			Finish();
			GameObject.Find("Hole").GetComponent<PortalButton> ().storage++;//退回工具

		}
    }
}
