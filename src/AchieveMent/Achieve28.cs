/*
 * Judges one NormalBullet shot by the count passed in and succeeds when that count exceeds target.
 * Other bullet types return before the tracker is touched. Otherwise the saved flag at Index gates
 * the test, and Succeed or Fail always clears the static tracker afterwards.
 */
using UnityEngine;
namespace AchieveMent
{
    public class Achieve28 : Achieve
    {
        public static int Index = 27;
        static Achieve28 achieve;
        const int target = 6;

        Achieve28()
        {
            contex = "发射一发普通子弹，恰好撞到墙壁6次以上";
            index = Index;
        }
        public override void Clear(string s)
        {
            Fail();
        }


        ~Achieve28()
        {

        }
        public static void TryTrigger(int count)
        {
            if(!(BulletProper.instance.currentBullet is NormalBullet))
            {
                return;
            }
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve28();
                }
                achieve.Test(count);
            }
        }

        private void Test(int count)
        {
            Debug.Log(count);
            // Strictly greater: with target 6, a count of 7 is the least that succeeds; 6 fails.
            if (count > target)
            {
                Succeed();
                return;
            }
            Fail();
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
