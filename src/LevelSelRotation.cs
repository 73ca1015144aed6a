/*
 * Drives a circular level selector. Once enabled, it resets its state, waits one second, then
 * listens to the FingerManager's up, down and move events. FixedUpdate spends the signed value in
 * slowTemp as rotation about z. When that value is nearly spent, no tap is steering and isLock is
 * set, ToProperPos snaps the wheel to a multiple of onceRotateAngle and picks the level whose
 * table angle faces it. OnButtonClick instead lets ToProperLevel turn the wheel to the tapped
 * level for up to 0.4 seconds, while Update grows the frame whenever isLock is false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class LevelSelRotation : MonoBehaviour
{
    public RectTransform frame;
    public int tappedLevelIndex = 0;
    public int selectedLevelIndex = 0;
    public RectTransform levelsP;
    public RectTransform[] levels;
    private Vector3 fingerInPos;
    private float fingerMoveDis;
    private float fingerPosPre;
    private float fingerNowPos;
    private float slowTemp;
    private float levelsPZ;
    public int clickCount;
    /// <summary>
    /// Target z angle per level index, stepping down 30 degrees from -90 at index 0 and wrapping
    /// past 180. Start overwrites any serialized values, so ToProperPos's 15-degree windows never
    /// overlap.
    /// </summary>
    [SerializeField] private int[] angles;

    public float rotateSpeed = 4f;
    public float toFirmAngleSpeed = 12f;
    public int onceRotateAngle = 30;

    private bool isRotating;
    private bool isClicked;
    private float slowRate = 10f;
    private int buttonIndex = 10;
    private bool isLock = true;
    FingerManager fingerManager;
    private bool pressed;

    private void Awake()
    {
        fingerManager = FingerManager.instance;
    }

    // Use this for initialization
    void Start()
    {
        angles = new int[12];
        angles[0] = -90;
        angles[1] = -120;
        angles[2] = -150;
        angles[3] = 180;
        angles[4] = 150;
        angles[5] = 120;
        angles[6] = 90;
        angles[7] = 60;
        angles[8] = 30;
        angles[9] = 0;
        angles[10] = -30;
        angles[11] = -60;
    }

    void OnEnable()
    {
        // Init runs at once, but handlers are attached only after a second, so finger input is
        // ignored right after enabling.
        StartCoroutine(wait());
    }

    private void OnDisable()
    {
        fingerManager.UpEvent.OnFingerUp -= OnFingerUp;
        fingerManager.downEvent.OnFingerDown -= OnFingerDown;
        fingerManager.motionEvent.OnFingerMove -= OnFingerMove;
    }

    IEnumerator wait()
    {
        Init();
        yield return new WaitForSeconds(1f);
        fingerManager.UpEvent.OnFingerUp += OnFingerUp;
        fingerManager.downEvent.OnFingerDown += OnFingerDown;
        fingerManager.motionEvent.OnFingerMove += OnFingerMove;
    }

    private void Init()
    {
        tappedLevelIndex = 0;
        selectedLevelIndex = 0;
        fingerMoveDis = 0;
        fingerPosPre = 0;
        fingerNowPos = 0;
        slowTemp = 0;
        clickCount = 0;
        buttonIndex = 10;
        isRotating = false;
        isClicked = false;
        isLock = true;
        pressed = false;
    }

    void OnFingerUp(FingerUpEvent e)
    {
        isLock = true;
    }

    void FixedUpdate()
    {
        Debug.Log("fingerMoveDis" + fingerMoveDis);
        Debug.Log("slowTemp" + slowTemp);
        // slowTemp moves 2 toward zero each fixed step and turns the wheel by twice its remaining
        // value per second, so from 10 it turns with 8, 6, 4, 2 and 0, and then snapping may
        // begin.
        if (slowTemp > 0 && isRotating)
        {
            slowTemp -= 2;
            transform.Rotate(0, 0, slowTemp * 2 * Time.deltaTime);
        }

        if (slowTemp < 0 && isRotating)
        {
            slowTemp += 2;
            transform.Rotate(0, 0, slowTemp * 2 * Time.deltaTime);
        }

        if (Mathf.Abs(slowTemp) < 2 && !isClicked && isLock)
        {
            isRotating = false;
            ToProperPos();
        }

        if (isClicked)
        {
            ToProperLevel();
        }
    }

    public void ToProperLevel()
    {
        // Each call covers a Time.deltaTime * toFirmAngleSpeed fraction of the remaining turn.
        // DeltaAngle compares across the 0/360 wrap, so a target of -90 is matched by
        // eulerAngles.z 270.
        int angle = angles[tappedLevelIndex];
        Vector3 eu = new Vector3(transform.localRotation.eulerAngles.x, transform.localRotation.eulerAngles.y, angle);
        transform.rotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(eu), Time.deltaTime * toFirmAngleSpeed);

        if (Mathf.Abs(Mathf.DeltaAngle(angle, transform.localRotation.eulerAngles.z)) < 2f)
        {
            isClicked = false;
        }
    }

    public void ToProperPos()
    {
        // Rounds levelsP's z to the nearest multiple of onceRotateAngle. For example, z 47 with a
        // step of 30 gives wholeSteps 1 and steps 1.57, so the target is 60.
        int wholeSteps = (int) (levelsP.localRotation.eulerAngles.z / onceRotateAngle);
        float steps = levelsP.localRotation.eulerAngles.z / onceRotateAngle;
        // roundUp is 1 only when the fractional step exceeds 0.5, so exactly halfway rounds down;
        // z 350 with step 30 gives 360.
        int roundUp = steps > wholeSteps + 0.5f ? 1 : 0;
        int targetAngle = ((int) (levelsP.localRotation.eulerAngles.z / onceRotateAngle) + roundUp) * onceRotateAngle;
        Vector3 eu = new Vector3(transform.localRotation.eulerAngles.x, transform.localRotation.eulerAngles.y, targetAngle);
        transform.rotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(eu), Time.deltaTime * toFirmAngleSpeed);

        if (levelsP.rotation.eulerAngles.z > 180)
        {
            levelsPZ = levelsP.rotation.eulerAngles.z - 360;
        }
        else
        {
            levelsPZ = levelsP.rotation.eulerAngles.z;
        }

        for (int i = 0; i < angles.Length; i++)
        {
            // Index 3 holds 180, which can be reached from either sign, so the absolute value is
            // compared: levelsPZ -175 gives |175 - 180| = 5. If no entry lies within 15,
            // selectedLevelIndex keeps its previous value.
            if (i == 3)
            {
                if (Mathf.Abs(Mathf.Abs(levelsPZ) - angles[i]) < 15)
                {
                    selectedLevelIndex = i;
                }
            }
            else
            {
                if (Mathf.Abs(levelsPZ - angles[i]) < 15)
                {
                    selectedLevelIndex = i;
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!isLock)
        {
            SetFrameSize(1.2f);
        }
        else
        {
            SetFrameSize(1f);
        }
    }

    public void OnButtonClick(int index)
    {
        // clickCount is 2 only when the tapped index is already selected, so a first tap selects a
        // level and a repeat tap confirms it, which is the only case OnClick acts on.
        if (selectedLevelIndex != index)
        {
            clickCount = 1;
        }
        else
        {
            clickCount = 2;
        }

        isClicked = true;
        tappedLevelIndex = index;
        selectedLevelIndex = tappedLevelIndex;
        // isClicked lasts at most 0.4 seconds; after that FixedUpdate may fall back to
        // ToProperPos, which reselects by angle.
        Invoke("SetClick", 0.4f);
        if (clickCount == 2)
        {
            Debug.Log("进入游戏");
        }
    }

    void SetClick()
    {
        isClicked = false;
    }

    public void OnClick(int index)
    {
        if (clickCount == 2)
        {
            Debug.Log("第" + index + "关");
        }
    }

    void SetFrameSize(float size)
    {
        // A fixed 0.1 factor closes a tenth of the gap per frame, so going from 1 toward 1.2 the
        // scale is 1.02 after one frame, and the rate depends on frame rate.
        frame.localScale = Vector3.Lerp(frame.localScale, new Vector3(size, size, size), 0.1f);
    }
}
