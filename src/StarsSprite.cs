/*
 * Holds one Sprite reference, assigned in the Inspector, for other scripts.
 */
using UnityEngine;

public class StarsSprite : MonoBehaviour {
    public Sprite Stars;
}
