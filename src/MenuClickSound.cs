/*
 * Plays button click sounds through the SoundMananger singleton's AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuClickSound : MonoBehaviour
{
    Button[] buttons;
    public static bool Music;



    private void Start()
    {
        // Passing true also picks up buttons on inactive children. Every Button under this object,
        // hidden or not, gets the click listener once at Start.
        buttons = GetComponentsInChildren<Button>(true);
        for (int i = 0; i < buttons.Length; i++)
            buttons[i].onClick.AddListener(ClickSound);
    }


    private void ClickSound()
    {
        SoundMananger.instance.playOneShot(SoundMananger.instance.MenuButtonClick);
    }

    private void GameClickSound()
    {
        SoundMananger.instance.playOneShot(SoundMananger.instance.GameButtonClick);
    }

    /// <summary>
    /// Plays whatever clip the caller passes in.
    /// </summary>
    public void GameButton(AudioClip clip)
    {
        SoundMananger.instance.playOneShot(clip);
    }
    private void Update()
    {

    }
}
