/*
 * Starts the game on a fresh or prepared data folder, types taps and waits into the Session, then
 * checks the menu's profile pages by reading GameManager's static managers, scene and save. Each
 * test depends on the step before it: a page is only entered from the menu that Play.AtMenu
 * reached, so the taps must come in the order shown. Labels are read as TextMesh text found by
 * child-name paths below a manager's transforms.
 */
using System;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>Personal info, history, leaderboards, settings and friends, from the menu.</summary>
public class ProfileTests
{
	/// <summary>
	/// Walks one child per slash-separated name with Transform.Find, so "Timer/Day" means child
	/// Timer, then its child Day. A missing name makes Find return null, and the next step throws.
	/// </summary>
	static string Text(Transform t, string path)
	{
		foreach (string name in path.Split('/')) t = t.Find(name);
		return t.GetComponent<TextMesh>().text;
	}

	[Fact]
	public void PersonalInfoShowsTheRecordTheExpBarAndTheItemTimers()
	{
		// Two days, three hours and one minute ahead. The page shows the whole days as "2 days",
		// and the remainder as a timer from 03:01 down toward 03:00 as seconds pass, hence the
		// StartsWith check.
		long inTwoDays = GameManager.GetTimestamp(DateTime.Now.AddDays(2).AddHours(3).AddMinutes(1));
		Session s = Play.AtMenu(false, Play.SavedGame("{\"IsFirstTime\":false,\"PlayerName\":\"Ana\",\"Currency\":45000,\"CurrentTitleLevel\":3,\"CurrentTitleLevelExp\":8,"
			+ "\"Achievement_Played\":10,\"Achievement_Win\":4,\"Achievement_Lost\":5,\"removeAds\":-99,\"expDoubleTime\":" + inTwoDays + "}"));
		s.Type("tap btn_menuPersonal_Personal", "wait 2");

		PersonalInfoManager p = GameManager.personalInfo_Manager;
		Assert.Equal(CurrentScene.Personal, GameManager.currentScene);
		Assert.Equal("Ana", p.nameText.text);
		// Level 3 starts at 6 EXP and level 4 at 12: 8 EXP is 2 of 6.
		Assert.Equal("2/6", Text(p.expTransform, "Percentage"));
		// From the save: 10 played, 4 wins and 5 losses leave 10 - 4 - 5 = 1 draw, and 4 of 10 is
		// a 40 % win rate.
		Assert.Equal(new[] { "4 Wins", "5 Losses", "1 Draws", "40 % Win rate", "45,000" },
			new[] { p.winText.text, p.lostText.text, p.drawText.text, p.winRateText.text, p.coinText.text });
		Assert.Equal("2 days", Text(p.item_Transforms[1], "Timer/Day"));
		Assert.StartsWith("03:0", Text(p.item_Transforms[1], "Timer/Timer"));
		// The save sets no time for this item, so it shows zero days.
		Assert.Equal("0 days", Text(p.item_Transforms[0], "Timer/Day"));
		// Ads removed for good: the timer hides and "permanent" shows.
		Assert.False(p.item_Transforms[2].Find("Timer").gameObject.activeSelf);
		Assert.True(p.item_Transforms[2].Find("Permanent").gameObject.activeSelf);

		s.Type("tap btn_Personal_Exit", "wait 2");
		Assert.Equal(CurrentScene.Menu, GameManager.currentScene);
	}

	[Fact]
	public void HistoryListsTheGamePlayedAboveTheOlderOne()
	{
		// The save holds last week's game and an entry with no date, which is left out.
		long lastWeek = GameManager.GetTimestamp(DateTime.Now.AddDays(-7));
		// The history entries are JSON strings nested in the save's JSON, so their quotes are
		// escaped twice. The slot after the dated entry is null.
		Session s = Play.AtMenu(true, Play.SavedGame("{\"historyCounts\":1,\"historyIndex\":1,\"gameHistory\":[\"{\\\"Date\\\":" + lastWeek
			+ ",\\\"DidWin\\\":\\\"False\\\",\\\"Result\\\":-40}\",null,\"{\\\"DidWin\\\":\\\"True\\\",\\\"Result\\\":10}\"]}"));
		s.Type("tap btn_menu_Play", "wait 2", "tap btn_Level", "wait 2", "tap btn_pop_Yes");
		// Tip then Play every half second, for at most 400 turns, until the round ends.
		for (int i = 0; i < 400 && GameManager.currentScene != CurrentScene.GameOver; i++) s.Type("tap btn_Tip", "tap btn_Play", "wait 0.5");
		// Read while the round's result is still held, to compare with the newest history entry
		// below.
		bool won = GameManager.gamePlay_Manager.didPlayerWin;
		s.Type("wait 3", "tap btn_Next", "wait 3");
		// The next-game popups: No until the menu is back.
		for (int i = 0; i < 6 && GameManager.currentScene != CurrentScene.Menu; i++) s.Type("tap btn_pop_No", "wait 3");
		s.Type("tap btn_menuCurrency_Setting", "wait 2", "tap btn_History", "wait 2");

		Assert.Equal(CurrentScene.History, GameManager.currentScene);
		// One entry was saved before the round and one was added by it.
		Assert.Equal(2, (int)GameManager.gameSave.historyCounts);
		Transform list = GameManager.history_Manager.historyList_Anchor;
		// Rows are named by position, with the newest first.
		Assert.Equal(new[] { "1", "2" }, list.Cast<Transform>().Select(t => t.name));
		Transform newest = list.Find("1"), older = list.Find("2");
		Assert.Equal(DateTime.Now.ToShortDateString(), Text(newest, "Texts/Date"));
		Assert.Equal(won, newest.Find("Win").gameObject.activeSelf);
		Assert.Equal(won, Text(newest, "Texts/Score").StartsWith("+"));
		Assert.Equal(DateTime.Now.AddDays(-7).ToShortDateString(), Text(older, "Texts/Date"));
		// A loss shows its size with the lost frame.
		Assert.Equal("40", Text(older, "Texts/Score"));
		Assert.True(older.Find("Lost").gameObject.activeSelf);
	}

