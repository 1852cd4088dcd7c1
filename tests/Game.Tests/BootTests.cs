/*
 * These xunit tests drive the game through a Session that takes scripted text commands ("wait",
 * "tap", "key", "type", "show"), then read the static Runtime and GameManager state. They cover
 * the boot path from the splash through scenes 0, 1 and 2, the online and offline menus, coin
 * formatting under another culture, and data kept between two starts on one directory. They also
 * cover the back key and the refund popups shown when an older save is loaded. Tests that change
 * shared state, such as the culture or a frame handler, restore it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void SplashLoadsItsTexturesThenHandsOverToSceneOneAndThenSceneTwo()
	{
		Session session = new Session();
		session.Start(Play.NewDataDir(), false);
		// Before any frame runs, scene 0 is loaded and the first material of each splash group
		// still has no texture, so the later check proves the textures load while frames run.
		Assert.Equal(0, Runtime.LoadedScene);
		Splash splash = Runtime.Peek<Splash>(Runtime.AllGameObjects().Single(o => o.name == "Splash"));
		Material[][] groups = { splash.menu_Materials, splash.coin_Materials, splash.setting_Materials };
		Assert.All(groups, g => Assert.Null(g[0].mainTexture));

		List<int> scenes = new List<int> { Runtime.LoadedScene };
		// A scene is recorded only when it differs from the last one, so frames spent in scenes 0,
		// 0, 1, 1, 2 give the list {0, 1, 2}.
		Action record = () => { if (scenes.Last() != Runtime.LoadedScene) scenes.Add(Runtime.LoadedScene); };
		Runtime.FrameEnded += record;
		try
		{
			session.Run("wait 1");
		}
		finally
		{
			// The handler is removed even when Run throws, so it never keeps recording on the
			// static runtime in a later test.
			Runtime.FrameEnded -= record;
		}

		Assert.All(groups, g => Assert.True(g[0].mainTexture != null && g[0].mainTexture.width > 0));
		Assert.Equal(new[] { 0, 1, 2 }, scenes);
		List<string> names = Runtime.AllGameObjects().Select(o => o.name).ToList();
		// After the handover, the splash and loading objects are gone, while the objects checked
		// below are still present.
		Assert.DoesNotContain("Splash", names);
		Assert.DoesNotContain("StartUpLoading", names);
		Assert.Contains("ZendeNexInit", names);
		Assert.Contains("LogRouter", names);
		Assert.Contains("GameManager", names);
	}

	[Fact]
	public void BootOnlineLogsInLoadsAFreshSaveAsksTheServerAndTheStoreAndShowsTheMenu()
	{
		string menu = Play.AtMenu().Type("show Menu");
		Assert.Contains("nameText \"Player1\"", menu);
		Assert.Contains("currencyText \"30,000\"", menu);
		Assert.Contains("diamondText \"0\"", menu);
		Assert.Contains("levelText \"1\"", menu);
		// The pattern allows any whitespace, including a line break, between the reward object and
		// its child Number's text.
		Assert.Matches("questRewards\\s+Number \"1\"", menu);
		Assert.Matches("chestRewards\\s+Number \"1\"", menu);
		Assert.Equal(30000d, (double)GameManager.gameSave.Currency);
		Assert.Equal(1000d, ZendeNexGamble.TreasureReward);
		Assert.Equal("30.00", GameManager.game_Manager.pilePrice.text);
		Assert.Equal(1, ZendeNex.GetGameDataVersion());
	}

	[Fact]
	public void BootOfflineSkipsTheServerAndStillShowsTheMenu()
	{
		string menu = Play.AtMenu(offline: true).Type("show Menu");
		Assert.Contains("nameText \"Player\"", menu);
		Assert.Contains("currencyText \"30,000\"", menu);
		// Offline, no server rewards are shown and the treasure reward stays 0.
		Assert.DoesNotContain("questRewards", menu);
		Assert.Equal(0d, ZendeNexGamble.TreasureReward);
		Assert.Equal("30.00", GameManager.game_Manager.pilePrice.text);
	}

	[Fact]
	public void OnADeviceWithACommaDecimalSeparatorTheMenuShowsTheCoinsAbbreviatedByTheirMagnitude()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		// CurrentCulture is changed for this thread only for this test, and the finally block puts
		// it back so later tests format as before.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			string menu = Play.AtMenu(true, Play.SavedGame("{\"PlayerName\":\"P\",\"IsFirstTime\":false,\"Currency\":2500000}")).Type("show currencyText");
			// Under de-DE, 2,500,000 coins still show as "2.50M" with a point, so the abbreviation
			// does not follow the current culture.
			Assert.Contains("currencyText \"2.50M\"", menu);
		}
		finally { CultureInfo.CurrentCulture = culture; }
	}

	[Fact]
	public void ASecondStartOnTheSameDataFindsTheFirstOnesNameDiamondsAndSettings()
	{
		string dataDir = Play.NewDataDir();
		// The first session signs in for diamonds, turns music off, sets the speed and renames the
		// player, all saved under dataDir.
		Play.AtMenu(false, dataDir).Type("tap btn_menu_QuestPage", "wait 3", "tap btn_SignIn", "wait 3", "tap btn_On", "wait 5",
			"tap btn_menuCurrency_Setting", "wait 2", "tap btn_Music", "tap btn_Speed", "key escape", "wait 2",
			"tap btn_menuPersonal_Rename", "wait 2", "tap InputField", "type Zedd", "tap btn_RenameConfirm", "wait 1", "tap btn_pop_Yes", "wait 1");

		// A new session on the same directory must restore these values from what the first one
		// saved.
		Session second = Play.AtMenu(false, dataDir);
		string shown = second.Type("show Menu", "tap btn_menuCurrency_Setting", "wait 2", "show texts_Transform");
		Assert.Contains("nameText \"Zedd\"", shown);
		Assert.Contains("currencyText \"30,000\"", shown);
		Assert.Contains("diamondText \"5\"", shown);
		Assert.Contains("Music \"Music: Off\"", shown);
		Assert.Contains("Speed \"Speed: Fast\"", shown);
		Assert.Equal(2, GameManager.gameSave.GameSpeed);
	}

	[Fact]
	public void TheBackKeyOpensTheQuitPopupOnTheMenuAndGoesOnePageBackElsewhere()
	{
		Session session = Play.AtMenu();
		GameObject popUp = GameManager.popUp_Manager.popUpMessage_Obj;
		session.Type("key escape", "wait 1");
		Assert.True(popUp.activeSelf);
		Assert.Equal(0, GameManager.popUp_Manager.popUpMessage_Type);
		// The labels Return, LeaveGame, GoLook go to No, Leave and Yes.
		Assert.Equal(new[] { "Return", "LeaveGame", "GoLook" },
			new[] { "btn_pop_No", "btn_pop_Leave", "btn_pop_Yes" }.Select(b => popUp.transform.Find(b).GetComponent<TextMesh>().text));
		session.Type("tap btn_pop_No", "wait 1");
		Assert.False(popUp.activeSelf);
		// Yes on the quit popup leaves a ShowOfferWall call in ZendeNex.Calls.
		session.Type("key escape", "wait 1", "tap btn_pop_Yes", "wait 1");
		Assert.Contains("ShowOfferWall", ZendeNex.Calls);

		session.Type("tap btn_menu_PurchasePage", "wait 3", "tap btn_purchase_Diamond", "wait 3");
		Assert.Equal(Page.Diamond, GameManager.currentPurchasePage);
		// Each escape goes back one page: Diamond to MainPurchase, then Purchase to Menu.
		session.Type("key escape", "wait 3");
		Assert.Equal(CurrentScene.Purchase, GameManager.currentScene);
		Assert.Equal(Page.MainPurchase, GameManager.currentPurchasePage);
		session.Type("key escape", "wait 3");
		Assert.Equal(CurrentScene.Menu, GameManager.currentScene);
		Assert.Equal(State.Listening, GameManager.sceneState);
	}

	[Fact]
	public void AnOldSaveIsRefundedThroughPopupsFifteenSixteenSeventeenAndRaisedToDataVersionOne()
	{
		// The trailing 0 saves the game at data version 0, so starting it runs the refund before
		// the menu.
		string dataDir = Play.SavedGame("{\"PlayerName\":\"OldHand\",\"IsFirstTime\":false,\"Currency\":5,\"Diamond\":10,"
			+ "\"CurrencyLevel\":3,\"CurrentTitle\":5,\"Level_5_Unlocked\":true,\"Level_6_Unlocked\":true}", 0);
		Session session = new Session();
		session.Start(dataDir, false);
		session.Run("wait 12");

		List<int> popUps = new List<int>();
		for (int i = 0; i < 3; i++)
		{
			// The popup type is read before each No, which then closes it and brings up the next
			// one.
			popUps.Add(GameManager.popUp_Manager.popUpMessage_Type);
			session.Type("tap btn_pop_No", "wait 1");
		}
		session.Run("wait 5");
		Assert.Equal(new[] { 15, 16, 17 }, popUps);
		Assert.Equal(CurrentScene.Menu, GameManager.currentScene);
		// 5 coins at coin level 3 are 5e10; titles 2..4 cost 10000, 40000 and 90000 coins, title 5 50 diamonds; tables 5 and 6 100 and 200.
		Assert.Equal(5e10 + 140000, (double)GameManager.gameSave.Currency);
		Assert.Equal(10 + 50 + 300, (int)GameManager.gameSave.Diamond);
		// After the refund, the coin level and title return to 1 and the table unlocks are
		// cleared.
		Assert.Equal(1, (int)GameManager.gameSave.CurrencyLevel);
		Assert.Equal(1, (int)GameManager.gameSave.CurrentTitle);
		Assert.False(GameManager.gameSave.Level_5_Unlocked);
		Assert.Equal(1, ZendeNex.GetGameDataVersion());
	}
}
