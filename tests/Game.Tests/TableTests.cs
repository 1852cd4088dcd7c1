using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>Choosing a table, playing a round against three computer seats, settling it and playing on.</summary>
public class TableTests
{
	static GamePlayManager Table { get { return GameManager.gamePlay_Manager; } }

	static bool PopUpOpen { get { return GameManager.popUp_Manager.popUpMessage_Obj.activeSelf; } }

	/// <summary>The played or held cards below a hand or table (each a pool instance with its face child "Card").</summary>
	static List<Transform> Cards(Transform holder)
	{
		return holder.Cast<Transform>().Where(c => c.gameObject.activeSelf && c.childCount > 0 && c.GetChild(0).name == "Card").ToList();
	}

	/// <summary>A card's rank and suit, read from its face sprites ("r_5", "suit_3s").</summary>
	static (int rank, int suit) Face(Transform card)
	{
		Transform face = card.GetChild(0);
		string number = face.Find("Number").GetComponent<tk2dSprite>().CurrentSprite.name;
		return (int.Parse(number.Substring(2)), face.Find("Suit").GetComponent<tk2dSprite>().CurrentSprite.name[5] - '0');
	}

	static string Tap(Transform card)
	{
		return "tap playerCards_Transform/" + card.name + "/Card";
	}

	static string PlayButton()
	{
		return Table.btn_Play_Sprite.Find("Left").GetComponent<tk2dSprite>().CurrentSprite.name;
	}

	static int[] CpuCounts()
	{
		return new[] { Table.count_Cpu_1, Table.count_Cpu_2, Table.count_Cpu_3 }.Select(t => int.Parse(t.text)).ToArray();
	}

	static bool MyTurn()
	{
		return GameManager.currentScene == CurrentScene.Gameplay && GameManager.sceneState == State.Playing && !Table.isFinished
			&& Table.playerCurrency_Transform.Find("Arrow").gameObject.activeSelf;
	}

	const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

	static T Field<T>(string name) { return (T)typeof(GamePlayManager).GetField(name, Private).GetValue(Table); }

	static void SetField(string name, object value) { typeof(GamePlayManager).GetField(name, Private).SetValue(Table, value); }

	static void Call(string name, params object[] args) { typeof(GamePlayManager).GetMethod(name, Private).Invoke(Table, args); }

	/// <summary>At the player's turn: the first cards of the hand get these faces, the table this hand, and the cards
	/// are raised one tap at a time; returns Play's colour.</summary>
	static string Raise(Session s, Vector4 table, params (int rank, int suit)[] cards)
	{
		s.Type("tap btn_Reset");
		Table.isNoHand = false;
		List<Vector3> hand = Field<List<Vector3>>("own_Deck_List");
		for (int k = 0; k < cards.Length; k++) hand[k] = new Vector3(cards[k].rank, cards[k].suit, hand[k].z);
		SetField("currentTableHands", table);
		foreach (Transform card in Field<List<Transform>>("own_DeckTransform_List").Take(cards.Length).ToList()) s.Type(Tap(card));
		return PlayButton();
	}

	/// <summary>Waits while the computer seats play, until it is the player's turn or the round is over.</summary>
	static void WaitForTurn(Session s, Action check = null)
	{
		for (int i = 0; i < 100 && !MyTurn() && GameManager.currentScene != CurrentScene.GameOver; i++)
		{
			s.Type("wait 0.5");
			check?.Invoke();
		}
	}

	/// <summary>Plays a round out with Tip and Play (Tip passes when nothing beats the table), passing first when
	/// asked (the pass is refused on the player's own lead), and shows the scores.</summary>
	static void PlayRound(Session s, bool passing)
	{
		for (int i = 0; i < 200 && GameManager.currentScene != CurrentScene.GameOver; i++)
		{
			WaitForTurn(s);
			if (MyTurn() && passing) s.Type("tap btn_Pass");
			if (MyTurn()) s.Type("tap btn_Tip", "tap btn_Play");
		}
		s.Type("wait 2");
		Assert.Equal(State.WaitingForResponse, GameManager.sceneState);
	}

