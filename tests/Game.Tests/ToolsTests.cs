/*
 * Exercises the tool buttons and the item bar in level scenes. Each button is a
 * ToolButtonController whose state object moves between Locked, Forbidden, ToolReady and Chosen. A
 * Locked button ignores every switch. For the black hole and pierce buttons, a shot in flight
 * makes them Forbidden and its end makes them ToolReady again. A click with stock makes a button
 * Chosen, swaps the gun's bullet or adds a hint component, and takes the gun away from the player.
 * Stock lives in Data.toolsNumber and unlocks in Data.toolsUnlock. LoadWith saves both before
 * reloading, so the buttons start the next scene with them. Unlock boards grant a tool once, and
 * the item bar spends its stock on the press.
 */
using System;
using System.Linq;
using Stubs;
using UnityEngine;
using Xunit;

public class ToolsTests : TestEnv
{
    // Every tool unlocked with this stock of each, saved; then the level loaded.
    static GameObject LoadWith(int stock, string level = "1")
    {
        // Level 1 is loaded first so that GameDataManager exists; the Save below then carries the
        // stock into the scene loaded after it.
        Load("1");
        for (int i = 0; i < 4; i++) Data.toolsUnlock[i] = true;
        // Every public field of ToolNumber is set by reflection, so each stock counter gets the
        // same value.
        foreach (var f in typeof(ToolNumber).GetFields()) f.SetValue(Data.toolsNumber, stock);
        GameDataManager.instance.Save();
        return Load(level);
    }

    static T Tool<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    // MAIN_TEST

