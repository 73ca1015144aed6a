/*
 * CreateAchieves is empty, so no achievements are checked for this event.
 */
using UnityEngine;

namespace AchieveMent
{
    class FireNormalBulletTriggerAchieveFactory : Factory
    {
        public FireNormalBulletTriggerAchieveFactory()
        {
        }

        public override void CreateAchieves()
        {
        }
    }
}
