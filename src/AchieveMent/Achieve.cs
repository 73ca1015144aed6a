/*
 * Tracks in-game achievements. Each subclass owns one slot in the saved
 * GameDataManager.instance.gameData.Achieve flag array and decides, from values the trigger
 * factories pass in or from events it listens to, whether to set that slot. A static TryTrigger
 * returns at once if the slot is already true; otherwise it creates the subclass's single live
 * instance in its static field if needed and feeds it the data. The base constructor adds each
 * instance to AchieveList.achieves. Succeed or Fail remove it and clear the static field, so the
 * next TryTrigger starts a fresh instance with its counters back at zero.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AchieveMent
{
    /// <summary>
    /// Base of every achievement. It holds the text shown on success and the slot index, and
    /// provides the shared steps for recording the achievement and unregistering the instance.
    /// </summary>
    public class Achieve
    {
        /// <summary>
        /// Text handed to AchieveList.AddToAchieveQue when the achievement is earned. Each subclass
        /// sets it in its constructor.
        /// </summary>
        public string contex;

        /// <summary>
        /// Slot in gameData.Achieve that GetThisAchieve sets. Each subclass copies its static Index
        /// here, so the slot written on success is the same one TryTrigger reads.
        /// </summary>
        protected int index;

        /// <summary>
        /// Registering here is what lets AchieveList.ResetAchieve reach achievements still in
        /// progress. Every subclass constructor chains to this one, so every instance is
        /// registered.
        /// </summary>
        public Achieve()
        {
            AchieveList.achieves.Add(this);
        }

        /// <summary>
        /// Queues the popup text, sets the flag and saves at once. If AchieveList has no instance,
        /// the popup is skipped but the flag is still stored and saved.
        /// </summary>
        protected void GetThisAchieve()
        {
            AchieveList.AddToAchieveQue(contex);
            GameDataManager.instance.gameData.Achieve[index] = true;
            GameDataManager.instance.Save();
        }

        /// <summary>
        /// Called by AchieveList.ResetAchieve with a reason string. The base does nothing, and most
        /// subclasses override it to Fail so a reset discards partial progress.
        /// </summary>
        public virtual void Clear(string s)
        {

        }

        /// <summary>
        /// Records the achievement first, then unregisters. Subclasses call this base and then drop
        /// their static instance and any event handlers.
        /// </summary>
        protected virtual void Succeed()
        {
            GetThisAchieve();
            AchieveList.achieves.Remove(this);
        }

        /// <summary>
        /// Only unregisters. No flag is written, so the achievement stays open for a later attempt.
        /// </summary>
        protected virtual void Fail()
        {
            AchieveList.achieves.Remove(this);
        }
    }

    /// <summary>
    /// Two steps. First, a bubble is built while BubbleBuiltNumber equals 1. Then, on the next
    /// bullet-destroy event, that bubble's Record component must already be gone.
    /// </summary>
    public class Achieve1:Achieve
    {
        public static int Index = 0;
        /// <summary>
        /// The one attempt in progress. Null means the next TryTrigger starts over.
        /// </summary>
        private static Achieve1 achieve;
        /// <summary>
        /// Record on the bubble watched in step two. It is a Unity component, so after its object
        /// is destroyed Unity's overloaded == makes it compare equal to null, and TestSecond relies
        /// on that.
        /// </summary>
        private Record CurrentBubble;
        /// <summary>
        /// Set to 2 once the bullet handler is subscribed. Fail reads it to decide whether to
        /// unsubscribe.
        /// </summary>
        private int stage = 1;

        private Achieve1()
        {
            contex = "生成一个生命值为5的泡泡，下一发子弹将其消灭";
            index = Index;
        }

        /// <summary>
        /// Any reset reason fails the attempt, which also detaches TestSecond if step two had
        /// begun.
        /// </summary>
        public override void Clear(string s)
        {
            Fail();
            
        }

        ~Achieve1()
        {
        }

        /// <summary>
        /// Called from the bubble-build factory. The saved flag is read first, so a finished
        /// achievement does no further work.
        /// </summary>
        public static void TryTrigger()
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve1();
                }
                achieve.Test();
            }
        }

        /// <summary>
        /// Step one. A build with BubbleBuiltNumber other than 1 fails at once; otherwise it
        /// subscribes TestSecond and captures the current bubble's Record.
        /// </summary>
        private void Test()
        {
            if (BubblesList.instance.BubbleBuiltNumber != 1)
            {
                Fail();
            }
            else
            {
                BulletProper.instance.destroyEvent += TestSecond;
                this.stage = 2;
                CurrentBubble = BubblesList.instance.curentBubble.GetComponent<Record>();
                Debug.Log(CurrentBubble.gameObject.transform.position);
            }
            
        }

        /// <summary>
        /// Step two, run on a bullet-destroy event after subscription. If the watched bubble was
        /// destroyed the attempt succeeds, otherwise it fails; both paths detach this handler, so
        /// exactly one bullet is judged.
        /// </summary>
        private void TestSecond(BulletDestroyMsg msg)
        {
            this.stage = 2;
            Debug.Log("trige2");
            if(CurrentBubble == null)
            {
                Succeed();
            }
            else
            {
                Fail();
            }
        }

        /// <summary>
        /// Clearing the static instance means the next build begins a new attempt at step one.
        /// </summary>
        protected override void Fail()
        {
            base.Fail();
            if (this.stage == 2)
            {
                BulletProper.instance.destroyEvent -= TestSecond;
            }
            
            achieve = null;
            AchieveList.achieves.Remove(this);
        }

        /// <summary>
        /// Unsubscribes without checking, because Succeed is called only from TestSecond, which
        /// runs only after the handler was attached.
        /// </summary>
        protected override void Succeed()
        {
            base.Succeed();
            BulletProper.instance.destroyEvent -= TestSecond;
            achieve = null;
        }
    }

    /// <summary>
    /// Judged once per death from the score the death factory passes in. Each call creates a fresh
    /// instance that Test resolves immediately, so nothing carries over between deaths.
    /// </summary>
    public class Achieve2:Achieve
    {
        public static int Index = 1;
        private static Achieve2 achieve;
        private int achiveScoreNumber = 3000;

        private Achieve2()
        {
            contex = "死亡时得分超过3000";
            index = Index;
        }

        ~Achieve2()
        {
        }

        public static void TryTrigger(int score)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve2();
                }
                achieve.Test(score);
            }
        }

        public override void Clear(string s)
        {
            Fail();
        }

        /// <summary>
        /// Strict comparison: a score of 3000 fails and 3001 succeeds.
        /// </summary>
        private void Test(int score)
        {
            if(score > achiveScoreNumber)
            {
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
        }

        protected override void Fail()
        {
            base.Fail();
            achieve = null;
        }
    }

    /// <summary>
    /// Judged once per death: the score must equal achiveScoreNumber exactly.
    /// </summary>
    public class Achieve3 : Achieve
    {
        public static int Index = 2;
        private static Achieve3 achieve;
        private int achiveScoreNumber = 666;

        private Achieve3()
        {
            contex = "死亡时得分恰好为666";
            index = Index;
        }

        ~Achieve3()
        {
        }

        public static void TryTrigger(int score)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve3();
                }
                achieve.Test(score);
            }
        }

        public override void Clear(string s)
        {
            Fail();
        }

        /// <summary>
        /// Exact match only: 666 succeeds, while 665 or 667 fails and the next death is tested by a
        /// new instance.
        /// </summary>
        private void Test(int score)
        {
            if (score == achiveScoreNumber)
            {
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
        }

        protected override void Fail()
        {
            base.Fail();
            achieve = null;
        }
    }

    /// <summary>
    /// Needs the death score to equal achiveScoreNumber on target consecutive deaths. current
    /// counts the matches and lives in the same instance across deaths.
    /// </summary>
    public class Achieve4 : Achieve
    {
        public static int Index = 3;
        private static Achieve4 achieve;
        /// <summary>
        /// Matches so far. It starts at 0 in every new instance, which is how a broken streak
        /// restarts.
        /// </summary>
        private int current;
        private int achiveScoreNumber = 120;
        private int target = 2;

        private Achieve4()
        {
            contex = "连续两局死亡时得分均恰好为120";
            index = Index;
        }

        ~Achieve4()
        {
        }

        public static void TryTrigger(int score)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve4();
                }
                achieve.Test(score);
            }
        }

        /// <summary>
        /// A "Reload" reset is ignored so the streak survives it; any other reason ends the
        /// attempt.
        /// </summary>
        public override void Clear(string s)
        {
            if (s == "Reload")
            {
                return;
            }
            Fail();
        }

        /// <summary>
        /// Example: scores 120 then 120 take current to 1 and then 2 and succeed. Scores 120 then
        /// 90 fail on the second death, and the third death starts again from a new instance with
        /// current at 0.
        /// </summary>
        private void Test(int score)
        {
            if (score == achiveScoreNumber)
            {
                current += 1;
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

    /// <summary>
    /// Counts consecutive shots whose fireTime compares equal to achieveTime; target matches in a
    /// row succeed.
    /// </summary>
    public class Achieve5 : Achieve
    {
        public static int Index = 4;
        private static Achieve5 achieve;
        private int current;
        private float achieveTime = 0.5f;
        private int target = 2;

        private Achieve5()
        {
            contex = "连续两次在倒计时刚好是0.5的时候发射子弹";
            index = Index;
        }

        public override void Clear(string s)
        {
            Fail();
        }

        ~Achieve5()
        {
        }

        /// <summary>
        /// Called from the fire-bullet factory with the message's fireTime.
        /// </summary>
        public static void TryTrigger(float time)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve5();
                }
                achieve.Test(time);
            }
        }

        /// <summary>
        /// Uses float ==, so only a value equal to 0.5f counts. Example: 0.5 then 0.5 succeeds; 0.5
        /// then 0.49 fails, and the next shot is tested by a new instance with current at 0.
        /// </summary>
        private void Test(float time)
        {
            if (time == achieveTime)
            {
                current += 1;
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

        /// <summary>
        /// Besides dropping the instance, current is also reset to 0 here.
        /// </summary>
        protected override void Fail()
        {
            base.Fail();  
            current = 0;
            achieve = null;
        }
    }

    /// <summary>
    /// At death, the bubble count passed in must equal target.
    /// </summary>
    public class Achieve6 : Achieve
    {
        public static int Index = 5;
        private static Achieve6 achieve;
        private int target = 10;

        private Achieve6()
        {
            contex = "死亡时屏幕上的泡泡总数恰好为10";
            index = Index;
            
        }

        ~Achieve6()
        {
        }

        public static void TryTrigger(int number)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve6();
                }
                achieve.Test(number);
            }
        }

        public override void Clear(string s)
        {
            Fail();
        }

        /// <summary>
        /// Example: 10 succeeds, while 9 or 11 fails. Every death gets a fresh instance, so results
        /// never accumulate.
        /// </summary>
        private void Test(int number)
        {
            if (number == target)
            {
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
            Debug.Log("成就9成功触发");

        }

        protected override void Fail()
        {
            base.Fail();
            achieve = null;
            Debug.Log("成就9触发失败");
        }
    }

    /// <summary>
    /// Event-driven: the instance listens to setscale.ScaleOver itself, so TryTrigger only makes
    /// sure an instance exists and never calls Test.
    /// </summary>
    public class Achieve7 : Achieve
    {
        public static int Index = 6;
        private static Achieve7 achieve;
        private const int target = 2;
        private int current;
        private Achieve7()
        {
            contex = "连续两次生成的泡泡贴着死亡线";
            index = Index;
            // Because it subscribes in the constructor, counting starts with the first ScaleOver
            // after creation. Succeed and Fail both unsubscribe before the static is cleared.
            setscale.ScaleOver += Test;
        }

        public override void Clear(string s)
        {
            Fail();
        }

        ~Achieve7()
        {
        }

        /// <summary>
        /// Called from the bubble-build factory. While an instance is listening, further calls do
        /// nothing until it resolves.
        /// </summary>
        public static void TryTrigger()
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve7();
                }
            }
        }

        /// <summary>
        /// Two consecutive messages with closeToDeath true succeed. Any false one fails and
        /// unsubscribes, and the next build creates a fresh listener with current at 0.
        /// </summary>
        private void Test(ScaleOverMsg msg)
        {
            if (msg.closeToDeath)
            {
                current += 1;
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

    /// <summary>
    /// Matches the values passed on consecutive builds against targetArray in order; stage indexes
    /// the next expected value.
    /// </summary>
    public class Achieve8 : Achieve
    {
        public static int Index = 7;
        private static Achieve8 achieve;
        private int stage;
        private int[] targetArray = new int[] {3,4,5 };
        private Achieve8()
        {
            Debug.Log("成就11被创建了");
            contex = "连续生成3个泡泡，生命值依次为3，4，5";
            index = Index;


        }

        public override void Clear(string s)
        {
            Fail();
        }

        ~Achieve8()
        {
        }

        /// <summary>
        /// Receives BubbleBuiltNumber from the bubble-build factory.
        /// </summary>
        public static void TryTrigger(int number)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve8();
                }
                achieve.Test(number);
            }
        }

        /// <summary>
        /// Example: 3, 4, 5 move stage to 1, 2, 3 and succeed at 3. The sequence 3, 5 fails on the
        /// second call, and the next build compares against 3 again. Reaching 3 always calls
        /// Succeed and drops the instance, so targetArray[stage] stays within indices 0 to 2.
        /// </summary>
        private void Test(int number)
        {
            if(number == targetArray[stage])
            {
                stage += 1;
                if(stage == 3)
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

    /// <summary>
    /// Measures time from creation with System.DateTime.Now and counts the bullets reported by
    /// BulletProper.instance.fireBulletEvent.
    /// </summary>
    public class Achieve9 : Achieve
    {
        public static int Index = 8;
        private static Achieve9 achieve;
        private int current;
        private System.DateTime beginTime;
        private int timeLimit = 20;
        private int fireTarget = 8;
        private Achieve9()
        {
            Debug.Log("成就11被创建了");
            contex = "一局游戏开始后20秒之内发射超过8发子弹";
            index = Index;
            // The start factory creates this instance, so beginTime marks the game start.
            // DateTime.Now is wall-clock time and does not follow Unity's Time.timeScale.
            beginTime = System.DateTime.Now;
            BulletProper.instance.fireBulletEvent += Test;
        }

        public override void Clear(string s)
        {
            Fail();
        }

        ~Achieve9()
        {
            Debug.Log("销毁11");
        }

        public static void TryTrigger()
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve9();
                }
            }
        }

        /// <summary>
        /// Each shot checks the elapsed seconds first. A shot after timeLimit (20) seconds fails;
        /// otherwise current increments, and the eighth counted shot succeeds. Example: eight shots
        /// by 15 s succeed, but a shot at 21 s with five counted fails.
        /// </summary>
        private void Test()
        {
            System.DateTime endTime = System.DateTime.Now;
            if((endTime - beginTime).TotalSeconds > timeLimit)
            {
                Fail();
            }
            else
            {
                current += 1;
                if (current == fireTarget)
                {
                    Succeed();
                }
            }
        }

        protected override void Fail()
        {
            base.Fail();
            BulletProper.instance.fireBulletEvent -= Test;
            achieve = null;
        }

        protected override void Succeed()
        {
            base.Succeed();
            BulletProper.instance.fireBulletEvent -= Test;
            achieve = null;
        }
    }

    /// <summary>
    /// Counts consecutive bullet-destroy messages with an empty list; any non-empty list fails.
    /// </summary>
    public class Achieve10 : Achieve
    {
        public static int Index = 9;
        private static Achieve10 achieve;
        private const int target = 4;
        private int current;
        private Achieve10()
        {
            contex = "连续四次发射普通子弹都不撞到泡泡";
            index = Index;
        }

        public override void Clear(string s)
        {
            Fail();
        }

        ~Achieve10()
        {
        }

        public static void TryTrigger(List<int> list)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve10();
                }
                achieve.Test(list);
            }
        }

        /// <summary>
        /// Example: four empty lists in a row take current to 4 and succeed. An empty list followed
        /// by [3] fails, and the next bullet starts again at 0.
        /// </summary>
        private void Test(List<int> list)
        {
            if(list.Count != 0)
            {
                Fail();
            }
            else
            {
                current++;
                if(current == target)
                {
                    Succeed();
                }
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

    /// <summary>
    /// Judged once per death like Achieve2, with a higher bar: 5500 fails and 5501 succeeds.
    /// </summary>
    public class Achieve11 : Achieve
    {
        public static int Index = 10;
        private static Achieve11 achieve;
       
        private int achiveScoreNumber = 5500;

        private Achieve11()
        {
            contex = "死亡时得分超过5500";
            index = Index;
        }

        ~Achieve11()
        {
        }

        public static void TryTrigger(int score)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve11();
                }
                achieve.Test(score);
            }
        }

        public override void Clear(string s)
        {
            Fail();
        }

        private void Test(int score)
        {
            if (score > achiveScoreNumber)
            {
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
        }

        protected override void Fail()
        {
            base.Fail();
            achieve = null;
        }
    }

    /// <summary>
    /// Needs targetFireCount consecutive NormalBullet shots, each destroying more than
    /// targetDestroNumber bubbles.
    /// </summary>
    public class Achieve12 : Achieve
    {
        public static int Index = 11;
        private static Achieve12 achieve;
        
        private const int targetDestroNumber = 2;
        private const int targetFireCount = 3;
        private int current;

        private Achieve12()
        {
            contex = "连续三次发射普通子弹，每次均消灭两个以上的泡泡";
            index = Index;
        }

        public override void Clear(string s)
        {
            Fail();
        }

        ~Achieve12()
        {
        }

        public static void TryTrigger(int count)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve12();
                }
                achieve.Test(count);
            }
        }

        /// <summary>
        /// The bullet type is checked before the count, so any other bullet breaks the streak
        /// whatever it destroyed. Example: normal shots destroying 3, 5, 4 succeed on the third; a
        /// count of 2 fails because the test is &lt;=.
        /// </summary>
        private void Test(int count)
        {

            if (!(BulletProper.instance.currentBullet is NormalBullet))
            {
                Fail();
                return;
            }
            if (count <= targetDestroNumber)
            {
                Fail();
                return;
            }
            current++;
            if (current == targetFireCount)
            {
                Succeed();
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

    /// <summary>
    /// Compares the colorIndex of consecutive built bubbles against targetArray in order, in the
    /// same way Achieve8 matches build numbers.
    /// </summary>
    public class Achieve13 : Achieve
    {
        public static int Index = 12;
        private static Achieve13 achieve;
        private int stage;
        private int[] targetArray = new int[] {7,4,8 };
        private Achieve13()
        {
            contex = "连续生成三个泡泡，颜色依次为粉红,黄,紫";
            index = Index;


        }

        public override void Clear(string s)
        {
            Fail();
        }

        ~Achieve13()
        {
        }

        public static void TryTrigger(int number)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve13();
                }
                achieve.Test(number);
            }
        }

        /// <summary>
        /// Example: indices 7, 4, 8 succeed. The sequence 7, 8 fails on the second build, and the
        /// next build must start with 7 again.
        /// </summary>
        private void Test(int number)
        {
            if (number == targetArray[stage])
            {
                stage += 1;
                if (stage == 3)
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

    /// <summary>
    /// Judged for each bullet-destroy message from its hitBubbleCount.
    /// </summary>
    public class Achieve14 : Achieve
    {
        public static int Index = 13;
        private static Achieve14 achieve;

        private const int target = 10;
        private Achieve14()
        {
            contex = "发射一发子弹，撞击10次以上的泡泡";
            index = Index;
        }

        public override void Clear(string s)
        {
            Fail();
        }

        ~Achieve14()
        {
        }

        public static void TryTrigger(int count)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve14();
                }
                achieve.Test(count);
            }
        }

        /// <summary>
        /// A count of target or more calls GetThisAchieve and clears the static instance; anything
        /// lower fails. Example: 10 or 12 succeeds, 9 fails, and the next bullet is judged by a new
        /// instance.
        /// </summary>
        private void Test(int count)
        {
            
            if (count >= target)
            {
                GetThisAchieve();
                achieve = null;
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

    /// <summary>
    /// Same pattern as Achieve5, but with achieveTime 8.5f and target 3 consecutive matches.
    /// </summary>
    public class Achieve15 : Achieve
    {
        public static int Index = 14;
        private static Achieve15 achieve;
        private int current;
        private float achieveTime = 8.5f;
        private int target = 3;

        private Achieve15()
        {
            contex = "连续三次在倒计时刚好为8.5的时候发射子弹";
            index = Index;
        }

        public override void Clear(string s)
        {
            Fail();
        }

        ~Achieve15()
        {
        }

        public static void TryTrigger(float time)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve15();
                }
                achieve.Test(time);
            }
        }

        /// <summary>
        /// Example: 8.5, 8.5, 8.5 succeed on the third shot. The sequence 8.5, 8.5, 8.4 fails and
        /// restarts from zero.
        /// </summary>
        private void Test(float time)
        {
            if (time == achieveTime)
            {
                current += 1;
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
            current = 0;
            achieve = null;
        }
    }

    /// <summary>
    /// Only ThunderBird shots are judged, and their hitBubbleCount must equal target exactly.
    /// </summary>
    public class Achieve16 : Achieve
    {
        public static int Index = 15;
        private static Achieve16 achieve;

        private const int target = 10;
        private Achieve16()
        {
            contex = "发射一发穿透弹恰好对10个泡泡造成伤害";
            index = Index;
        }

        public override void Clear(string s)
        {
            Fail();
        }

        ~Achieve16()
        {
        }

        /// <summary>
        /// The bullet-type check comes before everything else, so shots of other types neither
        /// create an instance nor fail an existing one.
        /// </summary>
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
                    achieve = new Achieve16();
                }
                achieve.Test(count);
            }
        }

        /// <summary>
        /// Exact: a count of 10 succeeds, while 9 or 11 fails.
        /// </summary>
        private void Test(int count)
        {

            if (count == target)
            {
                GetThisAchieve();
                achieve = null;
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

    /// <summary>
    /// At death, the summed bubble life passed in must equal target. Example: 33 succeeds, 32
    /// fails.
    /// </summary>
    public class Achieve17 : Achieve
    {
        public static int Index = 16;
        private static Achieve17 achieve;
        private int target = 33;

        private Achieve17()
        {
            contex = "死亡时屏幕上的泡泡生命值之和恰好为33";
            index = Index;

        }

        ~Achieve17()
        {
        }

        public static void TryTrigger(int number)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve17();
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
            if (number == target)
            {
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
        }

        protected override void Fail()
        {
            base.Fail();
            achieve = null;
        }
    }

    /// <summary>
    /// Compares a bullet's bubble life list with target element by element.
    /// </summary>
    public class Achieve18 : Achieve
    {
        public static int Index = 17;
        private static Achieve18 achieve;

        private int[] target = new int[] { 2, 3, 4 };
        private Achieve18()
        {
            contex = "发射一发子弹，恰好撞击的泡泡生命值为2，3，4";
            index = Index;
        }

        public override void Clear(string s)
        {
            Fail();
        }

        ~Achieve18()
        {
        }

        public static void TryTrigger(List<int> list)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve18();
                }
                achieve.Test(list);
            }
        }

        /// <summary>
        /// Length is checked first, so the loop never indexes past the list. Order matters: [2,3,4]
        /// succeeds, [4,3,2] fails at i = 0, and both [2,3] and [2,3,4,5] fail on length.
        /// </summary>
        private void Test(List<int> list)
        {
            if (list.Count != target.Length)
            {
                Fail();
                return;
            }
            for(int i = 0; i < target.Length; i++)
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

    /// <summary>
    /// Needs targetFireCount consecutive NormalBullet shots whose value equals targetDestroNumber.
    /// The destroy factory passes the first entry of BubblesLifeList, or 0 if the list is empty.
    /// </summary>
    public class Achieve19 : Achieve
    {
        public static int Index = 18;
        private static Achieve19 achieve;

        private const int targetDestroNumber = 2;
        private const int targetFireCount = 4;
        private int current;

        private Achieve19()
        {
            contex = "连续4次发射普通子弹，每次子弹第一个撞到的泡泡生命值都是2";
            index = Index;
        }

        public override void Clear(string s)
        {
            Fail();
        }

        ~Achieve19()
        {
        }

        public static void TryTrigger(int count)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve19();
                }
                achieve.Test(count);
            }
        }

        /// <summary>
        /// Example: four normal shots each passing 2 succeed. A shot that hit nothing arrives as 0
        /// and fails, as does any non-normal bullet.
        /// </summary>
        private void Test(int count)
        {
            if (!(BulletProper.instance.currentBullet is NormalBullet))
            {
                Fail();
                return;
            }
            if (count != targetDestroNumber)
            {
                Fail();
                return;
            }
            current++;
            if (current == targetFireCount)
            {
                Succeed();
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

    /// <summary>
    /// Needs two consecutive NormalBullet shots with hitBubbleCount exactly targetDestroNumber.
    /// Example: 4 then 4 succeeds; 4 then 5 fails.
    /// </summary>
    public class Achieve20 : Achieve
    {
        public static int Index = 19;
        private static Achieve20 achieve;

        private const int targetDestroNumber = 4;
        private const int targetFireCount = 2;
        private int current;

        private Achieve20()
        {
            contex = "连续两次发射普通子弹，每次均恰好撞击4次泡泡";
            index = Index;
        }

        public override void Clear(string s)
        {
            Fail();
        }

        ~Achieve20()
        {
        }

        public static void TryTrigger(int count)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve20();
                }
                achieve.Test(count);
            }
        }

        private void Test(int count)
        {
            if (!(BulletProper.instance.currentBullet is NormalBullet))
            {
                Fail();
                return;
            }
            if (count != targetDestroNumber)
            {
                Fail();
                return;
            }
            current++;
            if (current == targetFireCount)
            {
                Succeed();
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


    /// <summary>
    /// Time-based like Achieve9, but judged at the moment of death.
    /// </summary>
    public class Achieve21 : Achieve
    {
        public static int Index = 20;
        private static Achieve21 achieve;
        private int current;
        private System.DateTime beginTime;
        private int timeLimitLow = 58;
        private int timeLimitUp = 60;
        private Achieve21()
        {
            contex = "一局游戏开始后第58秒至第60秒之间死亡";
            index = Index;
            beginTime = System.DateTime.Now;
            // Listens on death.DeathEvent instead of being called by the death factory. The start
            // factory creates it, so beginTime is the game start.
            death.DeathEvent += Test;
        }

        public override void Clear(string s)
        {
            Fail();
        }

        ~Achieve21()
        {
        }

        public static void TryTrigger()
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve21();
                }
            }
        }

        /// <summary>
        /// Both bounds are strict: a death at 59.2 s succeeds, while one at 58.0 s or 60.0 s fails.
        /// Either result unsubscribes.
        /// </summary>
        private void Test()
        {
            System.DateTime endTime = System.DateTime.Now;
            System.TimeSpan time = endTime - beginTime;
            if (time.TotalSeconds > timeLimitLow && time.TotalSeconds < timeLimitUp)
            {
                Succeed();
            }
            else
            {
                Fail();
            }
        }

        protected override void Fail()
        {
            base.Fail();
            death.DeathEvent -= Test;
            achieve = null;
        }

        protected override void Succeed()
        {
            base.Succeed();
            death.DeathEvent -= Test;
            achieve = null;
        }
    }

    /// <summary>
    /// Judged per bullet-destroy message. Every shot must be auto-fired, must not kill, and must
    /// leave the gun at the angle captured at creation; target such shots in a row succeed.
    /// </summary>
    public class Achieve22 : Achieve
    {
        public static int Index = 21;
        private static Achieve22 achieve;
        private int current;
        private int angle;
        private int target = 10;

        private Achieve22()
        {
            contex = "连续10次不改变方向让倒计时到零系统自动发射子弹且不死亡";
            index = Index;
            // Captured once, when the instance is created. The int cast truncates, so 45.3 and
            // 45.9 degrees both store 45 and count as the same direction.
            angle = (int)GunController.instance.transform.rotation.eulerAngles.z;
        }

        public override void Clear(string s)
        {
            Fail();
        }

        ~Achieve22()
        {
        }

        public static void TryTrigger(bool autoFire, bool dead)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve22();
                }
                achieve.Test(autoFire, dead);
            }
        }

        /// <summary>
        /// Checks run in order: death, then manual fire, then angle; any of them fails the attempt.
        /// The next TryTrigger builds a new instance that captures the angle just before its first
        /// Test, so the first shot of a new attempt always passes the angle check.
        /// </summary>
        private void Test(bool autoFire, bool dead)
        {
            if (dead)
            {
                Fail();
                return;
            }
            if (!autoFire)
            {
                Fail();
                return;
            }

            if((int)GunController.instance.transform.rotation.eulerAngles.z != angle)
            {
                Fail();
                return;
            }
            this.current++;
            if(current == target)
            {
                Succeed();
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

    /// <summary>
    /// Like Achieve22, but a death is required and must come on shot number target.
    /// </summary>
    public class Achieve23 : Achieve
    {
        public static int Index = 22;
        private static Achieve23 achieve;
        private int current;
        private int angle;
        private int target = 3;

        private Achieve23()
        {
            contex = "连续三次不改变方向让倒计时到零系统自动发射子弹，且第三次正好死亡";
            index = Index;
            angle = (int)GunController.instance.transform.rotation.eulerAngles.z;
        }

        public override void Clear(string s)
        {
            Fail();
        }

        ~Achieve23()
        {
        }

        public static void TryTrigger(bool autoFire, bool dead)
        {
            bool isTrigered = GameDataManager.instance.gameData.Achieve[Index];
            if (!isTrigered)
            {
                if (achieve == null)
                {
                    achieve = new Achieve23();
                }
                achieve.Test(autoFire, dead);
            }
        }

        /// <summary>
        /// Auto shots at the same angle that do not kill only increment current; a fatal one
        /// decides the attempt. Example: auto, auto, then auto-and-dead gives 3 and succeeds. A
        /// death on the second shot gives 2 and fails, and four survived shots followed by a death
        /// give 5 and fail.
        /// </summary>
        private void Test(bool autoFire, bool dead)
        {
            if (!autoFire)
            {
                Fail();
                return;
            }

            if ((int)GunController.instance.transform.rotation.eulerAngles.z != angle)
            {
                Fail();
                return;
            }

            this.current++;
            if (dead)
            {
                if(current == target)
                {
                    Succeed();
                }
                else
                {
                    Fail();
                }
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
