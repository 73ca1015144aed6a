/*
 * Starts when TryTrigger gets a scale of at least 0.45. The attribute passed in is tagged and kept
 * on the new tracker, and the constructor subscribes Test to BulletProper.instance.destroyEvent.
 * Each destroy message counts one shot. If att tests false before the target shot, the attempt
 * fails. At the target shot, success needs att to test false. Succeed and Fail unsubscribe Test
 * and null the tracker.
 */
using UnityEngine;
namespace AchieveMent
{
    public class Achieve50 : Achieve
    {
        public static int Index = 49;
        static Achieve50 achieve;
        int current = 0;
        Survival.SurvivalBubbleAttribute att;
        int target = 6;

        /// <summary>
        /// Keeps the attribute of the bubble that started the attempt; a later large bubble seen
        /// while this tracker exists is tagged but not tracked.
        /// </summary>
        Achieve50(Survival.SurvivalBubbleAttribute att)
        {
            contex = "50.生成一个直径大于屏幕宽度50%的泡泡，恰好在接下来的第6次发射时将其消灭";
            index = Index;
            BulletProper.instance.destroyEvent += Test;
            this.att = att;
        }
        public override void Clear(string s)
        {
            Fail();
        }


        ~Achieve50()
        {

        }
        public static void TryTrigger(float scale, Survival.SurvivalBubbleAttribute att)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (scale < 0.45f)
            {
                return;
            }
            att.tagged = true;
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve50(att);
                }
            }
        }
        private void Test(BulletDestroyMsg msg)
        {
            
            current++;
            // Fail here unsubscribes and drops the tracker, but this call still runs on; with
            // current below 6, the check at the target shot does not fire again.
            if(current < target && !att)
            {
                    
                    Fail();
                    
            }
            Debug.Log(att);
            // On the sixth shot, success only if the bubble is gone; else the attempt ends.
            if (current == target) 
            {
                if(!att) Succeed();
                else Fail();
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
