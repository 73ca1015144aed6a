/*
 * Listens for setscale.ScaleOver messages and succeeds after target consecutive messages with
 * closeToDeath set. TryTrigger only creates the tracker, and the constructor subscribes Test.
 * Succeed and Fail unsubscribe Test and drop the tracker. Any message without closeToDeath fails,
 * so a later TryTrigger starts the count from zero.
 */
using UnityEngine;

namespace AchieveMent
{
    public class Achieve34 : Achieve
    {
        public static int Index = 33;
        static Achieve34 achieve;
        const int target = 3;

        int current = 0;


        Achieve34()
        {
            contex = "连续三次生成的泡泡贴着死亡线";
            index = Index;

            // Subscription is tied to construction, and TryTrigger makes no second tracker while
            // this one exists.
            setscale.ScaleOver += Test;
        }

        public override void Clear(string s)
        {
            Fail();
        }

        ~Achieve34()
        {

        }

        public static void TryTrigger( )
        {

            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve34();
                }
            }
            
        }

        private void Test(ScaleOverMsg msg)
        {
            // With target 3, messages true, true, false fail on the third; three trues succeed.
            if (msg.closeToDeath)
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
            setscale.ScaleOver -= Test;
            achieve = null;

        }

        protected override void Fail()
        {
            base.Fail();
            setscale.ScaleOver -= Test;
            achieve = null;

        }
    }
}
