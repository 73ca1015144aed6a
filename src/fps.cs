/*
 * Caps the target frame rate at 100 and keeps a frames-per-second estimate in m_FPS, measured on
 * real time so it holds while timeScale is 0.
 */
using UnityEngine;

public class fps : MonoBehaviour
{
    private float m_LastUpdateShowTime;
    private int m_FrameUpdate;
    private float m_FPS;
    private float m_UpdateShowDeltaTime = 0.01f;

    void Awake()
    {
        Application.targetFrameRate = 100;
    }

    void Start()
    {
        m_LastUpdateShowTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        m_FrameUpdate++;
        // The 0.01 s window is shorter than most frames: at 60 fps each frame takes about 0.0167
        // s, so m_FPS is recomputed each frame as 1 / 0.0167 ≈ 60.
        if (Time.realtimeSinceStartup - m_LastUpdateShowTime >= m_UpdateShowDeltaTime)
        {
            m_FPS = m_FrameUpdate / (Time.realtimeSinceStartup - m_LastUpdateShowTime);
            m_FrameUpdate = 0;
            m_LastUpdateShowTime = Time.realtimeSinceStartup;
        }
    }

    void OnGUI()
    {
        GUIStyle style = new GUIStyle();
        style.normal.background = null;
        style.normal.textColor = new Color(1.0f, 1.0f, 1.0f);
        style.fontSize = 40;
       
    }
}
