/*
 * Compares the list of values one shot hit against target in order. No bullet type is checked
 * here, so any shot passed to TryTrigger is judged. The saved flag at Index skips the test once
 * set. Every Test ends in Succeed or Fail, both of which null the static tracker.
 */
using System.Collections.Generic;
using UnityEngine;
namespace AchieveMent
{
    public class Achieve38 : Achieve
    {
        public static int Index = 37;
        static Achieve38 achieve;
        /// <summary>
        /// Exactly three entries, all 3; order matters only in that every position must hold 3.
        /// </summary>
        int[] target = { 3,3,3};

        Achieve38()
        {
            contex = "发射一发子弹，恰好撞击的泡泡生命值为3，3，3";
            index = Index;
        }
        public override void Clear(string s)
        {
            Fail();
        }


        ~Achieve38()
        {

        }
        public static void TryTrigger(List<int> list)
        {

            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve38();
                }
                achieve.Test(list);
            }

        }

        private void Test(List<int> list)
        {
            // Length is checked first: two or four hits of value 3 fail before any element is
            // compared.
            if(list.Count != target.Length)
            {
                Fail();
                return;
            }
            for(int i = 0; i < list.Count; i++)
            {
                if(list[i] != target[i])
                {
                    Fail();
                    return;
                }
            }
            Succeed();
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
