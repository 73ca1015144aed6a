/*
 * Aims the gun, fires one bullet at a time, and keeps the fire button in step with whether the gun
 * may be used. Awake points the gun straight up and sets the static instance. OnEnable then
 * subscribes the finger handlers and listens to BulletProper's destroy event. GunRotate turns the
 * gun toward a touch between 30 and 150 degrees. Fire spawns the chosen bullet prefab and locks
 * out further shots until resetFire runs when that bullet's destroy event fires.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
/*
 * 改变泡泡类型脚本、发射泡泡脚本、泡泡旋转脚本、与按钮交互脚本。
 */
public partial class GunController : MonoBehaviour {

    public delegate void FireWrong();
    public delegate void TouchDownEvent();
    //定义一个委托事件,另对外只提供+=和-=进行方法订阅和退订，放置随意触发事件
    public float InitSpeed=26.0f;
    public event TouchDownEvent touchDown;
    public event FireWrong fireWrong;
    
    private Vector2 mposition;
    private Vector2 gposition;

    private FingerManager fingerManager;
    public static GunController instance;
    public GameObject bullet;
    public GameObject[] bulletType;
	private bool OnUI;
	private bool hasFire =false;
    public Transform bulletSpawn;
    public GameObject Yinxian;
    private bool fire;
	private Button button;
    public bool canControll = true;
    public ToolButtonController fireToolButton;
    #region EventEsposter

    /// <summary>
    /// Raises fireWrong only when something has subscribed, so firing it with no listeners does
    /// nothing.
    /// </summary>
    private void FireFireWrongEvent()
    {
        if(fireWrong!=null)
            fireWrong();
    }
    #endregion
    
    void Awake()
    {

        fingerManager = FingerManager.instance;
        // Rotating 90 degrees about z starts the gun pointing straight up, inside the allowed
        // 30–150 range.
        transform.rotation = Quaternion.Euler(0, 0, 90);
        instance = this;
    }
    void OnEnable()
    {
        fingerManager.UpEvent.OnFingerUp += OnFingerUp;
        fingerManager.downEvent.OnFingerDown += OnFingerDown;
        fingerManager.motionEvent.OnFingerMove += OnFingerMove;
        // BulletProper.instance must already exist when this object is enabled, because this line
        // reads it without a check.
        BulletProper.instance.destroyEvent += resetFire;
    }
    void OnDisable()
    {
        fingerManager.UpEvent.OnFingerUp -= OnFingerUp;
        fingerManager.downEvent.OnFingerDown -= OnFingerDown;
        fingerManager.motionEvent.OnFingerMove -= OnFingerMove;
        BulletProper.instance.destroyEvent -= resetFire;
    }
    void resetFire(BulletDestroyMsg msg)
    {
        hasFire = false;
        // The gun is free again after each shot, unless the shot died (a revive frees it).
        ChangeState(!BulletProper.instance.isDead);
    }
    /// <summary>
    /// Called with first set to true only for the initial touch, so touchDown fires once per press
    /// and not on every move.
    /// </summary>
    private void GunRotate(Vector3 e,bool first)
    {
		// Pointer id 0 is checked. A touch over UI hides the guide line, marks OnUI and skips
		// aiming.
		if (EventSystem.current.IsPointerOverGameObject (0))
		{
			print("OnGUI");
			OnUI = true;
			Yinxian.SetActive(false);
			return;
		}
		else
			OnUI = false;
		if(first && touchDown!=null)
		{
			touchDown();
		}


        mposition = Camera.main.ScreenToWorldPoint(e);
        // Touches at or below world y -3.6 neither show the guide nor turn the gun.
        if (mposition.y > -3.6f)
        {
            Yinxian.SetActive(true);
            gposition = transform.position;
            Vector3 toFinger = mposition - gposition;

            // 通过向量夹角公式求角度
            float angle = Vector3.Angle(toFinger, Vector3.right);
            // Vector3.Angle is unsigned, from 0 to 180. A touch to the right at 20 degrees is
            // rejected and the gun keeps its last rotation, while a touch straight up gives 90.
            if (angle > 30.0f && angle < 150.0f)
            {
                transform.rotation = Quaternion.Euler(0, 0, angle);
            }
        }
    }

    void Start () {
        fire = false; 
		 // The button is fetched in Start, so ChangeState and Fire depend on Start having run
		 // first.
		 button = (FireButtonInstance.instance).GetComponent<Button>();
		button.interactable = true;
		changeType (BulletType.normal);
    }

	public void changeType(BulletType  type)
	{
		// BulletType values are used directly as indices, so the bulletType array must follow the
		// enum order.
		bullet = bulletType [(int)type];
	}

    //事实上，这里的Fire还有具体的函数内容
	public virtual void Fire(bool autoFire = true)
    {  
        // hasFire stays true until resetFire, so repeated calls during flight are ignored.
        if (hasFire)
            return;
        else
        {
        hasFire = true;
        ChangeState(false);
        Yinxian.SetActive(false);
        // The sprite is loaded from Resources by name on every shot.
        button.GetComponent<Image>().sprite = Resources.Load<Sprite>("fire");
        // The bullet spawns at bulletSpawn's position and rotation, which follows the gun's aim.
        GameObject clone =GameObject.Instantiate(bullet, bulletSpawn.transform.position, bulletSpawn.transform.rotation);
		clone.GetComponent<Bullet> ().autoFire = autoFire;
        }
    }
    /// <summary>
    /// 子类覆盖这个方法，定义一个FireClick
    /// </summary>
    public virtual void Click()
    {

    }
    /// <summary>
    /// Keeps the canControll flag and the fire button's interactable state the same.
    /// </summary>
    public void ChangeState(bool  state)
    {
        canControll = state;
        button.interactable = state;
    }

    /*生存模式中为光话泡泡，之后普通泡泡*/
    public void SurvivalTimeOver()
    {
        changeType(BulletType.normal);
    }
}
