/*
 * Adds a Bubbbbles.Net.GameDataSend component at start if more than 120 seconds have passed since
 * the time stored under "preTime". It then adds another one after every further 120 seconds of
 * play.
 */
using System;
using Bubbbbles.Net;
using UnityEngine;

public class GameDataSend : MonoBehaviour
{
    public static DateTime preTime;
    public TimeSpan upLoadRate;
    public DateTime curTime;
    public TimeSpan timePass;
    private int inGameUpLoadRate;
    private float inGamePreTime;


    private void Awake()
    {
        upLoadRate = new TimeSpan(0, 2, 0);
        inGameUpLoadRate = 120;
        // Marks the start of the first in-game 120-second interval.
        inGamePreTime = Time.time;
    }

    void Start()
    {

        if (PlayerPrefs.HasKey("preTime"))
        {
            preTime = Convert.ToDateTime(PlayerPrefs.GetString("preTime"));
            timePass = DateTime.Now - preTime;
            if (timePass.TotalSeconds > inGameUpLoadRate)
            {
                gameObject.AddComponent<Bubbbbles.Net.GameDataSend>();
            }

        }

    }


    void Update()
    {
        // With the mark at 120 and Time.time at 250, the gap of 130 exceeds 120, so a component is
        // added and the mark moves to 250.
        if(Time.time-inGamePreTime> inGameUpLoadRate)
        {
            gameObject.AddComponent<Bubbbbles.Net.GameDataSend>();
            inGamePreTime = Time.time;
            Debug.Log("发送2");
        }
    }
}
