// The host's part: a level's tools as the scene file would hold them: the tool buttons under "ToolButton" with their
// hint panels and tool prefabs, the board that hands out the level's new tool, and the older item bar (ToolsManager)
// with its chooser of four slots. Tool buttons sit at the bottom of the screen, the item bar at the top.
using System;
using System.Reflection;
using Stubs;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static LevelScene;

public static class LevelTools
{
    // The level that first hands out each tool, in ToolsUnlcok's order: ThunderBird, BlackHole, Portal, Repulsion.
    public static readonly int[] UnlockLevel = { 2, 4, 3, 5 };

    public static void Build(GameObject canvas, int level = 0)
    {
        SoundMananger sound = GameObject.Find("SoundMananger").GetComponent<SoundMananger>();
        sound.BlackHole = new AudioClip("BlackHole"); sound.Repulsion = new AudioClip("Repulsion");
        sound.OpenDoor = new AudioClip("OpenDoor"); sound.CloseDoor = new AudioClip("CloseDoor");
        Image fire = canvas.transform.Find("FireButton").GetComponent<Image>();
        GameObject blackHole = Engine.Prefab("BlackHole");
        blackHole.AddComponent<Heidong>();
        GameObject portal = Engine.Prefab("Portal");
        Trigger(portal, 0.3f);
        portal.AddComponent<Portal>();
        GameObject field = Engine.Prefab("Repulsion");
        field.tag = "chili";
        field.AddComponent<chili>();

        Transform bar = Obj("ToolButton", canvas.transform, 0, -4.75f).transform;
        ThunderBirdButton thunder = Tool<ThunderBirdButton>(bar, "ThunderBird", 0, null);
        Set(thunder, "fireButton", fire);
        Set(thunder, "energy", Engine.Prefab("Energy"));
        ToolButtonController[] tools = { thunder, Tool<BlackHoleButton>(bar, "BlackHole", 1, blackHole), Tool<PortalButton>(bar, "Hole", 2, portal), Tool<RepulsionButton>(bar, "Repulsion", 3, field) };
        Set(Tool<PowerButton>(bar, "Power", 0, null), "fireButton", fire);
        Set(Tool<SliderButton>(bar, "Slider", 0, null), "fireButton", fire);
        int t = Array.IndexOf(UnlockLevel, level);
        if (t >= 0) UnlockBoard(canvas.transform, tools[t], t);
        ItemBar(canvas.transform, blackHole);
    }

    // A tool button: Image, Button (clicks Click), "icon/Text" for the stock; a releasing tool also gets its hint panel
    // (hidden; "text" child) and the prefab it places.
    static T Tool<T>(Transform bar, string name, int index, GameObject toolObj) where T : ToolButtonController
    {
        GameObject b = Btn(name, bar, null);
        b.transform.localPosition = new Vector3(-2.25f + bar.childCount * 0.75f, 0, 0);
        Label("Text", Obj("icon", b.transform).transform, "0");
        T tool = b.AddComponent<T>();
        b.GetComponent<Button>().onClick.AddListener(tool.Click);
        Set(tool, "index", index);
        if (tool is ReleaseToolButton release)
        {
            release.ToolObj = toolObj;
            release.hintObj = Obj(name + "Hint", bar.parent);
            release.hintObj.AddComponent<Image>();
            Label("text", release.hintObj.transform, "");
            release.hintObj.SetActive(false);
        }
        return tool;
    }

    // The board that hands out tool t on its level: "Panel" (hidden until needed) with the background "Image", the
    // flying "icons/icon", the tool's name, the close button and the hint shown after the icon has flown.
    static void UnlockBoard(Transform canvas, ToolButtonController tool, int t)
    {
        GameObject board = Obj("ToolsUnlock", canvas);
        ToolsUnlcok unlock = t == 3 ? board.AddComponent<RepusionUnlock>() : board.AddComponent<ToolsUnlcok>();
        GameObject panel = Obj("Panel", board.transform);
        Obj("Image", panel.transform).AddComponent<Image>();
        Set(unlock, "image", Obj("icon", Obj("icons", panel.transform).transform).AddComponent<Image>());
        Set(unlock, "icon", Array.ConvertAll(ToolsUnlcok.ToolsName, n => new Sprite { name = n }));
        Set(unlock, "text", Label("Name", panel.transform, ""));
        Set(unlock, "toolButton", tool);
        Set(unlock, "tool", Enum.ToObject(typeof(ToolsUnlcok).GetField("tool", BindingFlags.Instance | BindingFlags.NonPublic).FieldType, t));
        Set(unlock, "unlockBoard", panel);
        GameObject hint = Label("HintText", panel.transform, "Tap the new tool").gameObject;
        hint.SetActive(false);
        Set(unlock, "hintText", hint);
        Btn("UnlockClose", panel.transform, unlock.Close);
        panel.SetActive(false);
        if (t != 3) return;
        // The repulsion board also stops time on the next shot until the repulsion button is pressed.
        RepulsionButtonHint stop = board.AddComponent<RepulsionButtonHint>();
        GameObject over = Obj("RepulsionStop", canvas);
        Label("Text", over.transform, "Tap the repulsion field now");
        over.SetActive(false);
        Set(stop, "hintObj", over);
        Set(stop, "AttractionButton", tool.transform);
    }

