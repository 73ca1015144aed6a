/*
 * Grows a GameObject each physics step until a collision, or a trigger with an object not tagged
 * Zidanzhongdian, stops it. After that it keeps its Force component's R at ten times the x scale.
 * When growth stops it raises the static ScaleOver event once, passing the final x scale as
 * radious and whether the downline trigger was touched.
 */
using UnityEngine;
using System;

public class ScaleOverMsg
{
    public bool closeToDeath;
    public float radious;
}

public class setscale : MonoBehaviour
{
    public float scalespeed;

    private bool col;
    private float a;

    private float radious
    {
        get
        {
            return transform.localScale.x;
        }
    }

    public ScaleOverMsg scaleOverMsg;

    public static event Action<ScaleOverMsg> ScaleOver;

    void Start()
    {
        col = false;
        scaleOverMsg = new ScaleOverMsg { closeToDeath = false, radious = 0 };
        gameObject.transform.gameObject.GetComponent<Force>().R = 0;
        a = 0;
        SoundMananger.instance.Audio.PlayOneShot(SoundMananger.instance.BuilBubble);
    }

    void FixedUpdate()
    {
        if (col == false)
        {
            // Growth speeds up: a rises 0.8 per step and scalespeed by 0.0005 times a, so the
            // first steps add 0, 0.0004 and 0.0008 on top of the 0.002 base.
            scalespeed = scalespeed + 0.0005f * a;
            transform.localScale = new Vector3(0.002f + scalespeed, 0.002f + scalespeed, 0.002f + scalespeed);
            a = a + 0.8f;
        }
        else
        {
            if (Application.loadedLevelName == "Double")
                position.clickdone2 = false;
            // R truncates: an x scale of 0.35 gives (int)3.5 = 3.
            gameObject.transform.gameObject.GetComponent<Force>().R = (int)(transform.localScale.x * 10);
        }
    }

    void OnCollisionEnter2D()
    {
        col = true;
        FireScaleOverEvent();
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        JudgeAndSet(coll);
        FireScaleOverEvent();
    }

    void OnTriggerStay2D(Collider2D coll)
    {
        JudgeAndSet(coll);
        FireScaleOverEvent();
    }

    private void JudgeAndSet(Collider2D coll)
    {
        if (coll.gameObject.tag != "Zidanzhongdian")
        {
            col = true;
        }
        // Touching downline flags closeToDeath whatever its tag; it also stops growth unless
        // downline carries the Zidanzhongdian tag.
        if (coll.name == "downline")
        {
            scaleOverMsg.closeToDeath = true;
        }
    }

    private bool trig;

    private void FireScaleOverEvent()
    {
        // Stay callbacks repeat every step, so trig limits the event to once per bubble, and only
        // once growth has stopped.
        if (trig || !col) return;
        trig = true;
        scaleOverMsg.radious = radious;
        if (ScaleOver != null)
        {
            ScaleOver(scaleOverMsg);
        }
    }
}
