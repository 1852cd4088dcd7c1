using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>The platform client's calls (ZendeNexGamble, ZendeNexTemplate) against the platform stand-ins.</summary>
public class PlatformTests
{
	class Listener : MonoBehaviour, ZendeNexGamble.IBehavior
	{
		public readonly List<bool> Results = new List<bool>();
		public readonly List<string> Popups = new List<string>();

		void Done(bool isSuccess) { Results.Add(isSuccess); }

		public void PopupMessage(string message, string[] buttons, GameObject listener, string callback) { Popups.Add(message); }
	}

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

	static string NewDataDir()
	{
		return Path.Combine(Path.GetTempPath(), "platform-tests-" + Guid.NewGuid().ToString("N"));
	}

	/// <summary>A fresh engine and data folder, and a listener for the client's callbacks.</summary>
	static Listener Fresh(bool offline = false)
	{
		Runtime.Reset();
		Runtime.DataDir = NewDataDir();
		Runtime.Offline = offline;
		return new GameObject("Listener").AddComponent<Listener>();
	}

	/// <summary>Makes the call, runs frames until the listener's "Done" answers, and returns the answer.</summary>
	static bool Ask(Listener l, Action<GameObject> call)
	{
		int before = l.Results.Count;
		call(l.gameObject);
		for (int i = 0; i < 10 && l.Results.Count == before; i++) {
			Runtime.Frame();
		}
		Assert.Equal(before + 1, l.Results.Count);
		return l.Results.Last();
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void LoginReachesTheListener(bool offline)
	{
		Listener l = Fresh(offline);
		Assert.True(Ask(l, go => ZendeNexGamble.Login(l, go, "Done")));
		Assert.Empty(l.Popups);
	}

	[Fact]
	public void SignInOnceADay()
	{
		Listener l = Fresh();
		Assert.True(Ask(l, go => ZendeNexGamble.QueryGambleSignIn(l, go, "Done")));
		Assert.Equal(1, ZendeNexGamble.SignInContinuous);
		Assert.False(ZendeNexGamble.IsSignInToday);
		Assert.Equal(0f, ZendeNexGamble.SignInCooldown);

		Assert.True(Ask(l, go => ZendeNexGamble.GambleSignIn(l, go, "Done")));
		Assert.True(ZendeNexGamble.IsSignInToday);
		Assert.Equal(1, ZendeNexGamble.SignInElapsed);
		Assert.True(ZendeNexGamble.SignInCooldown > 0f);
		Assert.False(Ask(l, go => ZendeNexGamble.GambleSignIn(l, go, "Done")));

		Assert.True(Ask(l, go => ZendeNexGamble.QueryGambleSignIn(l, go, "Done")));
		Assert.True(ZendeNexGamble.IsSignInToday);
		Assert.Equal(1, ZendeNexGamble.SignInContinuous);
	}

	[Fact]
	public void TreasureOpensThenCoolsDown()
	{
		Listener l = Fresh();
		Assert.True(Ask(l, go => ZendeNexGamble.QueryGambleTreasure(l, go, "Done")));
		Assert.True(ZendeNexGamble.TreasureReward > 0);
		Assert.Equal(0f, ZendeNexGamble.TreasureCooldown);

		Assert.True(Ask(l, go => ZendeNexGamble.GambleTreasureOpen(l, go, "Done", ZendeNexGamble.MEMBER_NORMAL)));
		Assert.True(ZendeNexGamble.TreasureReward > 0);
		Assert.True(ZendeNexGamble.TreasureCooldown > 0f);
		Assert.Equal(0f, ZendeNexGamble.TreasureCooldownVIP);

		Assert.False(Ask(l, go => ZendeNexGamble.GambleTreasureOpen(l, go, "Done", ZendeNexGamble.MEMBER_NORMAL)));
		Assert.Equal(0d, ZendeNexGamble.TreasureReward);
		Assert.Empty(l.Popups);
	}

	[Fact]
	public void RankingListsTheUploadedPlayerAmongTheOthers()
	{
		Listener l = Fresh();
		Assert.True(Ask(l, go => ZendeNexGamble.UploadGambleData(l, go, "Done", null, 3, 123456, 7, 1, 9, 5)));
		Assert.True(Ask(l, go => ZendeNexGamble.QueryGambleRanking(l, go, "Done")));

		ZendeNexGamble.Ranking coin = ZendeNexGamble.RankingCoin;
		Assert.Equal(123456d, coin.myValue);
		Assert.Equal(123456d, coin.rankingDatas[coin.myRanking - 1].value);
		Assert.True(coin.rankingDatas.Length > 1);
		double[] values = coin.rankingDatas.Select(d => d.value).ToArray();
		Assert.Equal(values.OrderByDescending(v => v), values);
		Assert.Equal(9d, ZendeNexGamble.RankingPlay.myValue);
		Assert.Equal(5d, ZendeNexGamble.RankingWin.myValue);
		Assert.Equal(7d, ZendeNexGamble.RankingDiamond.myValue);
	}

	[Fact]
	public void InviteCodeSentOnceThenRewardRedeemed()
	{
		Listener l = Fresh();
		Assert.True(Ask(l, go => ZendeNexGamble.QueryGambleInvite(l, go, "Done")));
		string own = ZendeNexGamble.GetInviteCode;
		Assert.NotEmpty(own);
		Assert.False(ZendeNexGamble.IsAlreadyInvited);
		Assert.Empty(ZendeNexGamble.GetInviteFriends);

		// A friend's code: a user's code is its uid.
		Assert.True(Ask(l, go => ZendeNexGamble.QueryGambleRanking(l, go, "Done")));
		string friend = ZendeNexGamble.RankingWin.rankingDatas.First(d => d.uid.ToString() != own).uid.ToString();
		Assert.False(Ask(l, go => ZendeNexGamble.GambleInvite(l, go, "Done", own)));
		Assert.True(Ask(l, go => ZendeNexGamble.GambleInvite(l, go, "Done", friend)));
		Assert.False(Ask(l, go => ZendeNexGamble.GambleInvite(l, go, "Done", friend)));

		Assert.True(Ask(l, go => ZendeNexGamble.QueryGambleInvite(l, go, "Done")));
		Assert.True(ZendeNexGamble.IsAlreadyInvited);
		Assert.Equal(1, ZendeNexGamble.GetInviteRewardCount);
		Assert.Single(ZendeNexGamble.GetInviteFriends);

		Assert.True(Ask(l, go => ZendeNexGamble.ReceiveGambleInvite(l, go, "Done")));
		Assert.Equal(1, ZendeNexGamble.GetReceivedInviteRewardCount);
		Assert.Equal(0, ZendeNexGamble.GetInviteRewardCount);
		Assert.False(Ask(l, go => ZendeNexGamble.ReceiveGambleInvite(l, go, "Done")));
		Assert.False(Ask(l, go => ZendeNexGamble.ReceiveGambleExtraInvite(l, go, "Done")));
	}

	[Fact]
	public void RandomUsersAreEnoughForTheTable()
	{
		Listener l = Fresh();
		Assert.True(Ask(l, go => ZendeNexGamble.QueryRandomUser(l, go, "Done")));
		ZendeNexGamble.Friend[] users = ZendeNexGamble.GetRandomUsers;
		Assert.True(users.Length >= 10);
		Assert.Equal(users.Length, users.Select(u => u.name).Distinct().Count());
		Assert.All(users, u => Assert.True(u.titleLevel > 0));
	}

	[Fact]
	public void OfflineRequestsAnswerFalse()
	{
		Listener l = Fresh(true);
		Assert.False(Ask(l, go => ZendeNexGamble.QueryGambleSignIn(l, go, "Done")));
		Assert.Empty(l.Popups);
	}

	[Fact]
	public void BuildingsUpgradeAndSpeedUp()
	{
		Listener l = Fresh();
		string box = ZendeNexGamble.BUILDING_GOLD_BOX;
		Assert.True(Ask(l, go => ZendeNexGamble.QueryBuildingInfo(l, go, "Done")));
		Assert.Equal(0, ZendeNexGamble.GetBuildingData(box).currentLevel);
		Assert.Equal(1, ZendeNexGamble.GetBuildingData(box).nextLevel);
		Assert.True(ZendeNexGamble.GetBuildingData(ZendeNexGamble.BUILDING_GEM_BOX).upgradeTime > 0f);

		Assert.True(Ask(l, go => ZendeNexGamble.UpgradeBuilding(l, go, "Done", box, ZendeNexGamble.MEMBER_NORMAL, "note")));
		Assert.True(ZendeNexGamble.GetBuildingData(box).isUpgrading);
		Assert.True(ZendeNexGamble.GetBuildingData(box).upgradeRemainTime > 0f);
		Assert.False(ZendeNexGamble.HasUnaccomplishedTrade(ZendeNexGamble.Trade.UpgradeBuilding, box));
		Assert.False(Ask(l, go => ZendeNexGamble.UpgradeBuilding(l, go, "Done", box, ZendeNexGamble.MEMBER_NORMAL, "note")));
		Assert.False(Ask(l, go => ZendeNexGamble.ApplyBuilding(l, go, "Done", box)));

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
		Assert.True(Ask(l, go => ZendeNexGamble.InviteAlliance(l, go, "Done", uid)));
		Assert.False(Ask(l, go => ZendeNexGamble.InviteAlliance(l, go, "Done", uid)));
		Assert.False(Ask(l, go => ZendeNexGamble.InviteAlliance(l, go, "Done", ZendeNex.GetUID())));
		Assert.False(Ask(l, go => ZendeNexGamble.RespondAlliance(l, go, "Done", uid, true)));

		Assert.True(Ask(l, go => ZendeNexGamble.QueryAllianceInfo(l, go, "Done")));
		Assert.Equal(uid, ZendeNexGamble.GetMyAlliance().Single().uid);
		Assert.Empty(ZendeNexGamble.GetInviteMeAlliance());
		Assert.True(ZendeNexGamble.GetReceivableGold() > 0 && ZendeNexGamble.GetReceivableGold() <= ZendeNexGamble.GetGoldBoxMax());
		Assert.True(ZendeNexGamble.GetReceivableGem() > 0 && ZendeNexGamble.GetReceivableGem() <= ZendeNexGamble.GetGemBoxMax());
		Assert.True(ZendeNexGamble.GetMaxAllianceCount() > 1 && ZendeNexGamble.GetMaxAllianceFriendshipLevel() > 1);
		Assert.Equal(0f, ZendeNexGamble.GetReceivableCoolDown());

		int level = ZendeNexGamble.GetMyAlliance()[0].friendshipLevel;
		Assert.True(Ask(l, go => ZendeNexGamble.UpgradeAlliance(l, go, "Done", uid, "note")));
		Assert.Equal(level + 1, ZendeNexGamble.GetMyAlliance()[0].friendshipLevel);

		Assert.True(Ask(l, go => ZendeNexGamble.GainGold(l, go, "Done")));
		Assert.True(ZendeNexGamble.GetGainedGold() > 0);
		Assert.False(Ask(l, go => ZendeNexGamble.GainGold(l, go, "Done")));
		Assert.True(Ask(l, go => ZendeNexGamble.GainGem(l, go, "Done")));
		Assert.True(ZendeNexGamble.GetGainedGem() > 0);

		Assert.True(Ask(l, go => ZendeNexGamble.RemoveAlliance(l, go, "Done", uid, "note")));
		Assert.False(Ask(l, go => ZendeNexGamble.RemoveAlliance(l, go, "Done", uid, "note")));
	}

	[Fact]
	public void TradeLeftPendingOfflineIsSettledLater()
	{
		Listener l = Fresh(true);
		string box = ZendeNexGamble.BUILDING_GOLD_BOX;
		Assert.False(Ask(l, go => ZendeNexGamble.UpgradeBuilding(l, go, "Done", box, ZendeNexGamble.MEMBER_NORMAL, "my note")));
		Assert.True(ZendeNexGamble.HasUnaccomplishedTrade(ZendeNexGamble.Trade.UpgradeBuilding, box));

		Runtime.Offline = false;
		Assert.True(Ask(l, go => ZendeNexGamble.AccomplishTrade(l, go, "Done", ZendeNexGamble.Trade.UpgradeBuilding, box)));
		ZendeNexGamble.TradeInfo trade = ZendeNexGamble.GetLatestAccomplishedTrade();
		Assert.False(trade.isDone);
		Assert.Equal("my note", trade.userData);
		Assert.Equal(string.Empty, ZendeNexGamble.GetLatestTradeUserData());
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
		Assert.Equal(2d, ZendeNexGamble.RankingPlay.myValue);
		Assert.Equal(1d, ZendeNexGamble.RankingWin.myValue);
		Assert.Equal(300d, ZendeNexGamble.RankingCoin.myValue);
	}

	[Fact]
	public void EventOneJoinedAndPlayedOnce()
	{
		Listener l = Fresh();
		Assert.True(Ask(l, go => ZendeNexGamble.QueryEvent01Info(l, go, "Done")));
		Assert.Equal(ZendeNexGamble.EVENT_STARTED, ZendeNexGamble.GetEvent01State());
		Assert.True(ZendeNexGamble.GetEvent01EndRemain() > 0f);
		Assert.False(Ask(l, go => ZendeNexGamble.CompleteEvent01(l, go, "Done")));

		Assert.True(Ask(l, go => ZendeNexGamble.JoinEvent01(l, go, "Done")));
		Assert.Equal(ZendeNexGamble.EVENT_JOINED, ZendeNexGamble.GetEvent01State());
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
		Assert.False(Ask(l, go => ZendeNexGamble.CompleteEvent02(ZendeNexGamble.RESULT_WIN, l, go, "Done")));

		Assert.True(Ask(l, go => ZendeNexGamble.QueryAllEventInfo(l, go, "Done")));
		Assert.Equal(ZendeNexGamble.EVENT_JOINED, ZendeNexGamble.GetEvent02State());
		Assert.Equal(ZendeNexGamble.EVENT_STARTED, ZendeNexGamble.GetEvent01State());
		Assert.True(ZendeNexGamble.GetEvent02RewardGem() > 0);
		Assert.False(ZendeNexGamble.IsEvent02RewardReceived());

		Assert.True(Ask(l, go => ZendeNexGamble.ReceiveEvent02(l, go, "Done")));
		Assert.True(ZendeNexGamble.IsEvent02RewardReceived());
		Assert.False(Ask(l, go => ZendeNexGamble.ReceiveEvent02(l, go, "Done")));
	}

	[Fact]
	public void UnpaidPurchaseFailsVerificationAndTheAppQuits()
	{
		Listener l = Fresh();
		ZendeNexGamble.VerifyPurchase("{}", "signature", l, l.gameObject, "Done");
		Runtime.Frame();
		Runtime.Frame();
		Assert.Empty(l.Results);
		Assert.True(Runtime.QuitRequested);
	}

	[Fact]
	public void TemplateActivateCalls()
	{
		Session session = new Session();
		session.Start(NewDataDir(), false);
		new GameObject("ZendeNexTemplate").AddComponent<ZendeNexTemplate>();
		TemplateBehavior b = new TemplateBehavior();

		ZendeNexTemplate.ActivateCheckVersion(b);
		ZendeNexTemplate.ActivateDownloadAssetBundle(b);
		ZendeNexTemplate.ActivateMissionWall(b);
		Runtime.Frame();
		Assert.Equal(new[] { "wall True", "version checked", "bundles ready" }, b.Events);

		b.Events.Clear();
		ZendeNexTemplate.ActivateRating(b);
		Runtime.Wait(2.1f);
		Assert.Equal(new[] { "wall True", "reward 0" }, b.Events);
		Assert.Contains("RatingApp", ZendeNex.Calls);
	}
}
