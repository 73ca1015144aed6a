/*
 * Passes each fire message's fireTime to the countdown-timing checks; Achieve33 takes no value.
 */
using UnityEngine;

namespace AchieveMent
{
    class FireBulletTriggerAchieveFactory : Factory
    {
        private FireBulletMsg msg;

        public FireBulletTriggerAchieveFactory(FireBulletMsg msg)
        {
            this.msg = msg;
        }

        public override void CreateAchieves()
        {
            // Both checks compare fireTime for exact equality with their own target.
            Achieve5.TryTrigger(msg.fireTime);
            Achieve15.TryTrigger(msg.fireTime);
            Achieve33.TryTrigger();
        }
    }
}
