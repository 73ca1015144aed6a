// Stand-in for the game's server (not rebuilt): answers the requests that UnityEngine.WWW hands over, in process.
// Endpoints: https://game-api.example/ user/update, user/load, user/upload, user/rank, progress/rank, and
// http://admin.feedback-service.example/mail/add. Replies are the NetData envelope {"status":0,"data":...};
// status 3 = a field missing or empty, 2 = no form where one is needed, 1 = the server failed on what it was sent.
// Saves are kept as uploaded; ranks come from the best score uploaded per user. Another path: a 404 error; another
// host (or Offline): an error, as with no network. Nothing reaches a real host. Cleared on Stubs.Engine.OnReset.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Stubs
{
	public static class GameServer
	{
		// Host setting: no network, every request fails.
		public static bool Offline;
		static readonly Dictionary<string, string> saves = new Dictionary<string, string>();
		static readonly Dictionary<string, long[]> scores = new Dictionary<string, long[]>(); // user -> {score, ms time}

		static GameServer()
		{
			Engine.OnReset += Reset;
		}

		public static string Handle(string url, IList<KeyValuePair<string, string>> form, out string error)
		{
			error = null;
			Uri uri = new Uri(url);
			string path = uri.AbsolutePath.TrimStart('/');
			if (Offline || uri.Host != "game-api.example" && !(uri.Host == "admin.feedback-service.example" && path == "mail/add"))
			{
				error = Offline ? "Cannot connect to destination host" : "Cannot resolve destination host";
				return "";
			}
			Dictionary<string, string> f = form == null ? null : form.GroupBy(p => p.Key).ToDictionary(g => g.Key, g => g.Last().Value);
			// 0 when the form has all these fields, not empty; else 2 (no form) or 3.
			int Need(params string[] names) => f == null ? 2 : names.All(n => f.TryGetValue(n, out string v) && v != "") ? 0 : 3;
			int status;
			try
			{
				switch (path)
				{
					case "user/update":
						if ((status = Need("user_id", "game_data")) != 0) break;
						saves[f["user_id"]] = JsonNode.Parse(f["game_data"]).ToJsonString();
						return Reply(0, saves[f["user_id"]]);
					case "user/load":
						if ((status = Need("user_id")) != 0) break;
						return Reply(0, saves.TryGetValue(f["user_id"], out string save) ? save : null);
					case "user/upload":
						if ((status = Need("user_id", "user_score")) != 0) break;
						long score = long.Parse(f["user_score"]);
						if (!scores.TryGetValue(f["user_id"], out long[] best) || score > best[0])
							scores[f["user_id"]] = new[] { score, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };
						return Reply(0, RankOf(f["user_id"]));
					case "user/rank":
						if ((status = Need("user_id")) != 0) break;
						return Reply(0, scores.ContainsKey(f["user_id"]) ? RankOf(f["user_id"]) : null);
					case "progress/rank":
						return Reply(0, JsonSerializer.Serialize(scores.Values.OrderByDescending(s => s[0]).ThenBy(s => s[1]).Take(30).Select(s => s[0] << 42 | s[1])));
					case "mail/add":
						if ((status = Need("deviceId", "content", "email", "gameType")) != 0) break;
						int.Parse(f["gameType"]);
						return Reply(0, null);
					default:
						error = "404 Not Found";
						return "";
				}
			}
			catch (Exception)
			{
				status = 1;
			}
			return Reply(status, null);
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
