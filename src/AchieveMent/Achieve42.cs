/*
 * Counts consecutive scores inside the low and up bounds and succeeds when target of them come in
 * a row. current stays on the static tracker between TryTrigger calls. A score outside the range
 * calls Fail, which nulls the tracker. Clear ignores "Reload", so that clear does not break a run
 * in progress.
 */
using UnityEngine;

namespace AchieveMent
{
    public class Achieve42 : Achieve
    {
        public static int Index = 41;
        static Achieve42 achieve;
        int current = 0;
        int achiveScoreNumberLow = 4000;
        int achiveScoreNumberUp = 4200;
        int target = 2;
        Achieve42()
        {
            contex = "连续两局游戏死亡时得分均在4000-4200之间";
            index = Index;
        }
        ~Achieve42()
        {

        }
        public static void TryTrigger(int score)
        {

            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if(achieve == null)
                {
                    achieve = new Achieve42();
                }
                
                achieve.Test(score);
            }
            
        }
        public override void Clear(string s)
        {
            // "Reload" keeps the tracker and its count; any other clear reason fails the run.
            if (s == "Reload") return;
            Fail();

        }

        private void Test(int score)
        {
            // Inclusive on both ends: 4000 and 4200 count, 3999 and 4201 fail.
            if (score >= achiveScoreNumberLow && score <= achiveScoreNumberUp)
            {
                current++;
                if (current == target)
                {
                    Succeed();
                }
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
