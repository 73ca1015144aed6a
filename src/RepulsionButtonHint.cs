/*
 * Pauses play for a one-time hint on the repulsion button. Fire unsubscribes itself from bullet
 * firing and starts a short wait; then time and iTween are frozen, the button is moved under the
 * hint object and ForceUse is called on it, and its next press undoes all of this.
 */
using Bubbbbles;
using Bubbbbles.Data;
using System.Collections;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;


public class RepulsionButtonHint : MonoBehaviour {

    [SerializeField]
    GameObject hintObj;

    [SerializeField]
    Transform AttractionButton;

    Transform attractPar;

    
    public void Fire()
    {
        StartCoroutine(TimeCaculate());
        BulletProper.instance.fireBulletEvent -= Fire;
    }

    IEnumerator TimeCaculate()
    {
        // This wait runs on scaled time, so it has to finish before timeScale is set to 0 below.
        yield return new WaitForSeconds(0.1f);
        attractPar = AttractionButton.parent;
        AttractionButton.parent = hintObj.transform;
        Time.timeScale = 0;
        RepulsionButton button =  AttractionButton.GetComponent<RepulsionButton>();
        button.ForceUse();
        hintObj.SetActive(true);
        // OnClick removes this listener, so only the press that ends the hint runs it.
        button.GetComponent<Button>().onClick.AddListener(OnClick);
        iTween.Pause();
    }

    /// <summary>
    /// 按斥力吸力按钮，时间恢复，其他效果回归
    /// </summary>
    void OnClick()
    {
        AttractionButton.GetComponent<Button>().onClick.RemoveListener(OnClick);
        Time.timeScale = 1;
        hintObj.SetActive(false);
        Destroy(hintObj.transform.Find("Text").gameObject);
        AttractionButton.SetParent(attractPar);
        iTween.Resume();
    }
}