	[Fact]
	public void LeaderboardsRankFromTheServerAndShowAPlayersDetails()
	{
		Session s = Play.AtMenu();
		s.Type("tap btn_menu_LeaderboardsPage", "wait 3");
		LeaderboardsManager board = GameManager.leaderboards_Manager;
		Assert.Equal(State.Listening, GameManager.sceneState);
		ZendeNexGamble.Ranking.Data[] coins = ZendeNexGamble.RankingCoin.rankingDatas;
		Assert.Equal(coins.Length, board.rankList_Transform.childCount);
		Assert.Equal(coins[0].name, Text(board.rankList_Transform, "1/Texts/Name"));
		int self = Array.FindIndex(coins, r => r.name == GameManager.gameSave.PlayerName) + 1;
		Assert.Equal(self.ToString(), Text(board.selfTexts, "Rank"));
		// The player's own row in the coin ranking shows its coin count.
		Assert.Equal("30,000", Text(board.rankList_Transform, self + "/Texts/Value"));

		// On the Won tab, row 2's opponent button opens the details of the second entry in the win
		// ranking.
		s.Type("tap btn_Won", "wait 1", "tap 2/btn_Leaderboard_Opponent", "wait 1");
		ZendeNexGamble.Ranking.Data second = ZendeNexGamble.RankingWin.rankingDatas[1];
		Assert.Equal(Tab.Won, board.tab);
		Assert.Equal(second.name, Text(board.opponentInfo, "Name"));
		s.Type("tap btn_leaderboard_Info", "wait 2");
		Assert.Equal("Info", board.currentPage);
		Assert.Equal(second.name, board.nameText.text);
		Assert.Equal(second.winCount + " Wins", board.winText.text);
		s.Type("tap btn_Leaderboard_Exit", "wait 1");
		Assert.Equal("Leaderboard", board.currentPage);
	}

	[Fact]
	public void LeaderboardsOfflineGiveTheErrorPopupAndTheMenu()
	{
		Session s = Play.AtMenu(offline: true);
		s.Type("tap btn_menu_LeaderboardsPage", "wait 3");
		// The expected text is the error message from the text table, passed through the same line
		// breaking the pop-up uses.
		Assert.Equal(GameManager.TextBreak(GameManager.TextString("Message", "TEXT_ERROR_LEADERBOARD", "EN_US")),
			Text(GameManager.popUp_Manager.popUpMessage_Obj.transform, "Message"));
		s.Type("tap btn_pop_No", "wait 3");
		Assert.Equal(CurrentScene.Menu, GameManager.currentScene);
		Assert.Equal(State.Listening, GameManager.sceneState);
	}

	[Fact]
	public void SettingsChangeAndKeepVolumesSpeedAndLanguageThenHomeQuits()
	{
		// Both sessions share this folder, so the second start reads what the first one kept.
		string data = Play.NewDataDir();
		Session s = Play.AtMenu(false, data);
		// One tap on Music leaves music at 0, and two on Effect leave effects at 0.25. Speed is
		// tapped once and the language is switched to ZH_TW.
		s.Type("tap btn_menuPersonal_Home", "wait 2", "tap btn_Music", "tap btn_Effect", "tap btn_Effect", "tap btn_Speed", "tap btn_ZH_TW", "wait 1");
		Assert.Equal(CurrentScene.Setting, GameManager.currentScene);
		Assert.Equal(new[] { 0f, 0.25f }, new[] { GameManager.musicVolume, GameManager.effectVolume });
		Assert.Equal(0.25f, GameManager.game_Manager.effect_AudioPlayers[0].volume);
		Assert.Equal("設定", GameManager.setting_Manager.titleText.text);

		// A new start on the same folder restores the volumes, the speed of 2 and the language.
		s = Play.AtMenu(false, data);
		Assert.Equal(new[] { 0f, 0.25f }, new[] { GameManager.musicVolume, GameManager.effectVolume });
		Assert.Equal(2, GameManager.gameSave.GameSpeed);
		Assert.Equal("ZH_TW", GameManager.language_Type);
		s.Type("tap btn_menuCurrency_Setting", "wait 2", "tap btn_EN_US", "tap btn_Support", "wait 1");
		Assert.Equal("EN_US", ObscuredPrefs.GetString("Language"));
		Assert.Equal("Settings", GameManager.setting_Manager.titleText.text);
		Assert.Contains("Support", ZendeNex.Calls);

		s.Type("tap btn_Home", "wait 1");
		// Home asks first with pop-up type 0, and Leave ends the session.
		Assert.Equal(0, GameManager.popUp_Manager.popUpMessage_Type);
		s.Type("tap btn_pop_Leave");
		Assert.True(s.Finished);
	}

	[Fact]
	public void FriendsLeadToTheWorkInProgressPanel()
	{
		Session s = Play.AtMenu();
		s.Type("tap btn_menu_FriendsPage", "wait 2");
		Assert.Equal(CurrentScene.WIP, GameManager.currentScene);
		Assert.Equal(GameManager.TextString("Others", "WIP", "EN_US"), GameManager.wip_Manager.wip_Text.text);
		s.Type("tap btn_WIP_Exit", "wait 2");
		Assert.Equal(CurrentScene.Menu, GameManager.currentScene);
	}
}
