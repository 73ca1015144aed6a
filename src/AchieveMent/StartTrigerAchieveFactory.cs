/*
 * Creates the time-based achievement instances at game start. Achieve9 and Achieve21 take
 * DateTime.Now in their constructors, so their time windows are measured from this call.
 */
using UnityEngine;

namespace AchieveMent
{
    class StartTrigerAchieveFactory : Factory
    {

        public StartTrigerAchieveFactory()
        {
        }

        public override void CreateAchieves()
        {
            Achieve9.TryTrigger();
            Achieve21.TryTrigger();
            Achieve46.TryTrigger();
        }
    }
}
