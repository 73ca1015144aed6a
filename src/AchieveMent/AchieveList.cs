/*
 * Shows earned achievement texts one at a time and lets game code reset achievements in progress.
 * Achieve.GetThisAchieve calls the static AddToAchieveQue, which appends to boards and starts the
 * Show coroutine only when the queue was empty. Each Show hides the panel after showTime and then
 * starts the next board. achieves is the shared registry that Achieve instances add themselves to
 * and remove themselves from.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

namespace AchieveMent
{
    public class AchieveList :MonoBehaviour
    {
        public static List<string> achieveName;
        private static AchieveList instance;
        [SerializeField]
        private GameObject AchieveObj;
        [SerializeField]
        private Text contex;
        private List<AchieveBoard> boards;

        [SerializeField]
        private float showTime = 1f;
        /// <summary>
        /// Every live Achieve instance: its constructor adds it, and Succeed and Fail remove it.
        /// </summary>
        public static List<Achieve> achieves = new List<Achieve>();

        public AchieveList()
        {
      

        }

        void Awake()
        {
            // AddToAchieveQue goes through this static field, so texts queued while it is null are
            // dropped.
            instance = this;
            boards = new List<AchieveBoard>();
            boards.Clear();
        }

        void Start()
        {

        }

        public void ResetAchieve(string s)
        {
            // Walks backwards because most Clear overrides call Fail, which removes the entry at i
            // while lower indices stay valid.
            for (int i = achieves.Count - 1; i >= 0; i--)
            {
                achieves[i].Clear(s);
            }
            // After "Reset", any entry whose Clear left it registered is dropped as well.
            if (s == "Reset")
            {
                achieves.Clear();
            }
        }

         public static void AddToAchieveQue(string contex)
        {
            if (instance != null)
            {
                AchieveBoard board = new AchieveBoard(contex);
                instance.boards.Add(board);
                // A count of 1 means only this board is queued and nothing is showing; otherwise
                // the running Show chain reaches it later. Example: with two texts in one frame,
                // the first starts Show and the second waits.
                if (instance.achieveQueueCount == 1)
                {
                    instance.StartCoroutine(instance.Show(board));
                }
            }
        }

        public int achieveQueueCount
        {
            get
            {
                return boards.Count;
            }

        }

        /// <summary>
        /// Removes its board only after the wait, so the count stays above zero while a text is
        /// shown and new texts just queue; it then shows boards[0], the oldest one waiting.
        /// </summary>
        IEnumerator Show(AchieveBoard board)
        {
            AchieveObj.SetActive(true);
            contex.text = board.text;
            yield return new WaitForSeconds(showTime);
            AchieveObj.SetActive(false);
            boards.Remove(board);
            if (achieveQueueCount > 0)
            {
                StartCoroutine(Show(boards[0]));
            }
        }
        private class AchieveBoard
        {
            public string text;
            public AchieveBoard(string text)
            {
                this.text = text;
            }
        }
    }
}
