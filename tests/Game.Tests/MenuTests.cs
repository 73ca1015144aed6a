/*
 * Plays the menu and level scenes through clicks, taps and touches, then checks labels, buttons,
 * sounds, scene changes and the saved data. A test starts from Menu, optionally with a callback
 * that edits the save first, or from Load of a level. It advances time with Engine.Run or
 * Engine.Frame before asserting. Labels are read by hierarchy path and buttons by name.
 */
using System.Linq;
using Stubs;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : TestEnv
{
    /// <summary>
    /// Finds the Text by its full hierarchy path through GameObject.Find.
    /// </summary>
    static string Label(string path) => GameObject.Find(path).GetComponent<Text>().text;
    static bool Interactable(string name) => Engine.Find(name).GetComponent<Button>().interactable;

    // MAIN_TEST

    [Fact]
    public void PlayOpensTheLevelWheelAndALevel()
    {
        Menu();
        Click("Play");
        // played[^1] is the last clip in the list, so the click sound has to be the most recent
        // one when Click returns.
        Assert.Equal("MenuButtonClick", SoundMananger.instance.Audio.played[^1].name);
        Assert.Equal(new[] { "Disappear", "Fade" }, Engine.Find("Logo").GetComponent<Animator>().triggers);   // the title panel goes
        Click("BigLevel1");
        Assert.True(Engine.Find("Sagittarius").activeInHierarchy);
        Click("Level1");
        Assert.Equal("1", SceneManager.GetActiveScene().name);
        Assert.Equal(1, LevelManager.instance.levelIndex);
    }

    // MAIN_TEST

    // The pause panel holds a flying shot and sets the volume; Back lets the shot fly on.
    [Fact]
    public void ThePauseHoldsTheShotUntilBack()
    {
        Load("1");
        Engine.Tap(S(0, 2.3f));
        Engine.Run(0.1f);
        Click("PauseButton");
        // Taken after 0.1 s of flight, so the shot is already moving when the game pauses.
        Vector3 held = BulletProper.instance.currentBullet.transform.position;
        Engine.Run(2);
        Assert.Equal(held, BulletProper.instance.currentBullet.transform.position);
        // Slider.Set clamps 0.5 into [0, 1]. Because 0.5 differs from the default 0, it fires
        // onValueChanged, which must carry the value to the AudioEffects source.
        Engine.Find("Volume").GetComponent<Slider>().value = 0.5f;
        Assert.Equal(0.5f, Engine.Find("AudioEffects").GetComponent<AudioSource>().volume);
        Click("Back");
        Engine.Run(0.2f);
        Assert.False(Engine.Find("Pause").activeSelf);
        Assert.NotEqual(held, BulletProper.instance.currentBullet.transform.position);
    }

    // MAIN_TEST

    // The pause panel's Shop: two pierce bullets for 200 coins, saved.
    [Fact]
    public void TheShopSellsTwoToolsAndSavesThem()
    {
        // The callback edits the save before the menu starts: 1000 coins and the first tool
        // unlocked.
        Menu(d => { d.Coins = 1000; d.toolsUnlock[0] = true; });
        Load("1");
        Click("PauseButton");
        Click("Shop");
        Click("BuyThunderBird");
        Click("BuyAdd");
        // At 100 coins each (the price BuyingNeedsCoinsForThePrice pins down), two tools cost 200,
        // so 1000 falls to 800.
        Click("BuyOK");
        Assert.Equal(800, Data.Coins);
        Assert.Equal(2, Data.toolsNumber.chuantou);
        Assert.Equal(800, Saved().Coins);
        Assert.Equal(2, Saved().toolsNumber.chuantou);
        // Inside a level the shop is an instantiated copy, hence the (Clone) in the path, unlike
        // the menu's ShopPannel in the tests below.
        Assert.Equal("800", Label("Canvas/ShopPannel(Clone)/Coins"));
        Click("ShopReturn");
        Engine.Run(0.5f);
        Assert.False(Engine.Find("ShopPannel(Clone)").activeSelf);
    }

    [Theory]
    [InlineData(99, false)]
    [InlineData(100, true)]
    public void BuyingNeedsCoinsForThePrice(int coins, bool opens)
    {
        Menu(d => { d.Coins = coins; d.toolsUnlock[0] = true; });
        Click("Shop");
        Click("BuyThunderBird");
        Assert.Equal(opens, Engine.Find("BuyBoard").activeSelf);
    }

    [Fact]
    public void QuantityStaysWithinCoinsAndNeverBelowZero()
    {
        Menu(d => { d.Coins = 250; d.toolsUnlock[0] = true; });
        Click("Shop");
        Click("BuyThunderBird");
        // With 250 coins the quantity reaches 2 (200 coins); a third would cost 300, so BuyAdd is
        // hidden.
        Click("BuyAdd");
        Assert.Equal("2", Label("Canvas/ShopPannel/BuyBoard/Board/BuyNum"));
        Assert.Contains("200金币", Label("Canvas/ShopPannel/BuyBoard/Board/Text"));
        Assert.False(Engine.Find("BuyAdd").activeSelf);
        for (int i = 0; i < 3; i++) Engine.Click("BuyDel");
        Assert.Equal("0", Label("Canvas/ShopPannel/BuyBoard/Board/BuyNum"));
    }

    [Fact]
    public void LockedToolsShowQuestionMarksAndCannotBeBought()
    {
        Menu(d => { d.Coins = 1000; d.toolsUnlock[1] = true; d.toolsUnlock[3] = true; });
        Click("Shop");
        string[] items = { "穿透弹信息", "黑洞信息", "传送门信息", "斥力场信息" }, buttons = { "BuyThunderBird", "BuyBlackHole", "BuyPortal", "BuyChili" };
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(Data.toolsUnlock[i], Interactable(buttons[i]));
            Assert.Equal(Data.toolsUnlock[i], Label("Canvas/ShopPannel/" + items[i] + "/Name") != "???");
        }
    }

    [Fact]
    public void HelpPagesStopAtTheFirstAndTheSixth()
    {
        Menu();
        Click("Help");
        Click("HelpLeft");
        Assert.Equal("1/6", Label("Canvas/HelpPannel/Page"));
        // Seven clicks are more than the five steps to the last page.
        for (int i = 0; i < 7; i++) Click("HelpRight");
        Engine.Run(0.3f);
        Assert.Equal("6/6", Label("Canvas/HelpPannel/Page"));
        // Five page steps move the cards to -5120, i.e. 1024 each, checked to one decimal place.
        Assert.Equal(-5120, Engine.Find("Cards").transform.localPosition.x, 1);
    }

    // Levels up to the one after MaxLevel are open (stars from the save); a big level opens once MaxLevel reaches its first level - 1.
    [Theory]
    [InlineData(0, 1)]
    [InlineData(15, 2)]
    public void LevelsUnlockFromMaxLevel(int maxLevel, int bigLevel)
    {
        // levelStar[maxLevel] holds the stars of the next level, Level maxLevel+1, e.g.
        // levelStar[15] for Level16.
        Menu(d => { d.MaxLevel = maxLevel; d.levelStar[maxLevel] = 2; });
        Click("Play");
        // Case 15: BigLevel2 opens (its first level is 16), while BigLevel3 stays locked.
        Assert.False(Interactable("BigLevel" + (bigLevel + 1)));
        Click("BigLevel" + bigLevel);
        if (bigLevel > 1) Click("BigLevel" + bigLevel);
        string open = "Level" + (maxLevel + 1);
        Assert.True(Interactable(open));
        Assert.False(Interactable("Level" + (maxLevel + 2)));
        Assert.False(Engine.Find("Level" + (maxLevel + 2)).transform.Find("Stars").gameObject.activeSelf);
        Transform stars = Engine.Find(open).transform.Find("Stars");
        // With two stars saved, star images 0 and 1 carry a sprite and image 2 has none.
        Assert.Equal(new[] { true, true, false }, new[] { 0, 1, 2 }.Select(i => stars.GetChild(i).GetComponent<Image>().sprite != null));
        Click(open);
        Assert.Equal((maxLevel + 1).ToString(), SceneManager.GetActiveScene().name);
    }

    // A 20-pixel move to the left turns the wheel 5 degrees; it runs on, then settles one level on (Aquarius at -120).
    [Fact]
    public void TheWheelFollowsTheFingerAndSettlesOnALevel()
    {
        Menu();
        Click("Play");
        Engine.Run(1.1f);
        LevelSelRotation wheel = Engine.Find("LevelsP").GetComponent<LevelSelRotation>();
        Engine.TouchDown(new Vector2(700, 900));
        Engine.Frame();
        Engine.TouchMove(new Vector2(680, 900));
        Engine.Frame();
        // The drag moves 20 pixels left (700 to 680) and leaves the wheel at 265 degrees, to the
        // nearest degree.
        Assert.Equal(265, wheel.transform.eulerAngles.z, 0);
        Engine.TouchUp(new Vector2(680, 900));
        Engine.Run(2);
        Assert.Equal(240, wheel.transform.eulerAngles.z, 0);
        Assert.Equal(1, wheel.selectedLevelIndex);
    }
}
