/*
 * Counts a run of NormalBullet shots that each report more than targetHitCount hits. It succeeds
 * when the run reaches targetFireCount. current lives on the static tracker between calls. A
 * failing shot calls Fail, which nulls the tracker, so the next TryTrigger builds a new one with
 * current back at zero.
 */
using UnityEngine;

namespace AchieveMent
{
    public class Achieve29 : Achieve
    {
        public static int Index = 28;
        static Achieve29 achieve;
        const int targetHitCount = 6;
        const int targetFireCount = 3;
        int current = 0;
        Achieve29()
        {
            contex = "连续3次发射普通子弹，每次均撞击泡泡超过6次";
            index = Index;
        }
        public override void Clear(string s)
        {
            Fail();
        }


        ~Achieve29()
        {

        }

        public static void TryTrigger(int hitCount)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve29();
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
            // A count of exactly 6 fails; 7 or more extends the run.
            if (hitCount <= targetHitCount)
            {
                Fail();
                return;
            }
            current++;
            // Counts of 1 and 2 keep the tracker waiting; the third qualifying shot succeeds.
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
