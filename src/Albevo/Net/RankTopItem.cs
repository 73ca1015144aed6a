/*
 * Fills one leaderboard row's text fields and reports its inspector-set height for laying out the
 * list.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Albevo.Net
{
    /// <summary>
    /// 玩分数排行界面中的列表预制体的控制脚本
    /// 允许设置文本和获得列表高度
    /// </summary>
    public class RankTopItem : MonoBehaviour
    {
        [SerializeField]
        Text[] itemTexts;

        [SerializeField]
        float height = 200f;
        public float Height
        {
            get
            {
                return height;
            }
        }
        public void SetTexts(params object[] textContents)
        {
            int rightLength = itemTexts.Length;
            int argumentLength = textContents.Length;

            //防止数组越界
            for (int i = 0, minLength = Mathf.Min(rightLength, argumentLength); i < minLength; i++)
            {
                itemTexts[i].text = textContents[i].ToString();
            }



        }
    }
}
