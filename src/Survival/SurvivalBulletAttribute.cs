using UnityEngine;
using System.Collections.Generic;

namespace Survival
{
    /// <summary>
    /// The colours of the bubbles one bullet hit, in order, and whether it hit a tagged bubble.
    /// </summary>
    public class SurvivalBulletAttribute : MonoBehaviour
    {
        public List<int> hitBubbleColorIndexList = new List<int>();
        public bool tagged;
    }
}
