/*
 * Each frame turns every level toward the main camera and eases its scale toward (3500 - distance)
 * / 405. The level that LevelSelRotation reports as selected is enlarged 2.2 times.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDir : MonoBehaviour
{
    [SerializeField]
    public RectTransform LevelP;
    public RectTransform[] levels;
    public LevelSelRotation levelsr;
    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].transform.LookAt(Camera.main.transform);
            float dis = (-Vector3.Distance(levels[i].position, Camera.main.transform.position) + 3500) / 405;
            if (levelsr!=null&&i == levelsr.selectedLevelIndex)
            {
                levels[levelsr.selectedLevelIndex].localScale = Vector3.Lerp(levels[levelsr.selectedLevelIndex].localScale, new Vector3(dis * 2.2f, dis * 2.2f, dis * 2.2f), 0.1f);
            }
            else
            {
                Debug.Log("dis"+dis);
                // A distance factor below 0.6, reached beyond about 3257 units, eases the level
                // toward zero scale so it disappears.
                levels[i].localScale = Vector3.Lerp(levels[i].localScale, dis<0.6f?new Vector3(0, 0, 0): new Vector3(dis, dis, dis), 0.1f);
            }
        }
    }
}
