using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>The platform client's calls (ZendeNexGamble, ZendeNexTemplate) against the platform stand-ins: those the game makes
/// through GameManager and its managers as the game passes them, where no job test already takes the path; the others
/// which nothing in the game answers, with a listener of the test's own.</summary>
public class PlatformTests
{
	/// <summary>
	/// The client answers by SendMessage to the method name given, so Done is found by name even
	/// though it is private. PopupMessage does nothing, so a refusal only shows up as a false in
	/// Results.
	/// </summary>
	class Listener : MonoBehaviour, ZendeNexGamble.IBehavior
	{
		public readonly List<bool> Results = new List<bool>();

		void Done(bool isSuccess) { Results.Add(isSuccess); }

		public void PopupMessage(string message, string[] buttons, GameObject listener, string callback) { }
	}

	/// <summary>
	/// Records only the template callbacks the last test checks; the others do nothing.
	/// </summary>
	class TemplateBehavior : ZendeNexTemplate.IZendeNexBehavior
	{
		public readonly List<string> Events = new List<string>();

		public void setGameHasControl(bool hasControl) { }
		public void setConnectingAnimation(bool isActive) { }
		public void popupMessage(string message, string[] buttons, GameObject listener, string callback) { Events.Add("popup"); }
		public void onSynchroDataWithServer(string serverData) { }
		public void onCheckVersionEnd() { Events.Add("version checked"); }
		public void onAssetBundleDownloading(float progress) { }
		public void onAssetBundleDownloadEnd() { Events.Add("bundles ready"); }
		public void customizeMissionWall(ZendeNexMissionWall missionWall) { Events.Add("wall " + (missionWall != null)); }
		public void gainMissionReward(int prize) { Events.Add("reward " + prize); }
		public void buyDiamond(GameObject listener, string onBuySuccess, string onBuyFailed) { }
		public void onMissionWallEnd() { }
	}

	/// <summary>A fresh engine and data folder, and a listener for the client's callbacks.</summary>
	static Listener Fresh(bool offline = false)
	{
		// Reset raises Runtime.Resetting, which clears the ZendeNex stub's call log, timers,
		// queued replies, server error and test switches. Each Fresh test therefore starts with
		// unpaid purchases and a zero offer wall.
		Runtime.Reset();
		Runtime.DataDir = Play.NewDataDir();
		Runtime.Offline = offline;
		return new GameObject("Listener").AddComponent<Listener>();
	}

	/// <summary>Makes the call, runs frames until the listener's "Done" answers, and returns the answer.</summary>
	static bool Ask(Listener l, Action<GameObject> call)
	{
		int before = l.Results.Count;
		call(l.gameObject);
		// Stub replies are queued and delivered at the end of a frame. A reply queued during a
		// delivery goes into the new queue and arrives one frame later, so a call that chains
		// replies needs several frames; ten bounds the wait.
		for (int i = 0; i < 10 && l.Results.Count == before; i++) {
			Runtime.Frame();
		}
		// A missing answer, or a second one, fails here; otherwise the newest flag is returned.
		Assert.Equal(before + 1, l.Results.Count);
		return l.Results.Last();
	}

	/// <summary>The error codes the game's calls ask ZendeNexGamble to answer without a popup.</summary>
	static readonly int[] Ignore = { -200, -500, -501 };

	/// <summary>Makes a call the game makes and runs frames for its reply.</summary>
	static void Send(Session s, Action call)
	{
		// Unlike the stub's own Send, this runs the call at once and then lets the session advance
		// one second of frames, so the reply and any popup it opens are in place.
		call();
		s.Run("wait 1");
	}