    [Fact]
    public void ABlackHoleFromTheUnlockBoardSwallowsABubbleSpendsTheSavedStockAndTheButtonFollowsTheShot()
    {
        // Level 4 opens with its unlock board, and the black hole stays Locked until that board is
        // closed.
        Load("4");
        ToolButtonController hole = Tool<BlackHoleButton>("BlackHole");
        Assert.IsType<Locked>(hole.state);
        Assert.True(Engine.Click("UnlockClose"));
        Engine.Run(1.2f);                              // the icon flies to the button, which gets ready
        Assert.IsType<ToolReady>(hole.state);
        Assert.True(Engine.Click("BlackHole"));
        Engine.Frame();
        Assert.IsType<Chosen>(hole.state);
        Assert.True(GameObject.Find("BlackHoleHint").activeSelf);
        // While a tool is Chosen the gun cannot fire, so the next tap goes to the tool.
        Assert.False(GunController.instance.canControll);

        // S(1.6, 0.3) is the screen point (847.2, 1017.6), where Bubble1 sits.
        Engine.Tap(S(1.6f, 0.3f));                     // on Bubble1
        Engine.Run(0.6f);
        Assert.Null(GameObject.Find("Bubble1"));
        Assert.Null(GameObject.Find("BlackHoleHint"));
        Assert.IsType<ToolReady>(hole.state);
        // The one stock granted by the board is spent, and the button is ToolReady again.
        Assert.Equal(0, hole.storage);
        Assert.True(GunController.instance.canControll);

        Engine.Tap(S(-2, 0));                          // the next shot
        Engine.Frame();
        // The shot in flight makes the button Forbidden; three seconds later it has ended and the
        // button is ToolReady.
        Assert.IsType<Forbidden>(hole.state);
        Engine.Run(3);
        Assert.IsType<ToolReady>(hole.state);

        Load("1");
        // The saved tunshi stock reads back as 0 in the new scene, and the tool remains unlocked.
        Assert.Equal(0, Data.toolsNumber.tunshi);
        Assert.True(Data.toolsUnlock[1]);
        Assert.IsType<ToolReady>(Tool<BlackHoleButton>("BlackHole").state);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ALockedButtonIgnoresEverySwitch()
    {
        Load("1");
        PowerButton power = Tool<PowerButton>("Power");
        Assert.IsType<Locked>(power.state);
        Assert.False(Engine.Click("Power"));
        // Even a direct switch to ToolReady is ignored while the button is Locked.
        power.state.SwitchTo("ToolReady", power);
        Engine.Tap(S(-2, 0));
        Engine.Run(3);                                 // fired and ended: ToCommon switches too
        Assert.IsType<Locked>(power.state);
        Assert.False(power.transform.Find("icon").gameObject.activeSelf);
    }

    [Theory]
    [InlineData("ThunderBird", BulletType.pen, typeof(ThunderBirdHint))]
    [InlineData("Power", BulletType.DMG2, null)]
    [InlineData("Slider", BulletType.nof, null)]
    [InlineData("BlackHole", BulletType.normal, typeof(BlackHoleHint))]
    [InlineData("Hole", BulletType.normal, typeof(PortalHint))]
    public void AClickChoosesTheToolOnlyWithStock(string name, BulletType type, Type hint)
    {
        // Each pass reloads through LoadWith, so the stock 0 and stock 1 passes share no button
        // state.
        foreach (int stock in new[] { 0, 1 })
        {
            LoadWith(stock);
            Assert.True(Engine.Click(name));
            Engine.Frame();
            ToolButtonController tool = Tool<ToolButtonController>(name);
            // With no stock the click leaves ToolReady and bulletType[0]; with stock the button is
            // Chosen and the gun holds the row's type, for example DMG2 for Power.
            Assert.Equal(stock == 0 ? typeof(ToolReady) : typeof(Chosen), tool.state.GetType());
            Assert.Equal(GunController.instance.bulletType[stock == 0 ? 0 : (int)type], GunController.instance.bullet);
            // The hint component is present only after a click made with stock.
            if (hint != null) Assert.Equal(stock > 0, tool.GetComponent(hint) != null);
        }
    }

    [Fact]
    public void OnlyAPierceShotSpendsThePierceStock()
    {
        LoadWith(1);
        ThunderBirdButton pierce = Tool<ThunderBirdButton>("ThunderBird");
        Engine.Click("Power");
        Engine.Tap(S(-2, 0));
        Engine.Run(3);                                 // a power shot
        // A power shot leaves the pierce stock at 1.
        Assert.Equal(1, pierce.storage);
        Engine.Click("ThunderBird");
        Engine.Tap(S(-2, 0));
        Engine.Frame();
        // The pierce stock drops on the frame the shot is fired, not when the shot ends.
        Assert.Equal(0, pierce.storage);
        Assert.IsType<Forbidden>(pierce.state);
        Engine.Run(3);
        Assert.IsType<ToolReady>(pierce.state);
        // Once the pierce shot ends, the gun is back on bulletType[0].
        Assert.Equal(GunController.instance.bulletType[0], GunController.instance.bullet);
    }

    [Theory]
    [InlineData("BlackHole")]
    public void ReleasingBelowTheBoardCancelsWithoutSpending(string name)
    {
        LoadWith(1);
        ToolButtonController tool = Tool<ToolButtonController>(name);
        Engine.Click(name);
        Engine.Frame();
        // S(0.5, -4.5) is (636, 96) on screen, below the board; releasing there cancels the tool.
        Engine.Tap(S(0.5f, -4.5f));
        Assert.IsType<ToolReady>(tool.state);
        Assert.Null(tool.GetComponent<ToolHint>());
        Assert.Null(GameObject.Find(name + "Hint"));
        Assert.Equal(1, tool.storage);
        Assert.True(GunController.instance.canControll);
        Assert.Null(GameObject.Find("BlackHole(Clone)"));
    }

    [Fact]
    public void PortalsSendABulletAcrossAndExpireAfterThreeNonToolShots()
    {
        LoadWith(1);
        PortalButton button = Tool<PortalButton>("Hole");
        Engine.Click("Hole");
        Engine.Frame();
        // A five-step drag from (-1.5, 0.5) to (1.5, -1.5) places the pair, one portal on each
        // side of x = 0.
        Engine.Drag(S(-1.5f, 0.5f), S(1.5f, -1.5f), 5);
        Engine.Frame();
        Assert.Equal(2, GameObject.Find("Portals").GetComponentsInChildren<Portal>().Length);
        Assert.Equal(0, button.storage);
        Assert.IsType<Chosen>(button.state);           // while the pair lives

        int trips = 0;
        // ToAndBack is a static hook; it counts round trips here and is cleared right after, so it
        // cannot leak.
        PortalsManager.ToAndBack = () => trips++;
        Bullet shot = Shoot(BulletType.normal, -1.5f, 0, 90);
        Engine.Frame(); Engine.Frame();
        Assert.True(shot.transform.position.x > 1.4f);  // entered the first, came out of the second
        Portal second = GameObject.Find("Portals").GetComponentsInChildren<Portal>().First(p => p.transform.position.x > 0);
        // TriggerAchieve is called directly to send the bullet back through the second portal,
        // which counts one trip.
        second.parent.TriggerAchieve(second, (NormalBullet)shot);   // and back in through the second
        PortalsManager.ToAndBack = null;
        Assert.Equal(1, trips);
        Engine.Run(2.5f);                              // shot 1
        Shoot(BulletType.DMG2, 0, -3, 100);
        // The pair survives normal shots 1 and 2, the DMG2 shot is skipped, and normal shot 3
        // removes it.
        Engine.Run(2.5f);                              // a tool shot is not counted
        Shoot(BulletType.normal, 0, -3, 100);
        Engine.Run(2.5f);                              // shot 2
        Assert.NotNull(GameObject.Find("Portals"));
        Assert.IsType<Chosen>(button.state);
        Shoot(BulletType.normal, 0, -3, 100);
        Engine.Run(2.5f);                              // shot 3
        Assert.Null(GameObject.Find("Portals"));
        Assert.IsType<ToolReady>(button.state);
    }

    [Fact]
    public void APortalSetOnABubbleIsReleasedWronglyAndRefundedOnce()
    {
        LoadWith(1);
        PortalButton button = Tool<PortalButton>("Hole");
        Engine.Click("Hole");
        Engine.Frame();
        // The Portals object is taken before the frame in which it is removed.
        Engine.Drag(S(-1.5f, 0.5f), S(1.6f, 0.3f), 5); // ends on Bubble1
        PortalsManager pair = GameObject.Find("Portals").GetComponent<PortalsManager>();
        Engine.Frame();
        // A release on a bubble refunds the stock at once, so it is back to 1.
        Assert.Equal(1, button.storage);
        // A second WrongRelease must not refund again: the stock stays 1, not 2.
        pair.WrongRelease();
        Assert.Equal(1, button.storage);
        Engine.Run(0.3f);
        Assert.Null(GameObject.Find("Portals"));
        Assert.IsType<ToolReady>(button.state);
        Load("1");
        // The refunded chuansong stock is still 1 after the reload.
        Assert.Equal(1, Data.toolsNumber.chuansong);
    }

    [Fact]
    public void RepulsionIsUsedInFlightSlowingTimeUntilTheFieldIsSet()
    {
        LoadWith(1);
        RepulsionButton button = Tool<RepulsionButton>("Repulsion");
        // Repulsion starts Forbidden and becomes ToolReady only while a shot is in flight.
        Assert.IsType<Forbidden>(button.state);
        Engine.Tap(S(-2, 0));
        Engine.Frame();
        Assert.IsType<ToolReady>(button.state);
        Assert.True(Engine.Click("Repulsion"));
        Engine.Frame();
        // Time runs at one eighth of normal speed while the field is being placed.
        Assert.Equal(0.125f, Time.timeScale);
        Engine.PointerOverUI = true;                   // the hint panel takes the tap from the board
        Engine.Tap(S(1, 2));
        Engine.PointerOverUI = false;
        GameObject field = GameObject.Find("Repulsion(Clone)");
        // The field lands within 0.01 of the tap's world point (1, 2).
        Assert.True(((Vector2)field.transform.position - new Vector2(1, 2)).magnitude < 0.01f);
        Assert.Equal("chili", field.tag);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, button.storage);
        // BubbleBuiltNumber 0 shows that the placing tap was not also taken as a build.
        Assert.Equal(0, BubblesList.instance.BubbleBuiltNumber);
        Engine.Run(3);
        // After the shot ends, the button returns to Forbidden.
        Assert.IsType<Forbidden>(button.state);
    }

