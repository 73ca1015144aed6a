using UnityEngine;

namespace Combo
{
    /// <summary>
    /// The combo popup over a burst bubble.
    /// </summary>
    public static class HitCombo
    {
        /// <summary>
        /// From the second kill of one shot on, shows "Combo xN" at the bubble for a second.
        /// </summary>
        public static void InitializeCombo(Vector3 position, int comboCount)
        {
            if (comboCount < 2)
                return;
            GameObject combo = new GameObject("Combo");
            combo.transform.position = position;
            combo.AddComponent<TextMesh>().text = "Combo x" + comboCount;
            Object.Destroy(combo, 1f);
        }
    }
}
