/*
 * Times each game from the latest TryTrigger call to the next death.DeathEvent. TryTrigger stamps
 * beginTime and subscribes Test. Test compares the elapsed whole seconds with the limits and
 * succeeds after two qualifying deaths in a row. Succeed and Fail unsubscribe Test and null the
 * static tracker. Clear ignores "Reload", so the count can survive that kind of clear.
 */
using UnityEngine;

namespace AchieveMent
{
    public class Achieve46 : Achieve
    {
        public static int Index = 45;
        static Achieve46 achieve;
        int current = 0;
        System.DateTime beginTime;
        int timeLimitLow = 49;
        int timeLimitUp = 51;
        Achieve46()
        {
            contex = "连续两局游戏均在游戏开始后第49秒至51秒之间死亡";
            index = Index;
        }

        public override void Clear(string s)
        {
            if (s == "Reload") return;
            Fail();
        }

        ~Achieve46()
        {

        }
        public static void TryTrigger()
        {

            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve46();
                }
                // Each call restarts the clock, so elapsed time is always measured from the latest
                // TryTrigger.
                achieve.beginTime = System.DateTime.Now;
                // A tracker kept over a reload is already subscribed; it listens once.
                death.DeathEvent -= achieve.Test;
                death.DeathEvent += achieve.Test;

            }

        }

        private void Test()
        {
            
            System.DateTime now = System.DateTime.Now;
            System.TimeSpan timeSpan = now - beginTime;
            // The log shows only the Seconds component; the check below uses TotalSeconds, which
            // includes whole minutes.
            Debug.Log("time" + timeSpan.Seconds);
            // Exclusive bounds on whole seconds since the start: only 50 passes.
            if ((int)timeSpan.TotalSeconds>timeLimitLow&& (int)timeSpan.TotalSeconds < timeLimitUp)
            {
                current++;
                // With the tracker kept, one qualifying death leaves current at 1, and the next
                // qualifying death succeeds.
                if (current == 2)
                {
                    Succeed();
                }
            }
            else
            {
                Fail();
            }
        }

        protected override void Fail()
        {
            base.Fail();
            death.DeathEvent -= Test;
            achieve = null;
        }

        protected override void Succeed()
        {
            base.Succeed();
            death.DeathEvent -= Test;
            achieve = null;

        }

    }
}
