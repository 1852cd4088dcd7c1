using System;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Chest, sign-in, quests, titles, the daily panel and the offer wall, from the menu.</summary>
public class MenuJobsTests
{
	[Fact]
	public void ReadyChestOpensOnceAddsItsRewardAndCountsDown()
	{
		Session s = Play.AtMenu();
		s.Type("tap btn_menu_ChestPage", "wait 3");
		// The chest page shows the ready chest's reward before it is tapped; the player starts
		// with 30,000 coins, so taking this 1,000 gives 31,000.
		Assert.Equal("1,000", GameManager.chest_Manager.rewardText.text);

		s.Type("tap Chest_Close", "wait 1");
		Assert.Equal(31000, (double)GameManager.gameSave.Currency);
		// Only hours and minutes are pinned, because the seconds left depend on how much virtual
		// time the waits took.
		Assert.Matches(new Regex(@"^03:59:\d\d$"), GameManager.chest_Manager.counterText.text);

		// Opened: until the cooldown ends a tap gives nothing; three seconds after the sparkle, the menu.
		s.Type("tap Chest_Close", "wait 1");
		Assert.Equal(31000, (double)GameManager.gameSave.Currency);
		// The currency label formats the balance with a thousands separator, so 31000 shows as
		// "31,000".
		Assert.Contains("currencyText \"31,000\"", s.Type("wait 6", "show currencyText"));
		Assert.Equal(CurrentScene.Menu, GameManager.currentScene);
	}

	[Fact]
	public void APostedLobbyMessageShowsOnTheMenuUntilConfirmedAndADiscountOfferLeadsToThePurchase()
	{
		// The same folder goes to AtMenu and to Play.Post, so the posted rows land in the state
		// file that GetLobbyPopupMessage loads each time it is asked.
		string dir = Play.NewDataDir();
		Session s = Play.AtMenu(false, dir);
		// Each row reads, as the asserts show: [0] the message, [1] the Yes label, [2] the No
		// label, and [3] a kind that can change the message.
		Play.Post(dir, "LobbyMessages", new[] { new[] { "Double coins!", "Go", "Later", "notice" }, new[] { "Sale", "Buy", "Later", "purchaseDiscount" } });
		// The lobby message is checked after a round trip to the chest page and back to the menu
		// by escape. Each check replays this round trip.
		string[] backToMenu = { "tap btn_menu_ChestPage", "wait 3", "key escape", "wait 3", "show PopUp" };
		string shown = s.Type(backToMenu);
		Assert.Contains("Message \"Double coins!\"", shown);
		Assert.Contains("btn_pop_No \"Later\"", shown);
		Assert.Contains("btn_pop_Yes \"Go\"", shown);

		// No leaves it posted; Yes confirms it, and the next one is the offer for a player who never bought.
		s.Type("tap btn_pop_No", "wait 2");
		Assert.Equal(State.Listening, GameManager.sceneState);
		Assert.Contains("Message \"Double coins!\"", s.Type(backToMenu));
		// The stub's confirm removes row 0 from the saved state, so the next round trip reads the
		// "Sale" row.
		s.Type("tap btn_pop_Yes", "wait 2");
		Assert.Equal(State.Listening, GameManager.sceneState);
		shown = s.Type(backToMenu);
		// For the purchaseDiscount kind, the shown message is the localised IAB_Message_1 text and
		// not the row's "Sale". The Yes label still comes from the row.
		Assert.Contains("Message \"" + GameManager.TextString("Others", "IAB_Message_1", "EN_US") + "\"", shown);
		Assert.Contains("btn_pop_Yes \"Buy\"", shown);
		// Store.TestPays is still false, so the store answers the purchase as unpaid.
		Assert.Contains("The purchase was cancelled.", s.Type("tap btn_pop_Yes", "wait 3", "show PopUp"));
	}

