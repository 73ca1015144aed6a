using UnityEngine;

/// <summary>
/// Trigger of one hole of the item bar's portal pair: once enabled, a bullet entering it comes
/// out of the other hole, and the pair is used up.
/// </summary>
public class HeidongTrigger : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (!enabled || other.GetComponent<Bullet>() == null)
            return;
        Transform pair = transform.parent.parent;
        foreach (HeidongTrigger t in pair.GetComponentsInChildren<HeidongTrigger>())
            if (t != this)
                other.transform.position = new Vector3(t.transform.position.x, t.transform.position.y, other.transform.position.z);
        Destroy(pair.gameObject);
    }
}
