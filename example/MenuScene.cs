// The host's part: the splash and menu scenes as the scene files would hold them, with the game's own components
// and fields. The menu: the title panels and the Play button; the bottom bar (help, settings, shop, rank, cloud
// restore, share) that appears after a second; level select: the wheel of the four big levels, then each big
// level's small levels (1-15, 16-28, 29-33, 34-42). The shop (also the level's "Prefabs/ShopPannel") holds the
// four tools and the rewarded-video button.
using Stubs;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static LevelScene;

public static class MenuScene
{
    static readonly string[] bigLevels = { "Sagittarius", "Aquarius", "Cancer", "Leo" };
    static readonly int[] firstLevel = { 1, 16, 29, 34 };

    public static void Splash()
    {
        Cam(Vector3.zero);
        GameObject canvas = Obj("Canvas");
        canvas.AddComponent<Canvas>();
        SplashSet splash = canvas.AddComponent<SplashSet>();
        // Both images start transparent and fade in together.
        Image logo = Pic("Logo", canvas.transform), studio = Pic("Studio", canvas.transform);
        logo.color = studio.color = new Color(1, 1, 1, 0);
        Set(splash, "image1", logo);
        Set(splash, "image2", studio);
    }

    public static void Build()
    {
        // Managers first: their instances are read in the other scripts' Awake and OnEnable.
        Obj("GameDataManager").AddComponent<GameDataManager>();
        SoundMananger s = Managers();
        s.BGM = new AudioClip("MenuBGM");
        s.MenuButtonClick = new AudioClip("MenuButtonClick");
        s.GameButtonClick = new AudioClip("GameButtonClick");
        // The camera looks at the middle of the 1080 x 1920 canvas; HelpMove takes swipes between world y 956 and 964.
        Cam(new Vector3(540, 960, -10));

        // The moving background: a turning ring, a planet growing in, falling lines.
        GameObject back = Obj("Back");
        BackRotate backRotate = back.AddComponent<BackRotate>();
        Set(backRotate, "RotateObj", Obj("Ring", back.transform).transform);
        Set(backRotate, "ScaleObj", Obj("Planet", back.transform).transform);
        LineManager2 lines = Obj("Lines").AddComponent<LineManager2>();
        lines.lines = new GameObject[29];
        for (int i = 0; i < 29; i++)
        {
            (lines.lines[i] = Obj("Line" + i, lines.transform, -2.5f + i * 0.18f, 0)).AddComponent<LineRenderer>();
            lines.lines[i].AddComponent<LineRun2>();
            lines.lines[i].SetActive(false);
        }

        GameObject canvas = Obj("Canvas");
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<MenuClickSound>();
        GameObject up = Obj("UpPanel", canvas.transform);
        Obj("Logo", up.transform).AddComponent<Animator>();
        GameObject mid = Obj("MidPanel", canvas.transform);
        GameObject play = Btn("Play", mid.transform, null);
        play.AddComponent<Animator>();
        // The way into the endless round, with its best score.
        GameObject endless = Btn("Endless", mid.transform, () => LevelManager.instance.MenuToGame("Survival"));
        endless.AddComponent<EndlessHighestScore>().highestScoreText = Label("Best", endless.transform, "");
        GameObject lun = Obj("Lun", mid.transform);
        lun.AddComponent<Animator>();
        lun.AddComponent<LunRotation>();
        GameObject pink = Obj("PinkCircle04", mid.transform);
        pink.AddComponent<Animator>().currentState = "Base Layer.PinkCircle04Normal";

        // The bottom bar: shown by ButtonPlay a second after start.
        GameObject bar = Obj("DownButtons", canvas.transform);
        bar.SetActive(false);
        DownButtons down = bar.AddComponent<DownButtons>();
        GameObject setPannel = Obj("SetPannel", bar.transform);
        setPannel.SetActive(false);
        Obj("SoundIcon", setPannel.transform).AddComponent<Image>();
        Btn("Sound", setPannel.transform, down.SoundButton);
        Return("SetReturn", setPannel.transform, setPannel);
        Btn("Help", bar.transform, down.HelpClick).AddComponent<Animator>();
        Btn("Set", bar.transform, down.SetClick).AddComponent<Animator>();
        Btn("Shop", bar.transform, down.ShopClick).AddComponent<Animator>();
        Btn("Rank", bar.transform, down.RankPannel).AddComponent<Animator>();
        Btn("Cloud", bar.transform, down.GetSave).AddComponent<Animator>();
        ShareButton(bar.transform).AddComponent<Animator>();
        Set(down, "SetPannel", setPannel);
        Set(down, "pinkCircle04", pink);

        GameObject help = Obj("HelpPannel", canvas.transform);
        help.SetActive(false);
        HelpMove helpMove = help.AddComponent<HelpMove>();
        helpMove.card = Obj("Cards", help.transform).transform;
        helpMove.ball = Obj("Ball", help.transform).transform;
        helpMove.text = Label("Page", help.transform, "1/6");
        Btn("HelpRight", help.transform, helpMove.right);
        Btn("HelpLeft", help.transform, helpMove.left);
        Btn("HelpClose", help.transform, helpMove.Close);
        Set(down, "helpPannel", help);
        GameObject shop = Obj("ShopPannel", canvas.transform);
        shop.SetActive(false);
        Shop(shop);
        Set(down, "shopPannel", shop);
        GameObject exit = Obj("ExitBoard", canvas.transform);
        exit.SetActive(false);
        ExitBoard exitBoard = exit.AddComponent<ExitBoard>();
        Btn("Quit", exit.transform, exitBoard.Quit);
        Btn("Cancel", exit.transform, exitBoard.Cancel);
        Set(down, "ExitBoard", exit);

        // Level select, shown by Play: the wheel (Level_UpPanel), then a big level's small levels (SmallLevel).
        GameObject levelSel = Obj("LevelSel", canvas.transform);
        levelSel.SetActive(false);
        GameObject upPanel = Obj("Level_UpPanel", levelSel.transform);
        GameObject frame = Pic("Frame", upPanel.transform).gameObject;
        frame.AddComponent<Animator>();
        GameObject wheel = Obj("LevelsP", upPanel.transform);
        RectTransform wheelRect = wheel.AddComponent<RectTransform>();
        wheel.transform.localEulerAngles = new Vector3(0, 0, -90);
        LevelSelRotation rotation = wheel.AddComponent<LevelSelRotation>();
        ButtonLevel buttonLevel = wheel.AddComponent<ButtonLevel>();
        ButtonLevelSel levelSelButtons = wheel.AddComponent<ButtonLevelSel>();
        UnityAction[] setNum = { levelSelButtons.SetLevelNum_0, levelSelButtons.SetLevelNum_1, levelSelButtons.SetLevelNum_2, levelSelButtons.SetLevelNum_3 };
        GameObject smallLevel = Obj("SmallLevel", levelSel.transform);
        smallLevel.SetActive(false);
        smallLevel.AddComponent<StarsSprite>().Stars = new Sprite { name = "star" };
        RectTransform[] icons = new RectTransform[4];
        GameObject[] panels = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            int index = i;
            // Level i sits at 90 + 30 i degrees on the wheel, so a wheel turned to angles[i] brings it to the bottom.
            float a = (90 + 30 * i) * Mathf.Deg2Rad;
            GameObject icon = Btn("BigLevel" + (i + 1), wheel.transform, () => rotation.OnButtonClick(index));
            icon.transform.localPosition = new Vector3(Mathf.Cos(a) * 400, Mathf.Sin(a) * 400, 0);
            icon.AddComponent<Animator>();
            icon.AddComponent<BigMenuLock>().UnlockIndex = firstLevel[i] - 1;
            UnityEvent click = icon.GetComponent<Button>().onClick;
            click.AddListener(setNum[i]);
            click.AddListener(buttonLevel.OnClickButtonSel);
            click.AddListener(() => buttonLevel.SetDisActiveDelay(upPanel));
            icons[i] = (RectTransform)icon.transform;
            panels[i] = SmallLevels(bigLevels[i], smallLevel.transform, firstLevel[i], i < 3 ? firstLevel[i + 1] - firstLevel[i] : 43 - firstLevel[i]);
        }
        rotation.frame = (RectTransform)frame.transform;
        rotation.levelsP = wheelRect;
        rotation.levels = icons;
        UIDir dir = wheel.AddComponent<UIDir>();
        dir.LevelP = wheelRect;
        dir.levels = icons;
        dir.levelsr = rotation;
        buttonLevel.levelsP = wheel;
        buttonLevel.frame = frame;
        buttonLevel.smallLevel = smallLevel;
        buttonLevel.sagittarius = panels[0]; buttonLevel.aquarius = panels[1]; buttonLevel.cancer = panels[2]; buttonLevel.leo = panels[3];
        GameObject home = Btn("Home", levelSel.transform, null);
        BottonHome bottonHome = home.AddComponent<BottonHome>();
        bottonHome.level_UpPanel = upPanel;
        bottonHome.smallLevel = smallLevel;
        bottonHome.downButtons = down;
        home.GetComponent<Button>().onClick.AddListener(bottonHome.OnButtonHomeClick);
        home.GetComponent<Button>().onClick.AddListener(() => bottonHome.SetDisActiveDelay(levelSel));
        GameObject backButton = Btn("Back", smallLevel.transform, null);
        Button2BigLevelSel toWheel = backButton.AddComponent<Button2BigLevelSel>();
        toWheel.level_UpPanel = upPanel;
        toWheel.smallLevel = smallLevel;
        toWheel.downButtons = down;
        toWheel.sagittarius = panels[0]; toWheel.aquarius = panels[1]; toWheel.cancer = panels[2]; toWheel.leo = panels[3];
        backButton.GetComponent<Button>().onClick.AddListener(toWheel.OnButtonHomeClick);
        backButton.GetComponent<Button>().onClick.AddListener(toWheel.SetDisActiveDelay);

