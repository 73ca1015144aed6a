/*
 * On each bubble build, passes BubblesList's built-bubble number and the current bubble's
 * colorIndex to the build-related checks. Achieve1 and Achieve7 take no value: they read the state
 * themselves or listen for it.
 */
using UnityEngine;

namespace AchieveMent
{
    class BuildBubbleTriggerAchieveFactory : Factory
    {
        public BuildBubbleTriggerAchieveFactory()
        {
        }

        public override void CreateAchieves()
        {
            Achieve1.TryTrigger();
            Achieve7.TryTrigger();
            int Number = BubblesList.instance.BubbleBuiltNumber;
            Achieve8.TryTrigger(Number);
            int color = BubblesList.instance.curentBubble.GetComponent<Survival.SurvivalBubbleAttribute>().colorIndex;
            Achieve13.TryTrigger(color);
            Achieve34.TryTrigger();
            Achieve35.TryTrigger();
            Achieve36.TryTrigger();
            Achieve44.TryTrigger(Number);
        }
    }
}
