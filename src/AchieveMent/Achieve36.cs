/*
 * Listens for setscale.ScaleOver messages and succeeds when target consecutive messages report a
 * radious of at least targetRadious. TryTrigger only creates the tracker, and the constructor
 * subscribes Test. Succeed and Fail unsubscribe Test and null the static tracker. Any smaller
 * radious fails, so the next tracker restarts the count.
 */
using UnityEngine;
namespace AchieveMent
{
    public class Achieve36 : Achieve
    {
        public static int Index = 35;
        static Achieve36 achieve;
        const int target = 2;

        int current = 0;
        /// <summary>
        /// Inclusive lower bound: a radious of exactly 0.72 counts toward the run.
        /// </summary>
        float targetRadious = 0.72f;

        Achieve36()
        {
            contex = "连续两次发射普通子弹，生成的泡泡直径均大于75%的屏幕宽度";
            index = Index;

            setscale.ScaleOver += Test;
        }

        public override void Clear(string s)
        {
            Fail();
        }


        ~Achieve36()
        {

        }
        public static void TryTrigger()
        {

            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if(achieve == null)
                {
                    achieve = new Achieve36();
                }
                
            }
            
        }

        private void Test(ScaleOverMsg msg)
        {
            if (msg.radious >= targetRadious)
            {
                current++;
                // With target 2, the first large radius leaves current at 1; the second succeeds.
                if (current == target) { Succeed(); }
            }
            else { Fail(); }
        }

        protected override void Succeed()
        {
            base.Succeed();
            setscale.ScaleOver -= Test;
            achieve = null;

        }

        protected override void Fail()
        {
            base.Fail();
            setscale.ScaleOver -= Test;
            achieve = null;

        }
    }
}
