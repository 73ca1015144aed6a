/*
 * Closes a panel. ReturnClick fires Disappear on the panel's Animators, then hides the panel when
 * a tween lasting returnTime completes.
 */
using UnityEngine;
using DG.Tweening;

public class PannelReturn : MonoBehaviour
{
    public GameObject Pannel;
    public float returnTime;

    Animator[] PannelAnim;

    void Start()
    {
        PannelAnim = Pannel.GetComponentsInChildren<Animator>();
    }

    public void ReturnClick()
    {
        for (int i = 0; i < PannelAnim.Length; i++) 
        {
            PannelAnim[i].SetTrigger("Disappear");
        }
        // SetUpdate(true) runs the tween on unscaled time, so the panel still closes while the
        // game is paused.
        transform.root.DOScaleX(1, returnTime).OnComplete(() =>
        {
            Close();
        }).SetUpdate(true);
    }

    void Close()
    {
        Pannel.SetActive(false);
    }

    public void Resume()
    {
        TimeManager.Resume();
    }
}
