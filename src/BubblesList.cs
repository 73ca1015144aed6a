using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using AchieveMent;

/// <summary>
/// Registry of the level's bubbles and of its remaining targets, and the builder of new bubbles: a
/// tap on the board while a shot flies builds one there, unless touches are taken (number.cantouch)
/// or the normal bullet sits in a no-build zone.
/// </summary>
public class BubblesList : MonoBehaviour
{
    public static BubblesList instance;
    public GameObject bubble;
    public int BubbleBuiltNumber;
    public GameObject curentBubble;
    List<GameObject> bubbles = new List<GameObject>();
    List<SingleWin> targets = new List<SingleWin>();
    number logic;

    public List<int> bubbblesLife { get { return bubbles.ConvertAll(b => b.GetComponent<Record>().Life); } }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        logic = GameObject.Find("Logic").GetComponent<number>();
        FingerManager.instance.downEvent.OnFingerDown += Build;
    }

    void OnDestroy()
    {
        FingerManager.instance.downEvent.OnFingerDown -= Build;
    }

    void Build(FingerDownEvent e)
    {
        BulletProper shot = BulletProper.instance;
        if (!logic.cantouch || !shot.isActive || !shot.currentBullet.bulletDesroyMsg.normalCanbuild || EventSystem.current.IsPointerOverGameObject(0))
            return;
        Vector3 position = Camera.main.ScreenToWorldPoint(e.Position);
        position.z = 0;
        // The new bubble's Record takes this count as its life.
        BubbleBuiltNumber++;
        curentBubble = Instantiate(bubble, position, Quaternion.identity);
        // The build checks read the bubble's colour, which only survival bubbles carry.
        if (SurvivalModeManager.survivalMode)
            new BuildBubbleTriggerAchieveFactory().CreateAchieves();
    }

    public void Insert(GameObject bubble)
    {
        bubbles.Add(bubble);
    }

    public void Remove(GameObject bubble)
    {
        bubbles.Remove(bubble);
    }

    public void AddTargetBubbles(SingleWin target)
    {
        targets.Add(target);
    }

    public void RemoveTargetBubbles(SingleWin target)
    {
        targets.Remove(target);
    }

    public int GetTargetNumber()
    {
        return targets.Count;
    }
}