    // Level 5's board hands out repulsion, and the next shot waits for the button; later presses only use the tool.
    [Fact]
    public void TheRepulsionHintHoldsOneShotUntilTheButtonIsPressed()
    {
        Load("5");
        Assert.True(Engine.Click("UnlockClose"));
        Engine.Run(1.5f);
        Engine.Tap(S(-2, 0));
        Engine.Run(0.2f);
        // A timeScale of 0 means the game is paused, waiting for the button.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Engine.Click("Repulsion"));
        Engine.Frame();
        Assert.Equal(0.125f, Time.timeScale);
        Assert.False(Engine.Find("RepulsionStop").activeSelf);
        Engine.PointerOverUI = true;
        Engine.Tap(S(1, 2));
        Engine.PointerOverUI = false;
        Engine.Run(3);

        // Stock is set back to 1 directly, and this second press must go straight to the 0.125
        // slow-down.
        Tool<RepulsionButton>("Repulsion").storage = 1;
        Engine.Tap(S(-2, 0));
        Engine.Run(0.2f);
        Assert.True(Engine.Click("Repulsion"));
        Engine.Frame();
        Assert.Equal(0.125f, Time.timeScale);
        Assert.Empty(Engine.Errors);
    }

    // With a mouse and no touches, each item of the bar is placed where the button goes down (a portal pair: down and up).
    [Theory]
    [InlineData("ItemTunshi", "BlackHole(Clone)")]
    [InlineData("ItemBoom", "Boom(Clone)")]
    [InlineData("ItemDianchang", "Continue(Clone)")]
    [InlineData("ItemDingshi", "TMB(Clone)")]
    [InlineData("ItemChuansong", "HoleManager(Clone)")]
    public void AMouseClickPlacesTheItem(string item, string placed)
    {
        LoadWith(1);
        // With Engine.Mouse set and no touches, the items take their input from the mouse.
        Engine.Mouse = true;
        Assert.True(Engine.Click(item));
        // The drag starts on Bubble1 at S(1.6, 0.3).
        Engine.Drag(S(1.6f, 0.3f), S(-1.5f, -1.5f), 5);   // from Bubble1
        Assert.NotNull(GameObject.Find(placed));
    }

