/*
 * Moves a highlight frame onto the tapped level card and sets its rects to the card's size plus 80
 * on each axis. Tapping the card the frame already covers starts the level named by BigCard plus
 * the index, so BigCard 10 and index 2 give "12".
 */
using UnityEngine;

public class SmallLevelFrameCtrl : MonoBehaviour
{
    public RectTransform[] levels;
    RectTransform[] rect;

    public int BigCard;

    // Use this for initialization
    void Start()
    {
        rect = new RectTransform[4];
        // GetComponentsInChildren includes this object's own RectTransform, so the frame itself is
        // resized along with its children.
        rect = this.gameObject.GetComponentsInChildren<RectTransform>();
    }

    public void OnButtonLevelClick(int index)
    {
        if (this.gameObject.GetComponent<RectTransform>().localPosition == levels[index].localPosition)
        {
            EnterLevel(index);
        }

        for (int i = 0; i < rect.Length; i++)
        {
            this.gameObject.GetComponent<RectTransform>().localPosition = levels[index].localPosition;
            rect[i].sizeDelta = new Vector2(levels[index].sizeDelta.x + 80f, levels[index].sizeDelta.y + 80f);
        }
    }

    public void EnterLevel(int index)
    {
        Debug.Log("进入第" + index + "关");
        LevelManager.instance.MenuToGame((BigCard + index).ToString());
    }

    // Update is called once per frame
    void Update()
    {
    }
}
