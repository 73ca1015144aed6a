// Stand-in for the game's server (not rebuilt): answers the requests that UnityEngine.WWW hands over, in process.
// Endpoints: https://game-api.example/ user/update, user/load, user/upload, user/rank, progress/rank, and
// http://admin.feedback-service.example/mail/add. Replies are the NetData envelope {"status":0,"data":...};
// status 3 = a field missing or empty, 2 = no form where one is needed, 1 = the server failed on what it was sent.
// Saves are kept as uploaded; ranks come from the best score uploaded per user. Another path: a 404 error; another
// host (or Offline): an error, as with no network. Nothing reaches a real host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Stubs
{
    public static class GameServer
    {
        /// <summary>Host setting: no network, every request fails.</summary>
        public static bool Offline;
        static readonly Dictionary<string, string> saves = new Dictionary<string, string>();
        static readonly Dictionary<string, long[]> scores = new Dictionary<string, long[]>(); // user -> {score, ms time}

        public static string Handle(string url, IList<KeyValuePair<string, string>> form, out string error)
        {
            error = null;
            Uri uri = new Uri(url);
            string path = uri.AbsolutePath.TrimStart('/');
            bool api = uri.Host == "game-api.example", mail = uri.Host == "admin.feedback-service.example" && path == "mail/add";
            if (Offline || !api && !mail)
            {
                error = Offline ? "Cannot connect to destination host" : "Cannot resolve destination host";
                return "";
            }
            Dictionary<string, string> f = form == null ? null : form.GroupBy(p => p.Key).ToDictionary(g => g.Key, g => g.Last().Value);
            string[] need;
            switch (mail ? "mail/add" : path)
            {
                case "user/update": need = new[] { "user_id", "game_data" }; break;
                case "user/load": case "user/rank": need = new[] { "user_id" }; break;
                case "user/upload": need = new[] { "user_id", "user_score" }; break;
                case "mail/add": need = new[] { "deviceId", "content", "email", "gameType" }; break;
                case "progress/rank": need = null; break;
                default: error = "404 Not Found"; return "";
            }
            if (need != null && f == null) return Reply(2, null);
            if (need != null && need.Any(n => !f.ContainsKey(n) || f[n] == "")) return Reply(3, null);
            try
            {
                switch (mail ? "mail/add" : path)
                {
                    case "user/update":
                        saves[f["user_id"]] = JsonNode.Parse(f["game_data"]).ToJsonString();
                        return Reply(0, saves[f["user_id"]]);
                    case "user/load":
                        return Reply(0, saves.TryGetValue(f["user_id"], out string save) ? save : null);
                    case "user/upload":
                        long score = long.Parse(f["user_score"]);
                        if (!scores.TryGetValue(f["user_id"], out long[] best) || score > best[0])
                            scores[f["user_id"]] = new[] { score, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };
                        return Reply(0, RankOf(f["user_id"]));
                    case "user/rank":
                        return Reply(0, scores.ContainsKey(f["user_id"]) ? RankOf(f["user_id"]) : null);
                    case "progress/rank":
                        return Reply(0, JsonSerializer.Serialize(scores.Values.OrderByDescending(s => s[0]).ThenBy(s => s[1]).Take(30).Select(s => s[0] << 42 | s[1])));
                    default:
                        int.Parse(f["gameType"]);
                        return Reply(0, null);
                }
            }
            catch (Exception)
            {
                return Reply(1, null);
            }
        }

        static string RankOf(string user)
        {
            long mine = scores[user][0];
            return JsonSerializer.Serialize(new { all_count = scores.Count, rank = 1 + scores.Values.Count(s => s[0] > mine) });
        }

        static string Reply(int status, string dataJson)
        {
            return "{\"status\":" + status + ",\"data\":" + (dataJson ?? "null") + "}";
        }

        public static void Reset()
        {
            Offline = false;
            saves.Clear();
            scores.Clear();
        }
    }
}