	/// <summary>Each seat's change of coins by PreGameOver's formulas, worked out here from the cards left.</summary>
	static double[] ExpectedChanges(double ppc, double[] balances)
	{
		LoserMultiplier[] left = { GameOverManager.player_Multiplier, GameOverManager.cpu_1_Multiplier, GameOverManager.cpu_2_Multiplier, GameOverManager.cpu_3_Multiplier };
		int winner = Array.IndexOf(new[] { "Player", "CPU_1", "CPU_2", "CPU_3" }, Table.currentWinner);
		// A loser scores its cards left, twice over for 8-10 cards, three times for 11-12, four times for 13.
		double[] score = left.Select(m => (double)m.CardCounts * (m.CardCounts >= 13 ? 4 : m.CardCounts >= 11 ? 3 : m.CardCounts >= 8 ? 2 : 1)).ToArray();
		Assert.Equal(0, score[winner]);
		double effect = float.Parse(GameManager.TextString("Title", "Title_" + GameManager.gameSave.CurrentTitle, "Effect"));
		double[] change = new double[4];
		for (int seat = 0; seat < 4; seat++)
		{
			// The winner takes every loser's score; a loser, the other losers' scores less three times its own.
			double net = (seat == winner ? score.Sum() : score.Sum() - 4 * score[seat]) * ppc;
			// A gain: the player's gets the title bonus and pays 10% commission, a computer seat's pays 10%.
			if (seat == 0 && (seat == winner || net > 0)) net += Math.Round(net * effect) - Math.Round(net * 0.1f);
			else if (net > 0) net -= net * 0.1f;
			// A loss takes no more than the balance.
			change[seat] = Math.Max(net, -balances[seat]);
		}
		return change;
	}

	/// <summary>Plays a round at the open table and checks the settlement: coins, counters, title EXP, history.</summary>
	static void PlaySettledRound(Session s, double ppc, bool passing)
	{
		GameSave save = GameManager.gameSave;
		double[] before = { save.Currency, Table.cpu_1_Currency, Table.cpu_2_Currency, Table.cpu_3_Currency };
		int played = save.Daily_Played, exp = save.CurrentTitleLevelExp, wins = save.Daily_Win, losses = save.Daily_Lost, history = save.historyCounts;

		PlayRound(s, passing);
		Assert.Equal(ppc, GameManager.gameOver_Manager.currentPPC);
		double[] change = ExpectedChanges(ppc, before);
		double[] after = { save.Currency, Table.cpu_1_Currency, Table.cpu_2_Currency, Table.cpu_3_Currency };
		for (int seat = 0; seat < 4; seat++) Assert.Equal(before[seat] + change[seat], after[seat], 6);

		Assert.Equal(change[0] > 0 || Table.currentWinner == "Player", Table.didPlayerWin);
		Assert.Equal(played + 1, (int)save.Daily_Played);
		Assert.Equal(wins + (Table.didPlayerWin ? 1 : 0), (int)save.Daily_Win);
		Assert.Equal(losses + (change[0] < 0 ? 1 : 0), (int)save.Daily_Lost);
		// One EXP for the round, one more for going out first.
		Assert.Equal(exp + 1 + (Table.currentWinner == "Player" ? 1 : 0), (int)save.CurrentTitleLevelExp);
		Assert.Equal(history + 1, (int)save.historyCounts);
		JsonElement entry = JsonDocument.Parse(save.gameHistory[save.historyIndex - 1]).RootElement;
		Assert.Equal(change[0], entry.GetProperty("Result").GetDouble(), 6);

		// btn_End runs the balances up to their new values.
		string shown = s.Type("tap btn_End", "wait 1", "show GameOver");
		Assert.Contains("playerInGameCurrency \"" + GameManager.CurrencyType(save.Currency) + "\"", shown);
	}

	/// <summary>btn_Next: the next-game pop-up by the result, at a table where no seat is short of the entry and no bet is forced.</summary>
	static int NextGame(Session s)
	{
		double entry = GameManager.levelInfo[GameManager.currentLevel - 1].condition, nextEntry = GameManager.levelInfo[GameManager.currentLevel].condition;
		Assert.True(Table.cpu_1_Currency >= entry && Table.cpu_2_Currency >= entry && Table.cpu_3_Currency >= entry && GameManager.gameSave.forceBet == 0);
		s.Type("tap btn_Next", "wait 2");
		Assert.True(PopUpOpen);
		int type = Table.didPlayerWin ? 3 : GameManager.gameSave.Currency < entry ? 4 : GameManager.gameSave.Currency >= nextEntry ? 10 : 7;
		Assert.Equal(type, GameManager.popUp_Manager.popUpMessage_Type);
		return type;
	}

