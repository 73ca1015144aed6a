/*
 * Checks the gun's rotation on each call against one angle window per stage and succeeds after
 * targetFireCount calls in a row land in their windows. A call with death set fails at once. stage
 * lives on the static tracker. Fail nulls the tracker, so the next TryTrigger starts again at the
 * first window.
 */
using UnityEngine;
namespace AchieveMent
{
    public class Achieve45 : Achieve
    {
        public static int Index = 44;
        static Achieve45 achieve;
        int stage = 0;
        int targetFireCount = 3;
        /// <summary>
        /// Each pair is an exclusive window on the truncated angle: 44 and 46 fail, so only 45
        /// passes the first stage, then only 90, then only 135.
        /// </summary>
        int[][] targetAngle = { new int[] { 44, 46 }, new int[] { 89, 91 }, new int[] { 134, 136 } };
        Achieve45()
        {
            contex = "连续三次发射子弹，角度分别在44-46度，89-91度，134-136度之间且不死";
            index = Index;
        }
        public override void Clear(string s)
        {
            Fail();
        }


        ~Achieve45()
        {

        }
        public static void TryTrigger(bool death)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve45();
                }
                achieve.Test(death);
            }
            

        }
        private void Test(bool death)
        {
            if (death)
            {
                Fail();
                return;
            }
            // Truncates the z Euler angle, so 45.9 becomes 45 and falls inside the first window.
            int angle = (int)GunController.instance.transform.rotation.eulerAngles.z;
            if(angle > targetAngle[stage][0] && angle < targetAngle[stage][1])
            {
                Debug.Log("judge succeed");
                stage++;
                if(stage == targetFireCount)
                {
                    Succeed();
                    
                }
                    
                
            }
            else
            {
                // A shot outside the window breaks the run.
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