	[Fact]
	public void VipChestAsksANonVipToSubscribeAndOpensForAVip()
	{
		Session s = Play.AtMenu();
		s.Type("tap btn_menu_ChestPage", "wait 3");
		// A non-VIP tapping the VIP chest is sent to a subscription. With TestPays false the stub
		// answers it unpaid, so nothing changes: the player is not VIP and still has 30,000.
		string shown = s.Type("tap Chest_Close_VIP", "wait 1", "show PopUp");
		Assert.Contains("The purchase was cancelled.", shown);
		Assert.False(GameManager.isVIP);
		Assert.Equal(30000, (double)GameManager.gameSave.Currency);

		// No leaves the chest page; there, a paid subscription makes the player VIP.
		s.Type("tap btn_pop_No", "wait 3");
		Assert.Equal(CurrentScene.Menu, GameManager.currentScene);
		// From here SubscribeItem answers paid, with a running time and an order id.
		ZendeNex.Store.TestPays = true;
		shown = s.Type("tap btn_menu_ChestPage", "wait 3", "tap Chest_Close_VIP", "wait 1", "show PopUp");
		Assert.Contains("You are now a VIP!", shown);
		Assert.True(GameManager.isVIP);
		s.Type("tap btn_pop_No", "wait 3", "tap btn_menu_ChestPage", "wait 3", "tap Chest_Close_VIP", "wait 1");
		// The VIP chest pays 5,000 here: 30,000 becomes 35,000.
		Assert.Equal(35000, (double)GameManager.gameSave.Currency);
	}

	[Fact]
	public void OfflineTheChestShowsAnErrorAndNoLeadsToTheMenu()
	{
		// Offline, the chest cannot reach the server. The balance stays at the starting 30,000.
		Session s = Play.AtMenu(offline: true);
		string shown = s.Type("tap btn_menu_ChestPage", "wait 3", "show PopUp");
		Assert.Contains("Could not open the chest.", shown);
		s.Type("tap btn_pop_No", "wait 3");
		Assert.Equal(CurrentScene.Menu, GameManager.currentScene);
		Assert.Equal(30000, (double)GameManager.gameSave.Currency);
	}

	[Fact]
	public void SignInPaysTheDaysRewardOnceADay()
	{
		Session s = Play.AtMenu();
		// "1/btn_On" is day 1's button under the sign-in panel. Signing day 1 pays 5 diamonds from
		// zero.
		s.Type("tap btn_menu_QuestPage", "wait 3", "tap btn_SignIn", "wait 3", "tap 1/btn_On", "wait 6");
		Assert.Equal(5, (int)GameManager.gameSave.Diamond);
		Assert.Equal(CurrentScene.Menu, GameManager.currentScene);

		// The same day, through the daily panel: day 1 shows as signed and has no button left.
		string shown = s.Type("tap btn_menu_Daily", "wait 3", "tap btn_daily_Coin", "wait 3", "tap btn_GoToSignIn", "wait 3", "tap 1/btn_On", "show SignIn/signIn_Obj/1");
		// Once day 1 is signed its btn_On is inactive, so the scripted tap fails and the session
		// reports it in the shown text instead of throwing.
		Assert.Contains("error: no active object 1/btn_On", shown);
		Assert.Contains("btn_Off [sign_btn_clear]", shown);
		Assert.Equal(5, (int)GameManager.gameSave.Diamond);
	}

	[Fact]
	public void OfflineSignInShowsAnErrorAndNoLeadsToTheQuestPage()
	{
		Session s = Play.AtMenu(offline: true);
		string shown = s.Type("tap btn_menu_QuestPage", "wait 3", "tap btn_SignIn", "wait 3", "show PopUp");
		Assert.Contains("Could not sign in.", shown);
		s.Type("tap btn_pop_No", "wait 3");
		Assert.Equal(CurrentScene.Quest, GameManager.currentScene);
		Assert.Equal(Page.MainQuest, GameManager.currentPage);
		// Nothing was paid, so diamonds stay at 0.
		Assert.Equal(0, (int)GameManager.gameSave.Diamond);
	}

