/*
 * Base component that fetches one kind of data from the server and delivers it to a subclass. Post
 * builds the request from URL and GetWWWForm and hands it to WWWBehaviour.Post with FeedbackFunc
 * as the callback. FeedbackFunc unwraps the status/data reply and caches the data JSON in
 * PlayerPrefs, falling back to that cache when a request fails. It then converts the JSON to
 * DataType and calls OnFeedback. Subclasses supply DataType and OnFeedback, and may override
 * minUrl, GetWWWForm or the cache key.
 */
using UnityEngine;

namespace Bubbbbles.Net
{
    public abstract class NetBehaviour : MonoBehaviour
    {
       
        public const string BaseURL = "https://game-api.example/";
        public abstract System.Type DataType { get; }
        public virtual string URL { get { return BaseURL + minUrl; } }

        protected abstract void OnFeedback(object dataObj);
        [SerializeField]
        protected bool PostOnEnable = true;
        protected virtual string minUrl { get { return string.Empty; } }
        /// <summary>
        /// GetType gives the full type name, so each subclass keeps its own cached reply.
        /// </summary>
        protected virtual string KeyName { get { return "Net_" + GetType(); } }
        [ContextMenu("Post")]
        public void Post()
        {
            var www = GetWWW();
            if (www != null)
            {
                WWWBehaviour.Post(gameObject, www, FeedbackFunc);
            }
        }
        protected virtual void OnEnable()
        {
            if (PostOnEnable)
            {
                Post();
            }
        }
        protected virtual void FeedbackFunc(WWW www)
        {
            var dataJson = GetDataFromWWW(www);
            // A failed request or a non-zero status reuses the last good reply, if there is one.
            if (dataJson == null)
            {
                if (PlayerPrefs.HasKey(KeyName))
                {
                    dataJson = PlayerPrefs.GetString(KeyName);
                }
            }
            else
            {
                PlayerPrefs.SetString(KeyName, dataJson);
                PlayerPrefs.Save();
            }


            var dataObj = GetDataFromJson(dataJson);

            // OnFeedback runs for fresh or cached data and is skipped only when both are missing.
            // An empty or "[]" reply still arrives, as null.
            if (dataJson != null)
                OnFeedback(dataObj);
        }

        protected object GetDataFromJson(string dataJson)
        {
            Debug.LogFormat("\"{0}\"", dataJson);
            // Empty and "[]" count as no data.
            if (dataJson != null && dataJson != string.Empty && dataJson!="[]")
            {
                return Albevo.DataSaver.FromJson(dataJson, DataType);
            }
            print(123123);
            return null;
        }
        protected virtual WWW GetWWW()
        {
            var form = GetWWWForm();
            WWW www;
            // A form makes this a POST; without one the request is a GET.
            if (form !=null)
            {
                Debug.Log(PackerWWW.ToString(form.data));
                www = new UnityEngine.WWW(URL, form);
            }
            else
            {
                www = new UnityEngine.WWW(URL);
            }
            return www;
        }
        protected virtual WWWForm GetWWWForm() { return null; }
        protected static string GetDataFromWWW(WWW www)
        {
            if (www.error == null)
            {
                var netData = Albevo.DataSaver.FromJson<NetData>(www.text);
                switch (netData.status)
                {
                    case 0:

                        // data was parsed as a plain object, so ToString turns it back into text
                        // for a second, typed parse. A missing data field yields an empty string,
                        // which is then cached.
                        return netData.data != null ? netData.data.ToString() : string.Empty;
                    case 1:
                        Debug.Log("系统出错，请稍后再试"); break;
                    case 2:
                        Debug.Log("请求不合法"); break;
                    case 3:
                        Debug.Log("参数不完整"); break;
                    default: break;
                }
            }else
            {
                Debug.LogFormat("www.error = {0}", www.error);
            }
            print(123123123123);
            return null;
        }

        public static int GetUserAchievement()
        {
            return 0;
        }
        public static string GetUserID()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

    }
}
