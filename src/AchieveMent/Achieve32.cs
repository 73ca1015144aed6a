/*
 * Counts a run of NormalBullet shots that each report a hit count of targetHitCount or fewer, and
 * succeeds at targetFireCount in a row. current is kept on the static tracker between TryTrigger
 * calls. Any failing shot calls Fail, which nulls the tracker, so the next call starts the count
 * again at zero.
 */
using UnityEngine;

namespace AchieveMent
{
    public class Achieve32 : Achieve
    {
        public static int Index = 31;
        static Achieve32 achieve;
        const int targetHitCount = 0;
        const int targetFireCount = 4;
        int current = 0;

        Achieve32()
        {
            contex = "连续四次发射普通子弹均不撞到墙壁";
            index = Index;
        }

        public override void Clear(string s)
        {
            Fail();
        }

        ~Achieve32()
        {

        }

        public static void TryTrigger(int hitCount)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve32();
                }
                achieve.Test(hitCount);
            }
            
        }

        private void Test(int hitCount)
        {
            if (!(BulletProper.instance.currentBullet is NormalBullet))
            {
                Fail();
                return;
            }
            // With targetHitCount 0, any positive count fails, so only 0 continues the run.
            if (hitCount > targetHitCount)
            {
                Fail();
                return;
            }
            current++;
            // Four zero-hit shots in a row succeed; a Fail in between means a new tracker and a
            // new count.
            if (current == targetFireCount)
            {
                Succeed();
                
            }
        }

        protected override void Succeed()
        {
            base.Succeed();
            achieve = null;
        }

        protected override void Fail()
        {
            base.Fail();
            achieve = null;
        }
    }
}
