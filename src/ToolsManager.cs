/*
 * Drives a set of tool buttons directly from the saved counts. On Start it reads the ToolNumber
 * held by the GameDataManager on Logic, writes every count into its button label, and moves
 * buttons into the slots listed in TargetPool.tools. Each UI_* handler spends one use, saves,
 * hides its button, shows the hint panel and sets cantouch false on the number component. A
 * matching *Tools method, polled from Update, then waits for a tap, spawns its prefab at the
 * tapped world point, shows the button again and starts delay. Update also refreshes button
 * interactability every frame from the counts and from bullet activity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ToolsManager : MonoBehaviour {

    /// <summary>
    /// Cached in Awake. Update reads isActive from it every frame, so BulletProper.instance has to
    /// be assigned before this Awake runs.
    /// </summary>
    private BulletProper bulletProper;

    public GameObject DMG2_Button;
    public GameObject Attract_Button;
    public bool Attract_Ready;
    public GameObject Attract;
    public Button AttractButton;

    public GameObject Del_Button;
    public bool Del_Ready;
    public GameObject Del;

    public GameObject Hole_Button;
    public bool Hole_Ready;
    public GameObject Hole1;
    public GameObject Hole2;
    public GameObject HoleManager;
    /// <summary>
    /// Portal placement progress: 0 means nothing is placed, 1 means the press placed the first
    /// portal, and 2 means the release placed the second.
    /// </summary>
    private int HoleCount;

    private GameObject hole1;
    private GameObject hole2;
    private GameObject holeManager;

    public GameObject Boom_Button;
    public int Boom_Number;
    public bool Boom_Ready;
    public GameObject Boom;

    public GameObject Continue_Button;
    public int Continue_Number;
    public bool Continue_Ready;
    public GameObject Continue;

    public GameObject TMB_Button;
    public int TMB_Number;
    public bool TMB_Ready;
    public GameObject TMB;

    private GameObject upline;
    private GameObject leftline;
    private GameObject rightline;
    private GameObject downline;

    /// <summary>
    /// Slot objects indexed like TargetPool.tools; Start moves a tool button onto the position of
    /// cao[i].
    /// </summary>
    public GameObject[] cao;
    public GameObject tishi;
    public Text text;

    public GameObject Audio;
    public AudioClip audiosourse;

    /// <summary>
    /// Fixed index map used throughout: 0 chuantou, 1 tunshi, 2 boom, 3 dmg2, 4 chuansong, 5
    /// dingshi, 6 guanghua, 7 dianchang, 8 chili, so it needs at least nine entries.
    /// </summary>
    public Button[] toolButtons;

    private GameObject save;
    /// <summary>
    /// Counts are read here in Start. The handlers change them through this reference and then call
    /// Save.
    /// </summary>
    public ToolNumber obj;
    public GameObject fire;


    private void Awake()
    {
        bulletProper = BulletProper.instance;
    }
    private void Start()
    {
        // Objects are looked up by name, so Logic, upline, leftline, rightline, downline and
        // AudioEffects are expected in the scene; if Logic lacks a GameDataManager, the next line
        // throws.
        save = GameObject.Find("Logic");
        obj = save.GetComponent<GameDataManager>().gameData.toolsNumber;

        upline = GameObject.Find("upline");
        leftline = GameObject.Find("leftline");
        rightline = GameObject.Find("rightline");
        downline = GameObject.Find("downline");

        this.Audio = GameObject.Find("AudioEffects");

        // The labels are filled before layout, so the loop below only repositions buttons.
        loadToolsNumber();
        // Reads the first four entries of TargetPool.tools, so it and cao each need at least four.
        // Codes 2 to 8 pick a button, 0 leaves the slot empty, and any other code moves nothing;
        // for example, tools[1] == 5 puts DMG2_Button at cao[1].
        for (int i = 0; i < 4; i++)
        {
            if (TargetPool.tools[i] == 0)
            {
                continue;
            }
            if (TargetPool.tools[i] == 2)
            {
                Hole_Button.transform.position = cao[i].transform.position;
                continue;
            }
            if (TargetPool.tools[i] == 3)
            {
                TMB_Button.transform.position = cao[i].transform.position;
                continue;
            }
            if (TargetPool.tools[i] == 4)
            {
                Attract_Button.transform.position = cao[i].transform.position;
                continue;
            }
            if (TargetPool.tools[i] == 5)
            {
                DMG2_Button.transform.position = cao[i].transform.position;
                continue;
            }
            if (TargetPool.tools[i] == 6)
            {
                Boom_Button.transform.position = cao[i].transform.position;
                continue;
            }
            if (TargetPool.tools[i] == 7)
            {
                Continue_Button.transform.position = cao[i].transform.position;
                continue;
            }
            if (TargetPool.tools[i] == 8)
            {
                Del_Button.transform.position = cao[i].transform.position;
                continue;
            }
        }
    }

    private void loadToolsNumber()
    {
        // Each label is the Text under the button's icon child; a button missing either child
        // throws here.
        toolButtons[0].gameObject.transform.Find("icon").Find("Text").GetComponent<Text>().text = obj.chuantou.ToString();
        toolButtons[1].gameObject.transform.Find("icon").Find("Text").GetComponent<Text>().text = obj.tunshi.ToString();
        toolButtons[2].gameObject.transform.Find("icon").Find("Text").GetComponent<Text>().text = obj.boom.ToString();
        toolButtons[3].gameObject.transform.Find("icon").Find("Text").GetComponent<Text>().text = obj.dmg2.ToString();
        toolButtons[4].gameObject.transform.Find("icon").Find("Text").GetComponent<Text>().text = obj.chuansong.ToString();
        toolButtons[5].gameObject.transform.Find("icon").Find("Text").GetComponent<Text>().text = obj.dingshi.ToString();
        toolButtons[6].gameObject.transform.Find("icon").Find("Text").GetComponent<Text>().text = obj.guanghua.ToString();
        toolButtons[7].gameObject.transform.Find("icon").Find("Text").GetComponent<Text>().text = obj.dianchang.ToString();
        toolButtons[8].gameObject.transform.Find("icon").Find("Text").GetComponent<Text>().text = obj.chili.ToString();
    }
    private void Update()
    {
        // Interactability is refreshed from the counts before this frame's placement polls run.
        isBelowZero();
        DelTools();
        HoleTools();
        BoomTools();
        ContinueTools();
        TMBTools();

        //Attract alpha color
        if (!bulletProper.isActive)
        {
            AttractButton.interactable = false;
        }
        if (bulletProper.isActive && obj.chili > 0)
        {
            AttractButton.interactable = true;
        }
        DMGTools();
        NoFrictionTools();
        // DMG2 works the other way: it is disabled during flight and enabled only when idle with
        // dmg2 above zero; otherwise this block leaves it unchanged.
        if (bulletProper.isActive)
        {
            DMG2_Button.GetComponent<Button>().interactable = false;
        }
        else
        {
            if(obj.dmg2 > 0)
            {
                DMG2_Button.GetComponent<Button>().interactable = true;
            }
        }
    }

    public void UI_DMG2()
    {
    }

    private void DMGTools()
    {
        if (bulletProper.isActive)
        {

        }
    }
    public void UI_NoFriction()
    {
    }

    private void NoFrictionTools()
    {

    }
    public void UI_Del()
    {
        // Spends one tunshi without checking the count, so it relies on toolButtons[1] being
        // non-interactable at zero. The lower count is saved before the tap that places the tool.
        GameObject.Find("Logic").GetComponent<number>().cantouch = false;
        Del_Ready = true;
        obj.tunshi--;
        save.GetComponent<GameDataManager>().Save();
        toolButtons[1].gameObject.transform.Find("icon").Find("Text").GetComponent<Text>().text = obj.tunshi.ToString();
        Del_Button.SetActive(false);
        tishi.SetActive(true);
        text.text = "点击目标气泡以生成黑洞";
    }
    // 删除工具
    private void DelTools()
    {
        if (Del_Ready)
        {
            if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
            {
                // The position is read from Input.mousePosition, which Unity fills from the first
                // touch on touch devices, so a mouse click places the tool too.
                Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // A 2D raycast with zero direction returns a collider overlapping the tapped
                // point. Taps on empty space, or on objects not tagged num, leave the tool armed.
                RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
                if(hit.collider != null)
                {
                    if(hit.collider.gameObject.tag == "num")
                    {
                        tishi.SetActive(false);
                        GameObject deletetool = Instantiate(Del);
                        deletetool.transform.position = hit.collider.gameObject.transform.position;
                        // The hole is scaled uniformly to three times the bubble's x scale; for
                        // example, an x scale of 0.4 gives 1.2 on every axis.
                        deletetool.transform.localScale = new Vector3(hit.collider.gameObject.transform.localScale.x * 3, hit.collider.gameObject.transform.localScale.x * 3, hit.collider.gameObject.transform.localScale.x * 3);
                        // Heidong is given the bubble it was placed on.
                        deletetool.GetComponent<Heidong>().Bub = hit.collider.gameObject;
                        Del_Ready = false;
                        Del_Button.SetActive(true);
                    }
                }
            }
        }
    }
    //hole 传送门工具按钮监听
    public void UI_Hole()
    {
        // Spends one chuansong and saves it. The button stays hidden until both portals exist and
        // the first is later destroyed.
        Hole_Ready = true;
        obj.chuansong--;
        save.GetComponent<GameDataManager>().Save();
        toolButtons[4].gameObject.transform.Find("icon").Find("Text").GetComponent<Text>().text = obj.chuansong.ToString();
        Hole_Button.SetActive(false);
        GameObject.Find("Logic").GetComponent<number>().cantouch = false;
        tishi.SetActive(true);
        text.text = "按住, <color=#F0BD00FF>滑动</color>, 以释放传送门";
    }

    //Hole 传送门函数
    private void HoleTools()
    {
        if (Hole_Ready)
        {
            if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
            {
                // A press over UI is ignored and leaves HoleCount at 0, so the next release does
                // nothing.
                if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
                {
                    Debug.Log("当前触摸在UI上");
                }
                else
                {
                    if (HoleCount == 0)
                    {
                        HoleCount = 1 + HoleCount;
                        // The prefab's own position is set before Instantiate, so the clone
                        // appears at the pointer with z fixed at -1.
                        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        pos.z = -1f;
                        Hole1.transform.position = pos;
                        hole1 = Instantiate(Hole1);
                    }

                }

            }
            else if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) || Input.GetMouseButtonUp(0))
            {
                // The second portal is placed only if a press already placed the first, and it
                // lands where the pointer is released.
                if (HoleCount == 1)
                {
                    HoleCount = 1 + HoleCount;
                    Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    pos.z = -1f;
                    Hole2.transform.position = pos;
                    hole2 = Instantiate(Hole2);
                    // Both portals are parented under a new HoleManager, and their HeidongTrigger
                    // components are enabled only once both exist.
                    holeManager = Instantiate(HoleManager);
                    hole1.transform.parent = holeManager.transform;
                    hole2.transform.parent = holeManager.transform;
                    hole1.transform.Find("Trigger").gameObject.GetComponent<HeidongTrigger>().enabled = true;
                    hole2.transform.Find("Trigger").gameObject.GetComponent<HeidongTrigger>().enabled = true;
                    tishi.SetActive(false);
                }
            }

            // With both portals placed, the tool finishes only when hole1 is destroyed: Hole_Ready
            // clears, HoleCount returns to 0 and the button reappears. delay is started on each
            // frame spent in this state, so cantouch becomes true 0.2 s after the first such
            // frame.
            if (HoleCount == 2)
            {
                if (hole1 == null)
                {
                    Hole_Ready = false;
                    HoleCount = 0;
                    Hole_Button.SetActive(true);
                }
                StartCoroutine("delay");
            }
        }
    }
    //hole 延迟传送哦
    public IEnumerator holeDes(GameObject hole1, GameObject hole2)
    {
        // Waits half a second, then enables the HeidongTrigger under the Trigger child of each
        // given portal.
        yield return new WaitForSeconds(0.5f);
        hole1.transform.Find("Trigger").gameObject.GetComponent<HeidongTrigger>().enabled = true;
        hole2.transform.Find("Trigger").gameObject.GetComponent<HeidongTrigger>().enabled = true;
    }
    /// <summary>
    /// Several places start this coroutine by its name string, so renaming it breaks those calls;
    /// it sets cantouch back to true after 0.2 s.
    /// </summary>
    public IEnumerator delay()
    {
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("Logic").GetComponent<number>().cantouch = true;
    }

    public void UI_Delete()
    {
        // Arms Boom placement and spends one boom, whose count is shown on toolButtons[2].
        Boom_Ready = true;
        obj.boom--;
        save.GetComponent<GameDataManager>().Save();
        toolButtons[2].gameObject.transform.Find("icon").Find("Text").GetComponent<Text>().text = obj.boom.ToString();
        Boom_Button.SetActive(false);
        GameObject.Find("Logic").GetComponent<number>().cantouch = false;
        tishi.SetActive(true);
        text.text = "Touch to set a bomb";
    }
    private void BoomTools()
    {
        if (Boom_Ready)
        {
            if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
            {
                // Any tap ends the armed state and shows the button again, but the bomb is spawned
                // only when the tap is not over UI.
                if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
                {
                    Debug.Log("当前触摸在UI上");
                }
                else
                {
                    tishi.SetActive(false);
                    // The cast to Vector2 drops the z from ScreenToWorldPoint, so the prefab is
                    // placed at z = 0.
                    Boom.transform.position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    Instantiate(Boom);
                }
                Boom_Ready = false;
                Boom_Button.SetActive(true);
                StartCoroutine("delay");

            }
        }
    }

    public void UI_Continue()
    {
        // Same pattern as UI_Delete for the Continue prefab, spending dianchang, whose count is
        // shown on toolButtons[7].
        Continue_Ready = true;
        obj.dianchang--;
        save.GetComponent<GameDataManager>().Save();
        toolButtons[7].gameObject.transform.Find("icon").Find("Text").GetComponent<Text>().text = obj.dianchang.ToString();
        Continue_Button.SetActive(false);
        GameObject.Find("Logic").GetComponent<number>().cantouch = false;
        tishi.SetActive(true);
        text.text = "Touch to set an electric field";
    }
    private void ContinueTools()
    {
        if (Continue_Ready)
        {
            if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
            {
                // A tap over UI ends placement without spawning anything, and unlike the other
                // tools it logs nothing.
                if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
                {
                    
                }
                else
                {
                    tishi.SetActive(false);
                    this.Continue.transform.position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    Instantiate(Continue);
                }
                Continue_Ready = false;
                Continue_Button.SetActive(true);
                StartCoroutine("delay");
            }
        }
    }

    public void UI_TMB()
    {
        // Same pattern for TMB, spending dingshi, whose count is shown on toolButtons[5].
        TMB_Ready = true;
        obj.dingshi--;
        save.GetComponent<GameDataManager>().Save();
        toolButtons[5].gameObject.transform.Find("icon").Find("Text").GetComponent<Text>().text = obj.dingshi.ToString();
        TMB_Button.SetActive(false);
        GameObject.Find("Logic").GetComponent<number>().cantouch = false;
        tishi.SetActive(true);
        text.text = "Touch to set a time bomb";
    }

    private void TMBTools()
    {
        if (TMB_Ready)
        {
            if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
            {
                if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
                {
                    Debug.Log("当前触摸在UI上");
                }
                else
                {
                    tishi.SetActive(false);
                    // Placed at z = 0 through the Vector2 cast, as with Boom.
                    this.TMB.transform.position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    Instantiate(TMB);
                }
                TMB_Ready = false;
                TMB_Button.SetActive(true);
                StartCoroutine("delay");
            }
        }
    }
    /// <summary>
    /// Each toolButtons entry is interactable exactly when its count is above zero; zero and
    /// negative counts disable it.
    /// </summary>
    private void isBelowZero()
    {
        if(obj.chuantou <= 0)
        {
            toolButtons[0].interactable = false;
        }
        else
        {
            toolButtons[0].interactable = true;
        }
        if (obj.tunshi <= 0)
        {
            toolButtons[1].interactable = false;
        }
        else
        {
            toolButtons[1].interactable = true;
        }
        if (obj.boom <= 0)
        {
            toolButtons[2].interactable = false;
        }
        else
        {
            toolButtons[2].interactable = true;
        }
        if (obj.dmg2 <= 0)
        {
            toolButtons[3].interactable = false;
        }
        else
        {
            toolButtons[3].interactable = true;
        }
        if (obj.chuansong <= 0)
        {
            toolButtons[4].interactable = false;
        }
        else
        {
            toolButtons[4].interactable = true;
        }
        if (obj.dingshi <= 0)
        {
            toolButtons[5].interactable = false;
        }
        else
        {
            toolButtons[5].interactable = true;
        }
        if (obj.guanghua <= 0)
        {
            toolButtons[6].interactable = false;
        }
        else
        {
            toolButtons[6].interactable = true;
        }
        if (obj.dianchang <= 0)
        {
            toolButtons[7].interactable = false;
        }
        else
        {
            toolButtons[7].interactable = true;
        }
        if (obj.chili <= 0)
        {
            toolButtons[8].interactable = false;
        }
        else
        {
            toolButtons[8].interactable = true;
        }
    }
    /// <summary>
    /// Adds one back to a count by its toolButtons index: 4 is chuansong, 5 is dingshi and 7 is
    /// dianchang. Any other i changes nothing, but Save still runs.
    /// </summary>
    public void huifu(int i)
    {
        switch (i)
        {

            case 4:
                this.obj.chuansong++;
                toolButtons[4].gameObject.transform.Find("icon").Find("Text").GetComponent<Text>().text = obj.chuansong.ToString();
                break;
        
            case 5:
                this.obj.dingshi++;
                toolButtons[5].gameObject.transform.Find("icon").Find("Text").GetComponent<Text>().text = obj.dingshi.ToString();
                break;      
            case 7:
                this.obj.dianchang++;
                toolButtons[7].gameObject.transform.Find("icon").Find("Text").GetComponent<Text>().text = obj.dianchang.ToString();
                break;

        }
        save.GetComponent<GameDataManager>().Save();
    }
}