	[Fact]
	public void ASecondSignInTheSameDayIsRefused()
	{
		Session s = Play.AtMenu();
		s.Type("tap btn_menu_QuestPage", "wait 3", "tap btn_SignIn", "wait 3", "tap 1/btn_On", "wait 6");
		Assert.True(ZendeNexGamble.IsSignInToday);
		// One day has been signed, and the sign-in is cooling down.
		Assert.Equal(1, ZendeNexGamble.SignInElapsed);
		Assert.True(ZendeNexGamble.SignInCooldown > 0f);

		// As SignInManager.SignIn asks.
		Send(s, () => ZendeNexGamble.GambleSignIn(null, GameManager.signIn_Manager.gameObject, "OnSignInSuccess", Ignore));
		// The second sign-in is refused with the sign-in error, and since that code is not in
		// Ignore the game shows its generic popup. The diamonds stay at the first day's 5.
		Assert.Equal(ZendeNexGamble.ERROR_SIGNIN_FAILED, ZendeNex.GetServerErrorCode());
		Assert.Contains("Something went wrong.", s.Run("show PopUp"));
		Assert.Equal(5, (int)GameManager.gameSave.Diamond);
	}

	[Fact]
	public void ASecondChestOpenInTheCooldownIsRefused()
	{
		Session s = Play.AtMenu();
		s.Type("tap btn_menu_ChestPage", "wait 3", "tap Chest_Close", "wait 1");

		// As ChestManager.OpenChest asks; the chest already shows as opened, so only a direct call reaches the server.
		Send(s, () => ZendeNexGamble.GambleTreasureOpen(GameManager.game_Manager, GameManager.chest_Manager.gameObject, "OnSuccess", ZendeNexGamble.MEMBER_NORMAL, Ignore));
		// The refusal pays nothing and leaves the cooldown running; the balance stays at 31,000
		// from the first opening.
		Assert.Equal(0d, ZendeNexGamble.TreasureReward);
		Assert.True(ZendeNexGamble.TreasureCooldown > 0f);
		Assert.Contains("Could not open the chest.", s.Run("show PopUp"));
		Assert.Equal(31000, (double)GameManager.gameSave.Currency);
	}

	[Fact]
	public void RandomUsersReachTheTablesComputerSeats()
	{
		Session s = Play.AtMenu();
		GameManager g = GameManager.game_Manager;
		Send(s, () => ZendeNexGamble.QueryRandomUser(g, g.gameObject, "onRandomUserQuery", Ignore));
		ZendeNexGamble.Friend[] users = ZendeNexGamble.GetRandomUsers;
		// At least ten users, no two with the same name, each with a title level. Assert.Same
		// shows the game's computer seats hold this very array.
		Assert.True(users.Length >= 10);
		Assert.Equal(users.Length, users.Select(u => u.name).Distinct().Count());
		Assert.All(users, u => Assert.True(u.titleLevel > 0));
		Assert.Same(users, GamePlayManager.cpu_Infos);
	}

