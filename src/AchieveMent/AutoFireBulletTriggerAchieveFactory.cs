/*
 * CreateAchieves does nothing, so this event currently runs no achievement checks.
 */
using UnityEngine;

namespace AchieveMent
{
    class AutoFireBulletTriggerAchieveFactory : Factory
    {
        public AutoFireBulletTriggerAchieveFactory()
        {
        }


        public override void CreateAchieves()
        {
        }
    }
}
