using System.Linq;
using AchieveMent;
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AchievementTests : TestEnv
{
    // Past the smooth shots, fire up and build the round's first bubble in the shot's way: the shot kills it.
    static void KillTheFirstBubble()
    {
        Engine.LoadScene("Survival");
        Engine.Run(10.5f);
        Engine.Tap(S(0, 3));
        Engine.Tap(S(0, -2.5f));
    }

    // MAIN_TEST

    [Fact]
    public void PlayUnlocksAnAchievementOnceWithANoticeAndASavedFlag()
    {
        KillTheFirstBubble();
        // The shot bounced into the death line, which ends it a second later.
        Engine.Run(1.3f);
        GameObject notice = Engine.Find("Achieve");
        Assert.True(notice.activeSelf);
        Assert.Equal("生成一个生命值为5的泡泡，下一发子弹将其消灭", notice.GetComponentInChildren<Text>().text);
        Assert.True(Saved().Achieve[0]);
        Engine.Run(1);
        Assert.False(notice.activeSelf);

        KillTheFirstBubble();
        Engine.Run(3);
        Assert.Equal("", Engine.Find("Achieve").GetComponentInChildren<Text>(true).text);
        Assert.Equal(1, Data.Achieve.Count(a => a));
    }

    // A second bubble ends Achieve1's attempt: the first one's kill no longer counts.
    [Fact]
    public void ASecondBubbleBeforeTheShotEndsStopsAchieve1()
    {
        KillTheFirstBubble();
        Engine.Tap(S(-2, 1));
        Engine.Run(1.3f);
        Assert.Single(Object.FindObjectsOfType<Record>());   // the first is gone
        Assert.False(Data.Achieve[0]);
    }

    // A large bubble still there on the sixth shot ends Achieve50's attempt, so a later large bubble can start one.
    [Fact]
    public void ALargeBubbleAliveOnTheSixthShotEndsAchieve50()
    {
        Load("Survival");
        Achieve50.TryTrigger(0.5f, new GameObject("Large").AddComponent<Survival.SurvivalBubbleAttribute>());
        for (int i = 0; i < 6; i++) { Bullet b = Shoot(BulletType.nof, 0, -3, 90); Engine.Frame(); b.SendDestroyMsg(); }
        Assert.DoesNotContain(AchieveList.achieves, a => a is Achieve50);
    }

    [Theory]
    [InlineData(666, 2)]
    [InlineData(665, -1)]
    [InlineData(3000, -1)]
    [InlineData(3001, 1)]
    public void DeathScoresUnlockOnAnExactValueOrStrictlyAboveAThreshold(int score, int unlocked)
    {
        Engine.LoadScene("Survival");
        Engine.Frame();
        ScoreManager.instance.AddScore(score);
        death.DeathEvent();
        for (int i = 0; i < Data.Achieve.Length; i++) Assert.Equal(i == unlocked, Data.Achieve[i]);
    }

    [Theory]
    [InlineData(4, false)]
    [InlineData(5, true)]
    public void FiveKillsOfOneNormalShotUnlockAchieve37WithASingleNotice(int kills, bool unlocked)
    {
        Engine.LoadScene("Survival");
        GameObject shot = new GameObject("Shot");
        shot.SetActive(false);
        BulletProper.instance.currentBullet = shot.AddComponent<NormalBullet>();
        Achieve37.TryTrigger(kills);
        GameObject notice = Engine.Find("Achieve");
        Assert.Equal(unlocked, Data.Achieve[36]);
        Assert.Equal(unlocked, notice.activeSelf);
        Engine.Run(1.1f);
        Assert.False(notice.activeSelf);
    }

    [Theory]
    [InlineData(new[] { 3, 4, 5 }, 7)]
    [InlineData(new[] { 3, 4, 4, 5 }, -1)]
    [InlineData(new[] { 3, 3, 3, 3 }, 43)]
    [InlineData(new[] { 3, 3, 2, 3, 3 }, -1)]
    public void BuildStreaksNeedTheirLivesInARow(int[] lives, int unlocked)
    {
        Engine.LoadScene("Survival");
        foreach (int life in lives)
        {
            Achieve8.TryTrigger(life);
            Achieve44.TryTrigger(life);
        }
        for (int i = 0; i < Data.Achieve.Length; i++) Assert.Equal(i == unlocked, Data.Achieve[i]);
    }

    // Achieve4 needs two deaths of exactly 120 in a row; reloading the round keeps the first, anything else ends it.
    [Theory]
    [InlineData(null, true)]
    [InlineData("Survival", true)]
    [InlineData("1", false)]
    [InlineData("miss", false)]
    public void OnlyAReloadKeepsAchieve4sStreak(string between, bool unlocked)
    {
        Engine.LoadScene("Survival");
        Achieve4.TryTrigger(120);
        if (between == "miss") Achieve4.TryTrigger(121);
        else if (between != null) { Engine.LoadScene(between); Engine.LoadScene("Survival"); }
        Achieve4.TryTrigger(120);
        Assert.Equal(unlocked, Data.Achieve[3]);
    }

    [Fact]
    public void AFailedTrackerLeavesTheListAndAReloadDropsAllButTheRoundSpanningOnes()
    {
        Engine.LoadScene("Survival");
        Achieve8.TryTrigger(3);
        Achieve13.TryTrigger(7);
        Achieve44.TryTrigger(3);
        Achieve4.TryTrigger(120);
        Achieve40.TryTrigger(2100);
        Achieve42.TryTrigger(4100);
        Achieve13.TryTrigger(1);
        Assert.Equal(new[] { "Achieve8", "Achieve44", "Achieve4", "Achieve40", "Achieve42" }, AchieveList.achieves.Select(a => a.GetType().Name));

        Engine.LoadScene("Survival");
        Assert.Equal(new[] { "Achieve4", "Achieve40", "Achieve42" }, AchieveList.achieves.Select(a => a.GetType().Name));
        // Achieve8 starts over: 4 and 5 do not finish the 3, 4, 5 begun before the reload.
        Achieve8.TryTrigger(4);
        Achieve8.TryTrigger(5);
        Assert.False(Data.Achieve[7]);
    }
}