    // The older item bar: nine item buttons (ToolsManager.toolButtons order), four slots, the hint "Tishi", the prefabs
    // it places, and the chooser that puts up to four items into the slots (TargetPool.tools, read when the bar starts).
    static void ItemBar(Transform canvas, GameObject blackHole)
    {
        Transform bar = Obj("ItemBar", canvas, 0, 4.75f).transform;
        ToolsManager m = Obj("ToolsManager", bar).AddComponent<ToolsManager>();
        string[] names = { "Chuantou", "Tunshi", "Boom", "Dmg2", "Chuansong", "Dingshi", "Guanghua", "Dianchang", "Chili" };
        UnityAction[] clicks = { null, m.UI_Del, m.UI_Delete, m.UI_DMG2, m.UI_Hole, m.UI_TMB, m.UI_NoFriction, m.UI_Continue, null };
        m.toolButtons = new Button[9];
        for (int i = 0; i < 9; i++)
        {
            GameObject b = Btn("Item" + names[i], bar, clicks[i]);
            b.transform.localPosition = new Vector3(-2.4f + i * 0.6f, 0, 0);
            Label("Text", Obj("icon", b.transform).transform, "");
            m.toolButtons[i] = b.GetComponent<Button>();
        }
        m.Del_Button = m.toolButtons[1].gameObject; m.Boom_Button = m.toolButtons[2].gameObject; m.DMG2_Button = m.toolButtons[3].gameObject;
        m.Hole_Button = m.toolButtons[4].gameObject; m.TMB_Button = m.toolButtons[5].gameObject; m.Continue_Button = m.toolButtons[7].gameObject;
        m.Attract_Button = m.toolButtons[8].gameObject; m.AttractButton = m.toolButtons[8];
        m.tishi = Obj("Tishi", canvas);
        m.text = Label("Text", m.tishi.transform, "");
        m.tishi.SetActive(false);
        m.Del = blackHole;
        m.Hole1 = Hole("Hole1"); m.Hole2 = Hole("Hole2"); m.HoleManager = Engine.Prefab("HoleManager");
        m.Boom = Engine.Prefab("Boom"); m.Continue = Engine.Prefab("Continue");
        m.TMB = Engine.Prefab("TMB");
        Obj("Count", m.TMB.transform).AddComponent<TextMesh>();
        m.TMB.AddComponent<TMB>().TMBanim = m.TMB.AddComponent<Animator>();
        Trigger(Obj("Trigger", m.TMB.transform), 0.3f).AddComponent<TMBTrigger>().parent = m.TMB;

        ChooseTools choose = Obj("ChooseTools", bar, 0, -0.6f).AddComponent<ChooseTools>();
        Transform chosen = Obj("ChosenTools", bar).transform;
        choose.TargetPool = new GameObject[4];
        m.cao = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            m.cao[i] = Obj("Slot" + (i + 1), bar, -0.9f + i * 0.6f, -1.2f);
            (choose.TargetPool[i] = Obj("Pool" + (i + 1), bar, -0.9f + i * 0.6f, -1.8f)).AddComponent<TargetPool>();
        }
        choose.tools = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            choose.tools[i] = Obj("Tool" + (i + 1), choose.transform, -2.4f + i * 0.6f, 0);
            GameObject b = Btn("Tool", choose.tools[i].transform, null);
            ToolsButton pick = b.AddComponent<ToolsButton>();
            b.GetComponent<Button>().onClick.AddListener(pick.OnClick);
            pick.xulie = i;
            pick.Manager = choose.gameObject;
            pick.Parent = chosen.gameObject;
        }
    }

    // A portal of the item bar: its child "Trigger" (HeidongTrigger, off until both holes are set).
    static GameObject Hole(string name)
    {
        GameObject hole = Engine.Prefab(name);
        Trigger(Obj("Trigger", hole.transform), 0.3f).AddComponent<HeidongTrigger>().enabled = false;
        return hole;
    }

    static GameObject Trigger(GameObject g, float radius)
    {
        CircleCollider2D c = g.AddComponent<CircleCollider2D>();
        c.radius = radius;
        c.isTrigger = true;
        g.AddComponent<Rigidbody2D>().isKinematic = true;
        return g;
    }
}
