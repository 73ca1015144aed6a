using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Test : MonoBehaviour
{
    [SerializeField]
    public RectTransform tr;
    public RectTransform tr1;
    public RectTransform tr2;

    // Use this for initialization
    void Start()
    {
		// Only the references change: afterwards tr1 and tr2 point to the same object, so their
		// two logs match.
		tr=tr1;
		tr1=tr2;
		tr2.localPosition = new Vector3(1000, 10000, 1000);
		Debug.Log(tr2.transform.position+"");
		Debug.Log(tr1.transform.position + "");
		Debug.Log(tr.transform.position + "");
	}

    // Update is called once per frame
    void Update()
    {
       
	}
}
