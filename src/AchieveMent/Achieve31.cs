/*
 * Tests one score against achiveScoreNumber on each TryTrigger call and succeeds when the score is
 * strictly higher. The saved flag at Index skips the test once set. Succeed or Fail nulls the
 * static tracker after every call, so no state carries over between calls.
 */
using UnityEngine;

namespace AchieveMent
{
    public class Achieve31 : Achieve
    {
        public static int Index = 30;
        static Achieve31 achieve;
        int achiveScoreNumber = 10000;

        Achieve31()
        {
            contex = "死亡时得分超过10000";
            index = Index;
        }
        ~Achieve31()
        {

        }
        public static void TryTrigger(int score)
        {

            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if(achieve == null)
                {
                    achieve = new Achieve31();
                }
                achieve.Test(score);
            }
            
        }
        public override void Clear(string s)
        {
            Fail();

        }

        private void Test(int score)
        {
            // Strictly greater: a score of exactly 10000 fails, 10001 passes.
            if (score > achiveScoreNumber)
            {
                Succeed();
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
