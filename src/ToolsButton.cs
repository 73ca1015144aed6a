/*
 * Runs tool selection across four slots. Clicking an unchosen tool copies its button into the
 * first empty TargetPool slot of ChooseTools, stores the tool's id in TargetPool.tools, and hides
 * the original. Clicking a chosen copy shows the matching ToolN's Tool child again, frees the
 * slot, clears its id and destroys the copy.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToolsButton : MonoBehaviour {
	public bool choosed;
	public int xulie;
	public int choosedxulie;
	private Vector3 targetPosition; 
	public GameObject Manager;
	public GameObject Parent;
	private GameObject Self;
	private bool full=true;
	// Use this for initialization
	void Start () {
		targetPosition=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void OnClick()
	{
		if(!choosed)
		{
			full=true;
				// Exactly four slots are checked, so TargetPool must hold at least four entries.
				for(int i=0;i<4;i++)
				{
					if(Manager.GetComponent<ChooseTools>().TargetPool[i].GetComponent<TargetPool>().ifnull)
						full=false;
				}
			if(!full)
			{		
			// A copy is made only when at least one slot is free, so the loop below always finds a
			// slot index under 4.
			GameObject cloned =Instantiate(gameObject); 
			int i=0;
			i=0;
			for (i=0; i<4; i++) {
				if(Manager.GetComponent<ChooseTools>().TargetPool[i].GetComponent<TargetPool>().ifnull)
				{
					cloned.transform.position=Manager.GetComponent<ChooseTools>().TargetPool[i].transform.position;
					Manager.GetComponent<ChooseTools>().TargetPool[i].GetComponent<TargetPool>().ifnull=false;
					cloned.GetComponent<ToolsButton>().choosedxulie=i;
					break;
				}
			}
			// The id is stored as xulie+1 so that 0 can mean an empty slot: tool 2 placed in slot
			// 0 sets tools[0] to 3.
			TargetPool.tools[i]=xulie+1;
			cloned.transform.parent=Parent.transform;
			cloned.transform.localScale=new Vector3(0.7f,0.7f,0.7f);
			cloned.GetComponent<ToolsButton>().choosed=true;
			cloned.GetComponent<ToolsButton>().xulie=xulie;
			print(TargetPool.tools[0].ToString()+TargetPool.tools[1].ToString()+TargetPool.tools[2].ToString()+TargetPool.tools[3].ToString());
			gameObject.SetActive(false); 
			}
		}
		else{
			// xulie values 0 through 8 map to Tool1 through Tool9, and any other value leaves Self
			// as it was.
			switch(xulie)
			{
				case 0:Self=GameObject.Find("Tool1");break;
				case 1:Self=GameObject.Find("Tool2");break;
				case 2:Self=GameObject.Find("Tool3");break;
				case 3:Self=GameObject.Find("Tool4");break;
				case 4:Self=GameObject.Find("Tool5");break;
				case 5:Self=GameObject.Find("Tool6");break;
				case 6:Self=GameObject.Find("Tool7");break;
				case 7:Self=GameObject.Find("Tool8");break;
				case 8:Self=GameObject.Find("Tool9");break;
			}
			Self.transform.Find("Tool").gameObject.SetActive(true);
			// choosedxulie is this copy's own slot, which is marked empty again and its id reset
			// to 0.
			Manager.GetComponent<ChooseTools>().TargetPool[GetComponent<ToolsButton>().choosedxulie].GetComponent<TargetPool>().ifnull=true;
			TargetPool.tools[GetComponent<ToolsButton>().choosedxulie]=0;
			print(TargetPool.tools[0].ToString()+TargetPool.tools[1].ToString()+TargetPool.tools[2].ToString()+TargetPool.tools[3].ToString());
			Destroy(gameObject);
		}
	}
}
