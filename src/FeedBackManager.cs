/*
 * Sends the feedback text and email through CommitFeedBack, then shows a success or failure object
 * when Success or False is called back.
 */
using UnityEngine;
using UnityEngine.UI;

public class FeedBackManager : MonoBehaviour
{

    [SerializeField]
    GameObject Succeed;
    [SerializeField]
    GameObject Failed;

    bool commiting;

    [SerializeField]
    private Text content;
    [SerializeField]
    private Text email;



    void Start()
    {

    }

    void Update()
    {

    }


    public void Commit()
    {
        // Ignores repeat presses while a submission is pending. Success or False must be called to
        // clear the flag, or Commit stays blocked.
        if(commiting)
            return;
        commiting = true;
        Bubbbbles.Net.CommitFeedBack.Commit(this, content.text,email.text);
    }

    public void Success()
    {
        commiting = false;
        Succeed.SetActive(true);
    }

    public void False()
    {
        commiting = false;
        Failed.SetActive(true);
    }
}
