using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>A round at the table, driven by GamePlayManager.PlayCards frame by frame (J03).</summary>
public class PlayCardsTests
{
	static int CardsInHand(Transform hand)
	{
		int count = 0;
		for (int i = 0; i < hand.childCount; i++)
		{
			if (hand.GetChild(i).gameObject.activeSelf) count++;
		}
		return count;
	}

	[Fact]
	public void PlayCardsTakesADealtTableToAFinishedRoundWhoseWinnerHasNoCardsLeft()
	{
		Session session = Play.AtMenu(offline: true);
		// J02: the level panel, the first-time tutorial popup, then the table.
		session.Type("tap btn_menu_Play", "wait 2", "tap btn_Level", "wait 2", "tap btn_pop_Yes");

		GamePlayManager table = GameManager.gamePlay_Manager;
		string[] seats = { "Player", "CPU_1", "CPU_2", "CPU_3" };
		Func<int[]> cardsLeft = () => new[] { CardsInHand(table.playerCards_Transform), int.Parse(table.count_Cpu_1.text),
			int.Parse(table.count_Cpu_2.text), int.Parse(table.count_Cpu_3.text) };
		GameObject[] lastOnes = { table.lastOne_Player, table.lastOne_Cpu_1, table.lastOne_Cpu_2, table.lastOne_Cpu_3 };

		int[] dealt = null;
		List<int[]> counts = new List<int[]>();
		List<string> warnings = new List<string>();
		Action watch = () =>
		{
			if (GameManager.currentScene != CurrentScene.Gameplay || GameManager.sceneState != State.Playing) return;
			int[] now = cardsLeft();
			if (dealt == null) dealt = now;
			if (counts.Count == 0 || !counts.Last().SequenceEqual(now)) counts.Add(now);
			for (int seat = 0; seat < 4; seat++)
			{
				if (now[seat] == 1 && !lastOnes[seat].activeSelf) warnings.Add(seats[seat] + " holds one card with no warning");
			}
		};
		Runtime.FrameEnded += watch;
		try
		{
			// The player's part: Tip raises a suggestion and Play plays it; with nothing to beat the
			// table Tip passes. Out of turn Play does nothing. The computer seats play by themselves.
			for (int i = 0; i < 400 && GameManager.currentScene != CurrentScene.GameOver; i++)
			{
				session.Type("tap btn_Tip", "tap btn_Play", "wait 0.5");
			}
		}
		finally
		{
			Runtime.FrameEnded -= watch;
		}

		Assert.Equal(new[] { 13, 13, 13, 13 }, dealt);
		Assert.Equal(CurrentScene.GameOver, GameManager.currentScene);
		Assert.True(counts.Count > 4);
		Assert.Empty(warnings);

		int winner = Array.IndexOf(seats, table.currentWinner);
		Assert.True(winner >= 0, "winner " + table.currentWinner);
		// The winner opens the next round.
		Assert.Equal(table.currentWinner, table.lastWinner);

		// The winner's hand went out with its last play; every other seat still holds cards, and
		// ResultCheck handed the settlement those counts.
		int[] left = counts.Last();
		LoserMultiplier[] settled = { GameOverManager.player_Multiplier, GameOverManager.cpu_1_Multiplier,
			GameOverManager.cpu_2_Multiplier, GameOverManager.cpu_3_Multiplier };
		for (int seat = 0; seat < 4; seat++)
		{
			if (seat == winner)
			{
				Assert.Equal(0, left[seat]);
				Assert.Equal(0, settled[seat].CardCounts);
			}
			else
			{
				Assert.True(left[seat] > 0, seats[seat] + " has no cards but did not win");
				Assert.Equal(left[seat], settled[seat].CardCounts);
			}
		}
		// Cards only ever leave a hand.
		for (int step = 1; step < counts.Count; step++)
		{
			for (int seat = 0; seat < 4; seat++)
			{
				Assert.True(counts[step][seat] <= counts[step - 1][seat]);
			}
		}
	}
}
