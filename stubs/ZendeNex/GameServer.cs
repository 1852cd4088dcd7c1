// Stands in for the game's server: answers each action from the request and its own plain JSON state file, server.json in the data folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using StandIn;

internal static class GameServer
{
	internal const int PlayerUid = 100000;
	const double NormalBonus = 1000, VipBonus = 5000;
	const int ChestCooldown = 4 * 3600, CollectCooldown = 3600;
	const int MaxLevel = 10, MaxAlliance = 5, MaxFriendship = 5;
	static readonly string[] Buildings = { "gold_box", "gold_mine", "badge", "alliance", "scroll", "gem_box", "crown", "zendenex", "golden_member" };
	// The users the server starts with besides the player; nobody plays them.
	static readonly string[] Names = { "Alice", "Bruno", "Chen", "Dara", "Emil", "Fumi", "Gus", "Hana", "Ivan", "Jade", "Kofi", "Lena" };
	static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true,
		Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
	static readonly Random random = new Random();

	internal class User
	{
		public int Uid;
		public string Name = string.Empty, AvatarFrame = string.Empty, Data = string.Empty;
		public int Title, TitleLevel = 1, CoinLevel = 1, Gem, PlayCount, WinCount;
		public double Coin;
		public string SignDate = string.Empty;
		public int SignDay, SignTotal;
		public long NormalOpen, VipOpen, GoldNext, GemNext;
		public int InvitedBy, Unclaimed, ExtraClaimed;
		public List<int> Friends = new List<int>();
		public Dictionary<string, int> Levels = new Dictionary<string, int>();
		public Dictionary<string, long> Upgrades = new Dictionary<string, long>();
		public Dictionary<int, int> Allies = new Dictionary<int, int>();
		public Dictionary<int, Entry> Events = new Dictionary<int, Entry>();
	}

	/// <summary>A user's part in one round (one local day) of event 1 or 2.</summary>
	internal class Entry
	{
		public int Round, Value, Prize;
		public bool Joined, Played, Rewarded;
	}

	internal class State
	{
		public List<User> Users = new List<User>();
		public Dictionary<string, string> Tickets = new Dictionary<string, string>();
		// Posted by hand: lobby messages as rows of message, two button labels and kind; in-game alerts.
		public List<string[]> LobbyMessages = new List<string[]>();
		public List<string> Alerts = new List<string>();
	}

	// The request being answered.
	static State state;
	static User me;
	static Hashtable payload;
	static Hashtable reply;
	static long now;

	/// <summary>The reply to ACTION, or null with ERROR set to the refusal's code.</summary>
	internal static Hashtable Handle(string action, Hashtable request, out string error)
	{
		state = Load();
		me = Find(PlayerUid);
		payload = request;
		reply = new Hashtable();
		now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		error = Answer(action);
		if (error != null) {
			return null;
		}
		Save(state);
		return reply;
	}

	static string StatePath { get { return Path.Combine(Runtime.DataDir, "server.json"); } }

	internal static State Load()
	{
		return File.Exists(StatePath) ? JsonSerializer.Deserialize<State>(File.ReadAllText(StatePath), Options) : NewState();
	}

	internal static void Save(State s)
	{
		File.WriteAllText(StatePath, JsonSerializer.Serialize(s, Options));
	}

	static State NewState()
	{
		State s = new State();
		s.Users.Add(new User { Uid = PlayerUid });
		for (int i = 1; i <= Names.Length; i++) {
			s.Users.Add(new User { Uid = PlayerUid + i, Name = Names[i - 1], TitleLevel = 3 * i, CoinLevel = 1 + i / 4,
				Coin = 25000.0 * i, Gem = 15 * i, PlayCount = 40 * i, WinCount = 15 * i });
		}
		return s;
	}

