/*
 * Records which of four levels was chosen, with one public setter for each index from 0 to 3.
 * Start fills a table of four rotation angles in degrees.
 */
using UnityEngine;
public class ButtonLevelSel : MonoBehaviour
{


	float[] angles;

	public int levelNum;
	public float minRotateAngle;



	// Use this for initialization
	void Start ()
	{
		angles = new float[4];
		angles [0] = 0f;//sagittarius
		// Going up from index 0, the angles step down by 90 degrees: 1 maps to 270, 2 to 180 and 3
		// to 90.
		angles [1] = 270f;
		angles [2] = 180f;
		angles [3] = 90f;

	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void OnButtonLevelSel ()
	{
		Debug.Log ("OK");
	}

	public void SetLevelNum_0 ()
	{
		levelNum = 0;
	}

	public void SetLevelNum_1 ()
	{
		levelNum = 1;
	}

	public void SetLevelNum_2 ()
	{
		levelNum = 2;
	}

	public void SetLevelNum_3 ()
	{
		levelNum = 3;
	}

	void MinRotateAngle ()
	{
	}

}