	[Fact]
	public void TheLevelPanelFollowsTheCoinsTheTutorialIsOfferedOnceAndLeavingMidGameKeepsTheCoins()
	{
		Session s = Play.AtMenu(false, Play.SavedGame("{\"PlayerName\":\"P\",\"IsFirstTime\":false,\"Currency\":60000}"));
		// 60,000 coins are in table 2's bracket (entry 50,000): the panel shows tables 1, 2 and 3.
		string panel = s.Type("tap btn_menu_Play", "wait 2", "show level_Anchor");
		Assert.Equal(CurrentScene.Level, GameManager.currentScene);
		Assert.Equal(2, GameManager.level_Manager.currentLevel);
		Assert.Contains("Section \"Table 1\"", panel);
		Assert.Contains("Condition \"50,000\"", panel);
		Assert.Contains("Price \"2,000\"", panel);

		// The first time, the tutorial offer; No reads the rules, and leaving them opens the table chosen.
		s.Type("tap 2/btn_Level", "wait 1");
		Assert.Equal(5, GameManager.popUp_Manager.popUpMessage_Type);
		Assert.False(ObscuredPrefs.GetBool("Tutorial", true));
		s.Type("tap btn_pop_No", "wait 3");
		Assert.Equal(CurrentScene.Daily, GameManager.currentScene);
		Assert.Equal(Page.All, GameManager.currentDailyPage);
		s.Type("tap btn_Rules_Exit", "wait 6");
		Assert.Equal(CurrentScene.Gameplay, GameManager.currentScene);
		Assert.False(GameManager.daily_Manager.daily_Obj.activeSelf);
		Assert.Equal(2, GameManager.currentLevel);
		// Three computer seats, each staking 0.9 to 1.3 times half of the next table's entry.
		foreach (TextMesh name in new[] { Table.cpu_1_Name_Text, Table.cpu_2_Name_Text, Table.cpu_3_Name_Text }) Assert.NotEmpty(name.text);
		foreach (double stake in new double[] { Table.cpu_1_Currency, Table.cpu_2_Currency, Table.cpu_3_Currency }) Assert.InRange(stake, 225000, 325000);

		// Leaving from the in-game settings: Home, then Yes, back at the menu with the coins unchanged.
		s.Type("wait 1", "tap btn_Setting", "wait 2", "tap btn_Home", "wait 1");
		Assert.Equal(10, GameManager.popUp_Manager.popUpMessage_Type);
		string menu = s.Type("tap btn_pop_Yes", "wait 4", "show currencyText");
		Assert.Equal(CurrentScene.Menu, GameManager.currentScene);
		Assert.Contains("currencyText \"60,000\"", menu);

		// Offered once: now the table opens straight away.
		s.Type("tap btn_menu_Play", "wait 2", "tap 1/btn_Level", "wait 1");
		Assert.False(PopUpOpen);
		s.Type("wait 6");
		Assert.Equal(CurrentScene.Gameplay, GameManager.currentScene);
		Assert.Equal(1, GameManager.currentLevel);
	}

	[Fact]
	public void TooFewCoinsForATableGiveThePopUpWhoseAnswersStayOrGoToTheDailyCoinPage()
	{
		Session s = Play.AtMenu(true, Play.SavedGame("{\"PlayerName\":\"P\",\"IsFirstTime\":false,\"Currency\":1000}"));
		s.Type("tap btn_menu_Play", "wait 2", "tap btn_Level", "wait 1");
		Assert.Equal(GameManager.TextString("Message", "TEXT_ERROR_COIN", "EN_US"), GameManager.popUp_Manager.popUpMessage_Obj.transform.Find("Message").GetComponent<TextMesh>().text);
		s.Type("tap btn_pop_No", "wait 1");
		Assert.False(PopUpOpen);
		Assert.Equal(CurrentScene.Level, GameManager.currentScene);
		s.Type("tap btn_Level", "wait 1", "tap btn_pop_Yes", "wait 3");
		Assert.Equal(CurrentScene.Daily, GameManager.currentScene);
		Assert.Equal(Page.Coin, GameManager.currentDailyPage);
	}

