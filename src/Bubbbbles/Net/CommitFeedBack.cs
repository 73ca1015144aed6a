using UnityEngine;
using Albevo;

/// <summary>
/// post feedBack to server
/// </summary>
namespace Bubbbbles.Net
{
    /// <summary>
    /// Sends one piece of player feedback with an e-mail address. Each send adds its own component
    /// to the manager's object, and that component removes itself when the reply arrives.
    /// </summary>
    public class CommitFeedBack : NetBehaviour  
    {

        public string content;
        public string email;

        public FeedBackManager feedBack;

        public override System.Type DataType
        {
            get
            {
                return typeof(string);
            }
        }

        public override string URL
        {
            get
            {
                return "http://admin.feedback-service.example/mail/add";
            }
        }


        /// <summary>
        /// Left empty, so the base OnEnable is never called and enabling the component sends
        /// nothing. Sending starts only from Commit.
        /// </summary>
        protected override void OnEnable()
        {
            
        }


        protected override WWWForm GetWWWForm()
        {
            WWWForm form = new WWWForm();
            form.AddField("deviceId", SystemInfo .deviceUniqueIdentifier );
            form.AddField("content", content);
            form.AddField("email", email);
            form.AddField("gameType", 3);

            return form;
        }

        protected override void OnFeedback(object dataObj)
        {
            // Runs on any reply that the server took, including a null one.
            feedBack.Success();
            Destroy(this);
        }

        /// <summary>
        /// A refused or failed send tells the manager, which shows its failure board, instead of
        /// falling back to a cached reply.
        /// </summary>
        protected override void FeedbackFunc(WWW www)
        {
            if (GetDataFromWWW(www) != null)
            {
                base.FeedbackFunc(www);
                return;
            }
            feedBack.False();
            Destroy(this);
        }



        /// <summary>
        /// A new component is added on every call, so two quick calls make two separate posts.
        /// </summary>
        public static void Commit(FeedBackManager manager,string content,string email)
        {
            CommitFeedBack child= manager.gameObject.AddComponent<CommitFeedBack>();
            child.feedBack = manager;
            child.content = content;
            child.email = email;
            child.Post();
        }



    }
}
