using UnityEngine;

/// <summary>
/// The scene's touch events: one detector each for finger down, finger up and finger motion, made
/// on this object in Awake, before the scripts that subscribe in their OnEnable or Start.
/// </summary>
public class FingerManager : MonoBehaviour
{
    public static FingerManager instance;
    public FingerUpDetector UpEvent;
    public FingerDownDetector downEvent;
    public FingerMotionDetector motionEvent;

    void Awake()
    {
        instance = this;
        UpEvent = gameObject.AddComponent<FingerUpDetector>();
        downEvent = gameObject.AddComponent<FingerDownDetector>();
        motionEvent = gameObject.AddComponent<FingerMotionDetector>();
    }
}