	[Fact]
	public void CardTapsRaiseAndLowerCardsPlayTakesOnlyALegalHandAndPassOnlyOverAnotherSeatsHand()
	{
		Session s = Play.AtMenu(offline: true);
		s.Type("tap btn_menu_Play", "wait 2", "tap btn_Level", "wait 1", "tap btn_pop_Yes");
		WaitForTurn(s);
		GamePlayManager g = Table;
		Transform[] tables = { g.cpu_1_TableTransform, g.cpu_2_TableTransform, g.cpu_3_TableTransform };

		// The deal gave 13 cards a seat; the holder of the three of diamonds opened, so before the player's
		// first turn each computer seat has played at most once, and the card is in the hand or on a table.
		List<Transform> hand = Cards(g.playerCards_Transform);
		Assert.Equal(13, hand.Count);
		for (int i = 0; i < 3; i++) Assert.Equal(13, CpuCounts()[i] + Cards(tables[i]).Count);
		bool opening = hand.Any(c => Face(c) == (1, 1));
		Assert.NotEqual(opening, tables.Any(t => Cards(t).Any(c => Face(c) == (1, 1))));

		// With nothing that beats the table, a tap raises no card; the player passes.
		while (g.isNoHand && MyTurn())
		{
			s.Type(Tap(hand[0]));
			Assert.Equal(State.Down, hand[0].GetChild(0).GetComponent<Cards>().selfState);
			s.Type("tap btn_Pass");
			WaitForTurn(s);
			hand = Cards(g.playerCards_Transform);
		}

		// A tap raises a card, a second lowers it. Two cards of different ranks are no hand: Play stays black and refuses.
		Cards first = hand[0].GetChild(0).GetComponent<Cards>();
		s.Type(Tap(hand[0]));
		Assert.Equal(State.Up, first.selfState);
		s.Type(Tap(hand[0]));
		Assert.Equal(State.Down, first.selfState);
		s.Type(Tap(hand[0]), Tap(hand.First(c => Face(c).rank != Face(hand[0]).rank)));
		Assert.Equal("btn_bg_black", PlayButton());
		s.Type("tap btn_Play", "wait 1");
		Assert.Equal(hand.Count, Cards(g.playerCards_Transform).Count);
		Assert.True(MyTurn());
		s.Type("tap btn_Reset");
		Assert.All(hand, c => Assert.Equal(State.Down, c.GetChild(0).GetComponent<Cards>().selfState));

		// Each hand-type button on offer raises a hand of its type that Play takes.
		string[] handTypes = { "btn_Pair", "btn_Toak", "btn_Straight", "btn_Flush", "btn_FullHouse", "btn_Foak", "btn_StraightFlush" };
		foreach (Transform button in g.bottom_Transform.Find("Bottom").Cast<Transform>().Where(b => b.gameObject.activeSelf && handTypes.Contains(b.name)).ToList())
		{
			s.Type("tap " + button.name);
			int raised = hand.Count(c => c.GetChild(0).GetComponent<Cards>().selfState == State.Up);
			Assert.Equal(button.name == "btn_Pair" ? 2 : button.name == "btn_Toak" ? 3 : 5, raised);
			Assert.Equal("btn_bg_green", PlayButton());
			s.Type("tap btn_Reset");
		}

		// btn_Quick hides and shows the bottom bar, also right after a touch on a card that lifted where the ray
		// hits nothing (its collider off, as when the finger slides away); the card is re-armed too.
		BoxCollider box = hand[0].GetChild(0).GetComponent<BoxCollider>();
		s.Type("press playerCards_Transform/" + hand[0].name + "/Card");
		box.enabled = false;
		s.Type("release");
		box.enabled = true;
		s.Type("tap btn_Quick");
		Assert.True(ObscuredPrefs.GetBool("HideBar"));
		Assert.Equal("Off", g.hideText.text);
		s.Type("tap btn_Quick", Tap(hand[0]));
		Assert.Equal("On", g.hideText.text);
		Assert.Equal(State.Down, first.selfState);

		// Every other turn the player tries to pass: refused at the opening and on the player's own lead
		// (no seat played over the player's hand), else taken. Otherwise Tip raises a hand that Play
		// takes, or, with nothing to beat the table, passes.
		GameObject[] lastOnes = { g.lastOne_Player, g.lastOne_Cpu_1, g.lastOne_Cpu_2, g.lastOne_Cpu_3 };
		int[] counts = null;
		Action check = () =>
		{
			if (GameManager.sceneState != State.Playing) return;
			int[] before = counts;
			counts = new[] { Cards(g.playerCards_Transform).Count }.Concat(CpuCounts()).ToArray();
			Assert.True(before == null || counts.Zip(before).All(c => c.First <= c.Second), "cards only leave a hand");
			for (int seat = 0; seat < 4; seat++) Assert.True(counts[seat] != 1 || lastOnes[seat].activeSelf, "no last-card warning");
		};
		bool played = opening;
		int[] atMyMove = CpuCounts();
		for (int turn = 0; turn < 100 && GameManager.currentScene == CurrentScene.Gameplay; turn++)
		{
			bool ownLead = played && CpuCounts().SequenceEqual(atMyMove);
			int held = Cards(g.playerCards_Transform).Count;
			atMyMove = CpuCounts();
			played = false;
			if (turn % 2 == 0)
			{
				s.Type("tap btn_Pass", "wait 0.1");
				Assert.Equal(ownLead, MyTurn());
			}
			if (MyTurn())
			{
				s.Type("tap btn_Tip");
				played = PlayButton() == "btn_bg_green";
				Assert.True(played || !ownLead);
				if (played) s.Type("tap btn_Play");
				Assert.Equal(played, Cards(g.playerCards_Transform).Count < held);
				Assert.False(MyTurn());
			}
			check();
			WaitForTurn(s, check);
		}

		// The round ended when a hand was empty: the winner's; the settlement has every other seat's cards left.
		Assert.Equal(CurrentScene.GameOver, GameManager.currentScene);
		int winner = Array.IndexOf(new[] { "Player", "CPU_1", "CPU_2", "CPU_3" }, g.currentWinner);
		Assert.Equal(0, counts[winner]);
		Assert.Equal(g.currentWinner, g.lastWinner);
		LoserMultiplier[] left = { GameOverManager.player_Multiplier, GameOverManager.cpu_1_Multiplier, GameOverManager.cpu_2_Multiplier, GameOverManager.cpu_3_Multiplier };
		Assert.Equal(counts, left.Select(m => m.CardCounts).ToArray());
	}

