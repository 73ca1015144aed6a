/*
 * Spins a ring of levels by moving positions rather than rotating. While the left mouse button is
 * held, each frame every level steps up to rotateSpeed units toward a neighbour's position. It
 * goes forward or backward depending on whether the cursor is right or left of where the press
 * began.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
    public RectTransform[] levels;
    private Vector3[] levelsLocalPositon;
    private bool isRotating;
    private Vector3 fingerInPos;
    public float rotateSpeed = 100f;
    public float toFirmAngleSpeed = 6f;
    public int onceRotateAngle = 90;

    // Use this for initialization
    void Start()
    {
        levelsLocalPositon = new Vector3[levels.Length];
        for (int i = 0; i < levels.Length; i++)
        {
            levelsLocalPositon[i] = levels[i].localPosition;
            if (levels[i] == null)
            {
                Debug.Log("" + i);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        RotateView();
    }



    void RotateView()
    {
        if (Input.GetMouseButtonDown(0))
        {
            isRotating = true;
            fingerInPos = Input.mousePosition;
        }

        if (Input.GetMouseButtonUp(0))
        {
            isRotating = false;
        }

        if (isRotating)
        {
            // Only the side of the press point matters, not the distance, so the speed stays at
            // rotateSpeed units per frame.
            if (Input.mousePosition.x > fingerInPos.x)
            {
                // Level i follows i+1, which has not moved yet this frame. The last level must
                // head to where level 0 started, so that position is saved before level 0 moves.
                Vector3 firstPosition = levels[0].localPosition;
                for (int i = 0; i < levels.Length; i++)
                {
                    if (i == levels.Length - 1)
                    {
                        levels[i].localPosition = Vector3.MoveTowards(levels[i].localPosition, firstPosition, rotateSpeed);
                    }
                    else
                    {
                        levels[i].localPosition = Vector3.MoveTowards(levels[i].localPosition, levels[i + 1].localPosition, rotateSpeed);
                    }
                }
            }

            else if (Input.mousePosition.x < fingerInPos.x)
            {
                // Mirrors the forward pass: level i follows i-1, which has not moved yet this
                // frame, and level 0 uses the saved start of the last level.
                Vector3 lastPosition = levels[levels.Length - 1].localPosition;
                for (int i = levels.Length - 1; i >= 0; i--)
                {
                    if (i == 0)
                    {
                        levels[i].localPosition = Vector3.MoveTowards(levels[i].localPosition, lastPosition, rotateSpeed);
                    }
                    else
                    {
                        levels[i].localPosition = Vector3.MoveTowards(levels[i].localPosition, levels[i - 1].localPosition, rotateSpeed);
                    }
                }
            }
        }
    }
}
