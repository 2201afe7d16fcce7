// Stand-in for the game's GameSparks server, held in memory: players, their currencies and goods,
// the game's events, leaderboards and challenges. Replies are worked out from what was stored;
// nothing is canned. One authenticated player at a time, as on one device.
using System;
using System.Collections.Generic;
using System.Linq;
using GameSparks.Core;

namespace GameSparks.Core
{
	public static class GSServer
	{
		class Player
		{
			public string id, userName, password, displayName, pushId;
			public long[] currency = new long[6];
			public Dictionary<string, long> goods = new Dictionary<string, long> { { "pogoTicket", 15 }, { "pogoKey", 0 } };
			public long energyCap = 15, exp, expLvl;
			public Dictionary<int, long> worlds = new Dictionary<int, long> { { 1, 1 } };
			public Dictionary<string, Dictionary<string, long>> pogos = new Dictionary<string, Dictionary<string, long>>();
			public Dictionary<string, DateTime> upgrades = new Dictionary<string, DateTime>();
		}

		class Challenge
		{
			public string id, shortCode, message, state = "RUNNING", challenger, nextPlayer;
			public List<string> challenged;
			public DateTime endDate;
			public GSData scriptData = new GSData();
		}

		static readonly List<Player> players = new List<Player>();
		static readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();
		static readonly List<Challenge> challenges = new List<Challenge>();
		static Player current;

		static readonly string[] knownEvents = { "Evnt_energyCap", "Evnt_exp", "Evnt_explvl", "Evnt_pogo", "Evnt_pogoup", "Evnt_test_min", "Evnt_totalexp", "Evnt_unlocklvl", "Evnt_vg", "reset_all", "reset_current", "Evnt_currency", "Evnt_otherID", "PushRegistrationRequest" };

		public static void Reset()
		{
			players.Clear(); boards.Clear(); challenges.Clear(); current = null;
			GS.Reset();
		}

		static GSObject Error(string key, string value) { var r = new GSObject(); r["error"] = new GSData { [key] = value }; return r; }
		static GSObject Reply(GSData scriptData) { var r = new GSObject(); r["scriptData"] = scriptData ?? new GSData(); return r; }

		internal static GSObject Handle(GSRequestData request)
		{
			string type = (request.GetString("@class") ?? "").TrimStart('.');
			UnityEngine.Debug.Log("GS server: " + type + " " + request.JSON);
			if (type == "AuthenticationRequest")
			{
				var p = players.FirstOrDefault(x => x.userName == request.GetString("userName"));
				if (p == null || p.password != request.GetString("password")) return Error("DETAILS", "UNRECOGNISED");
				current = p;
				return new GSObject { ["displayName"] = p.displayName, ["userId"] = p.id };
			}
			if (type == "RegistrationRequest")
			{
				string name = request.GetString("userName");
				if (string.IsNullOrEmpty(name) || players.Any(x => x.userName == name)) return Error("USERNAME", "TAKEN");
				var p = new Player { id = "user" + (players.Count + 1), userName = name, password = request.GetString("password"), displayName = request.GetString("displayName") ?? "" };
				// This stub only adds the new player and leaves current unset. On GameSparks, a
				// successful registration also signs the player in, but here an
				// AuthenticationRequest must follow before any other request gets past the
				// NOTAUTHORIZED check.
				players.Add(p);
				return new GSObject { ["displayName"] = p.displayName, ["userId"] = p.id };
			}
			if (current == null) return Error("authentication", "NOTAUTHORIZED");
			switch (type)
			{
				case "AccountDetailsRequest": return AccountDetails();
				case "ChangeUserDetailsRequest":
					current.displayName = request.GetString("displayName") ?? current.displayName;
					return new GSObject();
				case "LogEventRequest": return LogEvent(request, null);
				case "LogChallengeEventRequest":
					var challenge = challenges.FirstOrDefault(c => c.id == request.GetString("challengeInstanceId") && c.state == "RUNNING");
					if (challenge == null) return Error("challengeInstanceId", "INVALID");
					return LogEvent(request, challenge);
				case "AroundMeLeaderboardRequest": return Leaderboard(request, true);
				case "LeaderboardDataRequest": return Leaderboard(request, false);
				case "CreateChallengeRequest": return CreateChallenge(request);
				case "ListChallengeRequest": return ListChallenges(request);
			}
			return Error("@class", "UNKNOWN");
		}

		static GSObject AccountDetails()
		{
			var r = new GSObject();
			for (int i = 0; i < 6; i++) r["currency" + (i + 1)] = current.currency[i];
			r["userId"] = current.id;
			r["displayName"] = current.displayName;
			var goods = new GSData();
			foreach (var g in current.goods) goods[g.Key] = g.Value;
			r["virtualGoods"] = goods;
			var script = new GSData { ["updateMin"] = (long)((DateTime.Now.Minute + 1) % 60), ["energyCap"] = current.energyCap, ["levels"] = (long)current.worlds.Count };
			AddWorlds(script);
			r["scriptData"] = script;
			return r;
		}

