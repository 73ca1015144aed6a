/*
 * Sets the attached camera's orthographic size to 5.3 at start, but only when the screen is
 * exactly 2040 pixels tall; on any other height the camera keeps its own size.
 */
using UnityEngine;

namespace CameraObj
{
    public class Resolution : MonoBehaviour
    {
        /// <summary>
        /// Each get and set looks up the Camera on this object again, so the object must carry a
        /// Camera component.
        /// </summary>
        private float CameraSize
        {
            set
            {
                GetComponent<Camera>().orthographicSize = value;
            }
            get
            {
                return GetComponent<Camera>().orthographicSize;
            }
        }

        void Start()
        {
            Debug.Log(Screen.currentResolution);
            if (Screen.height == 2040)
            {
                CameraSize = 5.3f;
            }
        }
    }
}
