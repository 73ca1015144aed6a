/*
 * Shows a tool entry as unlocked. Awake caches the Name, Icon, MSG and Lock children and the
 * Button. unlock makes the button interactable, raises the text and icon alpha to 1 while keeping
 * their RGB, and hides the lock image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToolUnlock : MonoBehaviour {
	Text name;
	Image icon;
	Text msg;
	Image lockPic;
	Button button;

	void Awake()
	{
		name=transform.Find("Name").GetComponent<Text>();
		icon=transform.Find("Icon").GetComponent<Image>();
		msg=transform.Find("MSG").GetComponent<Text>();
		lockPic=transform.Find("Lock").GetComponent<Image>();
		button=transform.GetComponent<Button>();
	}

	void Update()
	{
	}

	public void unlock()
	{
		button.interactable=true;
		name.color=new Color(name.color.r,name.color.g,name.color.b,1);
		msg.color=new Color(msg.color.r,msg.color.g,msg.color.b,1);
        icon.color = new Color(icon.color.r, icon.color.g, icon.color.b, 1);
        lockPic.transform.GetComponent<Image>().enabled=false;
	}
}
