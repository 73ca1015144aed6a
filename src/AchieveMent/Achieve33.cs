/*
 * Counts repulsion uses during a NormalBullet shot through events rather than through arguments.
 * TryTrigger only creates the tracker. Its constructor subscribes UseRepulsion to
 * RepulsionHint.UseRepulsionHint and Test to BulletProper.instance.destroyEvent. Succeed and Fail
 * unsubscribe both handlers before nulling the static tracker. While a tracker exists, further
 * TryTrigger calls do nothing, so uses keep adding up until the next destroy message decides the
 * attempt.
 */
using UnityEngine;
namespace AchieveMent
{
    public class Achieve33 : Achieve
    {
        public static int Index = 32;
        static Achieve33 achieve;
        const int targetUseCount = 3;

        int current = 0;
        

        Achieve33()
        {
            contex = "发射一发普通子弹期间用超过三个斥力场且不死亡";
            index = Index;

            // Subscribing in the constructor happens once per tracker, because TryTrigger builds
            // no second tracker while one exists.
            RepulsionHint.UseRepulsionHint += UseRepulsion;
            BulletProper.instance.destroyEvent += Test;
        }

        public override void Clear(string s)
        {
            Fail();
        }

        ~Achieve33()
        {

        }

        public static void TryTrigger()
        {
            if (!(BulletProper.instance.currentBullet is NormalBullet))
            {
                return;
            }
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            
            if (!isTrigered)
            {
                if(achieve == null)
                {
                    achieve = new Achieve33();
                }
                
            }
        }

        void UseRepulsion()
        {
            current++;
        }

        void Test(BulletDestroyMsg msg)
        {
            // A message with passOrDie set ends the attempt, whatever the count.
            if (msg.passOrDie)
            {
                Fail();
                return;
            }
            // Three uses or fewer fail; a fourth succeeds.
            if (current <= targetUseCount)
            {
                Fail();
                return;
            }
            Succeed();
        }

        protected override void Succeed()
        {
            // Unsubscribing before the static field is cleared stops this dropped instance from
            // still receiving events.
            RepulsionHint.UseRepulsionHint -= UseRepulsion;
            BulletProper.instance.destroyEvent -= Test;
            base.Succeed();
            achieve = null;

        }

        protected override void Fail()
        {
            RepulsionHint.UseRepulsionHint -= UseRepulsion;
            BulletProper.instance.destroyEvent -= Test;
            base.Fail();
            achieve = null;

        }
    }
}
