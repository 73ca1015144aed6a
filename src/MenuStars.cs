/*
 * Shows the stars earned on one level-select button, or disables the button and hides its Stars
 * child when the level is not yet reachable.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuStars : MonoBehaviour {
    [SerializeField]
    private int levelIndex;
    Sprite Stars;
    Image[] childStars;
    GameData data;

    void Start()
    {
        data=GameDataManager.instance.gameData;
        // A level is open up to one past MaxLevel. With MaxLevel 3, level 4 is playable and level
        // 5 is disabled.
        if(levelIndex>data.MaxLevel+1)
        {
            GetComponent<Button>().interactable=false;
            transform.Find("Stars").gameObject.SetActive(false);
            return;
        }
        childStars = GetComponentsInChildren<Image>();
        Stars = GetComponentInParent<StarsSprite>().Stars;
        int MaxStar=data.levelStar[levelIndex-1];
        // Starts at 1 because index 0 holds any Image on this object itself. Two stars recolor
        // childStars[1] and [2].
        for(int i=1;i<=MaxStar;i++)
        {
            childStars[i].sprite = Stars;
        }
    }

}