		static void AddWorlds(GSData script)
		{
			foreach (var w in current.worlds.OrderBy(w => w.Key)) script["world" + w.Key] = w.Value;
		}

		static long Number(GSRequestData request, string key) { return request.GetNumber(key) ?? 0; }

		static GSObject LogEvent(GSRequestData request, Challenge challenge)
		{
			string key = request.GetString("eventKey") ?? "";
			var script = new GSData();
			if (key.StartsWith("Evnt_lvltime") && int.TryParse(key.Substring(12), out int level))
			{
				long time = Number(request, key + "_time");
				if (challenge != null) return ChallengeTime(challenge, level, time);
				Post("lb_lvl" + level, time, true);
				return Reply(script);
			}
			if (!knownEvents.Contains(key)) return Error("eventKey", "INVALID");
			switch (key)
			{
				case "Evnt_exp":
					current.exp += Number(request, "Evnt_exp_amount");
					if (Number(request, "Evnt_exp_amount") > 0) Post("lb_expc", current.exp, false);
					script["Exp"] = current.exp;
					break;
				case "Evnt_totalexp":
					Post("lb_exp", Number(request, "Evnt_totalexp_amount"), false);
					break;
				case "Evnt_explvl":
					long lvl = Number(request, "Evnt_explvl_amount");
					if (lvl > 0) { current.expLvl = lvl; Post("lb_explvl", lvl, false); }
					script["expLvl"] = current.expLvl;
					break;
				case "Evnt_currency":
					int slot = new[] { -1, 0, 2, 1 }[Math.Max(0, Math.Min(3, (int)Number(request, "Evnt_currency_curr")))];
					if (slot < 0) return Error("Evnt_currency_curr", "INVALID");
					long amount = Number(request, "Evnt_currency_amount");
					current.currency[slot] = request.GetString("Evnt_currency_function") == "add" ? current.currency[slot] + amount : Math.Max(0, current.currency[slot] - amount);
					break;
				case "Evnt_unlocklvl":
					int world = (int)Number(request, "Evnt_unlocklvl_world");
					current.worlds[world] = (current.worlds.TryGetValue(world, out long had) ? had : 0) + Number(request, "Evnt_unlocklvl_amount");
					AddWorlds(script);
					break;
				case "Evnt_vg":
					string good = request.GetString("Evnt_vg_name") ?? "";
					long count = Number(request, "Evnt_vg_amount");
					current.goods.TryGetValue(good, out long have);
					if (request.GetString("Evnt_vg_function") == "add") current.goods[good] = have + count;
					else if (have < count) return Error("Evnt_vg_amount", "INSUFFICIENT");
					else current.goods[good] = have - count;
					script["goods"] = new GSData { ["pogoTicket"] = current.goods["pogoTicket"], ["pogoCoin"] = current.currency[2] };
					break;
				case "Evnt_pogo":
					return Reply(Pogo(request));
				case "Evnt_pogoup":
					current.upgrades["pogo" + Number(request, "Evnt_pogoup_num")] = DateTime.Now.AddMinutes(1);
					break;
				case "Evnt_energyCap":
					current.energyCap = Number(request, "Evnt_energyCap_amount");
					break;
				case "Evnt_otherID":
					var other = players.FirstOrDefault(p => p.displayName == request.GetString("Evnt_otherID_user"));
					script["result"] = other == null ? "Not found" : "Found";
					if (other != null) script["userID"] = other.id;
					break;
				case "PushRegistrationRequest":
					current.pushId = request.GetString("pushId");
					break;
			}
			return Reply(script);
		}

		static GSData Pogo(GSRequestData request)
		{
			string item = request.GetString("Evnt_pogo_item") ?? "";
			if (!current.pogos.TryGetValue(item, out var stats))
			{
				stats = new Dictionary<string, long> { { "level", 1 }, { "points", 0 } };
				for (int i = 1; i <= 10; i++) stats["att" + i] = 0;
				current.pogos[item] = stats;
			}
			if (current.upgrades.TryGetValue(item, out var due) && due <= DateTime.Now)
			{
				stats["level"]++;
				current.upgrades.Remove(item);
			}
			if (request.ContainsKey("Evnt_pogo_lvl")) stats["level"] = Number(request, "Evnt_pogo_lvl");
			if (request.ContainsKey("Evnt_pogo_point")) stats["points"] = Number(request, "Evnt_pogo_point");
			for (int i = 1; i <= 9; i++)
				if (request.ContainsKey("Evnt_pogo_att" + i)) stats["att" + i] = Number(request, "Evnt_pogo_att" + i);
			stats["att10"] = current.upgrades.TryGetValue(item, out due) ? (long)Math.Ceiling((due - DateTime.Now).TotalMinutes) : 0;
			var script = new GSData();
			foreach (var s in stats) script[s.Key] = s.Value;
			return script;
		}

		static readonly Dictionary<string, string> boardFields = new Dictionary<string, string> { { "lb_exp", "Evnt_totalexp_amount" }, { "lb_expc", "Evnt_exp_amount" }, { "lb_explvl", "Evnt_explvl_amount" } };
		static string Field(string board) { return boardFields.TryGetValue(board, out var f) ? f : "Evnt_lvltime" + board.Substring(6) + "_time"; }