	/// <summary>The Friend page leads to WIP, so these are the calls GameManager and TouchManager make there.</summary>
	[Fact]
	public void InviteCodeSentOnceThenRewardRedeemed()
	{
		Session s = Play.AtMenu();
		GameManager g = GameManager.game_Manager;
		FriendManager f = GameManager.friend_Manager;
		Send(s, () => ZendeNexGamble.QueryGambleInvite(g, g.gameObject, "RequestFriendSuccess", Ignore));
		string own = ZendeNexGamble.GetInviteCode;
		Assert.NotEmpty(own);
		Assert.False(ZendeNexGamble.IsAlreadyInvited);
		Assert.Empty(ZendeNexGamble.GetInviteFriends);

		// A friend's code: a user's code is its uid. FriendManager shows the invite data once a code is taken.
		Send(s, () => ZendeNexGamble.QueryGambleRanking(g, g.gameObject, "RequestLeaderboardsSuccess", Ignore));
		string friend = ZendeNexGamble.RankingWin.rankingDatas.First(d => d.uid.ToString() != own).uid.ToString();
		// A player's own code is refused with the invite-code error, and the invite text is left
		// unset.
		Send(s, () => ZendeNexGamble.GambleInvite(g, f.gameObject, "OnSendInviteSuccess", own));
		Assert.Equal(ZendeNexGamble.ERROR_INVITE_CODE, ZendeNex.GetServerErrorCode());
		Assert.NotEqual(own, f.ownInviteCode.text);
		// Only a taken code fills in the invite data, with the player's own code.
		Send(s, () => ZendeNexGamble.GambleInvite(g, f.gameObject, "OnSendInviteSuccess", friend));
		Assert.Equal(own, f.ownInviteCode.text);
		// Each player takes one friend's code; a second use of the same code is refused.
		Send(s, () => ZendeNexGamble.GambleInvite(g, f.gameObject, "OnSendInviteSuccess", friend));
		Assert.Equal(ZendeNexGamble.ERROR_INVITE_CODE, ZendeNex.GetServerErrorCode());

		Send(s, () => ZendeNexGamble.QueryGambleInvite(g, g.gameObject, "RequestFriendSuccess", Ignore));
		Assert.True(ZendeNexGamble.IsAlreadyInvited);
		// The new query shows the invite taken, with one reward waiting and one invited friend.
		Assert.Equal(1, ZendeNexGamble.GetInviteRewardCount);
		Assert.Single(ZendeNexGamble.GetInviteFriends);

		Send(s, () => ZendeNexGamble.ReceiveGambleInvite(g, f.gameObject, "OnReceiveRewardSuccess"));
		Assert.Equal(1, ZendeNexGamble.GetReceivedInviteRewardCount);
		// After receiving, one reward counts as received and none is left to show.
		Assert.Equal("0", f.rewardText.text);
		Send(s, () => ZendeNexGamble.ReceiveGambleInvite(g, f.gameObject, "OnReceiveRewardSuccess"));
		// With its one reward received, a second receive is refused with the invite-reward error,
		// and the extra reward is refused with its own error.
		Assert.Equal(ZendeNexGamble.ERROR_INVITE_REWARD, ZendeNex.GetServerErrorCode());
		Send(s, () => ZendeNexGamble.ReceiveGambleExtraInvite(g, f.gameObject, "OnReceiveExtraRewardSuccess"));
		Assert.Equal(ZendeNexGamble.ERROR_INVITE_EXTRA_REWARD, ZendeNex.GetServerErrorCode());
	}

	[Fact]
	public void BuildingsUpgradeAndSpeedUp()
	{
		Listener l = Fresh();
		string box = ZendeNexGamble.BUILDING_GOLD_BOX;
		Assert.True(Ask(l, go => ZendeNexGamble.QueryBuildingInfo(l, go, "Done")));
		// A fresh player has the gold box at level 0, with level 1 next.
		Assert.Equal(0, ZendeNexGamble.GetBuildingData(box).currentLevel);
		Assert.Equal(1, ZendeNexGamble.GetBuildingData(box).nextLevel);
		Assert.True(ZendeNexGamble.GetBuildingData(ZendeNexGamble.BUILDING_GEM_BOX).upgradeTime > 0f);

		Assert.True(Ask(l, go => ZendeNexGamble.UpgradeBuilding(l, go, "Done", box, ZendeNexGamble.MEMBER_NORMAL, "note")));
		Assert.True(ZendeNexGamble.GetBuildingData(box).isUpgrading);
		Assert.True(ZendeNexGamble.GetBuildingData(box).upgradeRemainTime > 0f);
		// The upgrade succeeded online, so no trade is left pending for it.
		Assert.False(ZendeNexGamble.HasUnaccomplishedTrade(ZendeNexGamble.Trade.UpgradeBuilding, box));
		// While the box is upgrading, a second upgrade and applying it are both refused.
		Assert.False(Ask(l, go => ZendeNexGamble.UpgradeBuilding(l, go, "Done", box, ZendeNexGamble.MEMBER_NORMAL, "note")));
		Assert.False(Ask(l, go => ZendeNexGamble.ApplyBuilding(l, go, "Done", box)));

		// Finishing at once raises the box to level 1 and ends the upgrade; only then can it be
		// applied.
		Assert.True(Ask(l, go => ZendeNexGamble.UpgradeBuildingImmediately(l, go, "Done", box, "note")));
		Assert.Equal(1, ZendeNexGamble.GetBuildingData(box).currentLevel);
		Assert.False(ZendeNexGamble.GetBuildingData(box).isUpgrading);
		Assert.True(Ask(l, go => ZendeNexGamble.ApplyBuilding(l, go, "Done", box)));
		// The crown opens at a title level the fresh player lacks.
		Assert.False(Ask(l, go => ZendeNexGamble.UpgradeBuilding(l, go, "Done", ZendeNexGamble.BUILDING_POWER_EXP, ZendeNexGamble.MEMBER_NORMAL, "note")));
	}

