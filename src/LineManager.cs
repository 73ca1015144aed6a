using UnityEngine;

public class LineManager : MonoBehaviour {
	public GameObject[] lines;
	int LineNumber;
	float TimeSpend;
	// Use this for initialization
	void Start () {
		TimeSpend = Random.Range (5f, 8f);
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		TimeSpend+=Time.deltaTime;
		// The timer restarts at 5 to 8 seconds, so a line starts every 2 to 5 seconds.
		if (TimeSpend>= 10f) {
			TimeSpend = Random.Range (5f, 8f);
			// The integer range excludes 29, so lines needs at least 29 entries; index 0 is never
			// picked.
			LineNumber=Random.Range(1,29);
			lines[LineNumber].SetActive(true);
		}
	}
}
