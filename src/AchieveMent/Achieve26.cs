/*
 * Compares the values a NormalBullet shot hit, passed in list, against targetArray in order.
 * TryTrigger ignores other bullet types and skips once the saved flag at Index is set. Otherwise
 * it lazily creates the static tracker and tests. Every Test ends in Succeed or Fail, which null
 * the tracker, so nothing carries over between shots.
 */
using System.Collections.Generic;
using UnityEngine;
namespace AchieveMent
{
    public class Achieve26 : Achieve
    {
        public static int Index = 25;
        static Achieve26 achieve;
        /// <summary>
        /// Expected values in hit order; a passing list must match both in length and at every
        /// position.
        /// </summary>
        int[] targetArray = { 7, 4, 8 };
        Achieve26()
        {
            contex = "发射一发普通子弹，撞击的泡泡颜色依次为粉红，黄，紫";
            index = Index;

        }
        public override void Clear(string s)
        {
            Fail();
        }


        ~Achieve26()
        {

        }
        public static void TryTrigger(List<int> list)
        {
            if (!(BulletProper.instance.currentBullet is NormalBullet))
            {
                return;
            }
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve26();
                }
                achieve.Test(list);
            }
        }

        private void Test(List<int> list)
        {
            // Length is checked first, so a four-entry list 7,4,8,2 fails even though its first
            // three values match.
            if (list.Count != targetArray.Length)
            {
                Fail();
                return;
            }
            for(int i = 0; i < list.Count; i++)
            {
                if(list[i] != targetArray[i])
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
