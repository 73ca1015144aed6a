using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs the endless round in its scene: scoring follows the survival level, the gun starts on the
/// smooth bullet and turns normal after smoothTime, the level rises every levelTime seconds, and the
/// death is handed to the death achievements.
/// </summary>
public class SurvivalModeManager : MonoBehaviour
{
    public static bool survivalMode;

    public float smoothTime = 10f;
    public float levelTime = 30f;

    void OnEnable()
    {
        death.DeathEvent += Death;
    }

    void OnDisable()
    {
        death.DeathEvent -= Death;
    }

    void Start()
    {
        survivalMode = true;
        Survival.SurvivalLevel.GetInstance().Level = 0;
        StartCoroutine(Smooth());
        StartCoroutine(LevelUp());
    }

    IEnumerator Smooth()
    {
        // Waits a frame, so the gun's own Start has chosen the normal bullet first.
        yield return null;
        GunController.instance.changeType(BulletType.nof);
        // Subscribed after the tool buttons' OnEnable, so this runs after their ToCommon has
        // turned the gun normal: the opening stays smooth shot after shot.
        BulletProper.instance.destroyEvent += ToSmooth;
        yield return new WaitForSeconds(smoothTime);
        BulletProper.instance.destroyEvent -= ToSmooth;
        GunController.instance.SurvivalTimeOver();
    }

    void ToSmooth(BulletDestroyMsg msg)
    {
        GunController.instance.changeType(BulletType.nof);
    }

    IEnumerator LevelUp()
    {
        while (true)
        {
            yield return new WaitForSeconds(levelTime);
            Survival.SurvivalLevel.GetInstance().Level++;
        }
    }

    void Death()
    {
        List<int> lives = BubblesList.instance.bubbblesLife;
        int sum = 0;
        foreach (int life in lives) sum += life;
        new AchieveMent.DeathTrigerAchieveFactory(new AchieveMent.DeathMsg { score = ScoreManager.instance.GetScoreNumber(), bubblesNumber = lives.Count, bubbblesLifeSum = sum }).CreateAchieves();
    }
}
