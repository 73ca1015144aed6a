using UnityEngine;

namespace Survival
{
    /// <summary>
    /// The colour of a bubble (0 to 8; pink 7, yellow 4, purple 8), drawn when the bubble is made,
    /// and whether an achievement has tagged it as a large bubble. When a built bubble stops
    /// growing, its size goes to the large-bubble achievements.
    /// </summary>
    public class SurvivalBubbleAttribute : MonoBehaviour
    {
        public int colorIndex;
        public bool tagged;

        void Awake()
        {
            colorIndex = Random.Range(0, 9);
        }

        void OnEnable()
        {
            setscale.ScaleOver += ScaleOver;
        }

        void OnDisable()
        {
            setscale.ScaleOver -= ScaleOver;
        }

        // ScaleOver is raised for every bubble; each bubble answers only its own message.
        void ScaleOver(ScaleOverMsg msg)
        {
            if (msg != GetComponent<setscale>().scaleOverMsg)
                return;
            AchieveMent.Achieve49.TryTrigger(msg.radious, this);
            AchieveMent.Achieve50.TryTrigger(msg.radious, this);
        }
    }
}