	[Fact]
	public void PlayRefusesALowerStraightAndAHandTheTableHasOutgrownAndAnOpeningFourKeepsItsRank()
	{
		Session s = Play.AtMenu(offline: true);
		s.Type("tap btn_menu_Play", "wait 2", "tap btn_Level", "wait 1", "tap btn_pop_Yes");
		WaitForTurn(s);

		// 13-1-2-3-4 (key 24) is below 12-13-1-2-3 (key 25), as a straight and as a straight flush.
		Assert.Equal("btn_bg_black", Raise(s, new Vector4(4, 12, 2, 25), (1, 2), (2, 1), (3, 4), (4, 1), (13, 3)));
		Assert.Equal("btn_bg_black", Raise(s, new Vector4(7, 12, 2, 25), (1, 3), (2, 3), (3, 3), (4, 3), (13, 3)));
		s.Type("tap btn_Play", "wait 0.1");
		Assert.Equal(13, Cards(Table.playerCards_Transform).Count);

		// A straight raised over a straight no longer plays once the table holds a flush (the turn's check).
		Assert.Equal("btn_bg_green", Raise(s, new Vector4(4, 1, 1, 9), (3, 2), (4, 1), (5, 3), (6, 4), (7, 1)));
		SetField("currentTableHands", new Vector4(8, 12, 2, 0));
		SetField("currentTableFlush", new List<float> { 2, 5, 7, 9, 12 });
		Call("ButtonCheck");
		s.Type("wait 0.1");
		Assert.Equal("btn_bg_black", PlayButton());

		// An opening four of nines with the three of diamonds goes on the table as nines.
		Raise(s, Vector4.zero, (1, 1), (9, 1), (9, 2), (9, 3), (9, 4));
		s.Type("tap btn_Play");
		Vector4 opened = Field<Vector4>("currentTableHands");
		Assert.Equal((6f, 9f), (opened.x, opened.y));
	}

