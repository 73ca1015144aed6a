/*
 * Game over screen. Start fires the static DeathEvent, plays the fail sound and starts two timed
 * coroutines: after 0.6 s the round score is added to the saved survival total, replaces the best
 * score if higher, and is counted up on screen; after 1.2 s the two buttons slide in.
 * PriceEveryDay shows a progress slider toward the current survival reward tier and moves to the
 * next tier once the total passes it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class death : MonoBehaviour
{
    private int score;

    private int MaxScore;

    GameDataManager gameData;

    public Text Scoretext;

    public GameObject board;

    public GameObject[] button;

    int value ;

    GameObject thisObj;

    public static Action DeathEvent;

    public GameObject priceEveryDay;

    void Start()
    {
        gameData = GameDataManager.instance;

        StartCoroutine(ButtonAnim());
        StartCoroutine(ScoreDelay());
        SoundMananger.instance.Audio.PlayOneShot(SoundMananger.instance.Fail, 2);
        if (DeathEvent != null) DeathEvent();
    }

    void Copy()
    {
        thisObj = Instantiate(gameObject);

        thisObj.SetActive(false);

        thisObj.transform.parent = gameObject.transform.parent;
        thisObj.transform.localPosition = gameObject.transform.localPosition;
        thisObj.transform.localScale = gameObject.transform.localScale;

        thisObj.GetComponent<RectTransform>().sizeDelta = gameObject.GetComponent<RectTransform>().sizeDelta;

        thisObj.name = "GameOver";
    }

    void Update()
    {
        // Copies value to the label each frame, so the label follows the tween in ScoreDelay,
        // counting up from 0.
        Scoretext.text = value.ToString();
    }

    IEnumerator ScoreDelay()
    {
        yield return new WaitForSeconds(0.6f);
        score = ScoreManager.instance.GetScoreNumber();
        // The score is added to the running total and saved before the best-score check, so every
        // round counts toward the reward tiers.
        gameData.gameData.survivalScore += score;
        gameData.Save();
        Debug.Log("Scorexxxxxxxxxxxxxx"+gameData.gameData.survivalScore);
        print( LevelIndex.GetMaxScore());
        // Only a strictly higher score shows the board, stores the new best and posts it when an
        // UpdateMyRank component is attached.
        if (LevelIndex.GetMaxScore() < score)
        {
            print(score);
            board.SetActive(true);
            LevelIndex.SetMaxScore(score);
            gameData.Save();
            if (GetComponent<Bubbbbles.Net.UpdateMyRank>() != null)
                GetComponent<Bubbbbles.Net.UpdateMyRank>().Post();
        }
        // Tweens value from its current 0 to score over 2 s, easing out.
        Tween tween = DOTween.To(() => value, x => value = x, score, 2);
        tween.SetEase(Ease.OutQuad);
    }

    IEnumerator ButtonAnim()
    {
        yield return new WaitForSeconds(1.2f);

        // Expects at least two buttons, each with a child named Image.
        Tweener tween   = button[0].transform.DOLocalMoveY(-300, 0.5f);
        button[0].GetComponent<Image>().DOFade(1, 0.5f);
        button[0].transform.Find("Image").GetComponent<Image>().DOFade(1, 0.5f);

        tween = button[1].transform.DOLocalMoveY(-300, 0.5f);
        button[1].GetComponent<Image>().DOFade(1, 0.5f);
        button[1].transform.Find("Image").GetComponent<Image>().DOFade(1, 0.5f);
    }

    /// <summary>
    /// 重启按钮
    /// </summary>
    public void Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// 退回菜单键
    /// </summary>
    public void ReturnMenu()
    {
        LevelManager.instance.GameToMenu();
    }

    public void PriceEveryDay()
    {
        GameObject g = Instantiate(priceEveryDay);
        g.transform.SetParent(gameObject.transform);
        g.GetComponent<RectTransform>().localPosition = new Vector3(0, 700, 0);
        // Tier thresholds are 6000, 20000, 45000 and 84000. The slider is filled before any
        // deduction; in tier 1 with a total of 7500 it shows full, then 6000 is taken off, leaving
        // 1500, and tier 2 begins.
        switch(gameData.gameData.priceState)
        {
            case GameData.PriceEveryDay.price_1:
                g.GetComponent<Slider>().maxValue = 6000;
                g.GetComponent<Slider>().value = gameData.gameData.survivalScore;
                // A total exactly equal to the threshold does not advance the tier.
                if (gameData.gameData.survivalScore>6000)
                {
                    gameData.gameData.survivalScore = gameData.gameData.survivalScore - 6000;
                    gameData.gameData.priceState = GameData.PriceEveryDay.price_2;                   
                    gameData.Save();
                }
                break;
            case GameData.PriceEveryDay.price_2:
                g.GetComponent<Slider>().maxValue = 20000;
                g.GetComponent<Slider>().value = gameData.gameData.survivalScore;
                if (gameData.gameData.survivalScore > 20000)
                {
                    gameData.gameData.survivalScore = gameData.gameData.survivalScore - 20000;
                    gameData.gameData.priceState = GameData.PriceEveryDay.price_3;
                    gameData.Save();
                }
                break;
                    case GameData.PriceEveryDay.price_3:
                g.GetComponent<Slider>().maxValue = 45000;
                g.GetComponent<Slider>().value = gameData.gameData.survivalScore;
                if (gameData.gameData.survivalScore > 45000)
                {
                    gameData.gameData.survivalScore = gameData.gameData.survivalScore - 45000;
                    gameData.gameData.priceState = GameData.PriceEveryDay.price_4;
                    gameData.Save();
                }
                break;                
            case GameData.PriceEveryDay.price_4:
                g.GetComponent<Slider>().maxValue = 84000;
                g.GetComponent<Slider>().value = gameData.gameData.survivalScore;
                if (gameData.gameData.survivalScore > 84000)
                {
                    // The last tier drops any surplus and starts again from tier 1 at zero.
                    gameData.gameData.survivalScore = 0;
                    gameData.gameData.priceState = GameData.PriceEveryDay.price_1;
                    gameData.Save();
                }
                break;
        }

        
    }
}
