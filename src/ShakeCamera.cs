using UnityEngine;

/// <summary>
/// Shakes the camera for shakeTime seconds once isshakeCamera is set, then puts it back.
/// </summary>
public class ShakeCamera : MonoBehaviour
{
    public bool isshakeCamera;
    public float shakeTime = 0.5f;
    public float amount = 0.1f;
    float timer;
    Vector3 origin;

    void Start()
    {
        origin = transform.position;
    }

    void Update()
    {
        if (!isshakeCamera)
            return;
        timer += Time.deltaTime;
        if (timer < shakeTime)
        {
            transform.position = origin + new Vector3(Random.Range(-amount, amount), Random.Range(-amount, amount), 0);
            return;
        }
        transform.position = origin;
        timer = 0;
        isshakeCamera = false;
    }
}
