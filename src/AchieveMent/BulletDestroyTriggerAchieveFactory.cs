/*
 * Unpacks one bullet-destroy message into the per-bullet achievement checks. Each check gets only
 * the field it tests: the life or color list, destroy count, hit count, wall count, or the
 * auto-fire and death flags.
 */
using UnityEngine;

namespace AchieveMent
{
    class BulletDestroyTriggerAchieveFactory : Factory
    {
        private BulletDestroyMessage msg;

        public BulletDestroyTriggerAchieveFactory(BulletDestroyMessage msg)
        {
            this.msg = msg;
        }

        public override void CreateAchieves()
        {
            Achieve10.TryTrigger(msg.BubblesLifeList);
            Achieve12.TryTrigger(msg.destroyBubbleCount);
            Achieve14.TryTrigger(msg.hitBubbleCount);
            Achieve16.TryTrigger(msg.hitBubbleCount);
            Achieve18.TryTrigger(msg.BubblesLifeList);
            // An empty BubblesLifeList is passed as 0 instead of being indexed, and Achieve19 then
            // treats it as a miss because it needs 2.
            Achieve19.TryTrigger(msg.BubblesLifeList.Count == 0 ? 0: msg.BubblesLifeList[0]);
            Achieve20.TryTrigger(msg.hitBubbleCount);
            Achieve22.TryTrigger(msg.autoFire, msg.Death);
            Achieve23.TryTrigger(msg.autoFire, msg.Death);
            Achieve25.TryTrigger(msg.destroyBubbleCount);
            Achieve26.TryTrigger(msg.BubblesColorIndexList);
            // The same guard against an empty list, applied to the first color index.
            Achieve27.TryTrigger(msg.BubblesColorIndexList.Count == 0 ? 0 : msg.BubblesColorIndexList[0]);
            Achieve28.TryTrigger(msg.hitWallCount);
            Achieve29.TryTrigger(msg.hitBubbleCount);
            Achieve30.TryTrigger(msg.hitWallCount);
            Achieve32.TryTrigger(msg.hitWallCount);
            Achieve37.TryTrigger(msg.destroyBubbleCount);
            Achieve38.TryTrigger(msg.BubblesLifeList);
            Achieve43.TryTrigger(msg.destroyBubbleCount);
            Achieve45.TryTrigger(msg.Death);
            Achieve47.TryTrigger(msg.destroyBubbleCount);
        }
    }
}
