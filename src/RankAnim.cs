/*
 * When enabled, tweens a stored height to 1124 over one second with a bounce ease. SetUpdate(true)
 * keeps the tween running when time is scaled. Update copies that height into the rect at a fixed
 * width of 857.
 */
using UnityEngine;
using DG.Tweening;

public class RankAnim : MonoBehaviour
{

    [SerializeField]
    RectTransform trans;
    private float y;

    private void OnEnable()
    {
        trans.sizeDelta = new Vector2(857,0);
        Tweener tw = DOTween.To(() => y, x => y = x, 1124, 1);
        tw.SetEase(Ease.OutBounce);
        tw.SetUpdate(true);
    }
    private void Update()
    {
        trans.sizeDelta = new Vector2(857, y);
    }

    public void Close()
    {
        Destroy(this.gameObject);
    }
}
