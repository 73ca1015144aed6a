/*
 * Slides this object along x in steps of 6 units, with eased movement.
 */
using UnityEngine;

public class ChooseTools : MonoBehaviour
{

    private Vector3 TargetPosition;
    public GameObject[] tools;
    public GameObject[] TargetPool;
    // Start is called before the first frame update
    void Start()
    {
        TargetPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
           
        // Each frame x covers a deltaTime*10 share of the remaining gap, so the movement slows
        // near the target.
        transform.position = new Vector3(Mathf.Lerp(transform.position.x , TargetPosition.x, Time.deltaTime * 10f), transform.position.y, transform.position.z);
    }

    public void RightButton()
    {
        // If x starts at 0, two presses reach -12, which is not above -10, so further presses do
        // nothing.
        if (TargetPosition.x>-10f)
        {
            TargetPosition.x -= 6f;
        }
    }
    public void LeftButton()
    {
        if (TargetPosition.x < -1f)
        {
            TargetPosition.x += 6f;
        }
    }


}
