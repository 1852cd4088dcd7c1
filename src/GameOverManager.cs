/*
 * Settles and displays the end of a round for four seats, one player and three CPUs, in a card
 * game. PreGameOver turns the static loser multipliers and the level price into each seat's
 * currency change. It writes the new balances, reports achievements and history, and saves.
 * GameOver then reads the score details PreGameOver left behind to fill each seat's breakdown rows
 * and lay out the losers' remaining cards. NextValue tweens the currency labels from the pre-round
 * snapshots to the new values. Initialization and Reset open and close the panel, and Reset
 * returns every spawned card to the "CardSpawner" pool.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections.Generic;
using PathologicalGames;

public class GameOverManager : MonoBehaviour {
	/// <summary>
	/// Label colours: yellow marks gains and the winner's currency, red marks losses and multiplier
	/// factors, coffee marks commission and title percentages, and green marks received points.
	/// </summary>
	private Color yellowColor = new Color(0.957f, 0.804f, 0.051f, 1);
	private Color redColor = new Color(1.0f, 0.055f, 0.055f, 1);
	private Color coffeeColor = new Color(89.0f/255.0f, 64.0f/255.0f, 66.0f/255.0f, 1);
	private Color greenColor = new Color(75.0f/255.0f, 180.0f/255.0f, 30.0f/255.0f, 1);
	/// <summary>
	/// Per-seat loser data, read but never assigned here, so it must be filled before PreGameOver
	/// and GameOver run. CardCounts is the base penalty, and HasMoreThan8/11/13 above 1 switch on
	/// the x2/x3/x4 multipliers.
	/// </summary>
	public static LoserMultiplier player_Multiplier;
	public static LoserMultiplier cpu_1_Multiplier;
	public static LoserMultiplier cpu_2_Multiplier;
	public static LoserMultiplier cpu_3_Multiplier;
	/// <summary>
	/// Only its Last* counters are read, in AchievementCalculation; GameOverCalculation receives it
	/// as an argument.
	/// </summary>
	public static WinnerMultiplier winner_Multiplier;
	public Animation anim_GameOver;
	/// <summary>
	/// During PreGameOver these first hold each seat's multiplied card penalty, then the seat's
	/// final net currency change. NextValue tweens the delta labels toward these final values.
	/// </summary>
	public ObscuredDouble score_Player_GameOver;
	private ObscuredDouble score_CPU_1_GameOver;
	private ObscuredDouble score_CPU_2_GameOver;
	private ObscuredDouble score_CPU_3_GameOver;
	public Transform win_Transform;
	public GameObject player_Line_Obj;
	public GameObject cpu_1_Obj;
	public GameObject cpu_2_Obj;
	public GameObject cpu_3_Obj;
	public Transform player_Transform;
	public Transform cpu_1_Transform;
	public Transform cpu_2_Transform;
	public Transform cpu_3_Transform;
	public Transform playerCard_Transform;
	public Transform cpu_1_Card_Transform;
	public Transform cpu_2_Card_Transform;
	public Transform cpu_3_Card_Transform;
	public TextMesh priceText;
	public TextMesh ppcText;
	public TextMesh playerCurrency;
	public TextMesh cpu_1_Currency;
	public TextMesh cpu_2_Currency;
	public TextMesh cpu_3_Currency;
	public TextMesh playerInGameCurrency;
	/// <summary>
	/// One Vector3 per card left in a seat's hand. In DeckSpawner, x is the rank index (9, 10 and
	/// 11 get the j, q and k faces) and y is the suit index used in sprite names. z is not read
	/// here.
	/// </summary>
	public static List<Vector3> player_Deck_List;
	public static List<Vector3> cpu_1_Deck_List;
	public static List<Vector3> cpu_2_Deck_List;
	public static List<Vector3> cpu_3_Deck_List;
	public Transform spawnerTransform;
	/// <summary>
	/// The *_Currency fields are the zero start values for the delta tweens. The *_InGameCurrency
	/// fields are balance snapshots taken before settlement, and they serve as start values for the
	/// balance tweens.
	/// </summary>
	private double tempCPU_1_Currency;
	private double tempCPU_2_Currency;
	private double tempCPU_3_Currency;
	private double tempPlayerCurrency;
	private double tempCPU_1_InGameCurrency;
	private double tempCPU_2_InGameCurrency;
	private double tempCPU_3_InGameCurrency;
	private double tempPlayerInGameCurrency;
	/// <summary>
	/// Price per card for this round: the level price, or the previous value doubled when
	/// hasAddedBet is set. Every payout in PreGameOver is a card-point total multiplied by it.
	/// </summary>
	public double currentPPC;
	/// <summary>
	/// When true, PreGameOver doubles currentPPC instead of reloading the level price, then clears
	/// the flag. A doubled price therefore lasts for one settlement only.
	/// </summary>
	public ObscuredBool hasAddedBet = false;
	public GamePlayManager gameplayManager;
	public GameManager gameManager;
	public TextMesh playerNameText;
	public TextMesh cpu_1_NameText;
	public TextMesh cpu_2_NameText;
	public TextMesh cpu_3_NameText;
	public TextMesh tempText;
	public Animation gameOverEnd_Anim;
	/// <summary>
	/// Score details per seat, with x = the sum of the other two losers' penalties, y = three times
	/// this seat's own penalty, and z = three times its raw card count, each truncated to int. A
	/// loser's net in points is x - y. TextCheck receives these as Vector4 with w = 0.
	/// </summary>
	private Vector3 playerScoreDetail;
	private Vector3 CPU_1_ScoreDetail;
	private Vector3 CPU_2_ScoreDetail;
	private Vector3 CPU_3_ScoreDetail;
	public AudioSource gameOver_AudioPlayer;
	public GameObject gem_Obj;
	public Animation gem_Anim;

	/// <summary>
	/// Prepares the panel before it appears: hides the gem alert, stops the seat animations, gives
	/// the player's frame the winning or normal sprite, hides the bet panel and shows the mask.
	/// </summary>
	public void Initialization () {
		gem_Obj.SetActive (false);
		player_Transform.GetComponent<Animation> ().Stop ();
		cpu_1_Transform.GetComponent<Animation> ().Stop ();
		cpu_2_Transform.GetComponent<Animation> ().Stop ();
		cpu_3_Transform.GetComponent<Animation> ().Stop ();

		if (GameManager.gamePlay_Manager.currentWinner == "Player") {
			player_Transform.FindChild ("Frame").GetComponent<tk2dSprite>().SetSprite("frame2");
		} else {
			player_Transform.FindChild ("Frame").GetComponent<tk2dSprite>().SetSprite("gameover_frame_1");
		}
		
		// Both language variants of the bet label are scaled to zero before the panel is disabled,
		// so neither shows if it is re-enabled later.
		gameplayManager.bet_Transform.FindChild ("ZH_TW").localScale = Vector3.zero;
		gameplayManager.bet_Transform.FindChild ("EN_US").localScale = Vector3.zero;
		gameplayManager.bet_Transform.gameObject.SetActive (false);
		gameplayManager.mask_Obj.SetActive (true);
		gameOverEnd_Anim.Play ("GameOver_End_In");
	}

	/// <summary>
	/// Reports hand-type achievements only when the player won; PreGameOver calls it only from the
	/// "Player" case. A counter must exceed 1 to count, so a value of exactly 1 reports nothing.
	/// </summary>
	private void AchievementCalculation () {
		if (winner_Multiplier.LastIsTwo > 1 && GameManager.gamePlay_Manager.currentWinner == "Player") {
			GameManager.ReportProgress(Achievement.LastIsTwo , 1);
		}
		if (winner_Multiplier.LastIsFoak > 1 && GameManager.gamePlay_Manager.currentWinner == "Player") {
			GameManager.ReportProgress(Achievement.LastIsFoak , 1);
		}
		if (winner_Multiplier.LastIsSF > 1 && GameManager.gamePlay_Manager.currentWinner == "Player") {
			GameManager.ReportProgress(Achievement.LastIsFlush , 1);
		}
		if (winner_Multiplier.LastIsFullHouse > 1 && GameManager.gamePlay_Manager.currentWinner == "Player") {
			GameManager.ReportProgress(Achievement.LastIsFullHouse , 1);
		}
		if (winner_Multiplier.LastIsStraight > 1 && GameManager.gamePlay_Manager.currentWinner == "Player") {
			GameManager.ReportProgress(Achievement.LastIsStraight , 1);
		}
	}

	/// <summary>
	/// Applies the big-hand multipliers to a loser's card penalty. The three checks are
	/// independent, so they stack. For example, 10 cards with HasMoreThan8 and HasMoreThan11 both
	/// above 1 give 10 * 2 * 3 = 60, and all three flags give 24 times the cards. A count of zero
	/// stays zero whatever the flags.
	/// </summary>
	public double GameOverCalculation (double score, LoserMultiplier loser, WinnerMultiplier winner) {
		if (loser.HasMoreThan8 > 1) {
			score = score * 2;
		}
		if (loser.HasMoreThan11 > 1) {
			score = score * 3;
		}
		if (loser.HasMoreThan13 > 1) {
			score = score * 4;
		}
		
		return score;
	}

	/// <summary>
	/// Callers can poll this to know whether the main game-over animation is still running.
	/// </summary>
	public bool isPlaying () {
		return anim_GameOver.isPlaying;
	}
	
	/// <summary>
	/// Closes the panel and undoes what GameOver built. It plays the out animations, hides the win
	/// marker and the mask, disables every breakdown row, despawns the spawned cards and blanks the
	/// delta labels.
	/// </summary>
	public void Reset () {
		player_Transform.GetComponent<Animation> ().Play ("GameOver_Loser_Out");
		cpu_1_Transform.GetComponent<Animation> ().Play ("GameOver_Loser_Out");
		cpu_2_Transform.GetComponent<Animation> ().Play ("GameOver_Loser_Out");
		cpu_3_Transform.GetComponent<Animation> ().Play ("GameOver_Loser_Out");
		win_Transform.gameObject.SetActive (false);
		gameplayManager.mask_Obj.SetActive (false);
		anim_GameOver.Play ("GameOver_Out");
		
		// Children named Line, Name, Frame, End or Card are fixed parts of a seat. Every other
		// child is a breakdown row that TextCheck or WinnerTextCheck fills, so only those rows are
		// switched off.
		foreach (Transform child in player_Transform) {
			if ((child.name != "Line") && (child.name != "Name") && (child.name != "Frame") && (child.name != "End") && (child.name != "Card")) {
				child.gameObject.SetActive (false);
			}
		}
		
		foreach (Transform child in cpu_1_Transform) {
			if ((child.name != "Line") && (child.name != "Name") && (child.name != "Frame") && (child.name != "End") && (child.name != "Card")) {
				child.gameObject.SetActive (false);
			}
		}
		
		foreach (Transform child in cpu_2_Transform) {
			if ((child.name != "Line") && (child.name != "Name") && (child.name != "Frame") && (child.name != "End") && (child.name != "Card")) {
				child.gameObject.SetActive (false);
			}
		}
		
		foreach (Transform child in cpu_3_Transform) {
			if ((child.name != "Line") && (child.name != "Name") && (child.name != "Frame") && (child.name != "End") && (child.name != "Card")) {
				child.gameObject.SetActive (false);
			}
		}
		
		// Moving a child to spawnerTransform while enumerating the same parent can skip the next
		// child, so the outer loop repeats until childCount is zero. The sorting layer is set back
		// to Default first, undoing the GamePlay layer DeckSpawner gave the cards.
		while (playerCard_Transform.childCount > 0) {
			ChangeLayerName (playerCard_Transform, "Default");
			foreach (Transform child in playerCard_Transform) {
				child.parent = spawnerTransform;
				PoolManager.Pools["CardSpawner"].Despawn(child);
			}
		}
		
		while (cpu_1_Card_Transform.childCount > 0) {
			ChangeLayerName (cpu_1_Card_Transform, "Default");
			foreach (Transform child in cpu_1_Card_Transform) {
				child.parent = spawnerTransform;
				PoolManager.Pools["CardSpawner"].Despawn(child);
			}
		}
		
		while (cpu_2_Card_Transform.childCount > 0) {
			ChangeLayerName (cpu_2_Card_Transform, "Default");
			foreach (Transform child in cpu_2_Card_Transform) {
				child.parent = spawnerTransform;
				PoolManager.Pools["CardSpawner"].Despawn(child);
			}
		}
		
		while (cpu_3_Card_Transform.childCount > 0) {
			ChangeLayerName (cpu_3_Card_Transform, "Default");
			foreach (Transform child in cpu_3_Card_Transform) {
				child.parent = spawnerTransform;
				PoolManager.Pools["CardSpawner"].Despawn(child);
			}
		}
		
		cpu_1_Currency.text = "";
		cpu_2_Currency.text = "";
		cpu_3_Currency.text = "";
		playerCurrency.text = "";
	}
	
	private void ReportProgressSuccess (bool isSuccess) {
	}
	
	/// <summary>
	/// Appends count spaces to text, so " " with count 3 becomes four spaces. A count of zero or
	/// less returns text unchanged.
	/// </summary>
	private string MultiplyString (string text, int count) {
		for (int i = 0; i < count; i++) {
			text = text + " ";
		}
		
		return text;
	}
	
	/// <summary>
	/// Runs the settlement. It fixes the price per card, computes every seat's net change and
	/// applies it to the CPU balances and the saved player balance. It reports achievements and
	/// history and then saves, all before GameOver and NextValue display the results.
	/// </summary>
	public void PreGameOver () {
		// Blank padding that reserves room for the price inside the localized PPC sentence. It
		// starts as one space and grows with the printed price width.
		string tempStirng = " ";
		if (!hasAddedBet) {
			// currentLevel is 1-based, hence the -1 when indexing levelInfo.
			currentPPC = GameManager.levelInfo [(GameManager.currentLevel - 1)].price;
			
			int count = 0;
			// The padding width follows the printed price. For example, "1,000" has length 5, so
			// count = 11 + (5 - 2) * 2 = 17, minus one comma gives 16, and EN_US adds 10 to reach
			// 26. Text of two characters or fewer gets a flat 10.
			priceText.text = GameManager.CurrencyType (currentPPC);
			// The branch for prices of 1000 and above differs only by one extra space appended at
			// the end.
			if (currentPPC / 1000.0 >= 1.0) {
				if (priceText.text.Length > 2) {
					count = 11 + (priceText.text.Length - 2) * 2;
				} else {
					count = 10;
				}
				
				int countComma = 0;
				
				for (int i = 0; i < priceText.text.Length; i++) {
					if (priceText.text [i] == ',') {
						countComma++;
					}
				}
				
				count = count - countComma;
				
				if (GameManager.language_Type == "EN_US") {
					count = count + 10;
				}
				
				tempStirng = MultiplyString (tempStirng, count);
				tempStirng = MultiplyString (tempStirng, 1);
			} else {
				if (priceText.text.Length > 2) {
					count = 11 + (priceText.text.Length - 2) * 2;
				} else {
					count = 10;
				}
				
				int countComma = 0;
				
				for (int i = 0; i < priceText.text.Length; i++) {
					if (priceText.text [i] == ',') {
						countComma++;
					}
				}
				
				count = count - countComma;
				
				if (GameManager.language_Type == "EN_US") {
					count = count + 10;
				}
				
				tempStirng = MultiplyString (tempStirng, count);
			}
			
			// The template's "[ppc]" placeholder becomes blank padding rather than the number; the
			// number itself is written to priceText.
			tempText.text = GameManager.TextString ("Others", "PPC", "" + GameManager.language_Type);
			tempText.text = tempText.text.Replace ("[ppc]", tempStirng);
		} else {
			// Doubles the price left from the previous settlement, so two doubled rounds in a row
			// would compound. The flag is cleared at the end of this branch.
			currentPPC = currentPPC * 2;	
			
			int count = 0;
			priceText.text = GameManager.CurrencyType (currentPPC);
			if (currentPPC / 1000.0 >= 1.0) {
				if (priceText.text.Length > 2) {
					count = 11 + (priceText.text.Length - 2) * 2;
				} else {
					count = 10;
				}
				
				int countComma = 0;
				
				for (int i = 0; i < priceText.text.Length; i++) {
					if (priceText.text [i] == ',') {
						countComma++;
					}
				}
				
				count = count - countComma;
				
				if (GameManager.language_Type == "EN_US") {
					count = count + 10;
				}
				
				tempStirng = MultiplyString (tempStirng, count);
				tempStirng = MultiplyString (tempStirng, 1);
			} else {
				if (priceText.text.Length > 2) {
					count = 11 + (priceText.text.Length - 2) * 2;
				} else {
					count = 10;
				}
				
				int countComma = 0;
				
				for (int i = 0; i < priceText.text.Length; i++) {
					if (priceText.text [i] == ',') {
						countComma++;
					}
				}
				
				count = count - countComma;
				
				if (GameManager.language_Type == "EN_US") {
					count = count + 10;
				}
				
				tempStirng = MultiplyString (tempStirng, count);
			}
			
			tempText.text = GameManager.TextString ("Others", "PPC", "" + GameManager.language_Type);
			tempText.text = tempText.text.Replace ("[ppc]", tempStirng);
			hasAddedBet = false;
		}
		
		// Delta tweens start from zero and balance tweens start from the balances as they stand
		// before any AddCurrency below. This is why the snapshot must precede the switch.
		tempPlayerCurrency = 0.0;
		tempCPU_1_Currency = 0.0;
		tempCPU_2_Currency = 0.0;
		tempCPU_3_Currency = 0.0;
		tempPlayerInGameCurrency = GameManager.gameSave.Currency;
		tempCPU_1_InGameCurrency = gameplayManager.cpu_1_Currency;
		tempCPU_2_InGameCurrency = gameplayManager.cpu_2_Currency;
		tempCPU_3_InGameCurrency = gameplayManager.cpu_3_Currency;
		score_CPU_1_GameOver = 0.0;
		score_CPU_2_GameOver = 0.0;
		score_CPU_3_GameOver = 0.0;
		// Every score is reset, so a winner string that matches no case leaves all four scores at
		// zero.
		score_Player_GameOver = 0.0;
		
		cpu_1_Currency.text = "";
		cpu_2_Currency.text = "";
		cpu_3_Currency.text = "";
		playerCurrency.text = "";
		
		playerNameText.text = GameManager.gameSave.PlayerName;
		cpu_1_NameText.text = gameplayManager.cpu_1_Name_Text.text;
		cpu_2_NameText.text = gameplayManager.cpu_2_Name_Text.text;
		cpu_3_NameText.text = gameplayManager.cpu_3_Name_Text.text;
		
		
		// Played is reported on every settlement, whoever wins.
		GameManager.ReportProgress (Achievement.Played , 1);
		
		double tempOthers = 0;
		double tempTimes = 0;
		double tempCardsCount = 0;
		// Each case follows the same plan. It first computes the losers' multiplied penalties,
		// then builds their score details, pays the winner and applies each loser's net. A winner
		// string matching no case changes no currency and leaves didPlayerWin as it was from the
		// last round.
		switch (GameManager.gamePlay_Manager.currentWinner) {
		case "CPU_1" :
			// Player, CPU_2 and CPU_3 lose to CPU_1. Each loser's penalty is its card count passed
			// through GameOverCalculation.
			score_Player_GameOver = player_Multiplier.CardCounts;
			
			score_Player_GameOver = (ObscuredDouble)GameOverCalculation ((double)score_Player_GameOver , player_Multiplier , winner_Multiplier);
			
			score_CPU_2_GameOver = cpu_2_Multiplier.CardCounts;
			score_CPU_2_GameOver = (ObscuredDouble) GameOverCalculation ((double)score_CPU_2_GameOver , cpu_2_Multiplier , winner_Multiplier);

			score_CPU_3_GameOver = cpu_3_Multiplier.CardCounts;
			score_CPU_3_GameOver = (ObscuredDouble) GameOverCalculation ((double)score_CPU_3_GameOver , cpu_3_Multiplier , winner_Multiplier);

			// Each loser collects the other two losers' penalties and pays three times its own.
			// For example, with penalties of 5 (player), 18 (CPU_2, 9 cards x2) and 3 (CPU_3), the
			// player's detail is (21, 15, 15), CPU_2's is (8, 54, 27) and CPU_3's is (23, 9, 9).
			tempOthers = (double)score_CPU_2_GameOver + (double)score_CPU_3_GameOver;
			tempTimes = (double)score_Player_GameOver * 3;
			tempCardsCount = player_Multiplier.CardCounts * 3;
			playerScoreDetail = new Vector3((int)tempOthers, (int)tempTimes, (int)tempCardsCount);

			tempOthers = (double)score_Player_GameOver + (double)score_CPU_3_GameOver;
			tempTimes = (double)score_CPU_2_GameOver * 3;
			tempCardsCount = cpu_2_Multiplier.CardCounts * 3;
			CPU_2_ScoreDetail = new Vector3((int)tempOthers, (int)tempTimes, (int)tempCardsCount);

			tempOthers = (double)score_Player_GameOver + (double)score_CPU_2_GameOver;
			tempTimes = (double)score_CPU_3_GameOver * 3;
			tempCardsCount = cpu_3_Multiplier.CardCounts * 3;
			CPU_3_ScoreDetail = new Vector3((int)tempOthers, (int)tempTimes, (int)tempCardsCount);

			// The winner collects all three penalties times the price, less about 10%. With the
			// example penalties, that is 26 * currentPPC * 0.9. The three losers' nets (6, -46 and
			// 14) also sum to -26, so points balance before commission.
			score_CPU_1_GameOver = (ObscuredDouble)((double)score_Player_GameOver + (double)score_CPU_2_GameOver + (double)score_CPU_3_GameOver);
			score_CPU_1_GameOver = (ObscuredDouble)((double)score_CPU_1_GameOver * currentPPC);
			// 0.1f is a float widened to double, so the cut is very slightly more than a tenth.
			score_CPU_1_GameOver = (ObscuredDouble)((double)score_CPU_1_GameOver - ((double)score_CPU_1_GameOver * 0.1f));
			
			// The winner's balance is credited at once, with no cap, before any loser's loss is
			// limited.
			gameplayManager.cpu_1_Currency = (ObscuredDouble)GameManager.AddCurrency (gameplayManager.cpu_1_Currency , score_CPU_1_GameOver);

			// The player's net is collected minus paid, in points, then times the price. With the
			// example detail, that is (21 - 15) * currentPPC.
			score_Player_GameOver = (ObscuredDouble)((double)playerScoreDetail.x - (double)playerScoreDetail.y);
			
			score_Player_GameOver = (ObscuredDouble)((double)score_Player_GameOver * currentPPC);

			// On a positive net, the title bonus round(net * Effect) is added. Unless
			// removeCommision is set, round(net * 0.1) is then subtracted. For example, 600 with
			// Effect "0.05" becomes 600 + 30 - 60 = 570. Effect goes through float.Parse, which
			// throws on text that is not a number.
			if ((double)score_Player_GameOver > 0) {
				if (GameManager.gameSave.removeCommision == 0) {
					score_Player_GameOver = (ObscuredDouble)((double)score_Player_GameOver + (Math.Round((double)score_Player_GameOver * float.Parse(GameManager.TextString("Title" , "Title_" + GameManager.gameSave.CurrentTitle , "Effect"))) - Math.Round((double)score_Player_GameOver * 0.1f)));
				} else {
					score_Player_GameOver = (ObscuredDouble)((double)score_Player_GameOver + Math.Round((double)score_Player_GameOver * float.Parse(GameManager.TextString("Title" , "Title_" + GameManager.gameSave.CurrentTitle , "Effect"))));
				}
				GameManager.ReportProgress (Achievement.Wins , 1);
				GameManager.ReportProgress (Achievement.Coins , (double)score_Player_GameOver);
				GameManager.gamePlay_Manager.didPlayerWin = true;
			} else {
				// A net of exactly zero reports no Loses progress but still marks the player as
				// not winning.
				if ((double)score_Player_GameOver < 0 && (double)score_Player_GameOver != 0.0f && (double)score_Player_GameOver != 0) {
					GameManager.ReportProgress (Achievement.Loses , 1);
				}
				GameManager.gamePlay_Manager.didPlayerWin = false;
			}

			score_CPU_2_GameOver = (ObscuredDouble)((double)CPU_2_ScoreDetail.x - (double)CPU_2_ScoreDetail.y);
			
			score_CPU_2_GameOver = (ObscuredDouble)((double)score_CPU_2_GameOver * currentPPC);
			
			
			// CPU losers pay the 10% cut only on a positive net; losses are left whole.
			if ((double)score_CPU_2_GameOver > 0) {
				score_CPU_2_GameOver = (ObscuredDouble)((double)score_CPU_2_GameOver - ((double)score_CPU_2_GameOver * 0.1f));
			}
			
			score_CPU_3_GameOver = (ObscuredDouble)((double)CPU_3_ScoreDetail.x - (double)CPU_3_ScoreDetail.y);
			
			score_CPU_3_GameOver = (ObscuredDouble)((double)score_CPU_3_GameOver * currentPPC);
			
			if ((double)score_CPU_3_GameOver > 0) {
				score_CPU_3_GameOver = (ObscuredDouble)((double)score_CPU_3_GameOver - ((double)score_CPU_3_GameOver * 0.1f));
			}

			// A loss larger than the balance is cut to the whole balance, so a seat can reach zero
			// but not go below. For example, a balance of 300 with a score of -500 becomes -300.
			// These capped values are also what NextValue shows.
			if (-(double)score_Player_GameOver > GameManager.gameSave.Currency) {
				score_Player_GameOver = (ObscuredDouble)((double)GameManager.gameSave.Currency * -1.0f);
			}
			if (-(double)score_CPU_2_GameOver > gameplayManager.cpu_2_Currency) {
				score_CPU_2_GameOver = (ObscuredDouble)((double)gameplayManager.cpu_2_Currency * -1.0f);
			}
			if (-(double)score_CPU_3_GameOver > gameplayManager.cpu_3_Currency) {
				score_CPU_3_GameOver = (ObscuredDouble)((double)gameplayManager.cpu_3_Currency * -1.0f);
			}
			
			gameplayManager.cpu_2_Currency = (ObscuredDouble)GameManager.AddCurrency (gameplayManager.cpu_2_Currency , score_CPU_2_GameOver);

			gameplayManager.cpu_3_Currency = (ObscuredDouble)GameManager.AddCurrency (gameplayManager.cpu_3_Currency , score_CPU_3_GameOver);
			
			GameManager.gameSave.Currency = (ObscuredDouble)GameManager.AddCurrency (GameManager.gameSave.Currency , score_Player_GameOver);

			// Clamps the saved balance to zero in case AddCurrency still left it at or below zero.
			if (GameManager.gameSave.Currency <= 0) {
				GameManager.gameSave.Currency = 0;
			}
			break;

		case "CPU_2" :
			// Same settlement as the CPU_1 case, with CPU_2 as winner and CPU_1, CPU_3 and the
			// player as losers.
			score_Player_GameOver = player_Multiplier.CardCounts;
			
			score_Player_GameOver = (ObscuredDouble)GameOverCalculation ((double)score_Player_GameOver , player_Multiplier , winner_Multiplier);
			
			score_CPU_1_GameOver = cpu_1_Multiplier.CardCounts;
			score_CPU_1_GameOver = (ObscuredDouble) GameOverCalculation ((double)score_CPU_1_GameOver , cpu_1_Multiplier , winner_Multiplier);
			
			score_CPU_3_GameOver = cpu_3_Multiplier.CardCounts;
			score_CPU_3_GameOver = (ObscuredDouble) GameOverCalculation ((double)score_CPU_3_GameOver , cpu_3_Multiplier , winner_Multiplier);

			tempOthers = (double)score_CPU_1_GameOver + (double)score_CPU_3_GameOver;
			tempTimes = (double)score_Player_GameOver * 3;
			tempCardsCount = player_Multiplier.CardCounts * 3;
			playerScoreDetail = new Vector3((int)tempOthers, (int)tempTimes, (int)tempCardsCount);

			tempOthers = (double)score_Player_GameOver + (double)score_CPU_3_GameOver;
			tempTimes = (double)score_CPU_1_GameOver * 3;
			tempCardsCount = cpu_1_Multiplier.CardCounts * 3;
			CPU_1_ScoreDetail = new Vector3((int)tempOthers, (int)tempTimes, (int)tempCardsCount);
			
			tempOthers = (double)score_Player_GameOver + (double)score_CPU_1_GameOver;
			tempTimes = (double)score_CPU_3_GameOver * 3;
			tempCardsCount = cpu_3_Multiplier.CardCounts * 3;
			CPU_3_ScoreDetail = new Vector3((int)tempOthers, (int)tempTimes, (int)tempCardsCount);
			
			// CPU_2 takes the three penalties times the price, less the 10% cut, before the
			// losers' nets are capped.
			score_CPU_2_GameOver = (ObscuredDouble)((double)score_Player_GameOver + (double)score_CPU_1_GameOver + (double)score_CPU_3_GameOver);
			score_CPU_2_GameOver = (ObscuredDouble)((double)score_CPU_2_GameOver * currentPPC);
			score_CPU_2_GameOver = (ObscuredDouble)((double)score_CPU_2_GameOver - ((double)score_CPU_2_GameOver * 0.1f));
			
			gameplayManager.cpu_2_Currency = (ObscuredDouble)GameManager.AddCurrency (gameplayManager.cpu_2_Currency , score_CPU_2_GameOver);

			score_Player_GameOver = (ObscuredDouble)((double)playerScoreDetail.x - (double)playerScoreDetail.y);
			
			score_Player_GameOver = (ObscuredDouble)((double)score_Player_GameOver * currentPPC);
			
			if ((double)score_Player_GameOver > 0) {
				if (GameManager.gameSave.removeCommision == 0) {
					score_Player_GameOver = (ObscuredDouble)((double)score_Player_GameOver + (Math.Round((double)score_Player_GameOver * float.Parse(GameManager.TextString("Title" , "Title_" + GameManager.gameSave.CurrentTitle , "Effect"))) - Math.Round((double)score_Player_GameOver * 0.1f)));
				} else {
					score_Player_GameOver = (ObscuredDouble)((double)score_Player_GameOver + Math.Round((double)score_Player_GameOver * float.Parse(GameManager.TextString("Title" , "Title_" + GameManager.gameSave.CurrentTitle , "Effect"))));
				}
				GameManager.ReportProgress (Achievement.Wins , 1);
				GameManager.ReportProgress (Achievement.Coins , (double)score_Player_GameOver);
				GameManager.gamePlay_Manager.didPlayerWin = true;
			} else {
				if ((double)score_Player_GameOver < 0 && (double)score_Player_GameOver != 0.0f && (double)score_Player_GameOver != 0) {
					GameManager.ReportProgress (Achievement.Loses , 1);
				}
				GameManager.gamePlay_Manager.didPlayerWin = false;
			}

			score_CPU_1_GameOver = (ObscuredDouble)((double)CPU_1_ScoreDetail.x - (double)CPU_1_ScoreDetail.y);
			
			score_CPU_1_GameOver = (ObscuredDouble)((double)score_CPU_1_GameOver * currentPPC);
			
			
			if ((double)score_CPU_1_GameOver > 0) {
				score_CPU_1_GameOver = (ObscuredDouble)((double)score_CPU_1_GameOver - ((double)score_CPU_1_GameOver * 0.1f));
			}	
			
			score_CPU_3_GameOver = (ObscuredDouble)((double)CPU_3_ScoreDetail.x - (double)CPU_3_ScoreDetail.y);
			
			score_CPU_3_GameOver = (ObscuredDouble)((double)score_CPU_3_GameOver * currentPPC);
			
			if ((double)score_CPU_3_GameOver > 0) {
				score_CPU_3_GameOver = (ObscuredDouble)((double)score_CPU_3_GameOver - ((double)score_CPU_3_GameOver * 0.1f));
			}

			if (-(double)score_Player_GameOver > GameManager.gameSave.Currency) {
				score_Player_GameOver = (ObscuredDouble)((double)GameManager.gameSave.Currency * -1.0f);
			}
			if (-(double)score_CPU_1_GameOver > gameplayManager.cpu_1_Currency) {
				score_CPU_1_GameOver = (ObscuredDouble)((double)gameplayManager.cpu_1_Currency * -1.0f);
			}
			if (-(double)score_CPU_3_GameOver > gameplayManager.cpu_3_Currency) {
				score_CPU_3_GameOver = (ObscuredDouble)((double)gameplayManager.cpu_3_Currency * -1.0f);
			}
			
			gameplayManager.cpu_1_Currency = (ObscuredDouble)GameManager.AddCurrency (gameplayManager.cpu_1_Currency , score_CPU_1_GameOver);
			
			gameplayManager.cpu_3_Currency = (ObscuredDouble)GameManager.AddCurrency (gameplayManager.cpu_3_Currency , score_CPU_3_GameOver);
			
			GameManager.gameSave.Currency = (ObscuredDouble)GameManager.AddCurrency (GameManager.gameSave.Currency , score_Player_GameOver);

			if (GameManager.gameSave.Currency <= 0) {
				GameManager.gameSave.Currency = 0;
			}
			break;

		case "CPU_3" :
			// Same settlement again, with CPU_3 as winner and CPU_1, CPU_2 and the player as
			// losers.
			score_Player_GameOver = player_Multiplier.CardCounts;
			
			score_Player_GameOver = (ObscuredDouble)GameOverCalculation ((double)score_Player_GameOver , player_Multiplier , winner_Multiplier);
			
			score_CPU_1_GameOver = cpu_1_Multiplier.CardCounts;
			score_CPU_1_GameOver = (ObscuredDouble) GameOverCalculation ((double)score_CPU_1_GameOver , cpu_1_Multiplier , winner_Multiplier);
			
			score_CPU_2_GameOver = cpu_2_Multiplier.CardCounts;
			score_CPU_2_GameOver = (ObscuredDouble) GameOverCalculation ((double)score_CPU_2_GameOver , cpu_2_Multiplier , winner_Multiplier);

			tempOthers = (double)score_CPU_2_GameOver + (double)score_CPU_1_GameOver;
			tempTimes = (double)score_Player_GameOver * 3;
			tempCardsCount = player_Multiplier.CardCounts * 3;
			playerScoreDetail = new Vector3((int)tempOthers, (int)tempTimes, (int)tempCardsCount);

			tempOthers = (double)score_CPU_2_GameOver + (double)score_Player_GameOver;
			tempTimes = (double)score_CPU_1_GameOver * 3;
			tempCardsCount = cpu_1_Multiplier.CardCounts * 3;
			CPU_1_ScoreDetail = new Vector3((int)tempOthers, (int)tempTimes, (int)tempCardsCount);
			
			tempOthers = (double)score_CPU_1_GameOver + (double)score_Player_GameOver;
			tempTimes = (double)score_CPU_2_GameOver * 3;
			tempCardsCount = cpu_2_Multiplier.CardCounts * 3;
			CPU_2_ScoreDetail = new Vector3((int)tempOthers, (int)tempTimes, (int)tempCardsCount);
			
			// CPU_3 takes the three penalties times the price, less the 10% cut.
			score_CPU_3_GameOver = (ObscuredDouble)((double)score_Player_GameOver + (double)score_CPU_1_GameOver + (double)score_CPU_2_GameOver);
			score_CPU_3_GameOver = (ObscuredDouble)((double)score_CPU_3_GameOver * currentPPC);
			score_CPU_3_GameOver = (ObscuredDouble)((double)score_CPU_3_GameOver - ((double)score_CPU_3_GameOver * 0.1f));
			
			gameplayManager.cpu_3_Currency = (ObscuredDouble)GameManager.AddCurrency (gameplayManager.cpu_3_Currency , score_CPU_3_GameOver);

			score_Player_GameOver = (ObscuredDouble)((double)playerScoreDetail.x - (double)playerScoreDetail.y);
			
			score_Player_GameOver = (ObscuredDouble)((double)score_Player_GameOver * currentPPC);
			
			if ((double)score_Player_GameOver > 0) {
				if (GameManager.gameSave.removeCommision == 0) {
					score_Player_GameOver = (ObscuredDouble)((double)score_Player_GameOver + (Math.Round((double)score_Player_GameOver * float.Parse(GameManager.TextString("Title" , "Title_" + GameManager.gameSave.CurrentTitle , "Effect"))) - Math.Round((double)score_Player_GameOver * 0.1f)));
				} else {
					score_Player_GameOver = (ObscuredDouble)((double)score_Player_GameOver + Math.Round((double)score_Player_GameOver * float.Parse(GameManager.TextString("Title" , "Title_" + GameManager.gameSave.CurrentTitle , "Effect"))));
				}
				GameManager.ReportProgress (Achievement.Wins , 1);
				GameManager.ReportProgress (Achievement.Coins , (double)score_Player_GameOver);
				GameManager.gamePlay_Manager.didPlayerWin = true;
			} else {
				if ((double)score_Player_GameOver < 0 && (double)score_Player_GameOver != 0.0f  && (double)score_Player_GameOver != 0) {
					GameManager.ReportProgress (Achievement.Loses , 1);
				}
				GameManager.gamePlay_Manager.didPlayerWin = false;
			}

			score_CPU_1_GameOver = (ObscuredDouble)((double)CPU_1_ScoreDetail.x - (double)CPU_1_ScoreDetail.y);
			
			score_CPU_1_GameOver = (ObscuredDouble)((double)score_CPU_1_GameOver * currentPPC);
			
			
			if ((double)score_CPU_1_GameOver > 0) {
				score_CPU_1_GameOver = (ObscuredDouble)((double)score_CPU_1_GameOver - ((double)score_CPU_1_GameOver * 0.1f));
			}	
			
			score_CPU_2_GameOver = (ObscuredDouble)((double)CPU_2_ScoreDetail.x - (double)CPU_2_ScoreDetail.y);
			
			score_CPU_2_GameOver = (ObscuredDouble)((double)score_CPU_2_GameOver * currentPPC);
			
			if ((double)score_CPU_2_GameOver > 0) {
				score_CPU_2_GameOver = (ObscuredDouble)((double)score_CPU_2_GameOver - ((double)score_CPU_2_GameOver * 0.1f));
			}

			if (-(double)score_Player_GameOver > GameManager.gameSave.Currency) {
				score_Player_GameOver = (ObscuredDouble)((double)GameManager.gameSave.Currency * -1.0f);
			}
			if (-(double)score_CPU_1_GameOver > gameplayManager.cpu_1_Currency) {
				score_CPU_1_GameOver = (ObscuredDouble)((double)gameplayManager.cpu_1_Currency * -1.0f);
			}
			if (-(double)score_CPU_2_GameOver > gameplayManager.cpu_2_Currency) {
				score_CPU_2_GameOver = (ObscuredDouble)((double)gameplayManager.cpu_2_Currency * -1.0f);
			}
			
			gameplayManager.cpu_1_Currency = (ObscuredDouble)GameManager.AddCurrency (gameplayManager.cpu_1_Currency , score_CPU_1_GameOver);
			
			gameplayManager.cpu_2_Currency = (ObscuredDouble)GameManager.AddCurrency (gameplayManager.cpu_2_Currency , score_CPU_2_GameOver);
			
			GameManager.gameSave.Currency = (ObscuredDouble)GameManager.AddCurrency (GameManager.gameSave.Currency , score_Player_GameOver);

			if (GameManager.gameSave.Currency <= 0) {
				GameManager.gameSave.Currency = 0;
			}
			break;

		case "Player" :

			// The player wins, so only the three CPU penalties are computed. playerScoreDetail is
			// not rebuilt in this case.
			score_CPU_1_GameOver = cpu_1_Multiplier.CardCounts;
			score_CPU_1_GameOver = (ObscuredDouble) GameOverCalculation ((double)score_CPU_1_GameOver , cpu_1_Multiplier , winner_Multiplier);
			
			score_CPU_2_GameOver = cpu_2_Multiplier.CardCounts;
			score_CPU_2_GameOver = (ObscuredDouble) GameOverCalculation ((double)score_CPU_2_GameOver , cpu_2_Multiplier , winner_Multiplier);
			
			score_CPU_3_GameOver = cpu_3_Multiplier.CardCounts;
			score_CPU_3_GameOver = (ObscuredDouble) GameOverCalculation ((double)score_CPU_3_GameOver , cpu_3_Multiplier , winner_Multiplier);
			
			// The player's gross win is the sum of the CPU penalties times the price. The title
			// bonus and the commission follow further down.
			score_Player_GameOver = (ObscuredDouble)((double)score_CPU_3_GameOver + (double)score_CPU_1_GameOver + (double)score_CPU_2_GameOver);
			
			score_Player_GameOver = (ObscuredDouble)((double)score_Player_GameOver * currentPPC);

			tempOthers = (double)score_CPU_2_GameOver + (double)score_CPU_3_GameOver;
			tempTimes = (double)score_CPU_1_GameOver * 3;
			tempCardsCount = cpu_1_Multiplier.CardCounts * 3;
			CPU_1_ScoreDetail = new Vector3((int)tempOthers, (int)tempTimes, (int)tempCardsCount);

			tempOthers = (double)score_CPU_1_GameOver + (double)score_CPU_3_GameOver;
			tempTimes = (double)score_CPU_2_GameOver * 3;
			tempCardsCount = cpu_2_Multiplier.CardCounts * 3;
			CPU_2_ScoreDetail = new Vector3((int)tempOthers, (int)tempTimes, (int)tempCardsCount);
			
			tempOthers = (double)score_CPU_2_GameOver + (double)score_CPU_1_GameOver;
			tempTimes = (double)score_CPU_3_GameOver * 3;
			tempCardsCount = cpu_3_Multiplier.CardCounts * 3;
			CPU_3_ScoreDetail = new Vector3((int)tempOthers, (int)tempTimes, (int)tempCardsCount);

			score_CPU_1_GameOver = (ObscuredDouble)((double)CPU_1_ScoreDetail.x - (double)CPU_1_ScoreDetail.y);
			
			score_CPU_1_GameOver = (ObscuredDouble)((double)score_CPU_1_GameOver * currentPPC);


			if ((double)score_CPU_1_GameOver > 0) {
				score_CPU_1_GameOver = (ObscuredDouble)((double)score_CPU_1_GameOver - ((double)score_CPU_1_GameOver * 0.1f));
			}	
			
			score_CPU_2_GameOver = (ObscuredDouble)((double)CPU_2_ScoreDetail.x - (double)CPU_2_ScoreDetail.y);
			
			score_CPU_2_GameOver = (ObscuredDouble)((double)score_CPU_2_GameOver * currentPPC);
			
			if ((double)score_CPU_2_GameOver > 0) {
				score_CPU_2_GameOver = (ObscuredDouble)((double)score_CPU_2_GameOver - ((double)score_CPU_2_GameOver * 0.1f));
			}	
			
			score_CPU_3_GameOver = (ObscuredDouble)((double)CPU_3_ScoreDetail.x - (double)CPU_3_ScoreDetail.y);
			
			score_CPU_3_GameOver = (ObscuredDouble)((double)score_CPU_3_GameOver * currentPPC);
			
			if ((double)score_CPU_3_GameOver > 0) {
				score_CPU_3_GameOver = (ObscuredDouble)((double)score_CPU_3_GameOver - ((double)score_CPU_3_GameOver * 0.1f));
			}
			// Run here because AchievementCalculation itself reports only for a player win.
			AchievementCalculation ();

			// Same title-bonus and commission formula the other cases use for a positive player
			// net. The player's win is not capped, unlike the CPU losses below.
			if (GameManager.gameSave.removeCommision == 0) {
				score_Player_GameOver = (ObscuredDouble)((double)score_Player_GameOver + (Math.Round((double)score_Player_GameOver * float.Parse(GameManager.TextString("Title" , "Title_" + GameManager.gameSave.CurrentTitle , "Effect"))) - Math.Round((double)score_Player_GameOver * 0.1f)));
			} else {
				score_Player_GameOver = (ObscuredDouble)((double)score_Player_GameOver + Math.Round((double)score_Player_GameOver * float.Parse(GameManager.TextString("Title" , "Title_" + GameManager.gameSave.CurrentTitle , "Effect"))));
			}

			if (-(double)score_CPU_1_GameOver > gameplayManager.cpu_1_Currency) {
				score_CPU_1_GameOver = (ObscuredDouble)((double)gameplayManager.cpu_1_Currency * -1.0f);
			}
			if (-(double)score_CPU_2_GameOver > gameplayManager.cpu_2_Currency) {
				score_CPU_2_GameOver = (ObscuredDouble)((double)gameplayManager.cpu_2_Currency * -1.0f);
			}
			if (-(double)score_CPU_3_GameOver > gameplayManager.cpu_3_Currency) {
				score_CPU_3_GameOver = (ObscuredDouble)((double)gameplayManager.cpu_3_Currency * -1.0f);
			}
			
			gameplayManager.cpu_1_Currency = (ObscuredDouble)GameManager.AddCurrency (gameplayManager.cpu_1_Currency , score_CPU_1_GameOver);
			
			gameplayManager.cpu_2_Currency = (ObscuredDouble)GameManager.AddCurrency (gameplayManager.cpu_2_Currency , score_CPU_2_GameOver);
			
			gameplayManager.cpu_3_Currency = (ObscuredDouble)GameManager.AddCurrency (gameplayManager.cpu_3_Currency , score_CPU_3_GameOver);
			
			GameManager.gameSave.Currency = (ObscuredDouble)GameManager.AddCurrency (GameManager.gameSave.Currency , score_Player_GameOver);
			GameManager.ReportProgress (Achievement.Coins , (double)score_Player_GameOver);
			GameManager.ReportProgress (Achievement.Wins , 1);
			GameManager.gamePlay_Manager.didPlayerWin = true;
			// Title experience grows by 1 per win, or by 2 while expDoubleTime is nonzero, and
			// only below level 99. One win raises the level at most once, when the experience
			// reaches the EXP of the next level's entry. Experience is not reset on level-up.
			if (GameManager.gameSave.CurrentTitleLevel < 99) {
				if (GameManager.gameSave.expDoubleTime == 0) {
					GameManager.gameSave.CurrentTitleLevelExp++;
				} else {
					GameManager.gameSave.CurrentTitleLevelExp += 2;
				}
				
				if (GameManager.gameSave.CurrentTitleLevelExp >= int.Parse(GameManager.TextString("TitleLevel" , "TitleLevel_" + (GameManager.gameSave.CurrentTitleLevel + 1) , "EXP") )) {
					GameManager.gameSave.CurrentTitleLevel ++;
				}
			}
			break;
		}

		// History always gets a non-negative amount: the win itself, or the loss negated.
		if (GameManager.gamePlay_Manager.didPlayerWin) {
			GameManager.ReportHistory (true , (double)score_Player_GameOver);
		} else {
			GameManager.ReportHistory (false , -(double)score_Player_GameOver);
		}

		// Saves once, after every balance and progress change above.
		GameManager.SaveGame ();
	}
	
	/// <summary>
	/// Shows the results PreGameOver computed, so it must run after PreGameOver. The winner's seat
	/// gets the win marker and commission row, each loser gets its breakdown rows from its score
	/// detail, the losers' hands are fanned out, and the winner's delta label turns yellow.
	/// </summary>
	public void GameOver () {
		switch (GameManager.gamePlay_Manager.currentWinner) {
		case "CPU_1" :
			WinnerTextCheck(cpu_1_Obj, cpu_1_Transform);
			TextCheck(player_Multiplier , player_Transform , player_Line_Obj , playerScoreDetail , "Player");
			TextCheck(cpu_2_Multiplier , cpu_2_Transform , cpu_2_Obj , CPU_2_ScoreDetail , "CPU_2");
			TextCheck(cpu_3_Multiplier , cpu_3_Transform , cpu_3_Obj , CPU_3_ScoreDetail , "CPU_3");
			DeckSpawner (player_Deck_List , playerCard_Transform);
			DeckSpawner (cpu_2_Deck_List , cpu_2_Card_Transform);
			DeckSpawner (cpu_3_Deck_List , cpu_3_Card_Transform);
			cpu_1_Currency.color = yellowColor;
			break;
			
		case "CPU_2" :
			WinnerTextCheck(cpu_2_Obj, cpu_2_Transform);
			TextCheck(player_Multiplier , player_Transform , player_Line_Obj , playerScoreDetail , "Player");
			TextCheck(cpu_1_Multiplier , cpu_1_Transform , cpu_1_Obj , CPU_1_ScoreDetail , "CPU_1");
			TextCheck(cpu_3_Multiplier ,cpu_3_Transform , cpu_3_Obj , CPU_3_ScoreDetail , "CPU_3");
			DeckSpawner (player_Deck_List , playerCard_Transform);
			DeckSpawner (cpu_1_Deck_List , cpu_1_Card_Transform);
			DeckSpawner (cpu_3_Deck_List , cpu_3_Card_Transform);
			cpu_2_Currency.color = yellowColor;
			break;
			
		case "CPU_3" :
			WinnerTextCheck(cpu_3_Obj, cpu_3_Transform);
			TextCheck(player_Multiplier , player_Transform , player_Line_Obj , playerScoreDetail , "Player");
			TextCheck(cpu_2_Multiplier ,cpu_2_Transform , cpu_2_Obj , CPU_2_ScoreDetail , "CPU_2");
			TextCheck(cpu_1_Multiplier , cpu_1_Transform , cpu_1_Obj , CPU_1_ScoreDetail , "CPU_1");
			DeckSpawner (player_Deck_List , playerCard_Transform);
			DeckSpawner (cpu_1_Deck_List , cpu_1_Card_Transform);
			DeckSpawner (cpu_2_Deck_List , cpu_2_Card_Transform);
			cpu_3_Currency.color = yellowColor;
			break;
			
		case "Player" :
			WinnerTextCheck(player_Line_Obj, player_Transform);
			TextCheck(cpu_1_Multiplier , cpu_1_Transform , cpu_1_Obj , CPU_1_ScoreDetail , "CPU_1");
			TextCheck(cpu_2_Multiplier ,cpu_2_Transform , cpu_2_Obj , CPU_2_ScoreDetail , "CPU_2");
			TextCheck(cpu_3_Multiplier , cpu_3_Transform , cpu_3_Obj , CPU_3_ScoreDetail , "CPU_3");
			DeckSpawner (cpu_1_Deck_List , cpu_1_Card_Transform);
			DeckSpawner (cpu_2_Deck_List , cpu_2_Card_Transform);
			DeckSpawner (cpu_3_Deck_List , cpu_3_Card_Transform);
			playerCurrency.color = yellowColor;
			break;
		}
	}
	
	/// <summary>
	/// Marks the winner's seat. Only the "Line_5" child of obj stays active, and the win marker is
	/// placed at x = -4.8, -1.6, 1.6 or 4.8 for Player, CPU_1, CPU_2 or CPU_3 (seats 3.2 apart).
	/// The seat's rows are then set up.
	/// </summary>
	private void WinnerTextCheck (GameObject obj , Transform parent) {
		foreach (Transform child in obj.transform) {
			if (child.name == "Line_5") {
				child.gameObject.SetActive (true);
			} else {
				child.gameObject.SetActive (false);
			}
		}
		win_Transform.gameObject.SetActive (true);
		win_Transform.GetComponent<Animation> ().Play ();
		
		switch (GameManager.gamePlay_Manager.currentWinner) {
		case "CPU_1" :
			win_Transform.localPosition = new Vector3 (-1.6f , 0 , 0);
			break;
		case "CPU_2" :
			win_Transform.localPosition = new Vector3 (1.6f , 0 , 0);
			break;
		case "CPU_3" :
			win_Transform.localPosition = new Vector3 (4.8f , 0 , 0);
			break;
		case "Player" :
			win_Transform.localPosition = new Vector3 (-4.8f , 0 , 0);
			break;
		}
		parent.FindChild("End").GetComponent<TextMesh>().text = GameManager.TextString ("Others" , "End" , "" + GameManager.language_Type);

		foreach (Transform child in parent) {
			if ((child.name != "Line") && (child.name != "Name") && (child.name != "Frame") && (child.name != "End") && (child.name != "Card")) {
				// Every breakdown row except "6" is switched off. Row "6" becomes the commission
				// row: -0% for a player with removeCommision set, -10% otherwise.
				if(child.name != "6"){
					child.gameObject.SetActive (false);
				} else {
					child.gameObject.SetActive (true);
					child.localScale = new Vector3(1 , 1 , 1);

					if(GameManager.gamePlay_Manager.currentWinner == "Player" && GameManager.gameSave.removeCommision != 0) {
						child.FindChild(child.name).GetComponent<TextMesh>().text = GameManager.TextString ("Others" , "Commision" , "" + GameManager.language_Type);
						child.FindChild(child.name).FindChild("Number").GetComponent<TextMesh>().text = "-0%";
					} else {
						child.FindChild(child.name).GetComponent<TextMesh>().text = GameManager.TextString ("Others" , "Commision" , "" + GameManager.language_Type);
						child.FindChild(child.name).FindChild("Number").GetComponent<TextMesh>().text = "-10%";
					}

					if (GameManager.language_Type == "EN_US") {
						child.FindChild(child.name).GetComponent<TextMesh>().fontSize = 30;
					} else {
						child.FindChild(child.name).GetComponent<TextMesh>().fontSize = 35;
					}
					child.FindChild(child.name).FindChild("Number").GetComponent<TextMesh>().color = coffeeColor;
					child.FindChild(child.name).FindChild("Number").localScale = new Vector3(1 , 1 , 1);
					// This break leaves the whole loop, so rows after "6" in child order are not
					// visited. The title row "5" is shown only if it comes before "6" in the
					// hierarchy.
					break;
				}
				// Row "5" was switched off just above and is switched back on here for a winning
				// player, showing the title name with literal "\n" sequences turned into line
				// breaks, and its Effect as a percentage.
				if(GameManager.gamePlay_Manager.currentWinner == "Player" && child.name == "5"){
					child.gameObject.SetActive (true);
					child.localScale = new Vector3(1 , 1 , 1);
					child.FindChild(child.name).GetComponent<TextMesh>().text = GameManager.TextString ("Title" , "Title_" + GameManager.gameSave.CurrentTitle , "Name_" + GameManager.language_Type);
					child.FindChild(child.name).GetComponent<TextMesh>().text = child.FindChild(child.name).GetComponent<TextMesh>().text.Replace("\\n" , "\n");
					child.FindChild(child.name).GetComponent<TextMesh>().fontSize = 35;
					child.FindChild(child.name).FindChild("Number").GetComponent<TextMesh>().text = "+ " + ((float.Parse(GameManager.TextString ("Title" , "Title_" + GameManager.gameSave.CurrentTitle , "Effect")) * 100) + "%");
					child.FindChild(child.name).FindChild("Number").GetComponent<TextMesh>().color = coffeeColor;
					child.FindChild(child.name).FindChild("Number").localScale = new Vector3(1 , 1 , 1);
				}
			}
		}
	}
	
	/// <summary>
	/// Builds one loser's breakdown. A first pass resets every row and prepares the commission and
	/// title rows. Later passes each take the first inactive row in child order for Points, Penalty
	/// Points and the x2/x3/x4 multipliers. When no inactive row is left, a line is silently
	/// dropped.
	/// </summary>
	private void TextCheck (LoserMultiplier loser , Transform parent , GameObject obj , Vector4 detail , string subject) {
		foreach (Transform child in parent) {
			if ((child.name != "Line") && (child.name != "Name") && (child.name != "Frame") && (child.name != "End") && (child.name != "Card")) {
				// Every row starts scaled to (0, 0, 1). Only the commission and title rows are set
				// back to full scale here; the rows filled later keep the zero scale.
				child.localScale = new Vector3(0 ,0 ,1);
				// Row "1" is switched on only to set its label and number position, then switched
				// off again, so the fill passes below can still claim it.
				if (child.name == "1") {
					child.gameObject.SetActive (true);
					child.FindChild(child.name).GetComponent<TextMesh>().text = GameManager.TextString ("Others" , "CardsCount" , "" + GameManager.language_Type);
					switch (GameManager.language_Type) {
					case "ZH_TW" :
						child.FindChild(child.name).FindChild("Number").localPosition = new Vector3(2 ,0 ,0);
						break;
					case "EN_US" :
						child.FindChild(child.name).FindChild("Number").localPosition = new Vector3(2 ,0 ,0);
						break;
					}
					child.gameObject.SetActive (false);
				}
				if (child.name == "6") {
					// The commission row appears only when the seat's net (x - y) is positive,
					// matching where PreGameOver charges the cut.
					if(detail.x - detail.y > 0){
						child.gameObject.SetActive (true);
						child.localScale = new Vector3(1 , 1 , 1);
						if(subject == "Player" && GameManager.gameSave.removeCommision != 0) {
							child.FindChild(child.name).GetComponent<TextMesh>().text = GameManager.TextString ("Others" , "Commision" , "" + GameManager.language_Type);
							child.FindChild(child.name).FindChild("Number").GetComponent<TextMesh>().text = "-0%";
						} else {
							child.FindChild(child.name).GetComponent<TextMesh>().text = GameManager.TextString ("Others" , "Commision" , "" + GameManager.language_Type);
							child.FindChild(child.name).FindChild("Number").GetComponent<TextMesh>().text = "-10%";
						}
						
						if (GameManager.language_Type == "EN_US") {
							child.FindChild(child.name).GetComponent<TextMesh>().fontSize = 30;
						} else {
							child.FindChild(child.name).GetComponent<TextMesh>().fontSize = 35;
						}
						child.FindChild(child.name).FindChild("Number").GetComponent<TextMesh>().color = coffeeColor;
						child.FindChild(child.name).FindChild("Number").localScale = new Vector3(1 , 1 , 1);
					}else{
						child.gameObject.SetActive (false);
					}
				} else if(child.name == "5") {
					// The title row appears only for the player with a positive net, the case in
					// which PreGameOver adds the title bonus.
					if(detail.x - detail.y > 0){
						if(subject == "Player"){
							child.gameObject.SetActive (true);
							child.localScale = new Vector3(1 , 1 , 1);
							child.FindChild(child.name).GetComponent<TextMesh>().text = GameManager.TextString ("Title" , "Title_" + GameManager.gameSave.CurrentTitle , "Name_" + GameManager.language_Type);
							child.FindChild(child.name).GetComponent<TextMesh>().text = child.FindChild(child.name).GetComponent<TextMesh>().text.Replace("\\n" , "\n");
							child.FindChild(child.name).GetComponent<TextMesh>().fontSize = 35;
							child.FindChild(child.name).FindChild("Number").GetComponent<TextMesh>().text = "+ " + ((float.Parse(GameManager.TextString ("Title" , "Title_" + GameManager.gameSave.CurrentTitle , "Effect")) * 100) + "%");
							child.FindChild(child.name).FindChild("Number").GetComponent<TextMesh>().color = coffeeColor;
							child.FindChild(child.name).FindChild("Number").localScale = new Vector3(1 , 1 , 1);
						}else{
							child.gameObject.SetActive (false);
						}
					}else{
						child.gameObject.SetActive (false);
					}
				} else {
					child.gameObject.SetActive(false);
				}
			} else if (child.name == "End") {
				child.GetComponent<TextMesh>().text = GameManager.TextString ("Others" , "End" , "" + GameManager.language_Type);
			}
		}
		
		foreach (Transform child in obj.transform) {
			child.gameObject.SetActive (true);
		}
		
		// Shows the points received from the other losers (x), not the net. For the example CPU_2
		// with detail (8, 54, 27), this reads "+ 8".
		if (detail.x != 0) {
			foreach (Transform child in parent) {
				if ((child.name != "Line") && (child.name != "Name") && (child.name != "Frame") && (child.name != "End") && (child.name != "Card")) {
					if(child.gameObject.activeSelf == false){
						child.gameObject.SetActive (true);
						child.FindChild(child.name).GetComponent<TextMesh>().text = "Points";
						child.FindChild(child.name).GetComponent<TextMesh>().fontSize = 25;
						string tempString = string.Empty;
						tempString = "+ ";
						child.FindChild(child.name).FindChild("Number").GetComponent<TextMesh>().text = tempString + detail.x;
						child.FindChild(child.name).FindChild("Number").GetComponent<TextMesh>().color = greenColor;
						break;
					}
				} else if (child.name == "End") {
					child.GetComponent<TextMesh>().text = GameManager.TextString ("Others" , "End" , "" + GameManager.language_Type);
				}
			}
		}
		
		// Shows z, three times the raw card count, not the multiplied y. The example CPU_2 reads
		// "- 27" even though it paid 54 points.
		if (detail.z != 0) {
			foreach (Transform child in parent) {
				if ((child.name != "Line") && (child.name != "Name") && (child.name != "Frame") && (child.name != "End") && (child.name != "Card")) {
					if(child.gameObject.activeSelf == false){
						child.gameObject.SetActive (true);
						child.FindChild(child.name).GetComponent<TextMesh>().text = "Penalty Points";
						child.FindChild(child.name).GetComponent<TextMesh>().fontSize = 25;
						string tempString = string.Empty;
						tempString = "- ";
						child.FindChild(child.name).FindChild("Number").GetComponent<TextMesh>().text = tempString + detail.z;
						child.FindChild(child.name).FindChild("Number").GetComponent<TextMesh>().color = redColor;
						break;
					}
				} else if (child.name == "End") {
					child.GetComponent<TextMesh>().text = GameManager.TextString ("Others" , "End" , "" + GameManager.language_Type);
				}
			}
		}
		
		// MultiplierText supplies the localized line for this key. Its "[cards]" placeholder is
		// replaced with the loser's card count.
		MultiplierText tempText = new MultiplierText ("MT8" , GameManager.language_Type);
		// Each multiplier row is shown under the same check GameOverCalculation uses, so the
		// displayed factors match the ones applied.
		if (loser.HasMoreThan8 > 1) {
			foreach (Transform child in parent) {
				if ((child.name != "Line") && (child.name != "Name") && (child.name != "Frame") && (child.name != "End") && (child.name != "Card")) {
					if(child.gameObject.activeSelf == false){
						child.gameObject.SetActive (true);
						child.FindChild(child.name).GetComponent<TextMesh>().text = tempText.Text;
						child.FindChild(child.name).GetComponent<TextMesh>().text = child.FindChild(child.name).GetComponent<TextMesh>().text.Replace("[cards]" , "" + loser.CardCounts);
						if (GameManager.language_Type == "EN_US") {
							child.FindChild(child.name).GetComponent<TextMesh>().fontSize = 25;
						} else {
							child.FindChild(child.name).GetComponent<TextMesh>().fontSize = 35;
						}
						child.FindChild(child.name).FindChild("Number").GetComponent<TextMesh>().text = "X 2";
						child.FindChild(child.name).FindChild("Number").GetComponent<TextMesh>().color = redColor;
						break;
					}
				} else if (child.name == "End") {
					child.GetComponent<TextMesh>().text = GameManager.TextString ("Others" , "End" , "" + GameManager.language_Type);
				}
			}
		}
		
		tempText = new MultiplierText ("MT11" , GameManager.language_Type);
		if (loser.HasMoreThan11 > 1) {
			foreach (Transform child in parent) {
				if ((child.name != "Line") && (child.name != "Name") && (child.name != "Frame") && (child.name != "End") && (child.name != "Card")) {
					if(child.gameObject.activeSelf == false){
						child.gameObject.SetActive (true);
						child.FindChild(child.name).GetComponent<TextMesh>().text = tempText.Text;
						child.FindChild(child.name).GetComponent<TextMesh>().text = child.FindChild(child.name).GetComponent<TextMesh>().text.Replace("[cards]" , "" + loser.CardCounts);
						if (GameManager.language_Type == "EN_US") {
							child.FindChild(child.name).GetComponent<TextMesh>().fontSize = 25;
						} else {
							child.FindChild(child.name).GetComponent<TextMesh>().fontSize = 35;
						}
						child.FindChild(child.name).FindChild("Number").GetComponent<TextMesh>().text = "X 3";
						child.FindChild(child.name).FindChild("Number").GetComponent<TextMesh>().color = redColor;
						break;
					}
				} else if (child.name == "End") {
					child.GetComponent<TextMesh>().text = GameManager.TextString ("Others" , "End" , "" + GameManager.language_Type);
				}
			}
		}
		
		tempText = new MultiplierText ("MT13" , GameManager.language_Type);
		if (loser.HasMoreThan13 > 1) {
			foreach (Transform child in parent) {
				if ((child.name != "Line") && (child.name != "Name") && (child.name != "Frame") && (child.name != "End") && (child.name != "Card")) {
					if(child.gameObject.activeSelf == false){
						child.gameObject.SetActive (true);
						child.FindChild(child.name).GetComponent<TextMesh>().text = tempText.Text;
						child.FindChild(child.name).GetComponent<TextMesh>().text = child.FindChild(child.name).GetComponent<TextMesh>().text.Replace("[cards]" , "" + loser.CardCounts);
						if (GameManager.language_Type == "EN_US") {
							child.FindChild(child.name).GetComponent<TextMesh>().fontSize = 25;
						} else {
							child.FindChild(child.name).GetComponent<TextMesh>().fontSize = 35;
						}
						child.FindChild(child.name).FindChild("Number").GetComponent<TextMesh>().text = "X 4";
						child.FindChild(child.name).FindChild("Number").GetComponent<TextMesh>().color = redColor;
						break;
					}
				} else if (child.name == "End") {
					child.GetComponent<TextMesh>().text = GameManager.TextString ("Others" , "End" , "" + GameManager.language_Type);
				}
			}
		}
		
		// Played after all rows are set, once per loser seat.
		parent.GetComponent<Animation> ().Play ("GameOver_Loser_In");
	}
	
	/// <summary>
	/// Fans a hand of cards out under parent. Each card is spawned from the "CardSpawner" pool and
	/// stays there until Reset despawns it.
	/// </summary>
	private void DeckSpawner (List<Vector3> deckList , Transform parent) {
		int tempSortLayer = 58;
		float baseX = 0.0f;
		int black_J_Q_K = 0;
		black_J_Q_K = 2;
		// Centers the row. The cards sit 0.15 apart from x = 0, and the parent is shifted left by
		// half that span. For 5 cards, the parent sits at -0.3 and the cards at 0 to 0.6, so they
		// run from -0.3 to 0.3.
		parent.localPosition = new Vector3(0 - ((deckList.Count - 1) * 0.075f) , 0 , 0);
		for (int i = 0 ; i < deckList.Count ; i ++) {
			Transform temp = PoolManager.Pools["CardSpawner"].Spawn("Card" , parent);
			ChangeLayerName (temp , "GamePlay");
			temp.localScale = new Vector3(0.2f , 0.2f , 1);
			temp.localPosition = new Vector3(baseX , 1.94f , 0);
			// Colliders are turned off so the display cards cannot be clicked.
			temp.FindChild ("Card").GetComponent<BoxCollider> ().enabled = false;
			
			temp.FindChild ("Card").tag = "Card";
			temp.FindChild ("Card").GetComponent<tk2dSprite>().SetSprite("card");
			// Each card is drawn above the one before it. The first card body gets order 60 and
			// its sprites 61, the next 62 and 63, and so on.
			temp.FindChild ("Card").GetComponent<tk2dSprite>().SortingOrder = tempSortLayer + 2;
			
			int childSortLayer = tempSortLayer + 3;
			tempSortLayer = tempSortLayer + 2;
			
			foreach (Transform child in temp.FindChild ("Card")) {
				switch (child.name) {
				// Any child other than Number or Suit is the face picture. It is shown only for
				// ranks 9, 10 and 11 (j, q, k) and hidden for all others.
				default :
					switch (deckList[i].x.ToString()) {
					default :
						child.gameObject.SetActive(false);
						break;
					case "9" :
						child.gameObject.SetActive(true);
						child.GetComponent<tk2dSprite>().SetSprite("j");
						break;
					case "10" :
						child.gameObject.SetActive(true);
						child.GetComponent<tk2dSprite>().SetSprite("q");
						break;
					case "11" :
						child.gameObject.SetActive(true);
						child.GetComponent<tk2dSprite>().SetSprite("k");
						break;
					}

					child.GetComponent<tk2dSprite>().SortingOrder = childSortLayer;
					break;
					
				case "Number" :
					string tempStirng = string.Empty;
					// Suits 2 (black_J_Q_K) and 4 use the "b_" number sprites and every other suit
					// uses "r_". The rank index is appended to that prefix.
					if(deckList[i].y == black_J_Q_K || deckList[i].y == 4) {
						tempStirng = "b_";
					} else {
						tempStirng = "r_";
					}
					
					child.GetComponent<tk2dSprite>().SetSprite(tempStirng + deckList[i].x);
					child.GetComponent<tk2dSprite>().SortingOrder = childSortLayer;
					break;
					
				case "Suit" :
					// Face cards (9, 10, 11) use the "s" variant of the suit sprite; all other
					// ranks use the plain one.
					switch (deckList[i].x.ToString()) {
					default :
						child.GetComponent<tk2dSprite>().SetSprite("suit_" + deckList[i].y);
						break;
					case "9" :
						child.GetComponent<tk2dSprite>().SetSprite("suit_" + deckList[i].y + "s");
						break;
					case "10" :
						child.GetComponent<tk2dSprite>().SetSprite("suit_" + deckList[i].y + "s");
						break;
					case "11" :
						child.GetComponent<tk2dSprite>().SetSprite("suit_" + deckList[i].y + "s");
						break;
					}
					child.GetComponent<tk2dSprite> ().SortingOrder = childSortLayer;
					break;
				}
			}
			baseX += 0.15f;
		}
	}
	
	/// <summary>
	/// Starts eight 0.5-second tweens in parallel. Tag "1" moves each in-game balance label from
	/// its snapshot to the new balance, and tag "2" moves each delta label from zero to the seat's
	/// net change. Every step calls NumberTweenCallBack.
	/// </summary>
	public void NextValue () {
		CocosAction.RunAction (base.gameObject , CCSpawn.Create (CCActionTween.Create (0.5f , base.gameObject , "NumberTweenCallBack" , new object[] {gameplayManager.cpu_1_Currency_Text , cpu_1_Currency , "1"} , tempCPU_1_InGameCurrency , (double)gameplayManager.cpu_1_Currency) ,  CCActionTween.Create (0.5f , base.gameObject , "NumberTweenCallBack" , new object[] {gameplayManager.cpu_2_Currency_Text , cpu_2_Currency , "1"} , tempCPU_2_InGameCurrency , (double)gameplayManager.cpu_2_Currency) ,  CCActionTween.Create (0.5f , base.gameObject , "NumberTweenCallBack" , new object[] {gameplayManager.cpu_3_Currency_Text , cpu_3_Currency , "1"} , tempCPU_3_InGameCurrency , (double)gameplayManager.cpu_3_Currency) , CCActionTween.Create (0.5f , base.gameObject , "NumberTweenCallBack" , new object[] {playerInGameCurrency , playerCurrency , "1"} , tempPlayerInGameCurrency , (double)GameManager.gameSave.Currency) , 
		                                                    CCActionTween.Create (0.5f , base.gameObject , "NumberTweenCallBack" , new object[] {gameplayManager.cpu_1_Currency_Text , cpu_1_Currency , "2"} , tempCPU_1_Currency , (double)score_CPU_1_GameOver) ,  CCActionTween.Create (0.5f , base.gameObject , "NumberTweenCallBack" , new object[] {gameplayManager.cpu_2_Currency_Text , cpu_2_Currency , "2"} , tempCPU_2_Currency , (double)score_CPU_2_GameOver) ,  CCActionTween.Create (0.5f , base.gameObject , "NumberTweenCallBack" , new object[] {gameplayManager.cpu_3_Currency_Text , cpu_3_Currency , "2"} , tempCPU_3_Currency , (double)score_CPU_3_GameOver) , CCActionTween.Create (0.5f , base.gameObject , "NumberTweenCallBack" , new object[] {playerInGameCurrency , playerCurrency , "2"} , tempPlayerCurrency , (double)score_Player_GameOver)));
	}
	
	/// <summary>
	/// parameter[0] is the current tweened value and parameter[1] is the object array built in
	/// NextValue: the balance label, the delta label and the tag. The tag chooses which label is
	/// written.
	/// </summary>
	private void NumberTweenCallBack (object[] parameter) {
		double temp = (double)parameter[0];
		object[] temp0 = (object[])parameter[1];
		TextMesh temp1 = (TextMesh)temp0[0];
		TextMesh temp2 = (TextMesh)temp0[1];
		string item = (string)temp0[2];
		switch (item) {
		case "1" :
			temp1.text = GameManager.CurrencyType (temp);
			break;
		case "2" :
			temp2.text = GameManager.CurrencyType (temp);
			// Zero counts as a gain, showing "+" in yellow; only negative values turn red.
			if (temp >= 0) {
				temp2.text = "+" + temp2.text;
				temp2.color = yellowColor;
			} else {
				temp2.text = "-" + temp2.text;
				temp2.color = redColor;
			}
			break;
		}
	}
	
	/// <summary>
	/// Shows only the first in-game alert message, if there is any, wrapped to 40 characters for
	/// EN_US or 20 for ZH_TW. Any other language gets a limit of 0, and ResolveTextSize then
	/// returns an empty string for it.
	/// </summary>
	public void CheckInGameAlert () {
		string[] tempString = ZendeNex.GetInGameAlertMessage ();
		if (tempString != null && tempString.Length > 0) {
			gem_Obj.SetActive(true);
			int lineLength = 0;
			switch (GameManager.language_Type) {
			case "EN_US" :
				lineLength = 40;
				break;
			case "ZH_TW" :
				lineLength = 20;
				break;
			}
			tempString [0] = ResolveTextSize (tempString [0], lineLength);
			gem_Obj.transform.FindChild("Text").GetComponent<TextMesh>().text = tempString[0];
			gem_Anim.Play ("Gem_In");
		}
	}
	
	/// <summary>
	/// Greedy line wrap. ZH_TW text is split into single characters and EN_US text into
	/// space-separated words. Pieces are added to the current line until the next one would push it
	/// past lineLength; the line is then closed with "\n" and the piece starts the next line. Any
	/// other language gives no pieces and an empty result.
	/// </summary>
	private string ResolveTextSize (string input, int lineLength) {
		string[] text = new string[0];
		
		switch (GameManager.language_Type) {
		case "ZH_TW" :
			text = new string[input.Length];
			
			for (int i = 0; i < input.Length; i++) {
				text [i] = System.Convert.ToString (input [i]);
			}
			break;
		case "EN_US" :
			text = input.Split (new Char[]{' '});
			break;
		}
		
		string result = string.Empty;
		string temp = string.Empty;
		
		
		foreach (string str in text) {
			string temp2 = string.Empty;
			
			switch (GameManager.language_Type) {
			case "ZH_TW" :
				temp2 = temp + string.Empty + str;
				break;
			case "EN_US" :
				temp2 = temp + " " + str;
				break;
			}
			
			// For example, "aa bb cc" with a limit of 5 gives " aa" (3), then " aa bb" (6 > 5)
			// closes the line, and "bb cc" (5) fits. The result is " aa\nbb cc", which becomes
			// "aa\nbb cc". A piece longer than the limit is never split. If it comes first, an
			// empty first line is produced.
			if (temp2.Length > lineLength) {
				result = result + temp + "\n";
				temp = str;
			} else {
				temp = temp2;
			}
		}
		
		result = result + temp;
		
		// EN_US joining puts a space before the first word. Only that leading space is removed;
		// later lines start at their first word.
		if (result.Length > 0 && result.Substring (0, 1) == " ") {
			return result.Substring (1, result.Length - 1);
		}
		return result;
	}
	
	/// <summary>
	/// Returns "+" only when x is strictly greater than y; equal values give "-".
	/// </summary>
	private string SignValue (float x , float y) {
		if (x - y > 0) {
			return "+";
		}
		
		return "-";
	}
	
	/// <summary>
	/// Colours text and returns its sign: yellow and 1 when x exceeds y, red and -1 otherwise,
	/// including when they are equal.
	/// </summary>
	private long Conversion (TextMesh text , float x , float y) {
		text.color = yellowColor;
		if (x - y > 0)  {
			text.color = yellowColor;
			return 1;
		}
		text.color = redColor;
		return -1;
	}

	/// <summary>
	/// Sets the sorting layer on the transform and every descendant that has a MeshRenderer.
	/// DeckSpawner uses it to move cards onto GamePlay, and Reset uses it to return them to
	/// Default.
	/// </summary>
	private void ChangeLayerName (Transform tempTransform , string name) {
		if (tempTransform.GetComponent<MeshRenderer> () != null) {
			tempTransform.GetComponent<MeshRenderer> ().sortingLayerName = name;
		}
		foreach (Transform temp in tempTransform) {
			if (temp.GetComponent<MeshRenderer> () != null) {
				temp.GetComponent<MeshRenderer> ().sortingLayerName = name;
			}
			ChangeLayerName (temp , name);
		}
	}
}
