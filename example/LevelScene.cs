// The host's part: a level scene ("1".."42") as the scene file would hold it, with the game's own components and fields.
// World: the camera shows x -2.8..2.8 and y -5..5; the gun sits at the bottom, the death line under it. A blank
// placeholder stands in for every prefab's art.
using System.Reflection;
using Stubs;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class LevelScene
{
    static GameObject yuan, xiaoshi, baozha;

    public static void Build(int level)
    {
        GameObject canvas = Board();
        GameObject winner = Obj("Winner", canvas.transform);
        winner.SetActive(false);
        huosheng win = winner.AddComponent<huosheng>();
        win.Youwin = Obj("Youwin", winner.transform);
        win.Fire = Obj("Fire", winner.transform);
        win.Scoretext = Label("Score", winner.transform, "0");
        win.Cointext = Label("Coin", winner.transform, "0");
        win.board = Obj("NewBest", winner.transform);
        win.board.SetActive(false);
        win.starPos = Obj("StarPos", winner.transform).transform;
        GameObject[] frames = new GameObject[5], starsWon = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            (frames[i] = Obj("StarFrame" + (i + 1), winner.transform)).SetActive(false);
            (starsWon[i] = Obj("WinStar" + (i + 1), winner.transform)).SetActive(false);
        }
        Set(win, "_starKuang", frames);
        Set(win, "_starInstance", starsWon);
        win.button = new[] { Btn("Next", winner.transform, win.NextLevel), Btn("Restart", winner.transform, win.Restart), Btn("Home", winner.transform, win.ReturnMenu) };
        foreach (GameObject b in win.button) Obj("Image", b.transform).AddComponent<Image>();
        Obj("WinnerManager").AddComponent<WinnerManager>();
        if (level == 15 || level == 28 || level == 33)
        {
            GameObject unlock = Obj("LevelUnlock", canvas.transform);
            unlock.AddComponent<LevelUnlock>().bigLevelIndex = level == 15 ? 1 : level == 28 ? 2 : 3;
            GameObject panel = Obj("Panel", unlock.transform);
            panel.SetActive(false);
            Btn("Continue", panel.transform, () => { panel.SetActive(false); winner.SetActive(true); });
        }

        // The board: two targets, a preset bubble, a star, an obstacle, a no-build zone near the gun, a block, lines.
        int life = 1 + level / 15;
        Bubble("Target1", 0, 2f, 0.15f, life).AddComponent<SingleWin>();
        Bubble("Target2", -1.5f, 3.3f, 0.15f, life).AddComponent<SingleWin>();
        Bubble("Bubble1", 1.6f, 0.3f, 0.2f, 0).AddComponent<PreHit>();
        GameObject star = Bubble("Star1", 1.7f, 3.4f, 0.1f, 1);
        star.tag = "Star";
        star.AddComponent<StarsDestroyed>();
        GameObject obstacle = Obj("Obstacle", null, -2.2f, -1);
        Box(obstacle, 0.6f, 0.3f);
        obstacle.AddComponent<Rigidbody2D>().isKinematic = true;
        obstacle.AddComponent<Animator>();
        obstacle.AddComponent<AnimationObstacle>();
        obstacle.AddComponent<Tag>();
        GameObject zone = Obj("Trigger", null, 0, -3.6f);
        Box(zone, 5.6f, 1.2f).isTrigger = true;
        zone.AddComponent<Trigger>();
        GameObject block = Obj("Kuai", null, 2.3f, -2.3f);
        Box(block, 0.8f, 0.8f).isTrigger = true;
        block.AddComponent<Kuai>();
        LineManager lines = Obj("LineManager").AddComponent<LineManager>();
        lines.lines = new GameObject[29];
        for (int i = 0; i < 29; i++)
        {
            lines.lines[i] = Obj("Line" + i, lines.transform, 0, -4 + i * 0.3f);
            lines.lines[i].AddComponent<LineRenderer>();
            lines.lines[i].AddComponent<LineRun>();
            lines.lines[i].SetActive(false);
        }
        if (level > 10)
        {
            GameObject field = Obj("chili", null, 2.4f, 4.6f);
            field.tag = "chili";
            field.AddComponent<chili>();
        }

        LevelTools.Build(canvas, level);
        LevelPause.Build(canvas);
    }

    // What a level and the survival round share: camera, managers, walls and the death line, the flying reward,
    // the bubble builder, and the canvas with scores, game over and revive panels, achievement notices and the gun.
    public static GameObject Board()
    {
        Camera cam = Cam(new Vector3(0, 0, -10));
        cam.orthographicSize = 5;
        cam.gameObject.AddComponent<ShakeCamera>();

        // Managers first: their instances are read in the other scripts' Awake and OnEnable.
        GameObject logic = Obj("Logic");
        logic.AddComponent<GameDataManager>();
        logic.AddComponent<number>().cantouch = true;
        logic.AddComponent<Ads.TGSDKInit>();
        Obj("BulletProper").AddComponent<BulletProper>();
        SoundMananger s = Managers();
        s.BGM = Clip("BGM"); s.GameWin = Clip("GameWin"); s.HitBubble = Clip("HitBubble"); s.HitWall = Clip("HitWall"); s.NormalFire = Clip("NormalFire");
        s.BuilBubble = Clip("BuilBubble"); s.chuantoudan = Clip("chuantoudan"); s.Fail = Clip("Fail"); s.Coins = Clip("Coins");
        Obj("AudioEffects").AddComponent<AudioSource>();
        Stars stars = Obj("Stars").AddComponent<Stars>();
        stars.tribleStars = 2;
        stars.doubleStars = 4;

        Wall("leftline", -3.1f, 0, 0.6f, 12);
        Wall("rightline", 3.1f, 0, 0.6f, 12);
        Wall("upline", 0, 5.3f, 7, 0.6f);
        // The death line: a deep trigger under the gun, so a falling bullet stays in it for more than one physics step.
        GameObject down = Wall("downline", 0, -5.9f, 7, 2);
        down.GetComponent<BoxCollider2D>().isTrigger = true;
        GameOver over = down.AddComponent<GameOver>();
        over.effect = Particle("effect");
        over.BoomEffect = Particle("BoomEffect");
        over.audioclips = Clip("Boom");
        GameObject scorePosition = Obj("ScorePosition", null, -2, 4.5f);
        Box(scorePosition, 1.2f, 0.6f).isTrigger = true;
        scorePosition.AddComponent<ScorePosition>();
        // The burst effects and the flying reward, shared by every bubble of the level.
        yuan = Particle("yuan");
        xiaoshi = Particle("xiaoshi");
        xiaoshi.tag = "xiao";
        foreach (string n in new[] { "xiaoshi1", "xiaoshi2" }) Obj(n, xiaoshi.transform).AddComponent<ParticleSystem>();
        // The reward flies from where it is (its own transform) to the score label.
        baozha = Engine.Prefab("baozha");
        baozha.AddComponent<CircleCollider2D>().isTrigger = true;
        baozha.AddComponent<Rigidbody2D>().isKinematic = true;
        MoveCurve reward = baozha.AddComponent<MoveCurve>();
        reward.from = baozha.transform;
        reward.to = scorePosition.transform;
        Obj("BubblesList").AddComponent<BubblesList>().bubble = BubblePrefab();

        // The canvas: score labels, fire button, and the game over and revive panels.
        GameObject canvas = Obj("Canvas");
        canvas.AddComponent<Canvas>();
        GameObject scores = Obj("ScoreManager", canvas.transform);
        Label("MSG", Obj("Score", scores.transform).transform, "0");
        Label("MSG", Obj("Money", scores.transform).transform, "0");
        scores.AddComponent<ScoreManager>();
        GameObject gameOver = Obj("GameOver", canvas.transform);
        gameOver.SetActive(false);
        Btn("Retry", gameOver.transform, over.buttonReturn);
        // The revive panel is laid out shown; AdsReborn hides it once the death line has found it.
        GameObject reborn = Obj("ReBorn", canvas.transform);
        Btn("Revive", reborn.transform, reborn.AddComponent<AdsReborn>().Click);
        Btn("GiveUp", reborn.transform, () => { reborn.SetActive(false); gameOver.SetActive(true); });

        GameObject gun = Obj("Gun", null, 0, -4.3f);
        GameObject fire = Btn("FireButton", canvas.transform, null);
        fire.AddComponent<FireButtonInstance>();
        GunController g = gun.AddComponent<GunController>();
        fire.GetComponent<Button>().onClick.AddListener(() => g.Fire(false));
        g.bulletSpawn = Obj("BulletSpawn", gun.transform, 0.7f, 0).transform;
        g.Yinxian = Obj("Yinxian", gun.transform);
        g.Yinxian.AddComponent<LineRenderer>();
        g.Yinxian.SetActive(false);
        g.bulletType = new[] { Shot<NormalBullet>("NormalBullet"), Shot<SmoothBullet>("SmoothBullet"), Shot<DamageBullet>("DamageBullet"), Shot<ThunderBird>("ThunderBird") };
        // Achievement notices, shown one at a time.
        AchieveMent.AchieveList notices = canvas.AddComponent<AchieveMent.AchieveList>();
        GameObject notice = Obj("Achieve", canvas.transform);
        notice.SetActive(false);
        Set(notices, "AchieveObj", notice);
        Set(notices, "contex", Label("Text", notice.transform, ""));
        return canvas;
    }

    // A bubble as laid out in a level (life 0: its Record takes the count of built bubbles, as PreHit expects).
    static GameObject Bubble(string name, float x, float y, float scale, int life)
    {
        GameObject b = Obj(name, null, x, y);
        BubbleParts(b, scale);
        b.GetComponent<Record>().maxLife = life;
        return b;
    }

    // The bubble a tap builds: it grows (setscale) until it touches something.
    static GameObject BubblePrefab()
    {
        GameObject b = Engine.Prefab("Bubble");
        BubbleParts(b, 0.002f);
        b.AddComponent<Rigidbody2D>().isKinematic = true;
        b.AddComponent<Force>();
        b.AddComponent<setscale>();
        return b;
    }

    static void BubbleParts(GameObject b, float scale)
    {
        b.tag = "num";
        b.transform.localScale = new Vector3(scale, scale, scale);
        b.AddComponent<CircleCollider2D>().radius = 2.9f;
        Obj("Picture", b.transform);
        Obj("TEXT", b.transform).AddComponent<TextMesh>();
        Record r = b.AddComponent<Record>();
        r.particle_yuan = yuan;
        r.particle_xiaoshi = xiaoshi;
        r.baozha = baozha;
    }

    static GameObject Particle(string name)
    {
        GameObject p = Engine.Prefab(name);
        p.AddComponent<ParticleDestroy>();
        return p;
    }

    static GameObject Shot<T>(string name) where T : Bullet
    {
        GameObject p = Engine.Prefab(name);
        p.tag = "bul";
        p.AddComponent<Rigidbody2D>();
        p.AddComponent<CircleCollider2D>().radius = 0.14f;
        p.AddComponent<T>();
        return p;
    }

    static GameObject Wall(string name, float x, float y, float w, float h)
    {
        GameObject wall = Obj(name, null, x, y);
        Box(wall, w, h);
        return wall;
    }

    static BoxCollider2D Box(GameObject g, float w, float h)
    {
        BoxCollider2D box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        return box;
    }

    static AudioClip Clip(string name) => new AudioClip(name);

    // The tagged main camera.
    public static Camera Cam(Vector3 position)
    {
        GameObject cam = Obj("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = position;
        return cam.AddComponent<Camera>();
    }

    // The managers a level and the menu share (LevelManager lives on across scenes); returns the sound manager.
    public static SoundMananger Managers()
    {
        if (LevelManager.instance == null) Obj("LevelManager").AddComponent<LevelManager>();
        Obj("FingerManager").AddComponent<FingerManager>();
        GameObject sound = Obj("SoundMananger");
        sound.AddComponent<AudioSource>();
        return sound.AddComponent<SoundMananger>();
    }

    public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent, false);
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    public static Text Label(string name, Transform parent, string text)
    {
        Text t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static GameObject Btn(string name, Transform parent, UnityAction onClick)
    {
        GameObject b = Obj(name, parent);
        b.AddComponent<Image>();
        Button button = b.AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return b;
    }

    // A serialized field, as the Inspector sets it (private ones of base classes included).
    public static void Set(object target, string field, object value)
    {
        for (System.Type t = target.GetType(); ; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f != null) { f.SetValue(target, value); return; }
        }
    }
}
