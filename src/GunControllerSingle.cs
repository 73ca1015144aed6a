/*
 * Ties this object to the shared FingerManager's touch input: handlers are attached whenever the
 * component is enabled and detached when it is disabled, so a disabled gun gets no finger events.
 */
using UnityEngine;

public partial class GunControllerSingle : MonoBehaviour {
    private Vector2 mposition;
    private Vector2 gposition;
    private FingerManager fingerManager;
	// Use this for initialization
	void Awake () {
		// Awake runs before OnEnable, so the manager is cached here before the subscriptions need
		// it.
		fingerManager = FingerManager.instance;
        transform.rotation = Quaternion.Euler(0, 0, 90);

	}
	void OnEnable() {
		print("onenable");
		fingerManager.UpEvent.OnFingerUp += OnFingerUp;
		fingerManager.downEvent.OnFingerDown += OnFingerDown;
		fingerManager.motionEvent.OnFingerMove += OnFingerMove;
	}
	
	void OnDisable() {
		print("ondisable");
		fingerManager.UpEvent.OnFingerUp -= OnFingerUp;
        fingerManager.downEvent.OnFingerDown -= OnFingerDown;
		fingerManager.motionEvent.OnFingerMove -= OnFingerMove;
	}
	void OnFingerDown(FingerDownEvent e)
	{
	}
	void OnFingerUp(FingerUpEvent e)
	{
	}
	// Update is called once per frame
	void Update () {
	
	}
}
