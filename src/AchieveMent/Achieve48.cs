/*
 * Pairs two consecutive scores, storing the first above 600 and succeeding if the next equals
 * exactly twice it. stage and firstScore live on the static tracker between TryTrigger calls. Fail
 * nulls the tracker. Clear ignores "Reload", so a stored first score survives that clear.
 */
using UnityEngine;

namespace AchieveMent
{
    public class Achieve48 : Achieve
    {
        public static int Index = 47;
        static Achieve48 achieve;
        int firstScore = 0;
        int stage = 0;
        
        Achieve48()
        {
            contex = "连续两局游戏，第二局游戏得分恰好是第一局的2倍，且都在600分以上";
            index = Index;
        }
        public override void Clear(string s)
        {
            if (s == "Reload") return;
            Fail();
        }


        ~Achieve48()
        {

        }
        public static void TryTrigger(int score)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve48();
                }

                achieve.Test(score);
            }

        }

        /// <summary>
        /// A second score above 600 that misses the pair retries at once, so it can start a new pair.
        /// </summary>
        private void Test(int score)
        {
            // Scores of 600 or less fail at either stage, since both games must be above 600.
            if (score <= 600)
            {
                Fail();
                return;
            }
            if(stage == 0)
            {
                // Stage 0 stores the first qualifying score; the next call must be exactly double
                // it, e.g. 700 then 1400.
                firstScore = score;
                stage++;
            }
            else
            {
                if (score == 2*firstScore)
                {
                    Succeed();
                }
                else
                {
                    Fail();
                    // Fail has nulled the tracker, so this call builds a new one: 700 then 1500
                    // leaves 1500 as the new first score.
                    TryTrigger(score);
                }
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
