using UnityEngine;
using DG.Tweening;

/// <summary>
/// Black hole put on a bubble: it swallows Bub, then goes itself.
/// </summary>
public class Heidong : MonoBehaviour
{
    public GameObject Bub;

    void Start()
    {
        GameObject.Find("AudioEffects").GetComponent<AudioSource>().PlayOneShot(SoundMananger.instance.BlackHole);
        Bub.transform.DOScale(0, 0.5f);
        Destroy(Bub, 0.5f);
        Destroy(gameObject, 0.5f);
    }
}
