using UnityEngine;

namespace Bubbbbles.Net
{
    /// <summary>
    /// Uploads the survival score only while firstPlaySurvival is set, so it happens once until the
    /// flag is set again.
    /// </summary>
    public class UpdateMyRank : NetBehaviour
    {

        protected override string minUrl
        {
            get
            {
                return "user/upload";
            }
        }

        public override System.Type DataType
        {
            get
            {
                return typeof(MyRankInfo);
            }
        }

        /// <summary>
        /// Posts on enable by the flag alone, whatever PostOnEnable says.
        /// </summary>
        protected override void OnEnable()
        {
            GameDataManager data = GameDataManager.instance;

            if (data.gameData.firstPlaySurvival)
            {
                Post();
            }

        }



        protected override WWWForm GetWWWForm()
        {
            WWWForm form = new WWWForm();
            form.AddField("user_id", SystemInfo.deviceUniqueIdentifier);
            form.AddField("user_score", GameDataManager.instance.gameData.levelScore[42]);
            Debug.Log(GameDataManager.instance.gameData.levelScore[42] + ("survival score"));
            return form;
        }

        /// <summary>
        /// A failed upload keeps the flag, instead of taking a cached reply from an earlier one.
        /// </summary>
        protected override void FeedbackFunc(WWW www)
        {
            if (GetDataFromWWW(www) != null)
                base.FeedbackFunc(www);
        }

        protected override void OnFeedback(object dataObj)
        {
            GameDataManager data = GameDataManager.instance;

            // The flag is cleared after any reply the server took, even a null one, so the upload
            // is not retried.
            if (data.gameData.firstPlaySurvival)
            {
                data.gameData.firstPlaySurvival = false;
                data.Save();
            }
        }
    }
}