		// Level boards keep each player's lowest time; the others their highest value.
		static void Post(string board, long value, bool lowest)
		{
			if (!boards.TryGetValue(board, out var entries)) boards[board] = entries = new Dictionary<string, long>();
			if (!entries.TryGetValue(current.id, out long had) || (lowest ? value < had : value > had)) entries[current.id] = value;
		}

		static GSObject Leaderboard(GSRequestData request, bool aroundMe)
		{
			string board = request.GetString("leaderboardShortCode") ?? "";
			if (!board.StartsWith("lb_")) return Error("leaderboardShortCode", "INVALID");
			boards.TryGetValue(board, out var entries);
			// This stub picks the sort order from the board name: lb_lvl boards rank the lowest
			// value first, and all other boards the highest. On GameSparks, each leaderboard's
			// sort order comes from its configuration.
			bool lowest = board.StartsWith("lb_lvl");
			var ranked = (entries ?? new Dictionary<string, long>()).OrderBy(e => lowest ? e.Value : -e.Value).ToList();
			int count = (int)(request.GetNumber("entryCount") ?? 10);
			int start = 0;
			if (aroundMe)
			{
				int me = ranked.FindIndex(e => e.Key == current.id);
				if (me < 0) return Error("leaderboard", "NO_ENTRY");
				start = Math.Max(0, Math.Min(me - count / 2, ranked.Count - count));
			}
			else start = (int)(request.GetNumber("offset") ?? 0);
			GSData Entry(int i)
			{
				var p = players.First(x => x.id == ranked[i].Key);
				return new GSData { ["rank"] = (long)(i + 1), ["userId"] = p.id, ["userName"] = p.displayName, [Field(board)] = ranked[i].Value };
			}
			var reply = new GSObject { ["leaderboardShortCode"] = board };
			reply["data"] = Enumerable.Range(start, Math.Max(0, Math.Min(count, ranked.Count - start))).Select(Entry).ToList();
			int first = (int)(request.GetNumber("includeFirst") ?? 0), last = (int)(request.GetNumber("includeLast") ?? 0);
			if (first > 0) reply["first"] = Enumerable.Range(0, Math.Min(first, ranked.Count)).Select(Entry).ToList();
			if (last > 0) reply["last"] = Enumerable.Range(Math.Max(0, ranked.Count - last), Math.Min(last, ranked.Count)).Select(Entry).ToList();
			return reply;
		}

		static GSObject CreateChallenge(GSRequestData request)
		{
			var users = request.GetStringList("usersToChallenge") ?? new List<string>();
			if (users.Count == 0 || users.Any(u => players.All(p => p.id != u))) return Error("usersToChallenge", "INVALID");
			// A new challenge starts out RUNNING and needs no acceptance, so the challenger can
			// log a time at once. On GameSparks, a created challenge stays ISSUED until the
			// challenged players accept it.
			var c = new Challenge
			{
				id = "challenge" + (challenges.Count + 1),
				shortCode = request.GetString("challengeShortCode"),
				message = request.GetString("challengeMessage") ?? "",
				challenger = current.id,
				nextPlayer = current.id,
				challenged = users,
				endDate = request.GetDate("endTime") ?? DateTime.Today.AddDays(1)
			};
			challenges.Add(c);
			return new GSObject { ["challengeInstanceId"] = c.id, ["scriptData"] = new GSData { ["challengeID"] = c.id } };
		}

		static GSObject ChallengeTime(Challenge c, int level, long time)
		{
			if (current.id == c.challenger && !c.scriptData.ContainsKey("player1"))
			{
				c.scriptData["player1"] = time;
				c.scriptData["level"] = (long)level;
				c.nextPlayer = c.challenged[0];
			}
			else if (c.challenged.Contains(current.id) && c.nextPlayer == current.id)
			{
				c.scriptData["player2"] = time;
				c.state = "COMPLETE";
				c.nextPlayer = "";
			}
			else return Error("challengeInstanceId", "NOT_YOUR_TURN");
			return Reply(new GSData());
		}

		static GSObject ListChallenges(GSRequestData request)
		{
			string code = request.GetString("shortCode"), state = request.GetString("state");
			int count = (int)(request.GetNumber("entryCount") ?? 50);
			var list = challenges.Where(c => (code == null || c.shortCode == code) && (state == null || c.state == state) && (c.challenger == current.id || c.challenged.Contains(current.id)))
				.Take(count).Select(c => (GSData)new GSData
				{
					["challengeId"] = c.id,
					["shortCode"] = c.shortCode,
					["state"] = c.state,
					["challengeMessage"] = c.message,
					["endDate"] = c.endDate.ToString("o"),
					["nextPlayer"] = c.nextPlayer,
					["challenger"] = new GSData { ["id"] = c.challenger, ["name"] = players.First(p => p.id == c.challenger).displayName },
					["scriptData"] = c.scriptData
				}).ToList();
			return new GSObject { ["challengeInstances"] = list };
		}
	}
}
