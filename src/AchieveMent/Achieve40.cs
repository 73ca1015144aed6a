/*
 * Counts consecutive scores that fall within the low and up bounds and succeeds at target in a
 * row. The static tracker keeps current between TryTrigger calls. An out-of-range score calls
 * Fail, which nulls the tracker. Clear keeps the tracker when given "Reload", so a run can
 * continue across that kind of clear.
 */
using UnityEngine;

namespace AchieveMent
{
    public class Achieve40 : Achieve
    {
        public static int Index = 39;
        static Achieve40 achieve;
        int current = 0;
        int achiveScoreNumberLow = 2000;
        int achiveScoreNumberUp = 2200;
        int target = 2;
        Achieve40()
        {
            contex = "连续两局游戏死亡时得分均在2000-2200之间";
            index = Index;
        }
        ~Achieve40()
        {

        }
        public static void TryTrigger(int score)
        {

            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if(achieve == null)
                {
                    achieve = new Achieve40();
                }
                
                achieve.Test(score);
            }
            
        }
        public override void Clear(string s)
        {
            // A "Reload" clear leaves the tracker and its count in place; any other reason ends
            // the run.
            if (s == "Reload") return;
            Fail();

        }

        private void Test(int score)
        {
            // Both bounds are inclusive: 2000 and 2200 count, 2201 fails.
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