        ButtonPlay buttonPlay = play.AddComponent<ButtonPlay>();
        buttonPlay.midPanel = mid;
        buttonPlay.upPanel = up;
        buttonPlay.levelSel = levelSel;
        buttonPlay.canvas = canvas;
        buttonPlay.downButtons = down;
        play.GetComponent<Button>().onClick.AddListener(buttonPlay.OnButtonPlayClick);
        play.GetComponent<Button>().onClick.AddListener(buttonPlay.InstLevelSel);

        MenuNet.Build(canvas);
    }

    // A big level's panel: its level buttons (MenuStars: lock and stars from the save) and the frame that picks one.
    static GameObject SmallLevels(string name, Transform parent, int first, int count)
    {
        GameObject panel = Obj(name, parent);
        panel.SetActive(false);
        GameObject frame = Pic("LevelFrame", panel.transform).gameObject;
        Pic("Glow", frame.transform);
        SmallLevelFrameCtrl ctrl = frame.AddComponent<SmallLevelFrameCtrl>();
        ctrl.BigCard = first;
        ctrl.levels = new RectTransform[count];
        for (int i = 0; i < count; i++)
        {
            int index = i;
            GameObject level = Btn("Level" + (first + i), panel.transform, () => ctrl.OnButtonLevelClick(index));
            level.transform.localPosition = new Vector3(-300 + i % 4 * 200, 400 - i / 4 * 200, 0);
            Label("Number", level.transform, (first + i).ToString());
            GameObject stars = Obj("Stars", level.transform);
            for (int k = 1; k <= 3; k++) Pic("Star" + k, stars.transform);
            Set(level.AddComponent<MenuStars>(), "levelIndex", first + i);
            ctrl.levels[i] = (RectTransform)level.transform;
        }
        frame.transform.localPosition = ctrl.levels[0].localPosition;
        return panel;
    }

    // The shop's content under root (a panel of the menu or the level's prefab): coins, the four tools, the
    // buy board, the rewarded-video button and the return button that resumes time. Its buttons call methods
    // of its own components (no closures), so a copy of the prefab calls the copy's components.
    public static void Shop(GameObject root)
    {
        root.AddComponent<Image>();
        Set(root.AddComponent<ShopManager>(), "coinsText", Label("Coins", root.transform, "0"));
        Item<ThunderBirdItem>(root, "穿透弹信息", "BuyThunderBird", "穿透弹", 100);
        Item<BlackHoleItem>(root, "黑洞信息", "BuyBlackHole", "黑洞", 150);
        Item<PortalItem>(root, "传送门信息", "BuyPortal", "传送门", 120);
        Item<ChiliItem>(root, "斥力场信息", "BuyChili", "斥力场", 80);
        GameObject buyBoard = Obj("BuyBoard", root.transform);
        buyBoard.SetActive(false);
        BuyMsg buy = buyBoard.AddComponent<BuyMsg>();
        GameObject board = Obj("Board", buyBoard.transform);
        Label("Text", board.transform, "");
        buy.buyNumText = Label("BuyNum", board.transform, "1");
        buy.addButton = Btn("BuyAdd", board.transform, buy.AddNum);
        buy.delButton = Btn("BuyDel", board.transform, buy.DelNum);
        Btn("BuyOK", board.transform, buy.OK);
        Btn("BuyCancel", board.transform, buy.Cancel);

        GameObject ads = Btn("AdsButton", root.transform, null);
        ads.AddComponent<Animator>().enabled = false;
        Ads.AdsAddCoins adsCoins = ads.AddComponent<Ads.AdsAddCoins>();
        Set(adsCoins, "CoinsAnim", CoinsAnim());
        ads.AddComponent<Ads.TGSDKInit>();
        ads.GetComponent<Button>().onClick.AddListener(adsCoins.Click);
        Language label = Label("Text", ads.transform, "").gameObject.AddComponent<Language>();
        label.chinese = "免费金币";
        label.english = "Free coins";
        GameObject back = Return("ShopReturn", root.transform, root);
        back.GetComponent<Button>().onClick.AddListener(back.GetComponent<PannelReturn>().Resume);
    }

    static void Item<T>(GameObject shop, string name, string buyName, string title, int price) where T : ShopItemsMsg
    {
        GameObject item = Obj(name, shop.transform);
        T msg = item.AddComponent<T>();
        Set(msg, "priceText", Label("Price", item.transform, ""));
        Set(msg, "price", price);
        Set(msg, "text", Label("Name", item.transform, title));
        Label("Text", Obj("Storage", item.transform).transform, "0");
        Label("Text", Btn(buyName, item.transform, msg.BuyClick).transform, "购买");
    }

    // The share button (ShareSDK on the same object); a successful share may grant its coins.
    public static GameObject ShareButton(Transform parent)
    {
        GameObject b = Btn("Share", parent, null);
        b.AddComponent<cn.sharesdk.unity3d.ShareSDK>();
        Share share = b.AddComponent<Share>();
        share.CoinsAnim = CoinsAnim();
        share.AddCoins = 200;
        b.GetComponent<Button>().onClick.AddListener(share.OnShareButtonDown);
        return b;
    }

    // The pop-up that shows coins won.
    static GameObject CoinsAnim()
    {
        GameObject p = Engine.Prefab("CoinsAnim");
        p.AddComponent<AdsGetCoins>().text = Obj("Number", p.transform).AddComponent<TextMesh>();
        return p;
    }

    // A return button: the panel's animators disappear, then the panel hides.
    static GameObject Return(string name, Transform parent, GameObject pannel)
    {
        GameObject b = Btn(name, parent, null);
        PannelReturn r = b.AddComponent<PannelReturn>();
        r.Pannel = pannel;
        r.returnTime = 0.3f;
        b.GetComponent<Button>().onClick.AddListener(r.ReturnClick);
        return b;
    }

    // The buy board's OK: buys the quantity its label shows.
    static void OK(this BuyMsg buy) => buy.Get(buy.buyNumText);

    static Image Pic(string name, Transform parent) => Obj(name, parent).AddComponent<Image>();
}
