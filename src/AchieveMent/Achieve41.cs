/*
 * Tests one score per TryTrigger call and succeeds when it is strictly above achiveScoreNumber.
 * The saved flag at Index skips the test once set. Succeed or Fail nulls the static tracker every
 * time, so nothing carries over between calls.
 */
using UnityEngine;

namespace AchieveMent
{
    public class Achieve41 : Achieve
    {
        public static int Index = 40;
        static Achieve41 achieve;
        int achiveScoreNumber = 16000;

        Achieve41()
        {
            contex = "死亡时得分超过16000";
            index = Index;
        }
        ~Achieve41()
        {

        }
        public static void TryTrigger(int score)
        {

            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if(achieve == null)
                {
                    achieve = new Achieve41();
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
            // Strictly greater: 16000 fails, 16001 passes.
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
