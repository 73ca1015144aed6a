/*
 * Checks the rank board, the cloud save and the feedback form against Stubs.GameServer, which
 * answers each WWW request in process. Start picks a device id and opens the menu. Engine.Logs
 * shows what was posted, and GameServer.Offline makes requests fail. PlayerPrefs keys beginning
 * with Net_ hold the cached replies that a failed request falls back on.
 */
using System;
using System.Linq;
using Bubbbbles.Net;
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NetTests : TestEnv
{
    /// <summary>
    /// Each device id acts as its own player on one shared server, so a later Start sees earlier
    /// devices' scores.
    /// </summary>
    static void Start(string device)
    {
        Engine.DeviceId = device;
        Menu();
    }

    // The bottom bar's Rank button makes a fresh rank canvas; the old one is closed first.
    static void OpenRank()
    {
        Engine.Click("CanvasRank(Clone)/Panel/Close");
        Engine.Click("Rank");
        Engine.Run(0.1f);
    }

    static string Text(string path) => GameObject.Find("CanvasRank(Clone)/Panel/" + path).GetComponent<Text>().text;

    // MAIN_TEST

    [Fact]
    public void SurvivalBestsAreRankedWithTheTopThirty()
    {
        Start("device-a-000000000000000000000001");
        // Index 42 of levelScore is the survival best that the rank board posts and shows.
        Data.levelScore[42] = 900;
        OpenRank();
        // Exactly one log line carries user_score=, so opening the board posted the best once.
        Assert.Single(Engine.Logs, l => l.Contains("user_score="));
        Assert.Equal(new[] { "1", "100.0%", "900" }, new[] { Text("MyRank"), Text("MyPercent"), Text("MyScore") });
        Start("device-b-000000000000000000000002");
        Data.levelScore[42] = 500;
        OpenRank();
        DateTime today = DateTime.Now;
        // Device b's 500 is second of two at 0.0%. Row1 holds device a's 900, dated today as
        // month.day, and the empty Row3 shows 0.
        Assert.Equal(new[] { "2", "0.0%", "500", "900", today.Month + "." + today.Day, "500", "0" },
            new[] { Text("MyRank"), Text("MyPercent"), Text("MyScore"), Text("Row1/Score"), Text("Row1/Date"), Text("Row2/Score"), Text("Row3/Score") });
    }

    // MAIN_TEST

    // Escape opens the exit board; Quit uploads the save. Then a local change, and the Cloud button restores it.
    [Fact]
    public void QuitUploadsTheSaveAndTheCloudButtonRestoresIt()
    {
        Start("device-b-000000000000000000000002");
        Data.Coins = 77;
        Engine.KeyDown(KeyCode.Escape);
        Engine.Frame();
        Assert.True(Engine.Click("Quit"));
        Data.Coins = 5;
        // The lower value is saved locally, so only the cloud copy can bring 77 back.
        GameDataManager.instance.Save();
        Engine.Click("Cloud");
        Engine.Run(0.1f);
        Assert.Equal(77, Data.Coins);
        // Restarting the same device still reads 77, so the restored value was also written to the
        // local save.
        Start("device-b-000000000000000000000002");
        Assert.Equal(77, Data.Coins);
    }

    // MAIN_TEST

    [Fact]
    public void FeedbackIsSent()
    {
        Start("device-a-000000000000000000000001");
        Engine.Click("Set");
        Engine.Click("FeedBackButton");
        Engine.Find("Content").GetComponent<Text>().text = "More levels, please";
        Engine.Find("Email").GetComponent<Text>().text = "player@example.com";
        Engine.Click("Commit");
        Engine.Run(0.1f);
        Assert.True(Engine.Find("Succeed").activeSelf);
    }

    // A refused send shows Failed and lets the form go; the next click posts again.
    [Fact]
    public void ARefusedFeedbackShowsFailedAndTheFormSendsAgain()
    {
        Start("device-a-000000000000000000000001");
        Engine.Click("Set");
        Engine.Click("FeedBackButton");
        Engine.Click("Commit");
        Engine.Run(0.1f);
        Assert.Contains("参数不完整", Engine.Logs);
        Assert.True(Engine.Find("Failed").activeSelf);
        Assert.Null(Engine.Find("FeedBack").GetComponent<CommitFeedBack>());
        Engine.Click("Commit");
        Engine.Run(0.1f);
        // Each post logs a line starting with deviceId=, so two such lines mean the second Commit
        // posted again.
        Assert.Equal(2, Engine.Logs.Count(l => l.StartsWith("deviceId=")));
    }

    [Fact]
    public void FailedRequestFallsBackToTheLastGoodReply()
    {
        Start("device-a-000000000000000000000001");
        Data.levelScore[42] = 300;
        GameServer.Offline = true;
        OpenRank();
        // With nothing cached yet, the failed request leaves the rank at - and the best still
        // marked as not uploaded.
        Assert.Contains("www.error = Cannot connect to destination host", Engine.Logs);
        Assert.Equal("-", Text("MyRank"));
        Assert.True(Data.firstPlaySurvival);

        GameServer.Offline = false;
        OpenRank();
        Assert.Equal(new[] { "1", "100.0%", "300" }, new[] { Text("MyRank"), Text("MyPercent"), Text("MyScore") });

        GameServer.Offline = true;
        Data.levelScore[42] = 10;
        OpenRank();
        // Offline once more, rank, percent and Row1 come from the last good reply (the 300), while
        // MyScore shows the local best of 10.
        Assert.Equal(new[] { "1", "100.0%", "10", "300" }, new[] { Text("MyRank"), Text("MyPercent"), Text("MyScore"), Text("Row1/Score") });

        // A new save's best is not uploaded yet: an earlier upload's cached reply does not count.
        Start("device-b-000000000000000000000002");
        OpenRank();
        Assert.True(Data.firstPlaySurvival);
    }

    [Fact]
    public void EmptyListAndNullDataReachTheRankAsNoData()
    {
        Start("device-a-000000000000000000000001");
        Data.firstPlaySurvival = false;
        OpenRank();
        Assert.DoesNotContain(Engine.Logs, l => l.Contains("user_score="));
        // Both replies were cached: the list as [], and MyRank as an empty string, which GetString
        // returns instead of its null default.
        Assert.Equal("[]", PlayerPrefs.GetString("Net_Bubbbbles.Net.RankList"));
        Assert.Equal("", PlayerPrefs.GetString("Net_Bubbbbles.Net.MyRank", null));
        Assert.Contains("dataobj is null     myrank 45", Engine.Logs);
        Assert.Equal(new[] { "-", "" }, new[] { Text("MyRank"), Text("Row1/Score") });
    }

    [Theory]
    [InlineData(0, 7, 1f)]
    [InlineData(11, 3, 0.8f)]
    [InlineData(11, 0, 1f)]
    [InlineData(11, 30, 0f)]
    public void RankBitPercentStaysBetweenZeroAndOne(int all, int rank, float percent)
    {
        // Rank 3 of 11 gives 0.8. Ranks 0 and 30 come out at 1 and 0, and an empty board gives 1.
        Assert.Equal(percent, new MyRankInfo { all_count = all, rank = rank }.RankBitPercent, 4);
    }

    [Fact]
    public void RankRowsUnpackScoreAboveBit42AndMillisecondsBelow()
    {
        long ms1 = new DateTimeOffset(2020, 2, 29, 12, 0, 0, TimeSpan.Zero).ToUnixTimeMilliseconds();
        long ms2 = new DateTimeOffset(2019, 12, 1, 12, 0, 0, TimeSpan.Zero).ToUnixTimeMilliseconds();
        // The score sits above bit 42 and Unix milliseconds fill the 42 bits below. 2097151 is the
        // largest 21-bit value, so it fills bits 42 to 62.
        PlayerPrefs.SetString("Net_Bubbbbles.Net.RankList", "[" + (2097151L << 42 | ms1) + "," + (7L << 42 | ms2) + "]");
        // The list is stored before Start and the server kept offline, so the rows come from this
        // cached reply.
        GameServer.Offline = true;
        Start("device-a-000000000000000000000001");
        OpenRank();
        Func<long, string> date = ms => { DateTime d = DateTimeOffset.FromUnixTimeMilliseconds(ms).LocalDateTime; return d.Month + "." + d.Day; };
        // Dates show in local time; unused rows down to Row30 show score 0 and no date.
        Assert.Equal(new[] { "2097151", date(ms1), "7", date(ms2), "0", "" },
            new[] { Text("Row1/Score"), Text("Row1/Date"), Text("Row2/Score"), Text("Row2/Date"), Text("Row30/Score"), Text("Row30/Date") });
    }

    [Fact]
    public void OfflineRankPlacesTheSurvivalBestAmongTheSavedScores()
    {
        Start("device-a-000000000000000000000001");
        Data.RankScores = new[] { 300, 900, 100, 700 };
        Data.levelScore[42] = 500;
        GameDataManager.instance.Save();
        Start("device-a-000000000000000000000001");
        Text[] labels = new Text[5];
        Engine.Build(() =>
        {
            GameObject panel = LevelScene.Obj("VirtualRank");
            VirtualRankList list = panel.AddComponent<VirtualRankList>();
            // The VirtualRankList gets a label for each of its rank, percent and score fields, and
            // VirtualRank gets the five row labels as its score array.
            foreach (string f in new[] { "rank", "percent", "score" }) LevelScene.Set(list, f, LevelScene.Label(f, panel.transform, ""));
            for (int i = 0; i < 5; i++) labels[i] = LevelScene.Label("Row" + i, panel.transform, "");
            LevelScene.Set(panel.AddComponent<VirtualRank>(), "score", labels);
        });
        Engine.Frame();
        // 500 sorts third among 900, 700, 500, 300 and 100, shown as rank 3 and 50.0%.
        Assert.Equal(new[] { "3", "50.0%", "500" }, new[] { Engine.Find("rank"), Engine.Find("percent"), Engine.Find("score") }.Select(g => g.GetComponent<Text>().text));
        Assert.Equal(new[] { "900", "700", "500", "300", "100" }, labels.Select(t => t.text));
    }
}
