using UnityEngine;
using DG.Tweening;

/// <summary>
/// One portal of a PortalsManager pair: a bullet entering one comes out of the other; a solid
/// thing (bubble, wall) under a placed portal makes the placement wrong.
/// </summary>
public class Portal : MonoBehaviour
{
    public PortalsManager parent;
    GameObject arrived;

    void Start()
    {
        GameObject.Find("AudioEffects").GetComponent<AudioSource>().PlayOneShot(SoundMananger.instance.OpenDoor);
        parent.SetReady();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        Bullet bullet = other.GetComponent<Bullet>();
        if (bullet == null)
        {
            if (!other.isTrigger)
                parent.SetTrigger();
            return;
        }
        // A bullet just sent here passes until it has left.
        if (other.gameObject == arrived)
            return;
        if (bullet is NormalBullet)
            parent.TriggerAchieve(this, (NormalBullet)bullet);
        foreach (Portal p in parent.GetComponentsInChildren<Portal>())
            if (p != this)
            {
                p.arrived = other.gameObject;
                other.transform.position = new Vector3(p.transform.position.x, p.transform.position.y, other.transform.position.z);
            }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject == arrived)
            arrived = null;
    }

    public void Finish()
    {
        GameObject.Find("AudioEffects").GetComponent<AudioSource>().PlayOneShot(SoundMananger.instance.CloseDoor);
        GetComponent<Collider2D>().enabled = false;
        transform.DOScale(0, 0.25f);
    }
}
