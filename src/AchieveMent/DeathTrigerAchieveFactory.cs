/*
 * Runs the end-of-game achievement checks, giving each the score, the on-screen bubble count or
 * the summed bubble life from a single DeathMsg.
 */
using UnityEngine;

namespace AchieveMent
{
    class DeathTrigerAchieveFactory : Factory
    {
        private DeathMsg msg;
        public DeathTrigerAchieveFactory(DeathMsg msg)
        {
            this.msg = msg;
        }

        public override void CreateAchieves()
        {
            Achieve2.TryTrigger(msg.score);
            Achieve3.TryTrigger(msg.score);
            // Achieve4 keeps its instance between deaths, so this call may continue an existing
            // streak rather than start one.
            Achieve4.TryTrigger(msg.score);
            // Logs the bubble count that Achieve6 and Achieve24 receive.
            Debug.Log(msg.bubblesNumber);
            Achieve6.TryTrigger(msg.bubblesNumber);
            Achieve11.TryTrigger(msg.score);
            Achieve17.TryTrigger(msg.bubbblesLifeSum);
            Achieve24.TryTrigger(msg.bubblesNumber);
            Achieve31.TryTrigger(msg.score);
            Achieve39.TryTrigger(msg.score);
            Achieve40.TryTrigger(msg.score);
            Achieve41.TryTrigger(msg.score);
            Achieve42.TryTrigger(msg.score);
            Achieve48.TryTrigger(msg.score);
        }
    }
}
