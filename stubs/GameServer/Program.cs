// Stand-in for the game's own HTTP server (which can't be had here). It answers the requests of
// shared/PROTOCOL.md from in-memory state: players by DeviceID, crews with their members, messages
// and tower. Every path /System/<folder>/<Endpoint>.php reaches it, GET or urlencoded POST alike.
// Names, tags, mottos and messages arrive escaped by the client and are stored and echoed as received.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

var app = WebApplication.CreateBuilder(args).Build();
var server = new Server();

app.Map("/System/{**rest}", async (HttpContext ctx) => {
	var fields = new Dictionary<string, string>();
	foreach (var q in ctx.Request.Query) fields[q.Key] = q.Value.ToString();
	if (ctx.Request.HasFormContentType) {
		foreach (var f in await ctx.Request.ReadFormAsync()) fields[f.Key] = f.Value.ToString();
	}
	var body = server.Handle(System.IO.Path.GetFileName(ctx.Request.Path.Value), fields);
	if (body == null) return Results.NotFound();
	return Results.Text(body, "text/plain; charset=utf-8");
});

app.Run();

class Player {
	public string DeviceID;
	public string Name = "";
	public string Civ = "";
	public int Skulls;
	public int Trophies;
	public Crew Crew;
}

class Crew {
	public int ID;
	public string Name, Tag, Motto, Code;
	public int Icon, Tower;
	public bool Private;
	public Player Admin;
	public DateTime Founded;
	public List<Player> Members = new List<Player>();
	public List<string> Messages = new List<string>(); // "esc(name),esc(msg)", oldest first
	public int Skulls { get { return Members.Sum(m => m.Skulls); } }
	public int Trophies { get { return Members.Sum(m => m.Trophies); } }
}

class Server {
	const int MaxMembers = 20; // Game.CrewMembersLimit
	const string CodeLetters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
	readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
	readonly Dictionary<int, Crew> crews = new Dictionary<int, Crew>();
	int nextCrewID = 1;
	// The conquest (skulls) runs for a week, ending Monday 00:00 UTC; then every player's skulls go back to 0.
	DateTime conquestEnd = NextMonday(DateTime.UtcNow);