	[Fact]
	public void AlliancesFormUpgradeCollectAndEnd()
	{
		Listener l = Fresh();
		Assert.True(Ask(l, go => ZendeNexGamble.QueryAllianceRecommend(l, go, "Done")));
		string uid = ZendeNexGamble.GetRecommendAlliance()[0].uid;
		// The same uid is refused a second invite, the player's own uid is refused outright, and
		// responding is refused, since no invitation came from that uid.
		Assert.True(Ask(l, go => ZendeNexGamble.InviteAlliance(l, go, "Done", uid)));
		Assert.False(Ask(l, go => ZendeNexGamble.InviteAlliance(l, go, "Done", uid)));
		Assert.False(Ask(l, go => ZendeNexGamble.InviteAlliance(l, go, "Done", ZendeNex.GetUID())));
		Assert.False(Ask(l, go => ZendeNexGamble.RespondAlliance(l, go, "Done", uid, true)));

		Assert.True(Ask(l, go => ZendeNexGamble.QueryAllianceInfo(l, go, "Done")));
		// After the invite, the query lists that user as the player's one alliance, with no
		// invitation waiting.
		Assert.Equal(uid, ZendeNexGamble.GetMyAlliance().Single().uid);
		Assert.Empty(ZendeNexGamble.GetInviteMeAlliance());
		// Gold and gem are ready to collect, each up to its box's maximum, with no cooldown yet.
		Assert.True(ZendeNexGamble.GetReceivableGold() > 0 && ZendeNexGamble.GetReceivableGold() <= ZendeNexGamble.GetGoldBoxMax());
		Assert.True(ZendeNexGamble.GetReceivableGem() > 0 && ZendeNexGamble.GetReceivableGem() <= ZendeNexGamble.GetGemBoxMax());
		Assert.True(ZendeNexGamble.GetMaxAllianceCount() > 1 && ZendeNexGamble.GetMaxAllianceFriendshipLevel() > 1);
		Assert.Equal(0f, ZendeNexGamble.GetReceivableCoolDown());

		int level = ZendeNexGamble.GetMyAlliance()[0].friendshipLevel;
		Assert.True(Ask(l, go => ZendeNexGamble.UpgradeAlliance(l, go, "Done", uid, "note")));
		// Each upgrade raises the friendship level by one.
		Assert.Equal(level + 1, ZendeNexGamble.GetMyAlliance()[0].friendshipLevel);

		Assert.True(Ask(l, go => ZendeNexGamble.GainGold(l, go, "Done")));
		Assert.True(ZendeNexGamble.GetGainedGold() > 0);
		// Collecting empties the gold, so a second collect is refused.
		Assert.False(Ask(l, go => ZendeNexGamble.GainGold(l, go, "Done")));
		Assert.True(Ask(l, go => ZendeNexGamble.GainGem(l, go, "Done")));
		Assert.True(ZendeNexGamble.GetGainedGem() > 0);

		Assert.True(Ask(l, go => ZendeNexGamble.RemoveAlliance(l, go, "Done", uid, "note")));
		// Once ended, the alliance cannot be ended again.
		Assert.False(Ask(l, go => ZendeNexGamble.RemoveAlliance(l, go, "Done", uid, "note")));
	}

