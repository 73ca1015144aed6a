/*
 * Listens for setscale.ScaleOver messages and succeeds when target consecutive messages report a
 * radious no larger than targetRadious. TryTrigger only creates the tracker, and its constructor
 * subscribes Test. Succeed and Fail unsubscribe Test and null the static tracker. Any larger
 * radious fails, so the next tracker counts from zero.
 */
using UnityEngine;
namespace AchieveMent
{
    public class Achieve35 : Achieve
    {
        public static int Index = 34;
        static Achieve35 achieve;
        const int target = 3;

        int current = 0;
        /// <summary>
        /// Inclusive bound: a radious of exactly 0.07 still counts toward the run.
        /// </summary>
        float targetRadious = 0.07f;

        Achieve35()
        {
            contex = "连续三次发射普通子弹，生成的泡泡直径均不超过1.5倍的子弹直径";
            index = Index;

            setscale.ScaleOver += Test;
        }

        public override void Clear(string s)
        {
            Fail();
        }


        ~Achieve35()
        {

        }
        public static void TryTrigger()
        {

            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if(achieve == null)
                {
                    achieve = new Achieve35();
                }
                
            }
            
        }

        private void Test(ScaleOverMsg msg)
        {
            if (msg.radious <= targetRadious)
            {
                current++;
                // With target 3, two small radii keep the tracker alive; the third succeeds.
                if(current == target) { Succeed(); }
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