	public string Handle(string endpoint, Dictionary<string, string> f) {
		lock (this) {
			if (DateTime.UtcNow >= conquestEnd) {
				foreach (var p in players.Values) p.Skulls = 0;
				conquestEnd = NextMonday(DateTime.UtcNow);
			}
			string Get(string key) { return f.TryGetValue(key, out var v) ? v : ""; }
			var deviceID = Get("DeviceID");
			players.TryGetValue(deviceID, out var player);
			var crew = player == null ? null : player.Crew;
			switch (endpoint) {
			case "CrewCheck2.php":
				if (deviceID == "") return "0";
				return crew == null ? "-1" : CrewString(player);
			case "CrewUnfilled2.php":
				return string.Join("~", crews.Values.Where(c => !c.Private && c.Members.Count < MaxMembers).OrderByDescending(c => c.ID).Take(5).Select(Entry));
			case "CrewSearch2.php": {
				var found = crews.Values.FirstOrDefault(c => string.Equals(c.Code, Get("InviteCode"), StringComparison.OrdinalIgnoreCase));
				return found == null ? "0" : Entry(found);
			}
			case "CrewJoin2.php": {
				if (deviceID == "" || !crews.TryGetValue(Int(Get("CrewID")), out var join)) return "-1";
				if (join.Private && !string.Equals(join.Code, Get("InviteCode"), StringComparison.OrdinalIgnoreCase)) return "-1";
				player = Register(deviceID, Get("PlayerName"), Get("CivName"));
				if (player.Crew != join) {
					if (join.Members.Count >= MaxMembers) return "-2";
					Leave(player);
					player.Crew = join;
					join.Members.Add(player);
				}
				return CrewString(player);
			}
			case "CrewCreate2.php": {
				if (deviceID == "") return "-1";
				player = Register(deviceID, Get("PlayerName"), Get("CivName"));
				Leave(player);
				var made = new Crew { ID = nextCrewID++, Name = Get("CrewName"), Tag = Get("CrewTag"), Motto = Get("CrewMotto"),
					Icon = Int(Get("CrewIcon")), Private = Get("CrewPrivacy") == "1", Code = NewCode(), Admin = player, Founded = DateTime.UtcNow };
				made.Members.Add(player);
				player.Crew = made;
				crews[made.ID] = made;
				return CrewString(player);
			}
			case "CrewLeave2.php":
				if (player != null) Leave(player);
				return "1";
			case "CrewKick2.php": {
				if (crew == null || crew.Admin != player || crew.ID != Int(Get("CrewID"))) return "-1";
				var kicked = crew.Members.FirstOrDefault(m => m != player && m.Name == Get("MemberToKick"));
				if (kicked == null) return "-2";
				Leave(kicked);
				return CrewString(player);
			}
			case "CrewMotto2.php":
				if (crew == null || crew.Admin != player || crew.ID != Int(Get("CrewID"))) return "-1";
				crew.Motto = Get("CrewMotto");
				return "1";
			case "GetMessages.php":
			case "SendMessage.php": {
				if (crew == null || crew.ID != Int(Get("CrewID"))) return "-1:" + Token();
				if (endpoint == "SendMessage.php" && Get("Message") != "") {
					Register(deviceID, Get("PlayerName"), "");
					crew.Messages.Add(player.Name + "," + Get("Message"));
				}
				var last = Math.Clamp(Int(Get("LastMID")), 0, crew.Messages.Count);
				return "1:" + crew.Messages.Count + ":" + string.Join(";", crew.Messages.Skip(last)) + ":" + Token();
			}
			case "CrewBoards3.php": {
				Func<Crew, int> score = c => c.Skulls;
				if (Get("IsCareer") == "1") score = c => c.Trophies;
				if (Get("IsTower") == "1") score = c => c.Tower;
				var ranked = crews.Values.OrderByDescending(score).ThenBy(c => c.ID).ToList();
				// TOP: always 10 entries ("0" = empty row); NEAR: the player's crew, the one above, the one below
				// (the client swaps the first two so that rows 11-13 read rank-1, rank, rank+1).
				var top = ranked.Take(10).Select(Entry).Concat(Enumerable.Repeat("0", 10)).Take(10);
				var rank = crew == null ? -1 : ranked.IndexOf(crew);
				string At(int i) { return rank >= 0 && i >= 0 && i < ranked.Count ? Entry(ranked[i]) : "0"; }
				return string.Join("~", top) + "`" + At(rank) + "~" + At(rank - 1) + "~" + At(rank + 1) + "`" + (rank + 1);
			}
			case "CrewTower2.php":
				if (crew == null) return "-1:" + Token();
				crew.Tower++;
				return "1:" + Token() + ":" + crew.Tower;
			case "CrewAdvance2.php": {
				if (deviceID == "") return "0";
				if (!int.TryParse(Get("Progress"), out var skulls) || !int.TryParse(Get("Progress2"), out var trophies)) return "00";
				player = Register(deviceID, Get("PlayerName"), Get("CivName"));
				if (player.Crew != null) player.Skulls += Math.Max(0, skulls);
				player.Trophies += Math.Max(0, trophies);
				return Token();
			}
			case "Raid.php": {
				var others = players.Values.Where(p => p.DeviceID != deviceID && p.Name != "").ToList();
				if (others.Count == 0) return "0`Barbarian`Wilds``0";
				var foe = others[Random.Shared.Next(others.Count)];
				return "1`" + foe.Name + "`" + foe.Civ + "`" + (foe.Crew == null ? "" : foe.Crew.Tag) + "`" + (foe.Crew == null ? 0 : foe.Crew.Icon);
			}
			}
			return null;
		}
	}

	Player Register(string deviceID, string name, string civ) {
		if (!players.TryGetValue(deviceID, out var p)) {
			p = new Player { DeviceID = deviceID };
			players[deviceID] = p;
		}
		if (name != "") p.Name = name;
		if (civ != "") p.Civ = civ;
		return p;
	}

	void Leave(Player p) {
		var c = p.Crew;
		if (c == null) return;
		c.Members.Remove(p);
		p.Crew = null;
		p.Skulls = 0;
		if (c.Members.Count == 0) crews.Remove(c.ID);
		else if (c.Admin == p) c.Admin = c.Members[0];
	}

	string CrewString(Player p) {
		var c = p.Crew;
		var members = string.Join(",", c.Members.Select(m => m.Name + "," + m.Skulls + "," + m.Trophies));
		var secondsLeft = (int)(conquestEnd - DateTime.UtcNow).TotalSeconds;
		return string.Join("~", c.ID, c.Name, p.Skulls, members, c.Code, c.Icon, c.Tag, c.Motto, "0", c.Admin.Name,
			c.Admin == p ? "1" : "0", p.Trophies, c.Founded.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), secondsLeft,
			c.Private ? "1" : "0", c.Tower);
	}

	static string Entry(Crew c) {
		return string.Join(",", c.Admin.Name, c.Name, c.Skulls, c.Members.Count, c.Icon, c.Tag, c.Motto, c.Trophies, c.ID, "0", c.Tower);
	}

	string NewCode() {
		string code;
		do code = RandomNumberGenerator.GetString(CodeLetters, 8);
		while (crews.Values.Any(c => c.Code == code));
		return code;
	}

	static string Token() { return RandomNumberGenerator.GetHexString(32, true); }

	static int Int(string s) { return int.TryParse(s, out var n) ? n : 0; }

	static DateTime NextMonday(DateTime now) {
		var day = now.Date.AddDays(1);
		while (day.DayOfWeek != DayOfWeek.Monday) day = day.AddDays(1);
		return day;
	}
}