	[Fact]
	public void TradeLeftPendingOfflineIsSettledLater()
	{
		Listener l = Fresh(true);
		string box = ZendeNexGamble.BUILDING_GOLD_BOX;
		// The offline upgrade fails, but it is left as a pending trade that keeps its note.
		Assert.False(Ask(l, go => ZendeNexGamble.UpgradeBuilding(l, go, "Done", box, ZendeNexGamble.MEMBER_NORMAL, "my note")));
		Assert.True(ZendeNexGamble.HasUnaccomplishedTrade(ZendeNexGamble.Trade.UpgradeBuilding, box));

		Runtime.Offline = false;
		// Online, the pending trade is settled once; the note comes back through the settled trade
		// and through GetLatestTradeUserData, and a second settle is refused.
		Assert.True(Ask(l, go => ZendeNexGamble.AccomplishTrade(l, go, "Done", ZendeNexGamble.Trade.UpgradeBuilding, box)));
		ZendeNexGamble.TradeInfo trade = ZendeNexGamble.GetLatestAccomplishedTrade();
		Assert.False(trade.isDone);
		Assert.Equal("my note", trade.userData);
		Assert.Equal("my note", ZendeNexGamble.GetLatestTradeUserData());
		Assert.False(ZendeNexGamble.HasUnaccomplishedTrade(ZendeNexGamble.Trade.UpgradeBuilding, box));
		Assert.False(Ask(l, go => ZendeNexGamble.AccomplishTrade(l, go, "Done", ZendeNexGamble.Trade.UpgradeBuilding, box)));
	}

	[Fact]
	public void ReportedResultCountsInTheRanking()
	{
		Listener l = Fresh();
		ZendeNexGamble.ReportResult(ZendeNexGamble.RESULT_WIN, 500);
		ZendeNexGamble.ReportResult(ZendeNexGamble.RESULT_LOSE, -200);
		Assert.True(Ask(l, go => ZendeNexGamble.QueryGambleRanking(l, go, "Done")));
		// Two results are reported, one of them a win, and the coins add up to 500 - 200 = 300.
		Assert.Equal(2d, ZendeNexGamble.RankingPlay.myValue);
		Assert.Equal(1d, ZendeNexGamble.RankingWin.myValue);
		Assert.Equal(300d, ZendeNexGamble.RankingCoin.myValue);
		// By total level: the twelve other users (levels 3 to 36) above the new player (level 1).
		Assert.Equal(13, ZendeNexGamble.RankingTotalLevel.myRanking);
		Assert.Equal(36, ZendeNexGamble.RankingTotalLevel.rankingDatas[0].totalLevel);
	}

	[Fact]
	public void EventOneJoinedAndPlayedOnce()
	{
		Listener l = Fresh();
		Assert.True(Ask(l, go => ZendeNexGamble.QueryEvent01Info(l, go, "Done")));
		Assert.Equal(ZendeNexGamble.EVENT_STARTED, ZendeNexGamble.GetEvent01State());
		Assert.True(ZendeNexGamble.GetEvent01EndRemain() > 0f);
		// Completing before joining is refused.
		Assert.False(Ask(l, go => ZendeNexGamble.CompleteEvent01(l, go, "Done")));

		Assert.True(Ask(l, go => ZendeNexGamble.JoinEvent01(l, go, "Done")));
		Assert.Equal(ZendeNexGamble.EVENT_JOINED, ZendeNexGamble.GetEvent01State());
		// An event can be joined once and completed once. After that, the player leads its
		// ranking.
		Assert.False(Ask(l, go => ZendeNexGamble.JoinEvent01(l, go, "Done")));
		Assert.True(Ask(l, go => ZendeNexGamble.CompleteEvent01(l, go, "Done")));
		Assert.True(ZendeNexGamble.GetEvent01BonusGem() > 0);
		Assert.False(Ask(l, go => ZendeNexGamble.CompleteEvent01(l, go, "Done")));

		Assert.True(Ask(l, go => ZendeNexGamble.QueryEvent01Info(l, go, "Done")));
		Assert.Equal(1, ZendeNexGamble.GetEvent01Ranking().myRanking);
	}

