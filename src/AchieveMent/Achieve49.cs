/*
 * Starts when TryTrigger gets a scale of at least 0.45. The attribute passed in is marked as
 * tagged, and a tracker is created whose constructor subscribes Test to
 * BulletProper.instance.destroyEvent. Each destroy message then fails if the current bullet's
 * SurvivalBulletAttribute is tagged, or counts the shot otherwise. The eighth counted shot
 * succeeds. Succeed and Fail unsubscribe Test and null the tracker.
 */
using UnityEngine;
namespace AchieveMent
{
    public class Achieve49 : Achieve
    {
        public static int Index = 48;
        static Achieve49 achieve;
        int current = 0;
        int target = 8;

        Achieve49()
        {
            contex = "生成一个直径大于屏幕宽度50%的泡泡，接下来8次普通子弹的发射均不打到该泡泡";
            index = Index;

            BulletProper.instance.destroyEvent += Test;
        } 
        public override void Clear(string s)
        {
            Fail();
        }


        ~Achieve49()
        {

        }
        public static void TryTrigger(float scale, Survival.SurvivalBubbleAttribute att)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            // Below 0.45 nothing is tagged or created; at 0.45 and above the attribute is tagged
            // even when the achievement is already saved.
            if(scale < 0.45f)
            {
                return;
            }
            att.tagged = true;
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve49();
                }
            }            
        }
        private void Test(BulletDestroyMsg msg)
        {
            
            // Reads the tagged flag on the current bullet's SurvivalBulletAttribute for each
            // destroy message.
            if (BulletProper.instance.currentBullet.GetComponent<Survival.SurvivalBulletAttribute>().tagged)
            {
                Fail();
                return;
            }
            current++;
            if(current == target)
            {
                Succeed();
            }
        }

        protected override void Fail()
        {
            base.Fail();
            BulletProper.instance.destroyEvent -= Test;
            achieve = null;

        }

        protected override void Succeed()
        {
            
            base.Succeed();
            achieve = null;
            BulletProper.instance.destroyEvent -= Test;
        }
    }
}
