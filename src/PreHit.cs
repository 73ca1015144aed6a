/*
 * On start, sets Life on the Record component from number.FirstSingleLevel: levels 1–4 give 1,
 * 5–11 give 2, 12–13 give 3, 14 gives 4 and 15 gives 5; any other level leaves Life as it was.
 */
using UnityEngine;

public class PreHit : MonoBehaviour {

	void Start()
	{
		switch (number.FirstSingleLevel) {
		case 1:case 2:case 3:case 4:
			transform.GetComponent<Record>().Life=1;
			break;
		case 5: case 6: case 7: case 8:case 9: case 10: case 11:
			transform.GetComponent<Record>().Life=2;
			break;
		case 12: case 13:
			transform.GetComponent<Record>().Life=3;
			break;
		case 14:
			transform.GetComponent<Record>().Life=4;
			break;
		case 15:
			transform.GetComponent<Record>().Life=5;
			break;
		}
	}
	void Update()
	{
	}
}