	[Fact]
	public void EventTwoWonThenPrizeReceivedOnce()
	{
		Listener l = Fresh();
		Assert.True(Ask(l, go => ZendeNexGamble.QueryEvent02Info(l, go, "Done")));
		Assert.Equal(ZendeNexGamble.EVENT_STARTED, ZendeNexGamble.GetEvent02State());
		Assert.True(Ask(l, go => ZendeNexGamble.JoinEvent02(l, go, "Done")));
		Assert.False(Ask(l, go => ZendeNexGamble.JoinEvent02(l, go, "Done")));
		Assert.True(Ask(l, go => ZendeNexGamble.CompleteEvent02(ZendeNexGamble.RESULT_WIN, l, go, "Done")));
		// Event two, like event one, takes one join and one completion.
		Assert.False(Ask(l, go => ZendeNexGamble.CompleteEvent02(ZendeNexGamble.RESULT_WIN, l, go, "Done")));

		// The all-events query refreshes both events: event two shows joined and event one,
		// untouched here, still started. A prize waits, not yet received.
		Assert.True(Ask(l, go => ZendeNexGamble.QueryAllEventInfo(l, go, "Done")));
		Assert.Equal(ZendeNexGamble.EVENT_JOINED, ZendeNexGamble.GetEvent02State());
		Assert.Equal(ZendeNexGamble.EVENT_STARTED, ZendeNexGamble.GetEvent01State());
		Assert.True(ZendeNexGamble.GetEvent02RewardGem() > 0);
		Assert.False(ZendeNexGamble.IsEvent02RewardReceived());

		Assert.True(Ask(l, go => ZendeNexGamble.ReceiveEvent02(l, go, "Done")));
		Assert.True(ZendeNexGamble.IsEvent02RewardReceived());
		// The prize can be received only once.
		Assert.False(Ask(l, go => ZendeNexGamble.ReceiveEvent02(l, go, "Done")));
	}

	[Fact]
	public void UnpaidPurchaseFailsVerificationAndTheAppQuits()
	{
		Listener l = Fresh();
		// Store.TestPays is false after Fresh's reset, so verification fails. No Done reply
		// arrives within two frames, and a quit is requested instead.
		ZendeNexGamble.VerifyPurchase("{}", "signature", l, l.gameObject, "Done");
		Runtime.Frame();
		Runtime.Frame();
		Assert.Empty(l.Results);
		Assert.True(Runtime.QuitRequested);
	}

	[Fact]
	public void TemplateActivateCalls()
	{
		// A Session started directly on a new data folder, online, with a ZendeNexTemplate object
		// in the scene.
		Session session = new Session();
		session.Start(Play.NewDataDir(), false);
		new GameObject("ZendeNexTemplate").AddComponent<ZendeNexTemplate>();
		TemplateBehavior b = new TemplateBehavior();

		ZendeNexTemplate.ActivateCheckVersion(b);
		ZendeNexTemplate.ActivateDownloadAssetBundle(b);
		ZendeNexTemplate.ActivateMissionWall(b);
		Runtime.Frame();
		// customizeMissionWall runs during its own call, while the check-version and bundle
		// answers go through the stub's end-of-frame queue. The wall therefore comes first, though
		// it was asked for last, and the other two arrive in the order they were queued.
		Assert.Equal(new[] { "wall True", "version checked", "bundles ready" }, b.Events);

		b.Events.Clear();
		ZendeNexTemplate.ActivateRating(b);
		// Rating reaches the platform's RatingApp and, after about two seconds of virtual time,
		// the mission wall again with a reward of 0.
		Runtime.Wait(2.1f);
		Assert.Equal(new[] { "wall True", "reward 0" }, b.Events);
		Assert.Contains("RatingApp", ZendeNex.Calls);
	}
}