	[Fact]
	public void AComputerSeatGoesOutWithALastCardThatBeatsTheTableAndAnswersAFourWithAHigherOne()
	{
		Session s = Play.AtMenu(offline: true);
		s.Type("tap btn_menu_Play", "wait 2", "tap btn_Level", "wait 1", "tap btn_pop_Yes");
		WaitForTurn(s);

		// West holds a king alone, over the player's five.
		List<Transform> westCards = Field<List<Transform>>("cpu_1_DeckTransform_List");
		Transform king = westCards[0];
		king.localPosition = new Vector3(100, king.localPosition.y, king.localPosition.z);
		westCards.Clear();
		westCards.Add(king);
		List<Vector3> west = Field<List<Vector3>>("cpu_1_Deck_List");
		west.Clear();
		west.Add(new Vector3(13, 4, 100));
		SetField("currentTableHands", new Vector4(1, 5, 1, 0));
		SetField("currentUpperHandOrder", HandOrder.South);
		SetField("handOrder", HandOrder.West);
		Call("CPUTurn");
		Assert.Empty(Field<List<Vector3>>("cpu_1_Deck_List"));

		// West's four fives, above its lowest card, answer the table's four threes.
		List<Vector3> hand = new[] { 1, 5, 5, 5, 5, 7, 9 }.Select((rank, i) => new Vector3(rank, rank == 5 ? i : 1, 100 + i)).ToList();
		SetField("sim_Cpu_1_Deck_List", hand);
		SetField("sim_Cpu_2_Deck_List", new List<Vector3>(Field<List<Vector3>>("cpu_2_Deck_List")));
		SetField("sim_Cpu_3_Deck_List", new List<Vector3>(Field<List<Vector3>>("cpu_3_Deck_List")));
		SetField("sim_Cpu_4_Deck_List", new List<Vector3>(Field<List<Vector3>>("own_Deck_List")));
		SetField("tempCurrentTableHands", new Vector4(6, 2, 4, 0));
		SetField("tempOrder", HandOrder.West);
		SetField("tempCurrentOrder", HandOrder.North);
		Call("AISimulation", hand, "Left");
		List<Vector3> left = Field<List<Vector3>>("sim_Cpu_1_Deck_List");
		Assert.Equal(2, left.Count);
		Assert.DoesNotContain(left, c => c.x == 5);
		Assert.Equal(6, Field<Vector4>("tempCurrentTableHands").x);
	}

	[Fact]
	public void RoundsSettleByTheCardsLeftAndTheNextGamePopUpLeadsToTheNextRoundOrTheMenu()
	{
		string dir = Play.SavedGame("{\"PlayerName\":\"P\",\"IsFirstTime\":false,\"Currency\":100000}");
		Session s = Play.AtMenu(false, dir);
		Play.Post(dir, "Alerts", new[] { "Maintenance tonight" });
		// Table 1, below the coins' bracket (table 2).
		s.Type("tap btn_menu_Play", "wait 2", "tap 1/btn_Level", "wait 1", "tap btn_pop_Yes", "wait 6");
		double ppc = 20;
		// Two rounds answered Yes, then No: won, add a bet (the price per card doubles); lost with coins
		// for the next table, move up a table; lost otherwise, play again. In the first round the player
		// passes whenever allowed, so mostly keeps the cards and loses.
		for (int round = 0; round < 3; round++)
		{
			PlaySettledRound(s, ppc, round == 0);
			// The posted alert shows on the scores.
			Assert.Equal("Maintenance tonight", GameManager.gameOver_Manager.gem_Obj.transform.Find("Text").GetComponent<TextMesh>().text);
			Assert.True(GameManager.gameOver_Manager.gem_Obj.activeSelf);
			int type = NextGame(s);
			if (round == 2) break;
			int level = GameManager.currentLevel, adds = GameManager.gameSave.Daily_Add;
			s.Type("tap btn_pop_Yes", "wait 8");
			Assert.Equal(CurrentScene.Gameplay, GameManager.currentScene);
			Assert.Equal(level + (type == 10 ? 1 : 0), GameManager.currentLevel);
			Assert.Equal(type == 3, (bool)GameManager.gameOver_Manager.hasAddedBet);
			Assert.Equal(adds + (type == 3 ? 1 : 0), (int)GameManager.gameSave.Daily_Add);
			ppc = type == 3 ? ppc * 2 : GameManager.levelInfo[GameManager.currentLevel - 1].price;
		}

		// No (again, to each follow-up offer) leads to the menu.
		for (int i = 0; i < 3 && PopUpOpen; i++) s.Type("tap btn_pop_No", "wait 1");
		s.Type("wait 3");
		Assert.Equal(CurrentScene.Menu, GameManager.currentScene);
		double coins = GameManager.gameSave.Currency;
		Assert.Contains("currencyText \"" + GameManager.CurrencyType(coins) + "\"", s.Type("show currencyText"));

		// The settlement was saved.
		Play.AtMenu(true, dir);
		Assert.Equal(coins, (double)GameManager.gameSave.Currency);
		Assert.Equal(3, (int)GameManager.gameSave.historyCounts);
	}
}
