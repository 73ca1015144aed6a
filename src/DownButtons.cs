/*
 * Drives the main menu's bottom buttons. Each public handler opens a panel, sends an analytics
 * event or toggles sound, and Update turns the Escape key into an exit prompt. The static mainMenu
 * flag is set true on Start and false when help opens. Start must run before SetDisappear or
 * DelayPlayAnim, because it fills the Animator array they trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DownButtons : MonoBehaviour
{
    public static bool mainMenu = true;

    [SerializeField]
    private GameObject helpPannel;
    [SerializeField]
    private GameObject shopPannel;
    [SerializeField]
    private GameObject ExitBoard;
    [SerializeField]
    private GameObject SetPannel;
    [SerializeField]
    private GameObject rankPannel;
    [SerializeField]
    private GameObject pinkCircle04;

    public void RankPannel()
    {
        // Sends an Adjust event before showing the ranking view, which gets a new prefab copy on
        // every call.
        com.adjust.sdk.AdjustEvent adjustEvent = new com.adjust.sdk.AdjustEvent("RANK_EVENT_TOKEN");
        com.adjust.sdk.Adjust.trackEvent(adjustEvent);
        Instantiate(rankPannel);
    }

    private Animator[] anim;

    private void Start()
    {
        mainMenu = true;
        // Collected once. Without the include-inactive flag, Animators on children that are
        // inactive at this moment are left out and never triggered.
        anim = GetComponentsInChildren<Animator>();
        // Assigning through the setter also sets the sound icon to match the current global sound
        // state.
        soundButton = SoundMananger.SoundButton;
    }
    public void HelpClick()
    {
        com.adjust.sdk.AdjustEvent adjustEvent = new com.adjust.sdk.AdjustEvent("HELP_EVENT_TOKEN");
        com.adjust.sdk.Adjust.trackEvent(adjustEvent);
        helpPannel.SetActive(true);
        mainMenu = false;
    }

    public void SetClick()
    {
        SetPannel.SetActive(true);
    }

    public void SetReturn()
    {
    }

    public void GetSave()
    {
        gameObject.AddComponent<Bubbbbles.Net.GameDataReceive>();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            print(1);
            // The exit board opens only if four things hold: no help, shop or settings panel is
            // active; no object named "CanvasRank(Clone)" exists (the name Unity gives a copy of a
            // prefab called CanvasRank); the pink circle's layer-0 state is "PinkCircle04Normal".
            if (!(helpPannel.activeInHierarchy || shopPannel.activeInHierarchy || SetPannel.activeInHierarchy))
            {
                print(2);
                if (GameObject.Find("CanvasRank(Clone)") == null)
                {
                    print(3);
                    AnimatorStateInfo currentAnimation = pinkCircle04.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
                    print(currentAnimation.ToString());
                    if (currentAnimation.IsName("Base Layer.PinkCircle04Normal"))
                    {
                        print(4);
                        ExitBoard.SetActive(true);
                    }
                }
            }
        }
    }

    public void ShopClick()
    {
        shopPannel.SetActive(true);
        TimeManager.Pause();
    }

    public void SetDisappear()
    {
        for (int i = 0; i < anim.Length; i++)
        {
            anim[i].SetTrigger("Disappear");
        }
    }

    public bool soundButton
    {
        get { return SoundMananger.SoundButton; }
        set
        {
            if (value == true)
            {
                // The icon is found by child path on every set, so a SetPannel/SoundIcon child
                // must exist. Sprites load from a Resources folder.
                transform.Find("SetPannel").Find("SoundIcon").GetComponent<Image>().sprite = Resources.Load<Sprite>("sound");
            }
            else
            {
                transform.Find("SetPannel").Find("SoundIcon").GetComponent<Image>().sprite = Resources.Load<Sprite>("nosound");
            }
            SoundMananger.SoundButton = value;
        }
    }

    public void SoundButton()
    {
        // Flips the global state. The setter updates both the icon and AudioListener.pause.
        soundButton = !soundButton;
    }

    public void SetAppear()
    {
        this.gameObject.SetActive(true);
    }

    public void SetAppearAnim()
    {
        this.gameObject.SetActive(true);
        StartCoroutine(DelayPlayAnim());
    }

    private IEnumerator DelayPlayAnim()
    {
        // WaitForSeconds counts scaled time, so the Appear triggers stay waiting while
        // Time.timeScale is zero.
        yield return new WaitForSeconds(1.0f);
        for (int i = 0; i < anim.Length; i++)
        {
            anim[i].SetTrigger("Appear");
        }
    }
}
