/*
 * Fetches the player's rank from the server by device identifier and shows it as a rank number, a
 * percentage and the local score. MyRank stores the reply in a MyRankInfo, whose RankBitPercent
 * turns rank and player count into a value from 0 to 1.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Bubbbbles.Net
{
    [System.Serializable ]
    public class MyRankInfo
    {
        public int all_count;
        public int rank;

        /// <summary>
        /// 一个归一化的值用与进度条之类
        /// </summary>
        public float RankBitPercent
        {
            get
            {
                //argument  all_count  <= 1
                //return 1
                //else 1-（（rank-1)/(all_count-1)）
                //if < 0 = 0;> 1 =1               
                return Mathf.Clamp(all_count <= 1 ? 1 : 1 - (rank - 1) * 1.0f / (all_count - 1), 0, 1);
            }
        }
        public override string ToString()
        {
            return string.Format("(all_count = {0}, rank = {1})", all_count, rank);
        }
    }


    public class MyRank : NetBehaviour
    {
        [SerializeField]
        MyRankInfo myRankData;
        [SerializeField]
        Text rankText;
        [SerializeField ]
        Text rankPercentText;
        [SerializeField ]
        Text myScore;

        protected override string minUrl
        {
            get
            {
                return "user/rank";
            }
        }

        public override System.Type DataType
        {
            get
            {
                return typeof( MyRankInfo);
            }
        }


        protected override WWWForm GetWWWForm()
        {
            WWWForm form = new WWWForm();
            form.AddField("user_id", SystemInfo.deviceUniqueIdentifier);
            return form;
        }

        protected override void OnFeedback(object dataObj)
        {
            // On a null reply the labels keep their previous values, and this component is not
            // destroyed, so it can post again.
            if (dataObj== null)
            {
                print("dataobj is null     myrank 45");
                return;
            }

            myRankData = dataObj as MyRankInfo;

            
            Debug.LogFormat("resultData = {0}", myRankData);

            UpdateText();

        }

        void UpdateText()
        {
            // A rank below 1 is shown as 1.
            rankText.text = Mathf.Max(1,myRankData.rank).ToString();
            // A RankBitPercent of 0.75 is shown as "75.0%".
            rankPercentText.text = ((myRankData.RankBitPercent)*100).ToString("0.0")+('%') ;
            // The score comes from local game data, not from the reply.
            myScore.text = GameDataManager.instance.gameData.levelScore[42].ToString();
        }


        [ContextMenu("Post")]
        void ChildPost()
        {
            Post();
        }

    }
}
