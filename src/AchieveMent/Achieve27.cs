/*
 * Counts consecutive calls whose colour index equals targetColorIndex and succeeds on the
 * targetFireCount-th in a row. current lives on the static tracker between TryTrigger calls. A
 * non-NormalBullet shot or a wrong colour calls Fail, which nulls the tracker, so the next call
 * starts a new run at zero.
 */
using UnityEngine;
namespace AchieveMent
{
    public class Achieve27 : Achieve
    {
        public static int Index = 26;
        static Achieve27 achieve;
        const int targetColorIndex = 7;
        const int targetFireCount = 6;
        int current = 0;
        Achieve27()
        {
            contex = "连续6次发射普通子弹，每次子弹第一个撞到的泡泡的颜色都是粉红";
            index = Index;
        }


        public override void Clear(string s)
        {
            Fail();
        }

        ~Achieve27()
        {

        }

        public static void TryTrigger(int colorIndex)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve27();
                }
                achieve.Test(colorIndex);
            }

        }

        private void Test(int colorIndex)
        {
            // Unlike the classes that return early, a different bullet type here breaks the
            // streak.
            if (!(BulletProper.instance.currentBullet is NormalBullet))
            {
                Fail();
                return;
            }
            if(colorIndex != targetColorIndex)
            {
                Fail();
                return;
            }
            current++;
            // With target 6, five matching shots leave current at 5 and keep the tracker alive;
            // the sixth succeeds.
            if(current == targetFireCount)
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
