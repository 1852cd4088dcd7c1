/*
 * Tests the shop: purchases and their pop-ups, diamond exchanges, timed items, avatar frames and
 * renames, each checked against the save's fields after each step. A test starts at the menu,
 * often on a save holding a set number of diamonds, and reaches the shop page by taps. Every price
 * is proved by the diamonds left afterwards. PopUp and Message let a test compare the open pop-up
 * with the English text of a message key.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Buying diamonds and VIP, the coin exchange, timed items, avatar frames and renaming.</summary>
public class ShopTests
{
	/// <summary>A data folder holding a save (version 1) with these diamonds, where the platform stand-in keeps it.</summary>
	static string SaveWithDiamonds(int diamonds)
	{
		// The save omits Currency, so coins start at the game's default.
		return Play.SavedGame("{\"PlayerName\":\"Player1\",\"IsFirstTime\":false,\"Diamond\":" + diamonds + "}");
	}

	/// <summary>The open pop-up's message, or null.</summary>
	static string PopUp()
	{
		GameObject box = GameManager.popUp_Manager.popUpMessage_Obj;
		// A hidden box yields null, which tells "no pop-up" apart from any message.
		return box.activeSelf ? box.transform.Find("Message").GetComponent<TextMesh>().text : null;
	}

	static string Message(string key)
	{
		return GameManager.TextString("Message", key, "EN_US");
	}

	[Fact]
	public void DiamondPageShowsTheStorePricesAndUnpaidPurchasesAddNothing()
	{
		Session s = Play.AtMenu();
		// "show" prints the fields of diamond slot 2, where the store's currency sign and price
		// are expected.
		string shown = s.Type("tap btn_menu_PurchasePage", "wait 2", "tap btn_purchase_Diamond", "wait 2", "show diamond_Anchor/2");
		Assert.Contains("Sign \"NT$\"", shown);
		Assert.Contains("Price \"150.00\"", shown);

		// A purchase that is not paid for ends in the cancelled notice and adds nothing.
		s.Type("tap 2/btn_Buy", "wait 1");
		Assert.Equal(Message("TEXT_NOTICE_PURCHASECANCELLED"), PopUp());
		// Slot 1 offers a non-VIP the subscription.
		s.Type("tap btn_pop_No", "wait 1", "tap 1/btn_Buy", "wait 1");
		Assert.Equal(Message("TEXT_NOTICE_PURCHASECANCELLED"), PopUp());
		Assert.False(GameManager.isVIP);
		Assert.Equal(0, (int)GameManager.gameSave.Diamond);
		Assert.Equal(99, (long)GameManager.gameSave.buyTime);
	}

	[Fact]
	public void OfflineBuyingDiamondsShowsThePurchaseFailedPopUp()
	{
		Session s = Play.AtMenu(offline: true);
		// Offline, the purchase gives the failed notice rather than the cancelled one.
		s.Type("tap btn_menuCurrency_Diamond", "wait 2", "tap 3/btn_Buy", "wait 1");
		Assert.Equal(Message("TEXT_NOTICE_PURCHASEFAILED"), PopUp());
		Assert.Equal(0, (int)GameManager.gameSave.Diamond);
	}

	[Fact]
	public void ExchangeTurnsDiamondsIntoCoinsAndTooFewLeadToTheDailyDiamondPage()
	{
		Session s = Play.AtMenu(false, SaveWithDiamonds(700));
		// Slot 2 costs 600 diamonds. From 700, 100 are left, and 150,000 coins are added to the
		// starting 30,000, giving 180,000.
		s.Type("tap btn_menu_PurchasePage", "wait 2", "tap btn_purchase_Coin", "wait 2", "tap 2/btn_Exchange", "wait 1");
		Assert.Equal("Exchange 600 diamonds for 150,000 coins?", PopUp());
		s.Type("tap btn_pop_Yes", "wait 1");
		Assert.Equal(180000, (double)GameManager.gameSave.Currency);
		Assert.Equal(100, (int)GameManager.gameSave.Diamond);

		// Slot 1 costs more than the 100 diamonds left, so it is refused. Yes to the refusal opens
		// the daily diamond page, and nothing is taken.
		s.Type("tap 1/btn_Exchange", "wait 1");
		Assert.Equal(Message("TEXT_ERROR_DIAMOND"), PopUp());
		s.Type("tap btn_pop_Yes", "wait 3");
		Assert.Equal(CurrentScene.Daily, GameManager.currentScene);
		Assert.Equal(Page.Diamond, GameManager.currentDailyPage);
		Assert.Equal(100, (int)GameManager.gameSave.Diamond);
	}

	[Fact]
	public void TimedItemsSetTheirTimersAndCostDiamonds()
	{
		Session s = Play.AtMenu(false, SaveWithDiamonds(460));
		// Item_2 costs 460 - 110 = 350 diamonds and moves removeCommision about seven days ahead,
		// to within a minute.
		s.Type("tap btn_menu_PurchasePage", "wait 2", "tap btn_purchase_Other", "wait 2", "tap Item_2/btn_Exchange", "wait 1", "tap btn_pop_Yes", "wait 1");
		DateTime expiry = GameManager.ReturnTimestamp(GameManager.gameSave.removeCommision);
		Assert.InRange((expiry - DateTime.Now.AddDays(7)).TotalMinutes, -1, 1);
		Assert.Equal(110, (int)GameManager.gameSave.Diamond);

		// Item_6 costs 100 diamonds, from 110 down to 10, and sets forceBet to 10.
		s.Type("tap Item_6/btn_Exchange", "wait 1", "tap btn_pop_Yes", "wait 1");
		Assert.Equal(10, (int)GameManager.gameSave.forceBet);
		Assert.Equal(10, (int)GameManager.gameSave.Diamond);

		// Item_4 is refused with 10 diamonds left, and its removeAds stays 0.
		s.Type("tap Item_4/btn_Exchange", "wait 1");
		Assert.Equal(Message("TEXT_ERROR_DIAMOND"), PopUp());
		Assert.Equal(0, (long)GameManager.gameSave.removeAds);
	}

	[Fact]
	public void AvatarFramesAreBoughtEquippedAndShownOnTheProfile()
	{
		Session s = Play.AtMenu(false, SaveWithDiamonds(2150));
		s.Type("tap btn_menuPersonal_Personal", "wait 2", "tap btn_avatarFrame", "wait 3", "tap 1_2/btn_purchase_buyframe", "wait 1");
		Assert.Equal("Buy this frame for 100 diamonds?", PopUp());
		// Frame S1 costs 2,000: 2,150 - 100 - 2,000 leaves 50. A frame is equipped once it is
		// bought, and the owned list keeps the buying order.
		s.Type("tap btn_pop_Yes", "wait 1", "tap S1/btn_purchase_buyframe", "wait 1", "tap btn_pop_Yes", "wait 1");
		Assert.Equal(50, (int)GameManager.gameSave.Diamond);
		Assert.Equal("S1", (string)GameManager.gameSave.CurrentAvatarFrame);
		Assert.Equal(new[] { "1_2", "S1" }, GameManager.gameSave.avatarList);

		// An owned frame is equipped at once; one that costs more than is left is refused.
		s.Type("tap 1_2/btn_purchase_buyframe", "wait 1");
		Assert.Equal("1_2", (string)GameManager.gameSave.CurrentAvatarFrame);
		s.Type("tap 1_3/btn_purchase_buyframe", "wait 1");
		Assert.Equal(Message("TEXT_ERROR_DIAMOND"), PopUp());
		Assert.Equal(50, (int)GameManager.gameSave.Diamond);

		// Colour 2 is gold, on the menu's profile and on the personal page.
		s.Type("tap btn_pop_No", "wait 1", "tap btn_menuPersonal_Personal", "wait 2");
		Assert.Equal(PurchaseManager.goldColor[0], GameManager.game_Manager.profileSprite.transform.Find("front_Frame").GetComponent<SpriteRenderer>().color);
		Assert.Equal(PurchaseManager.goldColor[0], GameManager.personalInfo_Manager.selfSprite.transform.Find("front_Frame").GetComponent<SpriteRenderer>().color);
	}

	[Fact]
	public void FirstRenameIsFreeTheNextCosts250AndTooFewDiamondsAreRefused()
	{
		Session s = Play.AtMenu(false, SaveWithDiamonds(300));
		// The first change is free. Yes confirms it and No answers the pop-up that follows, so all
		// 300 diamonds remain.
		s.Type("tap btn_menuPersonal_Rename", "wait 2", "tap InputField", "type Alice_01", "wait 1", "tap btn_RenameConfirm", "wait 1");
		Assert.Equal(Message("TEXT_NOTICE_FREENAMECHANGE"), PopUp());
		s.Type("tap btn_pop_Yes", "wait 1", "tap btn_pop_No", "wait 1");
		Assert.Equal("Alice_01", (string)GameManager.gameSave.PlayerName);
		Assert.Equal(300, (int)GameManager.gameSave.Diamond);

		// The second change costs 250 diamonds, from 300 down to 50, and the menu shows the new
		// name.
		s.Type("tap InputField", "type Bob", "wait 1", "tap btn_RenameConfirm", "wait 1", "tap btn_pop_Yes", "wait 1", "tap btn_pop_No", "wait 1");
		Assert.Equal("Bob", (string)GameManager.gameSave.PlayerName);
		Assert.Equal(50, (int)GameManager.gameSave.Diamond);
		Assert.Equal("Bob", GameManager.menu_Manager.nameText.text);

		// With 50 diamonds left the change is refused, and the name stays.
		s.Type("tap InputField", "type Carol", "wait 1", "tap btn_RenameConfirm", "wait 1");
		Assert.Equal(Message("TEXT_ERROR_DIAMOND"), PopUp());
		Assert.Equal("Bob", (string)GameManager.gameSave.PlayerName);
	}

	[Fact]
	public void RenameRefusesShortNamesAndOtherCharactersAndOfflineFails()
	{
		Session s = Play.AtMenu(offline: true);
		string name = GameManager.gameSave.PlayerName;
		// "ab" is refused as too short when confirmed.
		s.Type("tap btn_menuPersonal_Rename", "wait 2", "tap InputField", "type ab", "wait 1", "tap btn_RenameConfirm", "wait 1");
		Assert.Equal(Message("TEXT_ERROR_NAMECHANGE"), PopUp());
		// A name with other characters is refused as it is typed, and the field is emptied.
		s.Type("tap btn_pop_No", "wait 1", "tap InputField", "type bad-name!", "wait 1");
		Assert.Equal(Message("TEXT_ERROR_NAMECHANGE"), PopUp());
		Assert.Equal("", GameManager.rename_Manager.nameText.text);

		// A valid name confirmed offline fails, and the save keeps the old name with NameChanged
		// still false.
		s.Type("tap btn_pop_No", "wait 1", "tap InputField", "type Carol", "wait 1", "tap btn_RenameConfirm", "wait 1", "tap btn_pop_Yes", "wait 1");
		Assert.Equal(Message("TEXT_ERROR_NAMECHANGEFAILED"), PopUp());
		Assert.Equal(name, (string)GameManager.gameSave.PlayerName);
		Assert.False(GameManager.gameSave.NameChanged);
	}
}
