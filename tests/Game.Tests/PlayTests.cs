/*
 * Plays level scenes by tapping screen points, running frames and spawning bullets directly, then
 * checks the game's singletons, the Canvas panels and the save. Load runs a scene's first frame,
 * and S turns board coordinates into the screen points that the taps need. A first tap fires the
 * gun, and taps made while that shot flies build bubbles, so the building tests fire before they
 * build. Reloading a scene does two jobs here: it reads the save back, and it shows which static
 * counters a scene change resets.
 */
using Stubs;
using UnityEngine;
using Xunit;

public class PlayTests : TestEnv
{
    // MAIN_TEST

    [Fact]
    public void BuiltBubblesBurstScoreAndClearingTheTargetsShowsAndSavesTheResult()
    {
        GameObject canvas = Load("1");
        // S(0, 2.3) maps to the screen point (540 + 192·0, 960 + 192·2.3) = (540, 1401.6).
        Engine.Tap(S(0, 2.3f));                       // aim straight up and release: fire
        Engine.Run(0.1f);
        Engine.Tap(S(0, 1f));                         // a bubble in the bullet's way
        Engine.Tap(S(1.5f, 1.5f));                    // and one aside
        Engine.Frame();
        // Both taps made during the flight count as builds, and the bubble built last starts with
        // life 2.
        Assert.Equal(2, BubblesList.instance.BubbleBuiltNumber);
        Assert.Equal(2, BubblesList.instance.curentBubble.GetComponent<Record>().Life);
        Engine.Run(2);
        Assert.Equal(6, ScoreManager.instance.GetScoreNumber());      // the first one burst (life 1)
        Assert.False(canvas.transform.Find("Winner").gameObject.activeSelf);

        Engine.Tap(S(-1.25f, 2.8f));                  // at the second target, which sends the bullet on to the first
        Engine.Run(3);
        Assert.Equal(0, BubblesList.instance.GetTargetNumber());
        Assert.True(canvas.transform.Find("Winner").gameObject.activeSelf);
        // The score climbs from 6 to 30 on the second shot, which clears both targets.
        Assert.Equal(30, ScoreManager.instance.GetScoreNumber());

        Load("1");                                    // the save was written: a new scene reads it back
        // MaxLevel 1, 30 points and 3 stars in slot 0, and slot 1 of SmallLevelLock set are the
        // values the win wrote for level 1.
        Assert.Equal(1, Data.MaxLevel);
        Assert.Equal(30, Data.levelScore[0]);
        Assert.Equal(3, Data.levelStar[0]);
        Assert.True(Data.SmallLevelLock[1]);
        // Engine.Errors collects errors from the whole run, so this check covers every step above.
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ObstacleKillsAreCountedUntilTheSceneChanges()
    {
        Load("1");
        Engine.Tap(S(0, 2.3f));                       // fire, so that bubbles can be built
        Engine.Run(0.1f);
        Engine.Tap(S(-2.2f, -0.5f));                  // a bubble that grows into the obstacle (damage 2)
        Engine.Run(1);
        // destroyRecord is a static field on Obstacle, so it outlives the bubble; the reload below
        // shows that a new scene zeroes it.
        Assert.Equal(1, Obstacle.destroyRecord);
        Load("1");
        Assert.Equal(0, Obstacle.destroyRecord);
    }

    [Fact]
    public void AToolBulletInTheDeathLineDoesNotSwitchTheLineOff()
    {
        Load("1");
        // The nof bullet is laid at y = -5 heading down (-90°) inside the death line; the normal
        // shot after it checks that the line still kills.
        Shoot(BulletType.nof, 0, -5, -90);
        Engine.Run(1.5f);
        Assert.False(BulletProper.instance.isDead);
        Shoot(BulletType.normal, 0, -5, -90);
        Engine.Run(1.1f);
        Assert.True(BulletProper.instance.isDead);
    }

    [Theory]
    [InlineData("1", 1)]
    [InlineData("5", 2)]
    [InlineData("14", 4)]
    [InlineData("20", 0)]                             // no PreHit life: the count of bubbles built (none yet)
    public void PresetBubbleLifeFollowsTheLevel(string level, int life)
    {
        Load(level);
        // The scene name parsed as an integer must match levelIndex, so "14" gives 14.
        Assert.Equal(int.Parse(level), LevelManager.instance.levelIndex);
        Assert.Equal(life, GameObject.Find("Bubble1").GetComponent<Record>().Life);
    }

    [Theory]
    [InlineData(1, false)]
    [InlineData(0, true)]
    public void ABulletWithoutDamagePassesThroughBubbles(int damage, bool targetLeft)
    {
        Load("1");
        // Damage is set on the bulletType[0] object before firing, and the hit counts below show
        // that the fired shot carries it.
        GunController.instance.bulletType[0].GetComponent<Bullet>().damage = damage;
        BulletDestroyMsg shot = null;
        // destroyEvent hands over the shot's BulletDestroyMsg when it ends; the lambda keeps that
        // message for the counts.
        BulletProper.instance.destroyEvent += m => shot = m;
        Engine.Tap(S(0, 2.3f));
        Engine.Run(2);
        Assert.Equal(targetLeft, GameObject.Find("Target1") != null);
        // hitBubbleCount equals the damage: one hit with damage 1, none with 0.
        Assert.Equal(damage, shot.hitBubbleCount);
        Assert.Equal(targetLeft ? 1 : 0, shot.hitWallCount); // passing through, it reaches the top wall
    }

    [Theory]
    [InlineData(BulletType.normal, -90, true)]
    [InlineData(BulletType.normal, 90, false)]        // still rising
    public void TheDeathLineTakesOnlyFallingNormalBullets(BulletType type, float angle, bool dies)
    {
        GameObject canvas = Load("1");
        Bullet bullet = Shoot(type, 0, -5f, angle);
        bool ended = false;
        BulletProper.instance.destroyEvent += m => ended = true;
        Engine.Run(1.5f);
        Assert.Equal(dies, BulletProper.instance.isDead);
        // The bullet's own message reports passOrDie exactly when BulletProper reports the death.
        Assert.Equal(dies, bullet.bulletDesroyMsg.passOrDie);
        Assert.Equal(dies, canvas.transform.Find("ReBorn").gameObject.activeSelf);
        Assert.True(ended);                            // removed after a second, or stopped by friction
        // After a death the gun stays locked while ReBorn shows; after a shot that rose it is free
        // again.
        Assert.Equal(!dies, GunController.instance.canControll);
    }

    [Fact]
    public void AReviveFreesTheGunAndTheNextDeathShowsGameOver()
    {
        GameObject canvas = Load("1");
        Shoot(BulletType.normal, 0, -5f, -90);
        Engine.Run(1.1f);
        Assert.True(Engine.Click("Revive"));
        Assert.False(BulletProper.instance.isDead);
        Assert.True(GunController.instance.canControll);
        Assert.False(canvas.transform.Find("ReBorn").gameObject.activeSelf);
        Shoot(BulletType.normal, 0, -5f, -90);
        Engine.Run(1.1f);
        // The second death, coming after a revive, opens GameOver.
        Assert.True(canvas.transform.Find("GameOver").gameObject.activeSelf);
    }

    [Theory]
    [InlineData(1, 2, 0, 3)]
    [InlineData(0, 2, 0, 2)]
    [InlineData(0, 0, 0, 1)]
    public void StarsFollowTheShotCount(int tribleStars, int doubleStars, int bonus, int stars)
    {
        Load("1");
        Stars.instance.tribleStars = tribleStars;
        Stars.instance.doubleStars = doubleStars;
        ScoreManager.instance.stars = bonus;
        Engine.Tap(S(0, 2.3f));                       // one shot
        Engine.Frame();
        // One shot against thresholds (1, 2) gives 3 stars, (0, 2) gives 2 and (0, 0) gives 1; the
        // bonus is 0 in every row.
        Assert.Equal(stars, huosheng.CaculateStars());
        Assert.Equal(stars, LevelIndex.GetMaxStar());
        // With both thresholds at -1, CaculateStars returns 1 + bonus, which is weaker than the
        // best already stored.
        Stars.instance.tribleStars = Stars.instance.doubleStars = -1;
        Assert.Equal(1 + bonus, huosheng.CaculateStars());
        Assert.Equal(stars, LevelIndex.GetMaxStar());  // a weaker result keeps the best
    }

    [Theory]
    [InlineData(90, true)]
    [InlineData(-90, false)]
    public void ClearingTheTargetsWinsUnlessTheShotDies(float angle, bool wins)
    {
        GameObject canvas = Load("1");
        Object.DestroyImmediate(GameObject.Find("Target1"));
        Object.DestroyImmediate(GameObject.Find("Target2"));
        // With no targets left, an upward shot starts at -3.6 and clears the board; a downward one
        // starts at -5 and falls into the death line.
        Shoot(BulletType.normal, 0, angle > 0 ? -3.6f : -5f, angle);
        Engine.Run(2);
        Assert.Equal(wins, canvas.transform.Find("Winner").gameObject.activeSelf);
    }

    // A trigger that does not stop growth (a bullet's end point) does not end it early either: the size goes out once grown.
    [Fact]
    public void ABubbleReportsItsSizeOnceItStopsGrowing()
    {
        Load("1");
        // The Zidanzhongdian object is a kinematic trigger placed at (-1.5, 1), the same spot
        // where the bubble is built.
        GameObject end = new GameObject("End") { tag = "Zidanzhongdian" };
        end.AddComponent<CircleCollider2D>().isTrigger = true;
        end.AddComponent<Rigidbody2D>().isKinematic = true;
        end.transform.position = new Vector3(-1.5f, 1, 0);
        float reported = 0;
        System.Action<ScaleOverMsg> over = msg => reported = msg.radious;
        setscale.ScaleOver += over;
        Engine.Tap(S(0, 2.3f));                        // fire, then build while the shot flies
        Engine.Run(0.1f);
        Engine.Tap(S(-1.5f, 1));
        // The new bubble is found by its clone name right after the tap, before it has grown.
        GameObject bubble = GameObject.Find("Bubble(Clone)");
        Engine.Run(2);
        setscale.ScaleOver -= over;
        // The reported radious must equal the final localScale.x, which shows the trigger did not
        // cut the report short.
        Assert.Equal(bubble.transform.localScale.x, reported);
    }
}
