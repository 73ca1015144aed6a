/*
 * Plays the Survival scene and its death screen, checking the score rules, the best survival
 * score, the running total and the tiered reward bar. The main test follows the whole path: an
 * opening shot, a scored hit, a death that opens ReBorn, GiveUp to GameOver, and then Reward.
 * Reward moves points from Data.survivalScore into the bar and advances Data.priceState. The death
 * screen writes its results to the save, and slot 42 of levelScore holds the survival best.
 */
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SurvivalTests : TestEnv
{
    // MAIN_TEST

    [Fact]
    public void SurvivalRoundScoresWithTheLevelBonusAndTheDeathScreenSavesBestTotalAndReward()
    {
        Engine.LoadScene("Survival");
        GunController gun = GunController.instance;
        Engine.Run(1);
        // A shot in the opening ends with the gun back on the smooth bullet; after smoothTime it is normal.
        Engine.Tap(S(0, 4));
        Engine.Run(3);
        Assert.False(BulletProper.instance.isActive);
        Assert.Same(gun.bulletType[(int)BulletType.nof], gun.bullet);
        // After 27 more seconds smoothTime has passed and the gun is back on the normal bullet.
        Engine.Run(27);
        Assert.Same(gun.bulletType[(int)BulletType.normal], gun.bullet);
        Assert.Equal(1, Data.survivalLevelCount);
        // 5990 is chosen so that this round's 16 points push the total to 6006, just past the
        // first tier's 6000.
        Data.survivalScore = 5990;

        // Fire up and build the first bubble in the shot's way: the hit brings the level's 10, the kill 6 * 1.1.
        Engine.Tap(S(0, 3));
        Engine.Tap(S(0, -2.5f));
        Engine.Run(2);
        // 10 + 6·1.1 = 16.6 comes out as 16.
        Assert.Equal(16, ScoreManager.instance.GetScoreNumber());
        // The shot bounced back into the death line: the revive panel, then the death screen.
        Assert.True(BulletProper.instance.isDead);
        Assert.True(Engine.Find("ReBorn").activeSelf);
        Assert.True(Engine.Click("GiveUp"));
        Engine.Run(3);
        Assert.True(Engine.Find("GameOver").activeSelf);
        Assert.Equal("16", Engine.Find("GameOver").transform.Find("Score").GetComponent<Text>().text);
        Assert.True(Engine.Find("NewBest").activeSelf);
        Assert.Equal(16, Data.levelScore[42]);
        // The running total is 5990 + 16 = 6006.
        Assert.Equal(6006, Data.survivalScore);

        // The reward bar of the first tier is full and the points past 6000 carry into the second.
        Assert.True(Engine.Click("Reward"));
        Slider bar = Engine.Find("PriceEveryDay(Clone)").GetComponent<Slider>();
        Assert.Equal(6000, bar.maxValue);
        Assert.Equal(6000, bar.value);
        Assert.Equal(GameData.PriceEveryDay.price_2, Data.priceState);
        // 6006 − 6000 = 6 carries into the price_2 tier.
        Assert.Equal(6, Data.survivalScore);
        GameData onDisk = Saved();
        Assert.Equal(16, onDisk.levelScore[42]);
        Assert.Equal(6, onDisk.survivalScore);
        Assert.Equal(GameData.PriceEveryDay.price_2, onDisk.priceState);
    }

    [Theory]
    [InlineData(false, 40, 40)]
    [InlineData(true, 48, 40)]
    public void TheSurvivalRateScalesTheKillScoreButNotTheCoins(bool survival, int score, int coins)
    {
        Engine.Build(() => new GameObject("Logic").AddComponent<GameDataManager>());
        // survivalMode is static, so it is switched off again right after the call, before the
        // assertion, to keep it from leaking into other tests.
        SurvivalModeManager.survivalMode = survival;
        Survival.SurvivalLevel.GetInstance().Level = 2;
        MoveCurve reward = new GameObject("baozha").AddComponent<MoveCurve>();
        reward.AddScoreDestroy(new DestroyBubbleMsg(1, 3, 3));
        SurvivalModeManager.survivalMode = false;
        // With survival on at level 2 the score rises from 40 to 48 (a factor of 1.2), while the
        // coins stay 40.
        Assert.Equal(new[] { score, coins }, reward.scoreAndCoin);
    }

    [Theory]
    [InlineData(GameData.PriceEveryDay.price_1, 6000, 6000, GameData.PriceEveryDay.price_1, 6000)]
    [InlineData(GameData.PriceEveryDay.price_1, 6001, 6000, GameData.PriceEveryDay.price_2, 1)]
    [InlineData(GameData.PriceEveryDay.price_2, 20500, 20000, GameData.PriceEveryDay.price_3, 500)]
    [InlineData(GameData.PriceEveryDay.price_3, 45001, 45000, GameData.PriceEveryDay.price_4, 1)]
    [InlineData(GameData.PriceEveryDay.price_4, 90000, 84000, GameData.PriceEveryDay.price_1, 0)]
    public void TheRewardBarCarriesPastEachTierAndStartsOverAfterTheLast(GameData.PriceEveryDay tier, long total, int goal, GameData.PriceEveryDay next, long left)
    {
        Engine.LoadScene("Survival");
        Data.priceState = tier;
        Data.survivalScore = total;
        // GameOver is switched on directly, which reaches the death screen without a death.
        Engine.Find("GameOver").SetActive(true);
        Engine.Run(1);
        Assert.True(Engine.Click("Reward"));
        Assert.Equal(goal, Engine.Find("PriceEveryDay(Clone)").GetComponent<Slider>().maxValue);
        Assert.Equal(next, Data.priceState);
        Assert.Equal(left, Data.survivalScore);
    }

    [Fact]
    public void ALowerScoreKeepsTheBestButAddsToTheTotal()
    {
        Engine.LoadScene("Survival");
        // The best is set above this round's 100 before the frame, so the death screen has
        // something to compare against.
        Data.levelScore[42] = 5000;
        Engine.Frame();
        ScoreManager.instance.AddScore(100);
        Engine.Find("GameOver").SetActive(true);
        Engine.Run(3);
        Assert.False(Engine.Find("NewBest").activeSelf);
        Assert.Equal(5000, Data.levelScore[42]);
        // A fresh save starts the total at 0, so this round makes it 100.
        Assert.Equal(100, Data.survivalScore);
        Assert.Equal("100", Engine.Find("GameOver").transform.Find("Score").GetComponent<Text>().text);
    }
}
