/*
 * Shows a win panel once no target bubbles remain and the bullet is not dead, checking after each
 * bullet is destroyed or when Win is called. Start also switches survival mode off and, if no
 * panel is assigned, chooses one.
 */
using UnityEngine;

public class WinnerManager : MonoBehaviour
{
    [SerializeField]
    GameObject WinnerObj;

    public static WinnerManager instance;

    bool levelUnlock = false;

    void OnEnable()
    {
        BulletProper.instance.destroyEvent += WinnerEvent;
    }

    void OnDisable()
    {
        BulletProper.instance.destroyEvent -= WinnerEvent;
    }

    void Start()
    {
        instance = this;
        SurvivalModeManager.survivalMode = false;

        print(LevelUnlock.instance != null);
        print(GameDataManager.instance != null);

        if (WinnerObj == null)
        {
            // If a LevelUnlock exists and the saved flag at its bigLevelIndex - 1 is still false
            // (index 1 when bigLevelIndex is 2), its Panel becomes the win panel and winning also
            // runs its Active; otherwise Canvas/Winner is used.
            if (LevelUnlock.instance != null && !GameDataManager.instance.gameData.LevelUnlock[LevelUnlock.instance.bigLevelIndex - 1])
            {
                levelUnlock = true;
                WinnerObj = LevelUnlock.instance.transform.Find("Panel").gameObject;
                return;
            }

            WinnerObj = GameObject.Find("Canvas").transform.Find("Winner").gameObject;
        }
    }

    void WinnerEvent(BulletDestroyMsg msg)
    {
        if (BubblesList.instance.GetTargetNumber() == 0 && !BulletProper.instance.isDead)
        {
            Active();
        }
    }

    public void Win()
    {
        if (BubblesList.instance.GetTargetNumber() == 0 && !BulletProper.instance.isDead)
        {
            Active();
        }
    }

    void Active()
    {
        WinnerObj.SetActive(true);
        if (levelUnlock)
            LevelUnlock.instance.Active();
    }

    void Update()
    {
    }


}
