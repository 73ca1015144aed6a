/*
 * Walks each number passed in through targetArray by stage and succeeds when four consecutive
 * calls match in order. stage lives on the static tracker between calls. A mismatch calls Fail,
 * which nulls the tracker, so the next call starts a new tracker at stage 0.
 */
using UnityEngine;
namespace AchieveMent
{
    public class Achieve44 : Achieve
    {
        public static int Index = 43;
        static Achieve44 achieve;
        int stage = 0;
        /// <summary>
        /// Four expected values, one per stage; the literal 4 in Test matches this length.
        /// </summary>
        int[] targetArray = { 3, 3, 3, 3 };
        Achieve44()
        {
            contex = "连续生成4个泡泡，生命值依次为3，3，3，3";
            index = Index;
        }
        public override void Clear(string s)
        {
            Fail();
        }


        ~Achieve44()
        {

        }
        public static void TryTrigger(int number)
        {

            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve44();
                }

                achieve.Test(number);
            }

        }

        private void Test(int number)
        {
            // stage stops at 4 here, because reaching 4 calls Succeed and drops this tracker
            // before another Test could index past the array.
            if (number == targetArray[stage])
            {
                stage++;
                if (stage == 4)
                {
                    Succeed();
                }
            }
            else
            {
                Fail();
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
