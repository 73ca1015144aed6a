using UnityEngine;

public class LineManager2 : MonoBehaviour {
	public GameObject[] lines;
	int LineNumber;
	float TimeSpend;
	// Use this for initialization
	void Start () {
		TimeSpend = Random.Range (6f, 9f);
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		TimeSpend+=Time.deltaTime;
		// The timer restarts at 6 to 9 seconds, so a line starts every 1 to 4 seconds.
		if (TimeSpend >= 10f) {
			TimeSpend = Random.Range (6f, 9f);
			// The integer range excludes 29, so lines needs at least 29 entries; index 0 is never
			// picked.
			LineNumber=Random.Range(1,29);
			lines[LineNumber].SetActive(true);
		}
	}
}
