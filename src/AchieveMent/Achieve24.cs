/*
 * Given a bubble count, checks whether it exceeds target and whether every entry in
 * BubblesList.instance.bubbblesLife equals the first one. TryTrigger skips the check once the
 * saved flag at Index is set. Otherwise it creates the static tracker if needed and runs Test.
 * Test always ends in Succeed or Fail, and both null the tracker, so each call is a fresh, single
 * check.
 */
using UnityEngine;

namespace AchieveMent
{
    public class Achieve24 : Achieve
    {
        /// <summary>
        /// Slot 23 in GameDataManager.instance.gameData.Achieve is the saved flag this class reads.
        /// </summary>
        public static int Index = 23;

        static Achieve24 achieve;
        int target = 4;

        private Achieve24()
        {
            contex = "死亡时屏幕上剩余超过" + target + "个泡泡，且所有泡泡生命值相同";
            index = Index;
        }
        ~Achieve24()
        {

        }
        public static void TryTrigger(int number)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve24();
                }
                achieve.Test(number);
            }
        }
        public override void Clear(string s)
        {
            Fail();
        }

        private void Test(int number)
        {
            // Strictly greater: with target 4, a count of 5 is the smallest that passes.
            if (number > target)
            {

                // Reads index 0 without a count check, so the life list must be non-empty when the
                // count passes.
                int firstLife = BubblesList.instance.bubbblesLife[0];
                Debug.Log(BubblesList.instance.bubbblesLife[0]);
                for (int i = 1; i < BubblesList.instance.bubbblesLife.Count; i++)
                {
                    Debug.Log(BubblesList.instance.bubbblesLife[i]);
                    // One differing life fails at once, so 3,3,2,3 stops at the third entry.
                    if (firstLife != BubblesList.instance.bubbblesLife[i])
                    {
                        Fail();
                        return;
                    }
                }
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
            Debug.Log("成就12成功触发");
        }

        protected override void Fail()
        {
            base.Fail();
            achieve = null;
            Debug.Log("成就12触发失败");
        }
    }
}