    [Theory]
    [InlineData("2", 0, "chuantou")]
    [InlineData("5", 3, "chili")]
    public void ALevelsUnlockBoardGrantsOneOfItsToolOnceAndSaves(string level, int tool, string stock)
    {
        GameObject canvas = Load(level);
        Assert.True(canvas.transform.Find("ToolsUnlock/Panel").gameObject.activeSelf);
        // The board holds the gun on the first visit.
        Assert.False(GunController.instance.canControll);
        // Loading level 1 reads the save back.
        Load("1");
        Assert.True(Data.toolsUnlock[tool]);
        Assert.Equal(1, typeof(ToolNumber).GetField(stock).GetValue(Data.toolsNumber));
        // On a second visit there is no board and the gun is free, so the grant happened only
        // once.
        canvas = Load(level);
        Assert.False(canvas.transform.Find("ToolsUnlock/Panel").gameObject.activeSelf);
        Assert.True(GunController.instance.canControll);
    }

    [Fact]
    public void TheItemBarSpendsOnPressAndGivesBackATimeBombSetOnABubble()
    {
        LoadWith(1);
        ToolNumber stock = Data.toolsNumber;
        Assert.True(Engine.Click("ItemTunshi"));
        // The stock drops when the item is pressed, before anything is placed.
        Assert.Equal(0, stock.tunshi);
        Assert.True(GameObject.Find("Tishi").activeSelf);
        Engine.Tap(S(1.6f, 0.3f));
        Engine.Run(3);                                 // the tap also fired; the shot ends
        Assert.Null(GameObject.Find("Bubble1"));

        Assert.True(Engine.Click("ItemDingshi"));
        Assert.Equal(0, stock.dingshi);
        Engine.Tap(S(0, 1.5f));                        // on Target1
        // A time bomb set on Target1 is given back: dingshi returns to 1 and the bomb is gone
        // within 0.4 s.
        Assert.Equal(1, stock.dingshi);
        Engine.Run(0.4f);
        Assert.Null(GameObject.Find("TMB(Clone)"));
        Load("1");
        Assert.Equal(0, Data.toolsNumber.tunshi);
        Assert.Equal(1, Data.toolsNumber.dingshi);
    }

