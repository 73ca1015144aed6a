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

        protected override void OnEnable()
        {
            base.OnEnable();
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

        protected override void OnFeedback(object dataObj)
        {
            GameDataManager data = GameDataManager.instance;

            // The flag is cleared after any reply, even a null one, so the upload is not retried.
            if (data.gameData.firstPlaySurvival)
            {
                data.gameData.firstPlaySurvival = false;
                data.Save();
            }
        }
    }
}
