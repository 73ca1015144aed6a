/*
 * Counts a run of NormalBullet shots that each report more than targetHitCount hits, and succeeds
 * when targetFireCount shots qualify in a row. The static tracker keeps current between TryTrigger
 * calls. A wrong bullet type or a low count calls Fail, which nulls the tracker, so the next call
 * starts again from zero.
 */
using UnityEngine;

namespace AchieveMent
{
    public class Achieve30 : Achieve
    {
        public static int Index = 29;
        static Achieve30 achieve;


        const int targetHitCount = 5;
        const int targetFireCount = 2;
        int current = 0;
        Achieve30()
        {
            // The description is built from targetHitCount, so changing the constant also changes
            // the text.
            contex = "连续两次发射普通子弹，每次均撞到" + targetHitCount + "次以上的墙壁";
            index = Index;
            
        }
        public override void Clear(string s)
        {
            Fail();
        }


        ~Achieve30()
        {

        }

        public static void TryTrigger(int hitCount)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve30();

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
            // Needs 6 or more; a shot reporting exactly 5 ends the run through Fail.
            if (hitCount <= targetHitCount)
            {
                Fail();
                return;
            }
            current++;
            // With target 2, one qualifying shot leaves current at 1 and the tracker waiting for
            // the next.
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
