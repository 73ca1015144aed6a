/*
 * Splash screen that fades two images in together over 1 s and holds them for 2 s. It then fades
 * both out over 1 s and loads build scene index 1.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class SplashSet : MonoBehaviour {
    [SerializeField]
    Image image1,image2;

    void Start()
    {
        Sequence seq = DOTween.Sequence();
        seq.Append(image1.DOFade(1, 1).OnStart(() =>
        {
            image2.DOFade(1, 1);
        })).Append(image1.DOFade(1, 2)).Append(image1.DOFade(0, 1).OnStart(() =>
        {
            image2.DOFade(0, 1);
        }).OnComplete(() =>
        {
            ChangeToMain();
        }));
    }

    void ChangeToMain()
    {
        SceneManager.LoadScene(1);
    }

    void Update () {
      
	}
}
