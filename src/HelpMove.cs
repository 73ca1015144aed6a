/*
 * Pages a six-card help carousel, either by swipe or by direct calls to right and left. It tweens
 * the card strip and an indicator ball with DOTween and updates an "n/6" label. Update reads
 * swipes only for touches whose world y lies between 956 and 964. canMove allows one page change
 * per touch until JudgeFinger sees that touch end.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class HelpMove : MonoBehaviour
{

    public Transform card;
    public Transform ball;
    public Text text;
    private Vector3 startFingerPos;
    private Vector3 nowFingerPos;
    private float xMoveDistance;
    private bool canMove = true;
    private int index = 1;
    /// <summary>
    /// Entry index-1 holds the target x for page index: page 1 sits at 0 and each later page 1024
    /// further left. ballPosition gives the matching indicator x.
    /// </summary>
    private float[] cardPosition = new float[] { 0, -1024, -2048, -3072, -4096, -5120 };
    private float[] ballPosition = new float[] { -353, -210, -58, 74, 212, 359 };
    void Update()
    {
        if (Input.touchCount > 0 && Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y > 956 && Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y < 964)
        {
            // A swipe toward the left (JudgeFinger returns 1) advances with right(). A swipe
            // toward the right goes back.
            if (JudgeFinger() == 1 && canMove)
            {
                right();
                canMove = false;
            }
            else if (JudgeFinger() == -1 && canMove)
            {

                left();
                canMove = false;
            }

        }

    }


    public void right()
    {
        if (index >= 6)
        {
            return;
        }
        // index stays within 1..6. From 2, right() makes it 3, shows "3/6" and tweens the card to
        // -2048 over 0.2 s.
        index++;
        text.text = index.ToString() + "/6";
        card.transform.DOLocalMoveX(cardPosition[index - 1], 0.2f);
        ball.DOLocalMoveX(ballPosition[index - 1], 0.2f);
    }

    public void left()
    {
        if (index <= 1)
        {
            return;
        }
        index--;
        text.text = index.ToString() + "/6";
        card.transform.DOLocalMoveX(cardPosition[index - 1], 0.2f);
        ball.DOLocalMoveX(ballPosition[index - 1], 0.2f);
    }

    //手指滑动方法
    public int JudgeFinger()
    {
        //如果屏幕上指头指数为0，则返回
        if (Input.touchCount == 0)
        {
            return 0;
        }
        //如果检测到指头接触点为began,则记录起始坐标点
        if (Input.GetTouch(0).phase == TouchPhase.Began)
        {
            startFingerPos = Input.mousePosition;
        }
        //实时记录移动后的坐标
        nowFingerPos = Input.mousePosition;
        // On release the start point is reset and canMove re-armed, so the next touch can turn one
        // more page.
        if (Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            startFingerPos = nowFingerPos;
            canMove = true;
            return 0;
        }
        //如果起始位置与结束位置相等，说明手指还没有产生移动操作，则返回
        if (startFingerPos == nowFingerPos)
        {
            return 0;
        }
        //如果移动开始位置的X轴坐标小于移动后的坐标，符合从左往右移动的手势，返回-1;反之，符合从右往左移动的手势，返回1
        if (nowFingerPos.x - startFingerPos.x > 0)
        {
            return -1;
        }
        return 1;
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

}