    [Fact]
    public void TheItemBarsPortalsSendOneBulletAcrossAndGo()
    {
        LoadWith(1);
        ToolsManager bar = GameObject.Find("ToolsManager").GetComponent<ToolsManager>();
        Assert.True(Engine.Click("ItemChuansong"));
        Engine.Drag(S(-1.5f, 0.5f), S(1.5f, -1.5f), 5);   // press: first hole; release: second, and a shot at it
        Assert.NotNull(GameObject.Find("HoleManager(Clone)"));
        // Hole_Button stays hidden while the pair exists and shows again once it is gone.
        Assert.False(bar.Hole_Button.activeSelf);
        float left = 9;
        // left starts at 9 and keeps the smallest x of the current bullet across 15 frames.
        for (int i = 0; i < 15; i++, Engine.Frame())
            if (BulletProper.instance.currentBullet) left = Mathf.Min(left, BulletProper.instance.currentBullet.transform.position.x);
        Assert.True(left < -1.4f);                     // it came out of the first hole
        Assert.Null(GameObject.Find("HoleManager(Clone)"));
        Assert.True(bar.Hole_Button.activeSelf);
    }

    [Fact]
    public void UpToFourChosenItemsTakeTheBarsSlots()
    {
        // TargetPool.tools is static, so it is cleared before and after the test so that the
        // chosen slots stay out of other tests.
        TargetPool.tools = new int[4];
        Load("1");
        ToolsButton[] items = GameObject.Find("ChooseTools").GetComponentsInChildren<ToolsButton>();
        // Five clicks fill the four slots with ids 1–4; the fifth is refused, and its chooser
        // button stays visible.
        foreach (ToolsButton item in items.Take(5)) item.OnClick();
        Assert.Equal(new[] { 1, 2, 3, 4 }, TargetPool.tools);
        Assert.True(items[4].gameObject.activeSelf);   // the pool was full
        // Clicking the second chosen item sets slot 1 back to 0 and shows its chooser button
        // again.
        GameObject.Find("ChosenTools").transform.GetChild(1).GetComponent<ToolsButton>().OnClick();
        Engine.Frame();
        Assert.Equal(new[] { 1, 0, 3, 4 }, TargetPool.tools);
        Assert.True(items[1].gameObject.activeSelf);

        Load("1");
        ToolsManager bar = GameObject.Find("ToolsManager").GetComponent<ToolsManager>();
        // Reloaded with 1, 0, 3, 4 chosen, the bar puts TMB at cao slot 2 and Attract at slot 3.
        Assert.Equal(bar.cao[2].transform.position, bar.TMB_Button.transform.position);
        Assert.Equal(bar.cao[3].transform.position, bar.Attract_Button.transform.position);
        TargetPool.tools = new int[4];
    }
}