	static string Answer(string action)
	{
		switch (action) {
		case "system_check_version":
			reply["has_new_version"] = false;
			return null;
		case "user_update": return UserUpdate();
		case "user_rename": return Rename();
		case "sign_info":
			reply["today_day"] = SignDay();
			reply["today_has_sign"] = me.SignDate == Today(0);
			reply["sign_up_to"] = me.SignTotal;
			return null;
		case "sign_sign": return Sign();
		case "treasure_check":
			reply["normal_bonus"] = NormalBonus;
			reply["vip_bonus"] = VipBonus;
			reply["normal_next_open_time"] = Left(me.NormalOpen);
			reply["vip_next_open_time"] = Left(me.VipOpen);
			return null;
		case "treasure_open": return OpenTreasure();
		case "game_rank":
			Hashtable data = new Hashtable();
			data["win_count"] = Rank(u => u.WinCount);
			data["play_count"] = Rank(u => u.PlayCount);
			data["coin"] = Rank(u => u.Coin);
			data["gem"] = Rank(u => u.Gem);
			data["overall_level"] = Rank(u => u.TitleLevel);
			reply["data"] = data;
			return null;
		case "game_random_user":
			reply["rand_users"] = Rows(state.Users.Where(u => u != me).OrderBy(u => random.Next()).Take(10));
			return null;
		case "invite_info":
			reply["invite_code"] = me.Uid.ToString();
			reply["is_invited"] = me.InvitedBy != 0;
			reply["unclaimed_count"] = me.Unclaimed;
			reply["invite_extra_count"] = Extra();
			reply["friend_list"] = Rows(me.Friends.Select(Find));
			return null;
		case "invite_code_send": return SendInviteCode();
		case "invite_redeem":
			if (me.Unclaimed == 0) { return "invite_redeem_1"; }
			reply["redeem_count"] = me.Unclaimed;
			me.Unclaimed = 0;
			return null;
		case "invite_redeem_extra":
			if (Extra() <= 0) { return "invite_redeem_extra_1"; }
			me.ExtraClaimed++;
			return null;
		case "game_result_report":
			me.PlayCount++;
			if ((string)payload["result"] == "win") { me.WinCount++; }
			me.Coin += Convert.ToDouble(payload["diff"]);
			return null;
		case "building_get_info":
			reply["building_info"] = BuildingInfo();
			return null;
		case "building_upgrade": return Upgrade();
		case "building_speed_up": return SpeedUp();
		case "building_finish_upgrade":
			Settle();
			if (Array.IndexOf(Buildings, payload["building"]) < 0 || me.Upgrades.ContainsKey((string)payload["building"])) {
				return "building_finish_upgrade_1";
			}
			reply["building_info"] = BuildingInfo();
			return null;
		case "alliance_info":
			reply["alliance_info"] = Rows(me.Allies.Keys.Select(Find));
			reply["alliance_request_info"] = new ArrayList();
			reply["uncollect_money"] = GoldReady();
			reply["uncollect_gem"] = GemReady();
			reply["max_money"] = 100.0 * MaxFriendship * MaxAlliance;
			reply["max_gem"] = MaxFriendship * MaxAlliance;
			reply["next_collect_time_left"] = Left(me.GoldNext);
			reply["alliance_max_friendship"] = MaxFriendship;
			reply["max_alliance"] = MaxAlliance;
			return null;
		case "alliance_recommend":
			reply["recommend_info"] = Rows(state.Users.Where(u => u != me && !me.Allies.ContainsKey(u.Uid)).Take(5));
			return null;
		case "alliance_request_send": return RequestAlliance();
		case "alliance_request_respond":
			if ((string)payload["answer"] != "accept" && (string)payload["answer"] != "reject") { return "alliance_request_respond_2"; }
			// The other users send no requests, so there is none to answer.
			return Other() == null ? "alliance_request_respond_3" : "alliance_request_respond_1";
		case "alliance_upgrade": return UpgradeAlliance();
		case "alliance_remove":
			if (!Ticket()) { return "alliance_remove_1"; }
			User ally = Other();
			if (ally == null || !me.Allies.ContainsKey(ally.Uid)) { return "alliance_remove_2"; }
			me.Allies.Remove(ally.Uid);
			ally.Allies.Remove(me.Uid);
			Done(new Hashtable());
			return null;
		case "alliance_collect_money": return CollectMoney();
		case "alliance_collect_gem": return CollectGem();
		case "ticket_status": return TicketStatus();
		case "event_info":
			reply["event1_info"] = EventInfo(1);
			reply["event2_info"] = EventInfo(2);
			return null;
		case "event_1_info":
		case "event_2_info":
			foreach (DictionaryEntry e in EventInfo(action == "event_1_info" ? 1 : 2)) {
				reply[e.Key] = e.Value;
			}
			return null;
		case "event_1_join":
		case "event_2_join": return JoinEvent(action == "event_1_join" ? 1 : 2);
		case "event_1_play":
		case "event_2_play": return PlayEvent(action == "event_1_play" ? 1 : 2);
		case "event_2_reward":
			Entry entry = Event(2);
			if (entry.Prize == 0 || entry.Rewarded) { return "event_2_reward_1"; }
			entry.Rewarded = true;
			reply["prize"] = entry.Prize;
			return null;
		default:
			return action + "_unknown";
		}
	}

