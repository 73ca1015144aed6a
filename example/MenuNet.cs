// The host's part: rank, feedback and cloud save in the menu (net helper).
// The rank canvas is the prefab that DownButtons.RankPannel instantiates; the feedback board opens from the
// settings panel; GameDataSend sits by the GameDataManager and uploads the save every two minutes of play
// (ExitBoard.Quit and DownButtons.GetSave, the upload on exit and the cloud restore, are the menu's buttons).
using UnityEngine;
using UnityEngine.UI;
using Stubs;
using Bubbbbles.Net;
using static LevelScene;

public static class MenuNet
{
    public static void Build(GameObject canvas)
    {
        DownButtons down = canvas.GetComponentInChildren<DownButtons>(true);
        Set(down, "rankPannel", RankPanel());
        GameObject.Find("GameDataManager").AddComponent<GameDataSend>();

        GameObject feedBack = Obj("FeedBack", canvas.transform);
        feedBack.SetActive(false);
        FeedBackManager manager = feedBack.AddComponent<FeedBackManager>();
        Set(manager, "content", Label("Content", feedBack.transform, ""));
        Set(manager, "email", Label("Email", feedBack.transform, ""));
        foreach (string n in new[] { "Succeed", "Failed" })
        {
            GameObject board = Obj(n, feedBack.transform);
            board.SetActive(false);
            Set(manager, n, board);
        }
        Btn("Commit", feedBack.transform, manager.Commit);
        Btn("FeedBackButton", down.transform.Find("SetPannel"), () => feedBack.SetActive(true));
    }

    // The rank canvas: the survival best uploaded once (UpdateMyRank), my rank (MyRank) and the top thirty (RankList).
    static GameObject RankPanel()
    {
        GameObject rank = Engine.Prefab("CanvasRank");
        rank.AddComponent<Canvas>();
        rank.AddComponent<UpdateMyRank>();
        GameObject panel = Obj("Panel", rank.transform);
        RankAnim anim = rank.AddComponent<RankAnim>();
        Set(anim, "trans", panel.AddComponent<RectTransform>());
        Btn("Close", panel.transform, anim.Close);
        MyRank my = rank.AddComponent<MyRank>();
        Set(my, "rankText", Label("MyRank", panel.transform, "-"));
        Set(my, "rankPercentText", Label("MyPercent", panel.transform, "-"));
        Set(my, "myScore", Label("MyScore", panel.transform, "-"));
        Text[] scores = new Text[30], dates = new Text[30];
        for (int i = 0; i < 30; i++)
        {
            Transform row = Obj("Row" + (i + 1), panel.transform).transform;
            scores[i] = Label("Score", row, "");
            dates[i] = Label("Date", row, "");
        }
        RankList list = rank.AddComponent<RankList>();
        Set(list, "scoreText", scores);
        Set(list, "dateText", dates);
        return rank;
    }
}
