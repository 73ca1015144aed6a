/*
 * Confirmation board for leaving the app. Quit stores the current time in GameDataSend.preTime and
 * PlayerPrefs, quits and adds a GameDataSend component, while Cancel only hides the board.
 */
using UnityEngine;

public class ExitBoard : MonoBehaviour
{

    void Start()
    {

    }

    public void Quit()
    {
        Debug.Log("发送1");


        GameDataSend.preTime = System.DateTime.Now;
        PlayerPrefs.SetString("preTime", GameDataSend.preTime.ToString());

        Application.Quit();
        gameObject.AddComponent<Bubbbbles.Net.GameDataSend>();
    }

    public void Cancel()
    {
        gameObject.SetActive(false);
    }

    void Update()
    {

    }
}
