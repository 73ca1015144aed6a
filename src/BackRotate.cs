/*
 * Grows ScaleObj to 2.8 over 0.5 seconds at start and spins RotateObj every frame.
 */
using DG.Tweening;
using UnityEngine;

public class BackRotate : MonoBehaviour
{
    [SerializeField]
    Transform RotateObj;

    [SerializeField]
    Transform ScaleObj;

    void Start()
    {
        ScaleObj.DOScale(new Vector3(2.8f, 2.8f, 2.8f), 0.5f);
    }

    void Update()
    {
        // Turns 0.2 degrees per frame, so speed follows frame rate: 60 fps gives 12 degrees a
        // second.
        RotateObj.Rotate(new Vector3(0,0,0.2f));
    }
}