	[Fact]
	public void QuestMainPageLeadsDailyQuestsAndAchievementsToWip()
	{
		// Today's three games, one of them won, and the first game ever have rewards to collect: the menu's badge
		// counts these three with the day's sign-in.
		Session s = Play.AtMenu(false, Play.SavedGame("{\"PlayerName\":\"P\",\"IsFirstTime\":false,\"dailyTime\":" + GameManager.GetTimestamp(DateTime.Today)
			+ ",\"Daily_Played\":3,\"Daily_Win\":1,\"Achievement_Played\":1}"));
		// The save's dailyTime is today's timestamp, so its Daily_Played and Daily_Win counts
		// belong to today.
		Assert.Matches("questRewards\\s+Number \"4\"", s.Type("show Menu"));
		s.Type("tap btn_menu_QuestPage", "wait 3");
		Assert.Equal(CurrentScene.Quest, GameManager.currentScene);
		Assert.Equal(Page.MainQuest, GameManager.questAchievement_Manager.page);
		foreach (string button in new[] { "btn_DailyQuest", "btn_Achievement" })
		{
			string shown = s.Type("tap " + button, "wait 3", "show WIP");
			Assert.Contains("wip_Text \"Coming soon!\"", shown);
			// Each pass goes back to the quest page, so the next button starts from the same
			// place.
			s.Type("tap btn_WIP_Exit", "wait 3", "tap btn_menu_QuestPage", "wait 3");
		}
	}

	[Fact]
	public void TitleButtonsLeadToWip()
	{
		Session s = Play.AtMenu();
		foreach (string button in new[] { "btn_menu_TitlePage", "btn_menuPersonal_Title" })
		{
			s.Type("tap " + button, "wait 3");
			Assert.Equal(CurrentScene.WIP, GameManager.currentScene);
			s.Type("tap btn_WIP_Exit", "wait 3");
			Assert.Equal(CurrentScene.Menu, GameManager.currentScene);
		}
	}

	[Fact]
	public void DailyPanelPagesAndShortcutsLeadWhereTheCodeSays()
	{
		Session s = Play.AtMenu();
		s.Type("tap btn_menu_Daily", "wait 3", "tap btn_daily_All", "wait 3");
		Assert.True(GameManager.daily_Manager.rules_Transform.gameObject.activeSelf);
		s.Type("tap btn_Rules_Exit", "wait 3");
		Assert.True(GameManager.daily_Manager.main_Obj.activeSelf);

		// A table of daily-panel page, shortcut button and the scene it must reach. Each row
		// replays the whole route from the menu.
		var shortcuts = new (string page, string button, CurrentScene scene)[] {
			("btn_daily_Coin", "btn_GoToChest", CurrentScene.Chest), ("btn_daily_Coin", "btn_GoToExchange", CurrentScene.Purchase),
			("btn_daily_Coin", "btn_GoToQuest", CurrentScene.WIP), ("btn_daily_Diamond", "btn_GoToPurchase", CurrentScene.Purchase),
			("btn_daily_Diamond", "btn_GoToAchievement", CurrentScene.WIP), ("btn_daily_Diamond", "btn_GoToFriend", CurrentScene.WIP),
		};
		foreach (var shortcut in shortcuts)
		{
			s.Type("tap btn_menu_Daily", "wait 3", "tap " + shortcut.page, "wait 3", "tap " + shortcut.button, "wait 3");
			Assert.Equal(shortcut.scene, GameManager.currentScene);
		}
		// This is checked once, after the loop; the last Purchase shortcut in the table is
		// btn_GoToPurchase on the Diamond page.
		Assert.Equal(Page.Diamond, GameManager.currentPurchasePage);

		s.Type("tap btn_menu_Daily", "wait 3", "tap btn_daily_Diamond", "wait 3", "tap btn_GoToMission", "wait 1");
		// ZendeNex.Calls collects the names of outside-only calls as they are made, so this shows
		// the shortcut reached the platform's offer wall.
		Assert.Contains("ShowOfferWall", ZendeNex.Calls);
	}

	[Fact]
	public void OfferWallReachesThePlatformAndItsDiamondsAreAdded()
	{
		Session s = Play.AtMenu();
		s.Type("tap btn_menu_More", "wait 1");
		Assert.Contains("ShowOfferWall", ZendeNex.Calls);
		// OfferWallTestDiamonds is still 0 here, so the wall's answer adds no diamonds.
		Assert.Equal(0, (int)GameManager.gameSave.Diamond);

		// With the network up, ShowOfferWall answers with this value. The next tap therefore pays
		// 20 diamonds and shows a popup.
		ZendeNex.OfferWallTestDiamonds = 20;
		string shown = s.Type("tap btn_menu_More", "wait 1", "show PopUp");
		Assert.Contains("You received 20 diamonds!", shown);
		Assert.Equal(20, (int)GameManager.gameSave.Diamond);
	}
}
