/*
 * Each frame turns every level toward the main camera and eases its scale toward a size that
 * shrinks with distance.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlanetDir : MonoBehaviour
{
    [SerializeField]
    public RectTransform LevelP;
    public RectTransform[] levels;
    public LevelSelRotation levelsr;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].transform.LookAt(Camera.main.transform);
            // Scale is (3500 - distance) / 405, so a level 2690 units away targets 2, and beyond
            // 3500 it turns negative.
            float scale = (-Vector3.Distance(levels[i].position, Camera.main.transform.position) + 3500) / 405;
            levels[i].localScale = Vector3.Lerp(levels[i].localScale, new Vector3(scale, scale, scale), 0.1f);
        }
    }
}
