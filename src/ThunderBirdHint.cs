/*
 * Hint that lasts until the first bullet is fired. On start it stores the hint image's colour,
 * makes the image transparent and click-through, and sets the gun state with true. When
 * BulletProper raises its fire event, the hint removes itself and brings the colour and raycast
 * back.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThunderBirdHint : ToolHint
{
    Color color;
    protected override void Start()
    {
        base.Start();
        BulletProper.instance.fireBulletEvent+=Fire;
        color=HintObj.GetComponentInChildren<Image>().color;
        HintObj.GetComponentInChildren<Image>().color=new Color(0,0,0,0);
        HintObj.GetComponentInChildren<Image>().raycastTarget=false;
        HintObj.transform.Find("text").GetComponent<Text>().raycastTarget=false;
		if(Language.UseEnglish)
		{
			hintMsg="Aim at the target, then shoot the bullet";
		}
		else
		{
        	hintMsg = "按住蓄能瞄准，松手发射子弹";
		}
        GunController.instance.ChangeState(true);
    }
	
    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
    }

    void Fire(){
        // Destroy takes effect only after this frame, so the lines below still run.
        Destroy(this);
        HintObj.GetComponentInChildren<Image>().color=color;
        HintObj.GetComponentInChildren<Image>().raycastTarget=true;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        BulletProper.instance.fireBulletEvent-=Fire;
    }
}
