using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public partial class GamePlayManager : MonoBehaviour {

	private void DrawCardsSimulation()
	{
		int loopCycle = 0;
		bool hasNoBeat = false;
		int whileTimes = -1;

		// Re-deals until none of the three computer hands holds one card of every rank. It gives
		// up after 50 tries and keeps the last deal.
		while(hasNoBeat == false)
		{
			whileTimes++;
			List<Vector3> cpu_1_list = new List<Vector3>();
			List<Vector3> cpu_2_list = new List<Vector3>();
			List<Vector3> cpu_3_list = new List<Vector3>();
			List<Vector3> player_list = new List<Vector3>();
			
			int whichOrder = 1;
			int cpu_1_count = 0;
			int cpu_2_count = 0;
			int cpu_3_count = 0;
			int player_count = 0;
			
			// Ticks is a 64-bit count, so the cast keeps only its low 32 bits. The seed is stored
			// in drawSeed so the deal can be reproduced, and it is reset to 0 when the retry limit
			// is hit.
			drawSeed = (int) System.DateTime.Now.Ticks;
			
			Random.seed = drawSeed;
			
			// The full deck has 52 entries as (rank, suit), with ranks 1–13 and suits 1–4. Cards
			// are removed as they are dealt, so no card goes out twice.
			List<Vector2> fourDeckSimulation = new List<Vector2>();
			
			for(int d = 1; d < 14; d++)
			{
				for(int m = 1; m < 5; m++)
				{
					fourDeckSimulation.Add(new Vector2(d,m));
				}
			}
			
			// This is the favoured-card pool: every card of rank 8 or higher, which is 6 ranks × 4
			// suits = 24 cards. It must stay a subset of fourDeckSimulation.
			List<Vector2> zendeNexSimulation = new List<Vector2>();
			
			for(int lss = 0; lss < fourDeckSimulation.Count; lss++)
			{
				if(fourDeckSimulation[lss].x >= 8)
				{
					zendeNexSimulation.Add (fourDeckSimulation[lss]);
				}
			}
			
			// Cards go out round-robin in the order player, cpu_3, cpu_1, cpu_2. After 52 draws
			// each seat has exactly 13 cards.
			for(int i = 0; i < 52; i++)
			{
				switch(whichOrder.ToString())
				{
				case "1" :

					int iter1 = 0;
					int currentPercentage2plus1 = Random.Range(0, 100);

					// On each draw, the favoured seat takes from the high-card pool with
					// probability luckStarModePercentage out of 100. For example, a setting of 30
					// means about 30% of its draws come from the pool.
					if(isPlayerZendeNex == true && currentPercentage2plus1 < luckStarModePercentage)
					{
						if(zendeNexSimulation.Count > 0)
						{
							iter1 = Random.Range(0, zendeNexSimulation.Count);
							player_list.Add(zendeNexSimulation[iter1]);

							// Removal is by value, which works because Vector2 compares by
							// components. The card has to leave both lists or it could be dealt
							// again.
							if(fourDeckSimulation.Contains(zendeNexSimulation[iter1]))
							{
								fourDeckSimulation.Remove(zendeNexSimulation[iter1]);
							}

							if(zendeNexSimulation.Contains(zendeNexSimulation[iter1]))
							{
								zendeNexSimulation.Remove(zendeNexSimulation[iter1]);
							}
						}
						else
						{
							iter1 = Random.Range(0, fourDeckSimulation.Count);
							player_list.Add(fourDeckSimulation[iter1]);
							fourDeckSimulation.Remove(fourDeckSimulation[iter1]);
						}
					}
					else
					{
						iter1 = Random.Range(0, fourDeckSimulation.Count);
						player_list.Add(fourDeckSimulation[iter1]);
				
						// A normal draw may take a high card, so it is also taken out of the pool
						// to keep the pool a subset of the deck.
						if(zendeNexSimulation.Contains(fourDeckSimulation[iter1]))
						{
							zendeNexSimulation.Remove(fourDeckSimulation[iter1]);
						}
						fourDeckSimulation.Remove(fourDeckSimulation[iter1]);
					}

					// The card is widened to a Vector3 with z set to 0, so each seat's list holds
					// (rank, suit, 0).
					Vector3 temp0 = new Vector3(player_list[player_count].x, player_list[player_count].y, 0f);
					player_list[player_count] = temp0;
					player_count++;
					whichOrder = 2;
					break;
				case "2" :

					int iter4 = 0;
					int currentPercentage3plus1 = Random.Range(0, 100);

					// whichCPUZendeNex maps 3 to cpu_3, 2 to cpu_1 and 1 to cpu_2. This follows
					// the case bodies, not the list names.
					if(whichCPUZendeNex == 3 && currentPercentage3plus1 < luckStarModePercentage)
					{
						if(zendeNexSimulation.Count > 0)
						{
							iter4 = Random.Range(0, zendeNexSimulation.Count);
							cpu_3_list.Add(zendeNexSimulation[iter4]);
							
							if(fourDeckSimulation.Contains(zendeNexSimulation[iter4]))
							{
								fourDeckSimulation.Remove(zendeNexSimulation[iter4]);
							}
							
							if(zendeNexSimulation.Contains(zendeNexSimulation[iter4]))
							{
								zendeNexSimulation.Remove(zendeNexSimulation[iter4]);
							}
						}
						else
						{
							iter4 = Random.Range(0, fourDeckSimulation.Count);
							cpu_3_list.Add(fourDeckSimulation[iter4]);
							fourDeckSimulation.Remove(fourDeckSimulation[iter4]);
						}
					}
					else
					{
						iter4 = Random.Range(0, fourDeckSimulation.Count);
						cpu_3_list.Add(fourDeckSimulation[iter4]);
						
						if(zendeNexSimulation.Contains(fourDeckSimulation[iter4]))
						{
							zendeNexSimulation.Remove(fourDeckSimulation[iter4]);
						}
						fourDeckSimulation.Remove(fourDeckSimulation[iter4]);
					}

					Vector3 temp1 = new Vector3(cpu_3_list[cpu_3_count].x, cpu_3_list[cpu_3_count].y, 0f);
					cpu_3_list[cpu_3_count] = temp1;
					cpu_3_count++;
					whichOrder = 3;
					break;
				case "3" :

					int iter2 = 0;
					int currentPercentage1plus1 = Random.Range(0, 100);

					if(whichCPUZendeNex == 2 && currentPercentage1plus1 < luckStarModePercentage)
					{
						if(zendeNexSimulation.Count > 0)
						{
							iter2 = Random.Range(0, zendeNexSimulation.Count);
							cpu_1_list.Add(zendeNexSimulation[iter2]);

							if(fourDeckSimulation.Contains(zendeNexSimulation[iter2]))
							{
								fourDeckSimulation.Remove(zendeNexSimulation[iter2]);
							}
							
							if(zendeNexSimulation.Contains(zendeNexSimulation[iter2]))
							{
								zendeNexSimulation.Remove(zendeNexSimulation[iter2]);
							}
						}
						else
						{
							iter2 = Random.Range(0, fourDeckSimulation.Count);
							cpu_1_list.Add(fourDeckSimulation[iter2]);
							fourDeckSimulation.Remove(fourDeckSimulation[iter2]);
						}
					}
					else
					{
						iter2 = Random.Range(0, fourDeckSimulation.Count);
						cpu_1_list.Add(fourDeckSimulation[iter2]);
						
						if(zendeNexSimulation.Contains(fourDeckSimulation[iter2]))
						{
							zendeNexSimulation.Remove(fourDeckSimulation[iter2]);
						}
						fourDeckSimulation.Remove(fourDeckSimulation[iter2]);
					}
					Vector3 temp2 = new Vector3(cpu_1_list[cpu_1_count].x, cpu_1_list[cpu_1_count].y, 0f);
					cpu_1_list[cpu_1_count] = temp2;
					cpu_1_count++;
					whichOrder = 4;
					break;
				case "4" :
					int iter5 = 0;
					int currentPercentage = Random.Range(0, 100);

					if(whichCPUZendeNex == 1 && currentPercentage < luckStarModePercentage)
					{
						if(zendeNexSimulation.Count > 0)
						{
							iter5 = Random.Range(0, zendeNexSimulation.Count);
							cpu_2_list.Add(zendeNexSimulation[iter5]);
							
							if(fourDeckSimulation.Contains(zendeNexSimulation[iter5]))
							{
								fourDeckSimulation.Remove(zendeNexSimulation[iter5]);
							}
							
							if(zendeNexSimulation.Contains(zendeNexSimulation[iter5]))
							{
								zendeNexSimulation.Remove(zendeNexSimulation[iter5]);
							}
						}
						else
						{
							iter5 = Random.Range(0, fourDeckSimulation.Count);
							cpu_2_list.Add(fourDeckSimulation[iter5]);
							fourDeckSimulation.Remove(fourDeckSimulation[iter5]);
						}
					}
					else
					{
						iter5 = Random.Range(0, fourDeckSimulation.Count);
						cpu_2_list.Add(fourDeckSimulation[iter5]);
						
						if(zendeNexSimulation.Contains(fourDeckSimulation[iter5]))
						{
							zendeNexSimulation.Remove(fourDeckSimulation[iter5]);
						}
						fourDeckSimulation.Remove(fourDeckSimulation[iter5]);
					}
					
					Vector3 temp3 = new Vector3(cpu_2_list[cpu_2_count].x, cpu_2_list[cpu_2_count].y, 0f);
					cpu_2_list[cpu_2_count] = temp3;
					cpu_2_count++;
					whichOrder = 1;
					break;
				}
			}
			
			// Sorting uses rank only, so the order of cards of equal rank is not defined.
			player_list.Sort(delegate(Vector3 a, Vector3 b)
			                 {
				return a.x.CompareTo(b.x);
			});
			
			cpu_2_list.Sort(delegate(Vector3 a, Vector3 b)
			                {
				return a.x.CompareTo(b.x);
			});
			
			cpu_1_list.Sort(delegate(Vector3 a, Vector3 b)
			                {
				return a.x.CompareTo(b.x);
			});
			
			cpu_3_list.Sort(delegate(Vector3 a, Vector3 b)
			                {
				return a.x.CompareTo(b.x);
			});
			
			loopCycle++;
			
			int cpu_2_noBeat = 0;
			int cpu_1_noBeat = 0;
			int cpu_3_noBeat = 0;
			
			// In a sorted 13-card hand, position i holds rank i+1 for every i only when the hand
			// is exactly ranks 1..13, one of each. A count of 13 marks that hand; a repeated rank
			// shifts later positions and lowers the count.
			for(int i = 0; i < cpu_2_list.Count; i++)
			{
				if(cpu_2_list[i].x == i + 1)
				{
					cpu_2_noBeat++;
				}
			}
			
			for(int i = 0; i < cpu_1_list.Count; i++)
			{
				if(cpu_1_list[i].x == i + 1)
				{
					cpu_1_noBeat++;
				}
			}
			
			for(int i = 0; i < cpu_3_list.Count; i++)
			{
				if(cpu_3_list[i].x == i + 1)
				{
					cpu_3_noBeat++;
				}
			}

			// Only the computer hands are checked here; the player's hand may still contain a full
			// run.
			if(cpu_2_noBeat < 13 && cpu_1_noBeat < 13 && cpu_3_noBeat < 13)
			{
				hasNoBeat = true;
				break;
			}
			
			if(loopCycle >= 50)
			{
				hasNoBeat = true;
				drawSeed = 0;
				break;
			}
		}
	}

	private void ChangeLayer(Transform root, int layer)
	{
	}

	private void PassCheck()
	{
		// A pass moves the turn to the next seat in the order South, East, North, West, then back
		// to South.
		switch(handOrder)
		{
		case HandOrder.West :
			Reset(cpu_1_TableTransform);
			cpu_1_TableTransform.GetComponent<Animation>().Play("Pass");

			// If the next seat is the one that played the current top hand, everyone else has
			// passed. The table hand is then reset to the (100,0,0,0) marker so that seat can lead
			// freely.
			switch(currentUpperHandOrder)
			{
			// The player is next. The pass button turns black and the player's old cards leave the
			// table when the player leads afresh; otherwise the button stays green.
			case HandOrder.South :
				btn_Pass_Sprite.FindChild("Left").GetComponent<tk2dSprite>().SetSprite("btn_bg_black");
				btn_Pass_Sprite.FindChild("Right").GetComponent<tk2dSprite>().SetSprite("btn_bg_black");
				btn_Pass_Sprite.FindChild("btn_word_pass").GetComponent<tk2dSprite>().SetSprite("btn_word_pass2");
				currentTableHands = new Vector4(100, 0, 0, 0);
				Reset (playerTableTransforms);
				break;
			default :
				btn_Pass_Sprite.FindChild("Left").GetComponent<tk2dSprite>().SetSprite("btn_bg_green");
				btn_Pass_Sprite.FindChild("Right").GetComponent<tk2dSprite>().SetSprite("btn_bg_green");
				btn_Pass_Sprite.FindChild("btn_word_pass").GetComponent<tk2dSprite>().SetSprite("btn_word_pass");
				break;
			}
			handOrder = HandOrder.South;
			break;
		case HandOrder.North :
			Reset(cpu_2_TableTransform);
			cpu_2_TableTransform.GetComponent<Animation>().Play("Pass");

			switch(currentUpperHandOrder)
			{
			case HandOrder.West :
				currentTableHands = new Vector4(100, 0, 0, 0);
				break;
			}
			handOrder = HandOrder.West;
			break;
		case HandOrder.East :
			Reset(cpu_3_TableTransform);
			cpu_3_TableTransform.GetComponent<Animation>().Play("Pass");

			switch(currentUpperHandOrder)
			{
			case HandOrder.North :
				currentTableHands = new Vector4(100, 0, 0, 0);
				break;
			}
			handOrder = HandOrder.North;
			break;
		case HandOrder.South :
			Reset(playerTableTransforms);
			playerTableTransforms.GetComponent<Animation>().Play("Pass");
			
			switch(currentUpperHandOrder)
			{
			case HandOrder.East :
				currentTableHands = new Vector4(100, 0, 0, 0);
				break;
			}
			handOrder = HandOrder.East;
			break;
		}
	}

	private void ClosingGame()
	{
		if(isFinished == true)
		{
			cpu_1_Transform.FindChild("Arrow").gameObject.SetActive(false);
			cpu_2_Transform.FindChild("Arrow").gameObject.SetActive(false);
			cpu_3_Transform.FindChild("Arrow").gameObject.SetActive(false);
			playerCurrency_Transform.FindChild("Arrow").gameObject.SetActive(false);

			// A zero x/y scale hides the no-cards indicator without deactivating it.
			noHand_Transform.FindChild("noCards_").localScale = new Vector3(0f, 0f, 1f);

			lastOne_Cpu_1.SetActive(false);
			lastOne_Cpu_2.SetActive(false);
			lastOne_Cpu_3.SetActive(false);
			lastOne_Player.SetActive(false);

			// An empty own deck means the player shed every card first.
			if(own_Deck_List.Count <= 0)
			{
				currentWinner = "Player";
				playerTableTransforms.GetComponent<Animation>().Play("Effect_YouWin");
			}
			
			GameManager.gameOver_Manager.PreGameOver();
			
			// Table cleanup runs only after dealing has finished, so cards still being dealt are
			// not despawned.
			if(hasFinishedDrawing == true)
			{
				cpu_1_TableTransform.FindChild("Pass").gameObject.SetActive(false);
				// Each computer table keeps three fixed children: Effects, Pass and Clear.
				// Despawning reparents cards and changes the child list, so the scan repeats until
				// only those three remain.
				while(cpu_1_TableTransform.childCount > 3)
				{
					foreach(Transform thechild in cpu_1_TableTransform)
					{
						// Fixed children are hidden rather than despawned, because they belong to
						// the table and not to the card pool.
						if(thechild.name != "Effects" && thechild.name != "Pass" && thechild.name != "Clear")
						{
							if(thechild.gameObject.activeSelf == true)
							{
								// The card is reparented to the spawner before Despawn so it no
								// longer counts toward the table's childCount.
								thechild.parent = spawnerTransform;
								PoolManager.Pools["CardSpawner"].Despawn(thechild);
							}
						}
						else
						{
							thechild.gameObject.SetActive(false);
						}
					}
				}

				cpu_2_TableTransform.FindChild("Pass").gameObject.SetActive(false);
				while(cpu_2_TableTransform.childCount > 3)
				{
					ChangeLayer(cpu_2_TableTransform, 0);
					
					foreach(Transform thechild in cpu_2_TableTransform)
					{
						if(thechild.name != "Effects" && thechild.name != "Pass" && thechild.name != "Clear")
						{
							if(thechild.gameObject.activeSelf == true)
							{
								thechild.parent = spawnerTransform;
								PoolManager.Pools["CardSpawner"].Despawn(thechild);
							}
						}
						else
						{
							thechild.gameObject.SetActive(false);
						}
					}
				}

				cpu_3_TableTransform.FindChild("Pass").gameObject.SetActive(false);
				while(cpu_3_TableTransform.childCount > 3)
				{
					foreach(Transform thechild in cpu_3_TableTransform)
					{
						if(thechild.name != "Effects" && thechild.name != "Pass" && thechild.name != "Clear")
						{
							if(thechild.gameObject.activeSelf == true)
							{
								thechild.parent = spawnerTransform;
								PoolManager.Pools["CardSpawner"].Despawn(thechild);
							}
						}
						else
						{
							thechild.gameObject.SetActive(false);
						}
					}
				}

				playerTableTransforms.FindChild("Pass").gameObject.SetActive(false);
				// The player table has a fourth fixed child, YouWin, so it stops at 4 children.
				while(playerTableTransforms.childCount > 4)
				{
					ChangeLayer(playerTableTransforms, 0);
					
					foreach(Transform thechild in playerTableTransforms)
					{
						if(thechild.name != "Effects" && thechild.name != "Pass" && thechild.name != "YouWin" && thechild.name != "Clear")
						{
							if(thechild.gameObject.activeSelf == true)
							{
								thechild.parent = spawnerTransform;
								PoolManager.Pools["CardSpawner"].Despawn(thechild);
							}
						}
						else
						{
							thechild.gameObject.SetActive(false);
						}
					}
				}

				// The dragon area keeps only its YouWin child.
				while(dragonCards_Transform.childCount > 1)
				{
					foreach(Transform thechild in dragonCards_Transform)
					{
						if(thechild.name != "YouWin")
						{
							if(thechild.gameObject.activeSelf == true)
							{
								thechild.parent = spawnerTransform;
								PoolManager.Pools["CardSpawner"].Despawn(thechild);
							}
						}
						else
						{
							thechild.gameObject.SetActive(false);
						}
					}
				}

				for(int i = 0; i < own_DeckTransform_List.Count; i++)
				{
					// Colliders on the player's hand are turned off so its cards cannot be clicked
					// once the game is over.
					own_DeckTransform_List[i].FindChild("Card").GetComponent<BoxCollider>().enabled = false;
				}

				noHand_Transform.FindChild("noCards_").localScale = new Vector3(0f, 0f, 1f);
				

				// isFinished is cleared so this closing sequence runs once per game.
				GameManager.sceneState = State.EnteringGameOver;
				isFinished = false;
			}
		}
	}

	/// <summary>
	/// Clears every table, returns all pooled cards and hides the combo buttons before switching
	/// back to the menu.
	/// </summary>
	public void Deactivate()
	{
		cpu_1_TableTransform.FindChild("Pass").gameObject.SetActive(false);

		while(cpu_1_TableTransform.childCount > 3)
		{
			foreach(Transform thechild in cpu_1_TableTransform)
			{
				if(thechild.name != "Effects" && thechild.name != "Pass" && thechild.name != "Clear")
				{
					if(thechild.gameObject.activeSelf == true)
					{
						thechild.parent = spawnerTransform;
						PoolManager.Pools["CardSpawner"].Despawn(thechild);
					}
				}
				else
				{
					thechild.gameObject.SetActive(false);
				}
			}
		}
		
		cpu_2_TableTransform.FindChild("Pass").gameObject.SetActive(false);
		
		while(cpu_2_TableTransform.childCount > 3)
		{                
			ChangeLayer(cpu_2_TableTransform, 0);
			
			foreach(Transform thechild in cpu_2_TableTransform)
			{
				if(thechild.name != "Effects" && thechild.name != "Pass" && thechild.name != "Clear")
				{
					if(thechild.gameObject.activeSelf == true)
					{
						thechild.parent = spawnerTransform;
						PoolManager.Pools["CardSpawner"].Despawn(thechild);
					}
				}
				else
				{
					thechild.gameObject.SetActive(false);
				}
			}
		}
            
		cpu_3_TableTransform.FindChild("Pass").gameObject.SetActive(false);
		
		while(cpu_3_TableTransform.childCount > 3)
		{
			foreach(Transform thechild in cpu_3_TableTransform)
			{
				if(thechild.name != "Effects" && thechild.name != "Pass" && thechild.name != "Clear")
				{
					if(thechild.gameObject.activeSelf == true)
					{
						thechild.parent = spawnerTransform;
						PoolManager.Pools["CardSpawner"].Despawn(thechild);
					}
				}
				else
				{
					thechild.gameObject.SetActive(false);
				}
			}
		}
		
		playerTableTransforms.FindChild("Pass").gameObject.SetActive(false);
		
		while(playerTableTransforms.childCount > 4)
		{
			ChangeLayer(playerTableTransforms, 0);
			
			foreach(Transform thechild in playerTableTransforms)
			{
				// As in ClosingGame, Clear is excluded here, so the player table keeps its Clear
				// child.
				if(thechild.name != "Effects" && thechild.name != "Pass" && thechild.name != "YouWin" && thechild.name != "Clear")
				{
					if(thechild.gameObject.activeSelf == true)
					{
						thechild.parent = spawnerTransform;
						PoolManager.Pools["CardSpawner"].Despawn(thechild);
					}
				}
				else
				{
					thechild.gameObject.SetActive(false);
				}
			}
		}

		// DespawnAll catches any card still spawned outside the cleared tables, such as cards in
		// hands.
		if(PoolManager.Pools["CardSpawner"].Count > 0)
		{
			PoolManager.Pools["CardSpawner"].DespawnAll();
		}

		// White with alpha 0 makes the button sprites fully transparent before they are hidden.
		Color whiteColor = new Vector4(1f, 1f, 1f, 0f);

		btn_Pair_Transform.GetComponent<tk2dSprite>().color = whiteColor;
		btn_Toak_Transform.GetComponent<tk2dSprite>().color = whiteColor;
		btn_Straight_Transform.GetComponent<tk2dSprite>().color = whiteColor;
		btn_Flush_Transform.GetComponent<tk2dSprite>().color = whiteColor;
		btn_FullHouse_Transform.GetComponent<tk2dSprite>().color = whiteColor;
		btn_Foak_Transform.GetComponent<tk2dSprite>().color = whiteColor;
		btn_SF_Transform.GetComponent<tk2dSprite>().color = whiteColor;
		btn_Dragon_Transform.GetComponent<tk2dSprite>().color = whiteColor;

		btn_Pair_Transform.gameObject.SetActive(false);
		btn_Toak_Transform.gameObject.SetActive(false);
		btn_Straight_Transform.gameObject.SetActive(false);
		btn_Flush_Transform.gameObject.SetActive(false);
		btn_FullHouse_Transform.gameObject.SetActive(false);
		btn_Foak_Transform.gameObject.SetActive(false);
		btn_SF_Transform.gameObject.SetActive(false);
		btn_Dragon_Transform.gameObject.SetActive(false);

		noHand_Transform.FindChild("noCards_").localScale = new Vector3(0f, 0f, 1f);
		
		GameManager.menu_Manager.menu_Obj.SetActive(true);
		GameManager.game_Manager.gamePlay_Obj.SetActive(false);
	}

	/// <summary>
	/// The turn driver, called once a frame while the scene is Playing, before TouchDetection.
	/// The turn goes round South (the player), East, North, West. A computer seat acts once
	/// playTimer has run up to gameSpeed; the player's turn waits for btn_Play, btn_Pass or
	/// btn_Tip, which hand the turn to East. When a hand is empty the round closes.
	/// </summary>
	public void PlayCards()
	{
		// A seat that played its last card wins. Its play stays on the table for one turn's
		// delay, then ClosingGame settles the round and moves the scene to EnteringGameOver.
		if(own_Deck_List.Count <= 0 || cpu_1_Deck_List.Count <= 0 || cpu_2_Deck_List.Count <= 0 || cpu_3_Deck_List.Count <= 0)
		{
			if(isFinished == false)
			{
				isFinished = true;
				winDelayCounter = 0.0f;

				// ClosingGame names the player itself; a computer winner is named here, as
				// GameOverManager.PreGameOver reads it.
				if(cpu_1_Deck_List.Count <= 0)
				{
					currentWinner = "CPU_1";
				}
				else if(cpu_2_Deck_List.Count <= 0)
				{
					currentWinner = "CPU_2";
				}
				else if(cpu_3_Deck_List.Count <= 0)
				{
					currentWinner = "CPU_3";
				}
			}

			winDelayCounter += Time.deltaTime;

			if(winDelayCounter >= gameSpeed)
			{
				ClosingGame();
				// The winner opens the next round, which DrawCards reads from lastWinner.
				lastWinner = currentWinner;
			}
			return;
		}

		// Only the seat whose turn it is shows its arrow.
		cpu_1_Transform.FindChild("Arrow").gameObject.SetActive(handOrder == HandOrder.West);
		cpu_2_Transform.FindChild("Arrow").gameObject.SetActive(handOrder == HandOrder.North);
		cpu_3_Transform.FindChild("Arrow").gameObject.SetActive(handOrder == HandOrder.East);
		playerCurrency_Transform.FindChild("Arrow").gameObject.SetActive(handOrder == HandOrder.South);

		switch(handOrder)
		{
		case HandOrder.South :
			// The player opens the round. Later turns are set up by CPUTurn when West hands the
			// turn on.
			if(playerTurnCounter == 0)
			{
				PlayerTurn();
			}
			break;
		default :
			playTimer += Time.deltaTime;

			if(playTimer >= gameSpeed)
			{
				playTimer = 0.0f;
				CPUTurn();
			}
			break;
		}
	}

	/// <summary>
	/// Starts the player's turn: checks whether anything in the hand beats the table (NoHandCheck
	/// shows the no-hand notice and sets isNoHand), offers the hand-type buttons and brings the
	/// middle buttons in. The player has no time limit.
	/// </summary>
	private void PlayerTurn()
	{
		playerTurnCounter++;

		NoHandCheck();
		ButtonCheck();

		middleButtonsAnim.Play("Middle_In");
	}

	/// <summary>
	/// One turn of the computer seat in handOrder. AISimulation picks the play from a copy of the
	/// table; once the round is short, MonteCarloMethod weighs that play against passing. A play
	/// goes through ResultCheck and CardPlacement like the player's; a pass goes through
	/// PassCheck.
	/// </summary>
	private void CPUTurn()
	{
		sim_Cpu_1_Deck_List = new List<Vector3>(cpu_1_Deck_List);
		sim_Cpu_2_Deck_List = new List<Vector3>(cpu_2_Deck_List);
		sim_Cpu_3_Deck_List = new List<Vector3>(cpu_3_Deck_List);
		sim_Cpu_4_Deck_List = new List<Vector3>(own_Deck_List);

		tempOrder = handOrder;
		tempCurrentOrder = currentUpperHandOrder;
		tempCurrentTableHands = currentTableHands;
		tempCurrentTableFlush = currentTableFlush;
		currentCPUSelection.Clear();

		// West is CPU_1 on the left, North CPU_2 at the top, East CPU_3 on the right.
		List<Vector3> deck_List = null;
		List<Transform> deckTransform_List = null;
		List<Vector3> simDeck_List = null;
		Transform tableTransform = null;
		TextMesh countText = null;
		GameObject lastOne = null;
		string type = string.Empty;
		HandOrder nextOrder = HandOrder.South;
		System.Action sortCards = null;

		switch(handOrder)
		{
		case HandOrder.West :
			deck_List = cpu_1_Deck_List;
			deckTransform_List = cpu_1_DeckTransform_List;
			simDeck_List = sim_Cpu_1_Deck_List;
			tableTransform = cpu_1_TableTransform;
			countText = count_Cpu_1;
			lastOne = lastOne_Cpu_1;
			type = "Left";
			nextOrder = HandOrder.South;
			sortCards = Sort_CPU_1_Cards;
			break;
		case HandOrder.North :
			deck_List = cpu_2_Deck_List;
			deckTransform_List = cpu_2_DeckTransform_List;
			simDeck_List = sim_Cpu_2_Deck_List;
			tableTransform = cpu_2_TableTransform;
			countText = count_Cpu_2;
			lastOne = lastOne_Cpu_2;
			type = "Top";
			nextOrder = HandOrder.West;
			sortCards = Sort_CPU_2_Cards;
			break;
		case HandOrder.East :
			deck_List = cpu_3_Deck_List;
			deckTransform_List = cpu_3_DeckTransform_List;
			simDeck_List = sim_Cpu_3_Deck_List;
			tableTransform = cpu_3_TableTransform;
			countText = count_Cpu_3;
			lastOne = lastOne_Cpu_3;
			type = "Right";
			nextOrder = HandOrder.North;
			sortCards = Sort_CPU_3_Cards;
			break;
		default :
			return;
		}

		// The simulated turn plays from simDeck_List. The cards it took out are the ones this seat
		// plays; rank and suit name a card, as the simulation renumbers z.
		AISimulation(simDeck_List, type);

		List<Vector3> playedCards = new List<Vector3>();
		List<Transform> playedTransforms = new List<Transform>();

		foreach(Vector3 card in deck_List)
		{
			bool isKept = false;

			foreach(Vector3 simCard in simDeck_List)
			{
				if(simCard.x == card.x && simCard.y == card.y)
				{
					isKept = true;
				}
			}

			if(isKept == false)
			{
				playedCards.Add(card);

				// A computer card's Transform sits at local x equal to the card's z.
				foreach(Transform cardTransform in deckTransform_List)
				{
					if(cardTransform.localPosition.x == card.z)
					{
						playedTransforms.Add(cardTransform);
					}
				}
			}
		}

		// The simulation leaves the chosen play in its table fields.
		Vector4 playedHands = tempCurrentTableHands;
		List<float> playedFlush = tempCurrentTableFlush;

		// Against a hand on the table, passing is the other choice. MonteCarloMethod scores the
		// play and the pass (index 1) and sets randomHands only once a hand is down to five
		// cards; until then the play stands. A free lead cannot be passed.
		if(playedCards.Count > 0 && currentTableHands.x != 0 && currentTableHands.x != 100)
		{
			List<List<Transform>> possibleHands = new List<List<Transform>>();
			possibleHands.Add(new List<Transform>(playedTransforms));

			// Its HandsCheck calls rewrite canPlayHands, which belongs to the player's selection.
			bool playerCanPlayHands = canPlayHands;
			randomHands = 0;

			MonteCarloMethod(possibleHands, new List<Transform>(deckTransform_List), type, randomHands, new List<float>());

			canPlayHands = playerCanPlayHands;

			if(randomHands >= possibleHands.Count)
			{
				playedCards.Clear();
				playedTransforms.Clear();
			}
		}

		if(playedCards.Count > 0)
		{
			// As for the player: the play becomes the table hand and ResultCheck sees the hand
			// before any card leaves it.
			currentTableHands = playedHands;
			if(currentTableHands.x == 8)
			{
				currentTableFlush = playedFlush;
			}
			ResultCheck(playedCards, deck_List, handOrder);

			foreach(Vector3 card in playedCards)
			{
				deck_List.Remove(card);
			}
			foreach(Transform cardTransform in playedTransforms)
			{
				deckTransform_List.Remove(cardTransform);
			}

			// Cards and Transforms go to CardPlacement in the same left-to-right order.
			playedCards.Sort(delegate(Vector3 a, Vector3 b) {
				return a.z.CompareTo(b.z);
			});
			playedTransforms.Sort(delegate(Transform a, Transform b) {
				return a.localPosition.x.CompareTo(b.localPosition.x);
			});
			CardPlacement(playedTransforms, playedCards, tableTransform);

			sortCards();

			countText.text = deck_List.Count.ToString();

			// This seat now holds the table, so the player may pass again.
			currentUpperHandOrder = handOrder;
			btn_Pass_Sprite.FindChild("Left").GetComponent<tk2dSprite>().SetSprite("btn_bg_green");
			btn_Pass_Sprite.FindChild("Right").GetComponent<tk2dSprite>().SetSprite("btn_bg_green");
			btn_Pass_Sprite.FindChild("btn_word_pass").GetComponent<tk2dSprite>().SetSprite("btn_word_pass");

			if(deck_List.Count == 1)
			{
				LastOneCheck(lastOne);
			}

			handOrder = nextOrder;
		}
		else
		{
			PassCheck();
		}

		playOrder = handOrder;

		// West hands the turn to the player, unless it has just played its last card.
		if(handOrder == HandOrder.South && deck_List.Count > 0)
		{
			PlayerTurn();
		}
	}

	/// <summary>
	/// Shows the last-card warning of the seat left with one card.
	/// </summary>
	private void LastOneCheck(GameObject lastOne)
	{
		lastOne.SetActive(true);
	}

	/// <summary>
	/// True while the table animations of the close still play: the player's YouWin effect or
	/// the last play on a table. GameManager waits for false before it shows the game-over screen.
	/// </summary>
	public bool isPlaying()
	{
		return playerTableTransforms.GetComponent<Animation>().isPlaying || cpu_1_TableTransform.GetComponent<Animation>().isPlaying ||
			cpu_2_TableTransform.GetComponent<Animation>().isPlaying || cpu_3_TableTransform.GetComponent<Animation>().isPlaying;
	}
}
