/*
 * Tests one score per TryTrigger call and succeeds only when it equals achiveScoreNumber exactly.
 * The saved flag at Index skips the test once set. Succeed or Fail nulls the static tracker after
 * each call, so every score is judged alone.
 */
using UnityEngine;

namespace AchieveMent
{
    public class Achieve39 : Achieve
    {
        public static int Index = 38;
        static Achieve39 achieve;
        int achiveScoreNumber = 2000;

        Achieve39()
        {
            contex = "死亡时得分恰好为2000";
            index = Index;
        }
        ~Achieve39()
        {

        }
        public static void TryTrigger(int score)
        {

            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if(achieve == null)
                {
                    achieve = new Achieve39();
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
            // Exact match only: 1999 and 2001 both fail.
            if (score == achiveScoreNumber)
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
