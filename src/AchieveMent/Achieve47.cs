/*
 * Sums kills over two consecutive NormalBullet shots and succeeds when the total exceeds target.
 * The static tracker keeps current and currentDes between calls. A different bullet type fails at
 * once. The second shot always decides the attempt, and Succeed or Fail then nulls the tracker, so
 * the next pair starts from zero.
 */
using UnityEngine;
namespace AchieveMent
{
    public class Achieve47 : Achieve
    {
        public static int Index = 46;
        static Achieve47 achieve;
        int current = 0;
        int currentDes = 0;
        int target = 9;

        

        Achieve47()
        {
            contex = "连续2次发射普通子弹，共消灭9个以上的泡泡";
            index = Index;
        }
        public override void Clear(string s)
        {
            Fail();
        }


        ~Achieve47()
        {

        }
        public static void TryTrigger(int count)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve47();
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
            currentDes += count;
            current++;
            // Decided on the second shot: 4 then 6 gives 10 and succeeds; 4 then 5 gives 9 and
            // fails.
            if (current == 2)
            {
                if (currentDes > target) { Succeed(); }
                else Fail();
            }
        }
        protected override void Fail()
        {
            base.Fail();
            achieve = null;
        }

        protected override void Succeed()
        {
            base.Succeed();
            achieve = null;

        }
    }
}
