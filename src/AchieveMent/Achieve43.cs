/*
 * Counts a run of NormalBullet shots that each destroy more than targetDestroNumber bubbles and
 * succeeds at targetFireCount in a row. The static tracker keeps current between calls. A
 * different bullet type or a low count calls Fail, which nulls the tracker, so the next call
 * starts again from zero.
 */
using UnityEngine;
namespace AchieveMent
{
    public class Achieve43 : Achieve
    {
        public static int Index = 42;

        static Achieve43 achieve;
        const int targetDestroNumber = 3;
        const int targetFireCount = 3;
        int current = 0;

        Achieve43()
        {
            contex = "连续3次发射普通子弹，每次均消灭3个以上的泡泡";
            index = Index;
        }
        public override void Clear(string s)
        {
            Fail();
        }


        ~Achieve43()
        {

        }
        public static void TryTrigger(int count)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve43();
                }
                achieve.Test(count);
            }



        }

        private void Test(int count)
        {
            if (!(BulletProper.instance.currentBullet is NormalBullet))
            {
                Fail();
                return;
            }
            // Needs 4 or more kills; exactly 3 fails and resets the run.
            if (count <= targetDestroNumber)
            {
                Fail();
                return;
            }
            current++;
            // With target 3, the third qualifying shot in a row succeeds.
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
