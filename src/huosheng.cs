/*
 * Runs the level-complete screen: on Start it records the highest level reached, reports the first
 * clear of a level once, works out the star count and best score, and plays the win animations.
 * The star count comes from the step count, compared with thresholds on Stars.instance, plus a
 * bonus from ScoreManager. It sets both where the star row sits and how many star frames and stars
 * appear. Two coroutines run side by side from Start: one counts the shown score up from 0, the
 * other reveals the stars and then the three buttons, while Update copies the tweened value into
 * the score text. Button callbacks load the next scene, reload this one or return to the menu.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using com.adjust.sdk;

public class huosheng : MonoBehaviour {
    private int score;

    private int MaxScore;
    public GameObject Youwin;
    public GameObject Fire;
    public Text Scoretext;
    public Text Cointext;
    public GameObject board;
    [SerializeField] private Transform starKuang;
    [SerializeField] private Transform starInstance;
    [SerializeField] private GameObject[] _starKuang;
    [SerializeField] private GameObject[] _starInstance;
    public Transform starPos;
    public GameObject[] button;
    private GameObject audio;
    public AudioClip[] audioclips;
    private int beginCoins;
    /// <summary>
    /// Star count from CaculateStars, set in Start before StarAndButton reads it as the number of
    /// frames and stars to show.
    /// </summary>
    private int stars;
    private int step;
    /// <summary>
    /// Score shown on screen; it starts at 0, ScoreAnim tweens it up to score, and Update writes it
    /// into Scoretext every frame.
    /// </summary>
    private int value;

    private GameDataManager gameData;

    #region 静态方法
    /// <summary>
    /// Horizontal position of the star row by star count, indexed with stars - 1: 1 star gives x
    /// 400, 2 give 300, 3 give 200, 4 give 35 and 5 give 0.
    /// </summary>
    private int[] queue = new[] { 400, 300, 200, 35, 0 };

    //计算星星数
    public static int CaculateStars()
    {
        // Thresholds are checked from best to worst, and ScoreManager's star bonus is added in
        // every branch. For example, with tribleStars 10, doubleStars 15 and 12 steps, the first
        // test fails and the second passes, giving 2 plus the bonus; 16 steps give 1 plus the
        // bonus.
        var step = Stars.instance.Step;
        int stars = 0;
        GameDataManager g = GameDataManager.instance;
        if (step <= Stars.instance.tribleStars)
        {
            stars = 3 + ScoreManager.instance.stars;
        }
        else if (step <= Stars.instance.doubleStars)
        {
            stars = 2 + ScoreManager.instance.stars;
        }
        else
        {
            stars = 1+ ScoreManager.instance.stars;
        }
        // The stored best star count for the level only rises: it is written and the game data
        // saved only when this result is higher, so a worse replay leaves it unchanged.
        if (LevelIndex.GetMaxStar() < stars)
        {
            LevelIndex.SetMaxStar(stars);
            g.Save();
        }
        return stars;
    }

    //计算分数
    public static int CaculateScore()
    {
        // Returns the current score unchanged; its side effect is raising the level's stored best
        // score, so a caller that needs the previous best must read it before calling, as
        // ScoreAnim does.
        int score = ScoreManager.instance.GetScoreNumber();

        //读取自定义的文件，本关到目前的最大分数
        if (LevelIndex.GetMaxScore() < score)
        {
            // SetMaxScore saves the new best at once.
            LevelIndex.SetMaxScore(score);
        }

        return score;
    }

    #endregion 静态方法

    #region 游戏刚进来的时候

    private void Start()
    {
        // The coin count is written once here and not refreshed afterwards.
        Cointext.text = ScoreManager.instance.GetCoinNumber().ToString();
        SoundMananger.instance.playOneShot(SoundMananger.instance.GameWin);

        gameData = GameDataManager.instance;
        // Gun control is switched off while the win screen is shown.
        GunController.instance.canControll = false;

        // MaxLevel keeps the highest level index reached; it only rises, and the data is saved
        // only when this level is beyond it.
        if (LevelManager.instance.levelIndex > gameData.gameData.MaxLevel)
        {
            gameData.gameData.MaxLevel = LevelManager.instance.levelIndex;

            gameData.Save();
        }
        CalcutePassedUser();

        // Must run before StarAndButton starts, since that coroutine loops over this count.
        stars = CaculateStars();
        // The win panel grows to full size over 0.7 s with an overshoot, while the two coroutines
        // below run alongside it.
        var tween = Youwin.transform.DOScale(1f, 0.7f);
        tween.SetEase(Ease.OutBack);
        StartCoroutine(ScoreAnim());
        print(stars);
        // Places the star row by star count from queue; a 3-star result gives x 200 at y 7.3.
        starPos.localPosition = new Vector3(queue[stars - 1], 7.3f, 0);
        StartCoroutine(StarAndButton());
    }

    //统计已经通过的人数
    private void CalcutePassedUser()
    {
        // SmallLevelLock serves as a per-level cleared flag. While it is false, the level's first
        // clear is reported as an analytics event through Adjust.trackEvent; then the flag is set
        // and saved, so replays send nothing. Level indices 1 to 42 each have their own event; any
        // other index sends no event but still sets the flag.
        gameData = GameDataManager.instance;

        if (gameData.gameData.SmallLevelLock[LevelManager.instance.levelIndex] == false)
        {
            switch (LevelManager.instance.levelIndex)
            {
                case 1:
                    var event1 = new AdjustEvent("<ADJUST_EVENT_TOKEN_1>");
                    Adjust.trackEvent(event1);
                    break;

                case 2:
                    var event2 = new AdjustEvent("<ADJUST_EVENT_TOKEN_2>");
                    Adjust.trackEvent(event2);
                    break;

                case 3:
                    var event3 = new AdjustEvent("<ADJUST_EVENT_TOKEN_3>");
                    Adjust.trackEvent(event3);
                    break;

                case 4:
                    var event4 = new AdjustEvent("<ADJUST_EVENT_TOKEN_4>");
                    Adjust.trackEvent(event4);
                    break;

                case 5:
                    var event5 = new AdjustEvent("<ADJUST_EVENT_TOKEN_5>");
                    Adjust.trackEvent(event5);
                    break;

                case 6:
                    var event6 = new AdjustEvent("<ADJUST_EVENT_TOKEN_6>");
                    Adjust.trackEvent(event6);
                    break;

                case 7:
                    var event7 = new AdjustEvent("<ADJUST_EVENT_TOKEN_7>");
                    Adjust.trackEvent(event7);
                    break;

                case 8:
                    var event8 = new AdjustEvent("<ADJUST_EVENT_TOKEN_8>");
                    Adjust.trackEvent(event8);
                    break;

                case 9:
                    var event9 = new AdjustEvent("<ADJUST_EVENT_TOKEN_9>");
                    Adjust.trackEvent(event9);
                    break;

                case 10:
                    var event10 = new AdjustEvent("<ADJUST_EVENT_TOKEN_10>");
                    Adjust.trackEvent(event10);
                    break;

                case 11:
                    var event11 = new AdjustEvent("<ADJUST_EVENT_TOKEN_11>");
                    Adjust.trackEvent(event11);
                    break;

                case 12:
                    var event12 = new AdjustEvent("<ADJUST_EVENT_TOKEN_12>");
                    Adjust.trackEvent(event12);
                    break;

                case 13:
                    var event13 = new AdjustEvent("<ADJUST_EVENT_TOKEN_13>");
                    Adjust.trackEvent(event13);
                    break;

                case 14:
                    var event14 = new AdjustEvent("<ADJUST_EVENT_TOKEN_14>");
                    Adjust.trackEvent(event14);
                    break;

                case 15:
                    var event15 = new AdjustEvent("<ADJUST_EVENT_TOKEN_15>");
                    Adjust.trackEvent(event15);
                    break;

                case 16:
                    var event16 = new AdjustEvent("<ADJUST_EVENT_TOKEN_16>");
                    Adjust.trackEvent(event16);
                    break;

                case 17:
                    var event17 = new AdjustEvent("<ADJUST_EVENT_TOKEN_17>");
                    Adjust.trackEvent(event17);
                    break;

                case 18:
                    var event18 = new AdjustEvent("<ADJUST_EVENT_TOKEN_18>");
                    Adjust.trackEvent(event18);
                    break;

                case 19:
                    var event19 = new AdjustEvent("<ADJUST_EVENT_TOKEN_19>");
                    Adjust.trackEvent(event19);
                    break;

                case 20:
                    var event20 = new AdjustEvent("<ADJUST_EVENT_TOKEN_20>");
                    Adjust.trackEvent(event20);
                    break;

                case 21:
                    var event21 = new AdjustEvent("<ADJUST_EVENT_TOKEN_21>");
                    Adjust.trackEvent(event21);
                    break;

                case 22:
                    var event22 = new AdjustEvent("<ADJUST_EVENT_TOKEN_22>");
                    Adjust.trackEvent(event22);
                    break;

                case 23:
                    var event23 = new AdjustEvent("<ADJUST_EVENT_TOKEN_23>");
                    Adjust.trackEvent(event23);
                    break;

                case 24:
                    var event24 = new AdjustEvent("<ADJUST_EVENT_TOKEN_24>");
                    Adjust.trackEvent(event24);
                    break;

                case 25:
                    var event25 = new AdjustEvent("<ADJUST_EVENT_TOKEN_25>");
                    Adjust.trackEvent(event25);
                    break;

                case 26:
                    var event26 = new AdjustEvent("<ADJUST_EVENT_TOKEN_26>");
                    Adjust.trackEvent(event26);
                    break;

                case 27:
                    var event27 = new AdjustEvent("<ADJUST_EVENT_TOKEN_27>");
                    Adjust.trackEvent(event27);
                    break;

                case 28:
                    var event28 = new AdjustEvent("<ADJUST_EVENT_TOKEN_28>");
                    Adjust.trackEvent(event28);
                    break;

                case 29:
                    var event29 = new AdjustEvent("<ADJUST_EVENT_TOKEN_29>");
                    Adjust.trackEvent(event29);
                    break;

                case 30:
                    var event30 = new AdjustEvent("<ADJUST_EVENT_TOKEN_30>");
                    Adjust.trackEvent(event30);
                    break;

                case 31:
                    var event31 = new AdjustEvent("<ADJUST_EVENT_TOKEN_31>");
                    Adjust.trackEvent(event31);
                    break;

                case 32:
                    var event32 = new AdjustEvent("<ADJUST_EVENT_TOKEN_32>");
                    Adjust.trackEvent(event32);
                    break;

                case 33:
                    var event33 = new AdjustEvent("<ADJUST_EVENT_TOKEN_33>");
                    Adjust.trackEvent(event33);
                    break;

                case 34:
                    var event34 = new AdjustEvent("<ADJUST_EVENT_TOKEN_34>");
                    Adjust.trackEvent(event34);
                    break;

                case 35:
                    var event35 = new AdjustEvent("<ADJUST_EVENT_TOKEN_35>");
                    Adjust.trackEvent(event35);
                    break;

                case 36:
                    var event36 = new AdjustEvent("<ADJUST_EVENT_TOKEN_36>");
                    Adjust.trackEvent(event36);
                    break;

                case 37:
                    var event37 = new AdjustEvent("<ADJUST_EVENT_TOKEN_37>");
                    Adjust.trackEvent(event37);
                    break;

                case 38:
                    var event38 = new AdjustEvent("<ADJUST_EVENT_TOKEN_38>");
                    Adjust.trackEvent(event38);
                    break;

                case 39:
                    var event39 = new AdjustEvent("<ADJUST_EVENT_TOKEN_39>");
                    Adjust.trackEvent(event39);
                    break;

                case 40:
                    var event40 = new AdjustEvent("<ADJUST_EVENT_TOKEN_40>");
                    Adjust.trackEvent(event40);
                    break;

                case 41:
                    var event41 = new AdjustEvent("<ADJUST_EVENT_TOKEN_41>");
                    Adjust.trackEvent(event41);
                    break;

                case 42:
                    var event42 = new AdjustEvent("<ADJUST_EVENT_TOKEN_42>");
                    Adjust.trackEvent(event42);
                    break;
            }
            // Set and saved after the switch, so the event goes out at most once per level as long
            // as the saved data persists.
            gameData.gameData.SmallLevelLock[LevelManager.instance.levelIndex] = true;
            gameData.Save();
        }
    }

    /// <summary>
    /// Reveals the stars in two waves. First, as many empty frames as stars (indices 0 to stars -
    /// 1) pop to scale 1.1. After 0.55 s the same number of stars pop to 0.7, and 0.7 s later the
    /// three buttons slide to y -300 while fading in. _starKuang and _starInstance need at least
    /// stars entries, and button needs three.
    /// </summary>
    private IEnumerator StarAndButton()
    {
        for (int i = 0; i < stars; i++)
        {
            _starKuang[i].SetActive(true);
            var starKuangSpawn = _starKuang[i].transform.DOScale(1.1f, 0.7f);
            starKuangSpawn.SetEase(Ease.OutBack);
        }
        yield return new WaitForSeconds(0.55f);
        for (int i = 0; i < stars; i++)
        {
            _starInstance[i].SetActive(true);
            var starSpawn = _starInstance[i].transform.DOScale(0.7f, 0.7f);
            starSpawn.SetEase(Ease.OutBack);
        }

        yield return new WaitForSeconds(0.7f);
        // Each button fades in both its own Image and its child named Image, so the button and its
        // icon appear together.
        var tween = button[0].transform.DOLocalMoveY(-300, 0.5f);
        button[0].GetComponent<Image>().DOFade(1, 0.5f);
        button[0].transform.Find("Image").GetComponent<Image>().DOFade(1, 0.5f);
        tween = button[1].transform.DOLocalMoveY(-300, 0.5f);
        button[1].GetComponent<Image>().DOFade(1, 0.5f);
        button[1].transform.Find("Image").GetComponent<Image>().DOFade(1, 0.5f);
        tween = button[2].transform.DOLocalMoveY(-300, 0.5f);
        button[2].GetComponent<Image>().DOFade(1, 0.5f);
        button[2].transform.Find("Image").GetComponent<Image>().DOFade(1, 0.5f);
    }

    /// <summary>
    /// Starts 0.4 s after Start with the fire effect. At 0.6 s it fixes the score and counts value
    /// from its current value, 0 on entry, up to the score over one second.
    /// </summary>
    private IEnumerator ScoreAnim()
    {
        yield return new WaitForSeconds(0.4f);
        var tween = Fire.transform.DOScale(1.2f, 0.7f);
        tween.SetEase(Ease.OutBack);

        #region 分数动画

        yield return new WaitForSeconds(0.2f);
        // The previous best is read before CaculateScore raises it; read afterwards, the
        // comparison below could never succeed and the new-record board would never show.
        var oldScore = LevelIndex.GetMaxScore();
        score = CaculateScore();
        if (oldScore < score)
        {
            // board is only turned on here, when this run beat the stored best.
            board.SetActive(true);
        }
        // DOTween.To drives the private value field through the getter and setter lambdas; Update
        // shows it, so the text counts up and slows near the end.
        tween = DOTween.To(() => value, (x) => value = x, score, 1f);

        tween.SetEase(Ease.OutQuad);

        #endregion 分数动画
    }

    #endregion 游戏刚进来的时候

    // Update is called once per frame
    private void Update()
    {
        // Rewritten every frame so the text follows the value tween; before the tween starts it
        // shows 0.
        Scoretext.text = value.ToString();
    }

    #region 按钮回掉 按键

    public void NextLevel()
    {
        // Loads the scene whose name LevelManager holds as the next level.
        SceneManager.LoadScene(LevelManager.instance.nextLevelName);
    }

    public void Restart()
    {
        // Reloads the current scene by name, which starts the level over.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void ReturnMenu()
    {
        LevelManager.instance.GameToMenu();
    }

    #endregion 按钮回掉 按键
}
