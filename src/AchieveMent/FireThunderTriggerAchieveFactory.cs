/*
 * CreateAchieves is empty, so this event checks nothing.
 */
using UnityEngine;

namespace AchieveMent
{
    class FireThunderTriggerAchieveFactory : Factory
    {
        public FireThunderTriggerAchieveFactory()
        {
        }


        public override void CreateAchieves()
        {
        }
    }
}