	static User Find(int uid)
	{
		return state.Users.Find(u => u.Uid == uid);
	}

	/// <summary>The user named by the request's "uid".</summary>
	static User Other()
	{
		int uid;
		return int.TryParse(Convert.ToString(payload["uid"]), out uid) ? Find(uid) : null;
	}

	static int Left(long at)
	{
		return (int)Math.Max(0, at - now);
	}

	static ArrayList Rows(IEnumerable<User> users)
	{
		ArrayList rows = new ArrayList();
		foreach (User u in users) {
			rows.Add(Profile(u));
		}
		return rows;
	}

	static Hashtable Profile(User u)
	{
		Hashtable row = new Hashtable();
		row["uid"] = u.Uid;
		row["name"] = u.Name;
		row["avatar"] = string.Empty;
		row["title"] = u.Title;
		row["title_level"] = u.TitleLevel;
		row["overall_level"] = u.TitleLevel;
		row["coin"] = u.Coin;
		row["gem"] = u.Gem;
		row["coin_level"] = u.CoinLevel;
		row["play_count"] = u.PlayCount;
		row["win_count"] = u.WinCount;
		row["avatar_frame"] = u.AvatarFrame;
		row["country"] = string.Empty;
		int friendship;
		if (me.Allies.TryGetValue(u.Uid, out friendship)) {
			row["friendship"] = friendship;
			row["upgrade_gem_cost"] = 10 * friendship;
		}
		return row;
	}

	static string UserUpdate()
	{
		if (payload.ContainsKey("data")) { me.Data = (string)payload["data"]; }
		if (payload.ContainsKey("title_level")) { me.TitleLevel = Convert.ToInt32(payload["title_level"]); }
		if (payload.ContainsKey("coin")) { me.Coin = Convert.ToDouble(payload["coin"]); }
		if (payload.ContainsKey("gem")) { me.Gem = Convert.ToInt32(payload["gem"]); }
		if (payload.ContainsKey("title")) { me.Title = Convert.ToInt32(payload["title"]); }
		if (payload.ContainsKey("play_count")) { me.PlayCount = Convert.ToInt32(payload["play_count"]); }
		if (payload.ContainsKey("win_count")) { me.WinCount = Convert.ToInt32(payload["win_count"]); }
		if (payload.ContainsKey("coin_level")) { me.CoinLevel = Convert.ToInt32(payload["coin_level"]); }
		if (payload.ContainsKey("avatar_frame")) { me.AvatarFrame = (string)payload["avatar_frame"]; }
		return null;
	}

	static string Rename()
	{
		string name = (string)payload["name"];
		if (state.Users.Exists(u => u != me && u.Name == name)) {
			return "user_rename_1";
		}
		me.Name = name;
		return null;
	}

