/*
 * Runs the first unlock of one tool. On Start, if the tool is still locked, it shows the unlock
 * board with the tool's name and icon, blocks gun control, gives one charge, refreshes the tool
 * buttons and saves the unlock at once. Close flies the icon to the tool button and then Move
 * readies the button and shows the hint; DelayToPlay closes the board, gives control back and
 * selects the tool.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class ToolsUnlcok : MonoBehaviour
{
    [SerializeField]
    Sprite[] icon;

    [SerializeField]
    Image image;

    [SerializeField]
    Text text;

    [SerializeField]
    protected ToolButtonController toolButton;

    /// <summary>
    /// The three name arrays and icon are indexed by the Tool enum, so their order must match it:
    /// Portal is 2, giving the field chuansong and the English text Portal.
    /// </summary>
    public static string[] ToolsName = {"chuantou","tunshi","chuansong","chili"};

    public static string[] ToolsText = {"穿透弹","黑洞","传送门","斥力场"};

    public static string[] EnglishText = { "Laser", "BlackHole", "Portal", "Repulsion" };

    enum Tool
    {
        ThunderBird,

        BlackHole,

        Portal,

        Repulsion
    }

    [SerializeField]
    Tool tool;

    [SerializeField]
    protected GameObject hintText;

    int index;
    ToolNumber data;
    [SerializeField]
    GameObject unlockBoard;

    Vector3 targetPosition;
    public virtual void Start()
    {
        index = (int)tool;
        if (GameDataManager.instance.gameData.toolsUnlock[index])
            return;

        unlockBoard.SetActive(true);
        if (!Language.UseEnglish)
        {
            text.text = ToolsText[index];
            text.fontSize = 86;
        }
        else
        {
            text.text = EnglishText[index];
            text.fontSize = 63;
        }

        image.sprite = icon[index];
        targetPosition = toolButton.transform.position;

        GunController.instance.canControll = false;

        data = GameDataManager.instance.gameData.toolsNumber;
        // Looks up the public ToolNumber field named for this tool and sets it to 1, replacing any
        // count rather than adding to it.
        typeof(ToolNumber).GetField(ToolsName[(int)tool]).SetValue(data, 1);

        GameObject g = GameObject.Find("ToolButton");
        if(g!=null)
        for (int i = 0; i < g.GetComponentsInChildren<ToolButtonController>().Length; ++i)
        {
            g.GetComponentsInChildren<ToolButtonController>()[i].RefreshStorage();
        }
        // The unlock is saved here, before Close, so it persists even if the board is never
        // closed.
        GameDataManager.instance.gameData.toolsUnlock[index] = true;
        GameDataManager.instance.Save();
    }

    void Update()
    {

    }

    public void Close()
    {
        foreach (Button b in transform.GetComponentsInChildren<Button>())
            b.interactable = false;

        image.transform.parent.DOMove(targetPosition, 1f).OnComplete(() => { Move(); });
        image.transform.parent.DOScale(0.5f, 1f);
        image.transform.parent.parent.Find("Image").GetComponent<Image>().DOFade(0, 0.5f);
    }

    protected virtual void Move()
    {
        toolButton.InitState();
        foreach (Transform t in transform.Find("Panel"))
        {
            if (t.name != "icons")
                t.gameObject.SetActive(false);
            else
                foreach (Image i in t.GetComponentsInChildren<Image>()) i.raycastTarget = false;
        }
        hintText.SetActive(true);
        toolButton.GetComponent<Button>().onClick.AddListener(() => { OnClick(); });
    }

    void OnClick()
    {
        unlockBoard.SetActive(false);
    }

    protected IEnumerator DelayToPlay()
    {
        yield return new WaitForSeconds(0.1f);

        GunController.instance.canControll = true;

        unlockBoard.SetActive(false);

        // Auto-selects the tool only when its button is in ToolReady.
        if (toolButton.state is ToolReady)
            toolButton.Click();
    }

}
