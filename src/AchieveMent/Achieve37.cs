/*
 * Judges one NormalBullet shot by its kill count and succeeds when the count reaches target. Other
 * bullet types return before any tracker is created. Otherwise the saved flag at Index gates the
 * test, and Succeed or Fail clears the static tracker, so each qualifying shot is judged on its
 * own.
 */
using UnityEngine;
namespace AchieveMent
{
    public class Achieve37 : Achieve
    {
        public static int Index = 36;
        static Achieve37 achieve;
        const int target = 5;

        Achieve37()
        {
            contex = "发射一发普通子弹，消灭5个以上的泡泡";
            index = Index;
        }
        public override void Clear(string s)
        {
            Fail();
        }


        ~Achieve37()
        {

        }
        public static void TryTrigger(int count)
        {
            if (!(BulletProper.instance.currentBullet is NormalBullet))
            {
                return;
            }
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve37();
                }
                achieve.Test(count);
            }

        }
        private void Test(int count)
        {
            // Inclusive: 5 kills pass, 4 fail.
            if (count >= target)
            {
                Succeed();
                achieve = null;
            }
            else
            {
                Fail();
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
