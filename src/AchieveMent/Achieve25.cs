/*
 * Judges a single shot, passing only when a ThunderBird bullet destroys exactly target bubbles.
 * TryTrigger returns before touching the tracker for any other bullet type, then checks the saved
 * flag at Index. Test always ends in Succeed or Fail, and each drops the static tracker, so every
 * shot is judged fresh.
 */
using UnityEngine;

namespace AchieveMent
{
    public class Achieve25 : Achieve
    {
        public static int Index = 24;

        static Achieve25 achieve;
        const int target = 6;
        Achieve25()
        {
            contex = "发射一发穿透弹恰好消灭6个泡泡";
            index = Index;

        }
        public override void Clear(string s)
        {
            Fail();
        }


        ~Achieve25()
        {

        }

        public static void TryTrigger(int count)
        {
            if (!(BulletProper.instance.currentBullet is ThunderBird))
            {
                return;
            }
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve25();
                }
                achieve.Test(count);
            }
        }

        private void Test(int count)
        {
            // Exact match: with target 6, counts of 5 and 7 both fail.
            if (count == target)
            {
                Succeed();
                return;
            }
            else
            {
                Fail();
                return;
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
