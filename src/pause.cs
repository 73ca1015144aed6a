/*
 * Pause panel: enabling it remembers whether the gun could be controlled, turns control off and
 * calls TimeManager.Pause. Its buttons resume, restart, return to the menu, open the shop or
 * toggle sound. Back restores the remembered control state after a short delay and hides the
 * panel.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class pause : MonoBehaviour
{
    public Slider SoundSlider;
    private GameObject audio;
    public static GameObject Shop = null;
    private bool preCanControll;

    public bool soundButton
    {
        get
        {
            return SoundMananger.SoundButton;
        }
        set
        {
            // Setting swaps the SoundButton child's sprite between the sound and nosound
            // resources, then stores the flag in the static SoundMananger.SoundButton, so it lasts
            // beyond this panel.
            if (value)
            {
                transform.Find("SoundButton").GetComponent<Image>().sprite = Resources.Load<Sprite>("sound");
            }
            else
            {
                transform.Find("SoundButton").GetComponent<Image>().sprite = Resources.Load<Sprite>("nosound");
            }
            SoundMananger.SoundButton = value;
        }
    }

    private void OnEnable()
    {
        // Saved before control is turned off, so Back can restore whatever state play had when
        // paused.
        preCanControll = GunController.instance.canControll;
        audio = GameObject.Find("AudioEffects");
        // Assigning the stored flag back runs the setter, which makes the icon match it.
        soundButton = SoundMananger.SoundButton;
        print(preCanControll);
        
        GunController.instance.canControll = false;
        TimeManager.Pause();
    }

    // Update is called once per frame
    private void Update()
    {
    }

    #region  Button

    public void Slider()
    {
        audio.GetComponent<AudioSource>().volume = SoundSlider.value;
    }

    public void Restart()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void ReturnMenu()
    {
        Time.timeScale = 1;
        LevelManager.instance.GameToMenu();
    }

    public void Back()
    {
        // WaitForSeconds counts scaled time, so timeScale is set back to 1 first; control returns
        // 0.1 s later and the panel hides itself.
        Time.timeScale = 1;
        StartCoroutine(DelayToPlay());
    }

    IEnumerator DelayToPlay()
    {
        yield return new WaitForSeconds(0.1f);
        GunController.instance.canControll = preCanControll;
        gameObject.SetActive(false);
    }

    public void ShopButton()
    {
        // The prefab is loaded from Resources once and kept in the static field for later clicks;
        // each click makes a new instance.
        if (Shop == null)
        {
            Shop = Resources.Load<GameObject>("Prefabs/ShopPannel");
        }

        GameObject shop = Instantiate(Shop);
        shop.transform.parent = GameObject.Find("Canvas").transform;

        // Insets the shop 490 px from the left and right and 910 px from the top and bottom of the
        // Canvas.
        shop.GetComponent<RectTransform>().offsetMin = new Vector2(490, 910);
        shop.GetComponent<RectTransform>().offsetMax = new Vector2(-490, -910);
        shop.transform.localScale = new Vector3(1, 1, 1);
    }

    public void SoundButton()
    {
        soundButton = !soundButton;
    }
    #endregion Button
}
