/*
 * Holds per-level values set in the Inspector or shared through static fields; FunAddScore is its
 * only behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class number : MonoBehaviour
{
    public GameObject bold;

    public int hit;
    public static int FirstSingleLevel;
    public string SceneName;
    public static int through;
    public int Score;

    public virtual void Update()
    {
    }

    public void FunAddScore(int n)
    {
        //防止加负数
        if (n < 0) n = 0;

        // The amount goes both to Score and to the coin total of a GameDataManager that must sit
        // on the same GameObject, and the coins are saved right away.
        Score += n;
        gameObject.GetComponent<GameDataManager>().gameData.Coins += n;
        gameObject.GetComponent<GameDataManager>().Save();
    }

    public int Stars;
    public bool cantouch;

    #region Pause

    public GameObject PauseManager;

    #endregion Pause

    #region 道具

    public bool daoju;

    public int step;

    #endregion 道具

    #region 赠送金钱

    public GameObject Unlock;

    #endregion 赠送金钱

    public Mode mode;
}
