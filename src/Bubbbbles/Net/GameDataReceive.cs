/*
 * Syncs the saved game data with the server, keyed by the device's unique identifier.
 * GameDataReceive loads the server copy and overwrites and saves the local one, while GameDataSend
 * uploads the local copy as JSON. Both use DataNeedSend and remove their own component once a
 * reply arrives, so each added component handles a single request.
 */
using UnityEngine;

namespace Bubbbbles.Net
{
    public class GameDataReceive : NetBehaviour {


        protected override string minUrl
        {
            get
            {
                return "user/load";
            }
        }

        public override System.Type DataType
        {
            get
            {
                return typeof(DataNeedSend);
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
          
            // A null reply leaves the local game data untouched.
            if (dataObj == null)
            {
                print("dataobj is null     myrank 45");
                Destroy(this);
                return;
            }

            DataNeedSend resultData = dataObj as DataNeedSend;
            // Replaces the whole local game data with the server copy, then persists it.
            GameDataManager.instance.gameData = resultData.gameData;
            GameDataManager.instance.Save();

            Destroy(this);
            
        }
    }

    /// <summary>
    /// Pairs a device id with game data; it is the type the load reply is cast to and, serialized
    /// whole, the payload for updating.
    /// </summary>
    public class DataNeedSend
    {
        public string user_id;
        public GameData gameData;
        public DataNeedSend(string id,GameData data)
        {
            user_id = id;
            gameData = data;
           
        }

        public override string ToString()
        {
            return Albevo.DataSaver.ToJson(this);
        }
    }


    public class GameDataSend : NetBehaviour
    {


        protected override string minUrl
        {
            get
            {
                return "user/update";
            }
        }

        public override System.Type DataType
        {
            get
            {
                return typeof(DataNeedSend);
            }
        }


        protected override WWWForm GetWWWForm()
        {
            DataNeedSend data = new DataNeedSend(SystemInfo.deviceUniqueIdentifier,GameDataManager.instance.gameData);

            WWWForm form = new WWWForm();
            Debug.Log(string.Empty + SystemInfo.deviceUniqueIdentifier);
            form.AddField("user_id", SystemInfo.deviceUniqueIdentifier);

            // The JSON holds user_id as well as the game data, so the id is sent both inside it
            // and as its own field.
            string gameDataJson = data.ToString();
            form.AddField("game_data", gameDataJson);

            Debug.Log(gameDataJson);
            return form;
        }

        /// <summary>
        /// The reply content is not used; a reply only ends the component's life.
        /// </summary>
        protected override void OnFeedback(object dataObj)
        {

            if (dataObj == null)
            {
                print("dataobj is null     myrank 45");
                Destroy(this);
                return;
            }


            Destroy(this);

        }
    }
}