	// ---- daily sign-in, by the local date; consecutive days count 1..7 ----

	static string Today(int offset)
	{
		return DateTime.Now.AddDays(offset).ToString("yyyy-MM-dd");
	}

	/// <summary>Today's day in the run: the day signed today, else the day a sign-in today would be.</summary>
	static int SignDay()
	{
		if (me.SignDate == Today(0)) { return me.SignDay; }
		return me.SignDate == Today(-1) ? me.SignDay % 7 + 1 : 1;
	}

	static string Sign()
	{
		if (me.SignDate == Today(0)) {
			return "sign_sign_1";
		}
		me.SignDay = SignDay();
		me.SignDate = Today(0);
		me.SignTotal++;
		reply["today_day"] = me.SignDay;
		reply["next_sign"] = (int)(DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds;
		return null;
	}

	// ---- chests ----

	static string OpenTreasure()
	{
		string type = (string)payload["type"];
		bool vip = type == "vip";
		long open = vip ? me.VipOpen : me.NormalOpen;
		reply["type"] = type;
		if (Left(open) > 0) {
			reply["bonus"] = 0d;
			reply["next_open_time"] = Left(open);
			return null;
		}
		if (vip) { me.VipOpen = now + ChestCooldown; } else { me.NormalOpen = now + ChestCooldown; }
		reply["bonus"] = vip ? VipBonus : NormalBonus;
		reply["next_open_time"] = ChestCooldown;
		return null;
	}

	static Hashtable Rank(Func<User, double> value)
	{
		List<User> sorted = state.Users.OrderByDescending(value).ThenBy(u => u.Uid).ToList();
		ArrayList list = new ArrayList();
		foreach (User u in sorted) {
			Hashtable row = Profile(u);
			row["value"] = value(u);
			list.Add(row);
		}
		Hashtable rank = new Hashtable();
		rank["rank"] = sorted.IndexOf(me) + 1;
		rank["value"] = value(me);
		rank["list"] = list;
		return rank;
	}

	// ---- invite codes: a user's code is its uid; using one links both users, each with a reward to claim ----

	static int Extra()
	{
		return me.Friends.Count / 5 - me.ExtraClaimed;
	}

	static string SendInviteCode()
	{
		int uid;
		User from = int.TryParse((string)payload["invite_code"], out uid) ? Find(uid) : null;
		if (me.InvitedBy != 0 || from == null || from == me) {
			return "invite_code_send_1";
		}
		me.InvitedBy = from.Uid;
		me.Friends.Add(from.Uid);
		from.Friends.Add(me.Uid);
		me.Unclaimed++;
		from.Unclaimed++;
		return null;
	}

	// ---- trades carry a ticket; the server keeps each done ticket's output for ticket_status ----

	static bool Ticket()
	{
		string ticket = payload["ticket_id"] as string;
		return ticket != null && ticket.Length == 32;
	}

	static void Done(Hashtable output)
	{
		state.Tickets[(string)payload["ticket_id"]] = JSON.JsonEncode(output);
	}

	static string TicketStatus()
	{
		string ticket = payload["ticket_ids"] as string;
		if (ticket == null || ticket.Length != 32) {
			return "ticket_status_1";
		}
		string output;
		Hashtable status = new Hashtable();
		status["is_done"] = state.Tickets.TryGetValue(ticket, out output);
		status["output"] = output ?? string.Empty;
		Hashtable data = new Hashtable();
		data[ticket] = status;
		reply["data"] = data;
		return null;
	}

	// ---- buildings: levels 0..10, each level taking a minute a level to build ----

	static int Level(string building)
	{
		int level;
		return me.Levels.TryGetValue(building, out level) ? level : 0;
	}

	/// <summary>Upgrades whose time is up count as done.</summary>
	static void Settle()
	{
		foreach (string b in me.Upgrades.Where(p => p.Value <= now).Select(p => p.Key).ToList()) {
			me.Levels[b] = Level(b) + 1;
			me.Upgrades.Remove(b);
		}
	}

	static Hashtable BuildingInfo()
	{
		Settle();
		Hashtable info = new Hashtable();
		ArrayList upgrading = new ArrayList();
		for (int i = 0; i < Buildings.Length; i++) {
			string b = Buildings[i];
			int level = Level(b), next = Math.Min(level + 1, MaxLevel), second = Math.Min(level + 2, MaxLevel);
			info[b + "_level"] = level;
			info[b + "_next_level"] = next;
			info[b + "_next_next_level"] = second;
			info[b + "_max_level"] = MaxLevel;
			info[b + "_open_level"] = i * 5;
			info[b + "_effect"] = 10.0 * level;
			info[b + "_next_level_effect"] = 10.0 * next;
			info[b + "_next_next_level_effect"] = 10.0 * second;
			info[b + "_next_level_building_cost"] = 1000.0 * next;
			info[b + "_next_next_level_building_cost"] = 1000.0 * second;
			info[b + "_next_level_building_time"] = 60 * next;
			info[b + "_next_next_level_building_time"] = 60 * second;
			info[b + "_next_level_speed_up_cost"] = 5.0 * next;
			info[b + "_next_next_level_speed_up_cost"] = 5.0 * second;
			long end;
			if (me.Upgrades.TryGetValue(b, out end)) {
				Hashtable row = new Hashtable();
				row["name"] = b;
				row["time_left"] = Left(end);
				upgrading.Add(row);
			}
		}
		info["upgrading_buildings"] = upgrading;
		return info;
	}

	static string Upgrade()
	{
		if (!Ticket()) { return "building_upgrade_1"; }
		Settle();
		string b = payload["building"] as string;
		int index = Array.IndexOf(Buildings, b);
		if (index < 0 || me.Upgrades.ContainsKey(b) || Level(b) >= MaxLevel || me.TitleLevel < index * 5) {
			return "building_upgrade_2";
		}
		me.Upgrades[b] = now + 60 * (Level(b) + 1);
		Done(new Hashtable { { "building", b } });
		reply["building_info"] = BuildingInfo();
		return null;
	}

	static string SpeedUp()
	{
		if (!Ticket()) { return "building_speed_up_1"; }
		Settle();
		string b = payload["building"] as string;
		if (b == null || !me.Upgrades.ContainsKey(b)) {
			return "building_speed_up_2";
		}
		me.Upgrades.Remove(b);
		me.Levels[b] = Level(b) + 1;
		Done(new Hashtable { { "building", b } });
		reply["building_info"] = BuildingInfo();
		return null;
	}

	// ---- alliances: the other users accept a request as it arrives; allies share coins and gems once an hour ----

	static string RequestAlliance()
	{
		User other = Other();
		if (other == null) { return "alliance_request_send_1"; }
		if (other == me) { return "alliance_request_send_3"; }
		if (me.Allies.ContainsKey(other.Uid)) { return "alliance_request_send_2"; }
		if (me.Allies.Count >= MaxAlliance) { return "alliance_request_send_6"; }
		if (other.Allies.Count >= MaxAlliance) { return "alliance_request_send_7"; }
		me.Allies[other.Uid] = 1;
		other.Allies[me.Uid] = 1;
		return null;
	}

	static string UpgradeAlliance()
	{
		if (!Ticket()) { return "alliance_upgrade_1"; }
		User ally = Other();
		if (ally == null || !me.Allies.ContainsKey(ally.Uid)) { return "alliance_upgrade_2"; }
		int friendship = me.Allies[ally.Uid];
		if (Convert.ToInt32(payload["friendship"]) != friendship) { return "alliance_upgrade_3"; }
		if (friendship >= MaxFriendship) { return "alliance_upgrade_4"; }
		friendship++;
		me.Allies[ally.Uid] = friendship;
		ally.Allies[me.Uid] = friendship;
		reply["friendship"] = friendship;
		reply["upgrade_gem_cost"] = 10 * friendship;
		Done(new Hashtable { { "friendship", friendship } });
		return null;
	}

	static double GoldReady()
	{
		return Left(me.GoldNext) > 0 ? 0d : 100.0 * me.Allies.Values.Sum();
	}

	static int GemReady()
	{
		return Left(me.GemNext) > 0 ? 0 : me.Allies.Values.Sum();
	}

	static string CollectMoney()
	{
		if (!Ticket()) { return "alliance_collect_money_1"; }
		double money = GoldReady();
		if (money == 0) { return "alliance_collect_money_2"; }
		me.Coin += money;
		me.GoldNext = now + CollectCooldown;
		reply["money"] = me.Coin;
		Done(new Hashtable { { "money", money } });
		return null;
	}

	static string CollectGem()
	{
		if (!Ticket()) { return "alliance_collect_gem_1"; }
		int gem = GemReady();
		if (gem == 0) { return "alliance_collect_gem_2"; }
		me.Gem += gem;
		me.GemNext = now + CollectCooldown;
		reply["gem"] = me.Gem;
		Done(new Hashtable { { "gem", gem } });
		return null;
	}

	// ---- events 1 and 2: a round a day in the player's time zone; join once, play once ----

	static int Round(out int endLeft)
	{
		long local = now + (long)Convert.ToDouble(payload["timezone"] ?? 0);
		DateTime day = DateTimeOffset.FromUnixTimeSeconds(local).UtcDateTime;
		endLeft = 86400 - (int)(local % 86400);
		return day.Year * 10000 + day.Month * 100 + day.Day;
	}

	static Entry Event(int n)
	{
		int endLeft;
		int round = Round(out endLeft);
		Entry entry;
		if (!me.Events.TryGetValue(n, out entry) || entry.Round != round) {
			entry = new Entry { Round = round };
			me.Events[n] = entry;
		}
		return entry;
	}

	static Hashtable EventInfo(int n)
	{
		int endLeft;
		int round = Round(out endLeft);
		Entry mine = Event(n);
		Hashtable info = new Hashtable();
		info["status"] = mine.Joined ? "joined" : "started";
		info["event_id"] = round;
		info["start_time_left"] = 0;
		info["end_time_left"] = endLeft;
		Entry e = null;
		List<User> players = state.Users.Where(u => u.Events.TryGetValue(n, out e) && e.Round == round && e.Joined)
			.OrderByDescending(u => u.Events[n].Value).ToList();
		ArrayList list = new ArrayList();
		foreach (User u in players) {
			Hashtable row = Profile(u);
			row["value"] = (double)u.Events[n].Value;
			list.Add(row);
		}
		info["current_rank"] = players.IndexOf(me) + 1;
		info["current_value"] = (double)mine.Value;
		info["current_rank_info"] = list;
		if (n == 2) {
			info["prize"] = mine.Prize;
			info["rewarded"] = mine.Rewarded;
		}
		return info;
	}

	static string JoinEvent(int n)
	{
		Entry entry = Event(n);
		if (entry.Joined) {
			return "event_" + n + "_join_1";
		}
		entry.Joined = true;
		int endLeft;
		reply["event_id"] = Round(out endLeft);
		reply["end_time_left"] = endLeft;
		return null;
	}

	static string PlayEvent(int n)
	{
		Entry entry = Event(n);
		if (!entry.Joined || entry.Played || Convert.ToInt32(payload["event_id"]) != entry.Round) {
			return "event_" + n + "_play_1";
		}
		entry.Played = true;
		if (n == 1) {
			entry.Value = 5;
			reply["diamond"] = entry.Value;
		} else {
			int endLeft;
			Round(out endLeft);
			if ((string)payload["result"] == "win") {
				entry.Value = 1;
				entry.Prize = 10;
			}
			reply["end_time_left"] = endLeft;
		}
		return null;
	}
}
