/*
 * Deals a new hand of a four-seat card game as a Unity coroutine: it clears the previous hand from
 * the tables, resets the round's counters and hand-tracking lists, and then deals all 52 cards of
 * deck_List one at a time to the player and three CPUs. Before dealing, a level-based formula and
 * GameManager.GetWinRate() decide whether the player, one random CPU, or nobody is favoured; a
 * favoured seat may draw from a pool of high cards. Each card's Vector3 holds its rank in x, its
 * suit in y, and its current x position in z, and z is the key that later links each value to its
 * spawned Transform. After dealing, each hand is sorted and its Transforms are moved to match, the
 * seat that leads is chosen, and HandsCheck runs on the player's hand before sceneState becomes
 * Playing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Mopsicus.Plugins;
using UnityEngine;
using PathologicalGames;
using CodeStage.AntiCheat.ObscuredTypes;
using Holoville.HOTween;
using RenmeVia;

/// <summary>
/// 遊戲玩法管理者
/// </summary>
public partial class GamePlayManager : MonoBehaviour {

	/// <summary>
	/// 開始發牌
	/// </summary>
	public IEnumerator DrawCards() {
		GameManager.hasPlayed = true;

		// Hides the lead markers from the previous hand; the sorting pass at the end turns on the
		// marker for whichever seat leads this hand.
		upper_CPU_1.gameObject.SetActive(false);
		upper_CPU_2.gameObject.SetActive(false);
		upper_CPU_3.gameObject.SetActive(false);
		upper_Player.gameObject.SetActive(false);

		LanguageSetting();

		ButtonReset(0);

		mask_Obj.SetActive(false);

		// When the saved HideBar flag is set, the bottom bar is moved down 2 units and the toggle
		// reads "Off"; otherwise it goes back to the origin and reads "On".
		if(ObscuredPrefs.GetBool("HideBar")) {
				bottom_Transform.FindChild("Bottom").localPosition = new Vector3(0, -2, 0);
			hideText.text = "Off";
		} else {
			bottom_Transform.FindChild("Bottom").localPosition = new Vector3(0, 0, 0);
			hideText.text = "On";
		}


		/** 取消CPU預測出牌 **/
		cpu_1_Transform.FindChild("Arrow").gameObject.SetActive(false);
		cpu_2_Transform.FindChild("Arrow").gameObject.SetActive(false);
		cpu_3_Transform.FindChild("Arrow").gameObject.SetActive(false);
		playerCurrency_Transform.FindChild("Arrow").gameObject.SetActive(false);

		/** 清除遊戲桌面上的牌 **/
		if(cpu_1_TableTransform.childCount > 3 || cpu_2_TableTransform.childCount > 3 || 
		   cpu_3_TableTransform.childCount > 3 || playerTableTransforms.childCount > 4 || dragonCards_Transform.childCount > 1) {
			
			// Each CPU table keeps three fixed children (Effects, Pass, Clear). Those are only
			// hidden. Any other active child is a card from the last hand: it is moved under
			// spawnerTransform, which lowers childCount, and then returned to the pool. The loop
			// ends once only the three fixed children remain.
			while(cpu_1_TableTransform.childCount > 3) {
				foreach(Transform child in cpu_1_TableTransform) {
					if(child.name != "Effects" && child.name != "Pass" && child.name != "Clear") {
						if(child.gameObject.activeSelf) {
							child.parent = spawnerTransform;
							PoolManager.Pools["CardSpawner"].Despawn(child);
						}
					} else {
						child.gameObject.SetActive(false);
					}
				}
				
			}
			
			while(cpu_2_TableTransform.childCount > 3) {
				
				foreach(Transform child in cpu_2_TableTransform) {
					if(child.name != "Effects" && child.name != "Pass" && child.name != "Clear") {
						if(child.gameObject.activeSelf) {
							child.parent = spawnerTransform;
							PoolManager.Pools["CardSpawner"].Despawn(child);
						}
					} else {
						child.gameObject.SetActive(false);
					}
				}
				
			}
			
			while(cpu_3_TableTransform.childCount > 3) {
				
				foreach(Transform child in cpu_3_TableTransform) {
					if(child.name != "Effects" && child.name != "Pass" && child.name != "Clear") {
						if(child.gameObject.activeSelf) {
							child.parent = spawnerTransform;
							PoolManager.Pools["CardSpawner"].Despawn(child);
						}
					} else {
						child.gameObject.SetActive(false);
					}
				}
				
			}

			// The player's table has a fourth fixed child, YouWin, so the loop here stops at four
			// children instead of three.
			while(playerTableTransforms.childCount > 4) {
				
				foreach(Transform child in playerTableTransforms) {
					if(child.name != "Effects" && child.name != "Pass" && child.name != "YouWin" && child.name != "Clear") {
						if(child.gameObject.activeSelf){
							child.parent = spawnerTransform;
							PoolManager.Pools["CardSpawner"].Despawn(child);
						}
					} else {
						child.gameObject.SetActive(false);
					}
				}
				
			}

			// The dragon card area keeps only YouWin, so every other active child is returned to
			// the pool until one child is left.
			while(dragonCards_Transform.childCount > 1) {
				foreach(Transform child in dragonCards_Transform) {
					if(child.name != "YouWin") {
						if(child.gameObject.activeSelf){
							child.parent = spawnerTransform;
							PoolManager.Pools["CardSpawner"].Despawn(child);
						}
					} else {
						child.gameObject.SetActive(false);
					}
				}
			}
			
		}
		// 調整手牌位置
		float scale = ((float) Screen.width / (float) Screen.height) / 1.7777778f; // 計算資訊
		// A viewport point near the bottom centre, at depth 100, is converted to world space to
		// anchor the player's hand.
		Vector3 tempPosition = new Vector3(0.49955985f, 0.00640625f, 100); // z 是 蓋牌的deck Z 
		tempPosition = Camera.main.ViewportToWorldPoint(tempPosition);
		playerCards_Transform.position = tempPosition;
		// The scale is the screen's aspect ratio divided by 1.7777778. A screen with exactly that
		// ratio gives a scale of 1, and a narrower screen shrinks the hand on x and y.
		playerCards_Transform.localScale = new Vector3(scale, scale, 1);

		//設置CPU的持有金閥
		cpu_1_Currency_Text.text = GameManager.CurrencyType(cpu_1_Currency);
		cpu_2_Currency_Text.text = GameManager.CurrencyType(cpu_2_Currency);
		cpu_3_Currency_Text.text = GameManager.CurrencyType(cpu_3_Currency);
		playerCurrency.text = GameManager.CurrencyType(GameManager.gameSave.Currency);
		

		// hasFinishedDrawing stays false for the whole deal. It is set back to true only at the
		// very end, after sorting and HandsCheck.
		hasFinishedDrawing = false;


		/** 清除玩家的所有牌 **/
		foreach(Transform child in playerCards_Transform){
			child.parent = spawnerTransform;
		}

		if(PoolManager.Pools["CardSpawner"].Count > 0) {
			PoolManager.Pools["CardSpawner"].DespawnAll();
		}

		/** 牌堆洗牌 **/
		DeckGeneration();

		playerTurnCounter = 0;

		hasFinishedDrawing = false;
		currentSelections = new List<Vector3>();
		currentCPUSelection = new List<Vector3>();

		currentTransforms = new List<Transform>();

		lastOne_Cpu_1.SetActive(false);
		lastOne_Cpu_2.SetActive(false);
		lastOne_Cpu_3.SetActive(false);
		lastOne_Player.SetActive(false);

		// When there is no previous winner the table-hand vector starts at zero; after any win its
		// x component starts at 100. The same choice is made again before dealing.
		if(lastWinner == "None") {
			currentTableHands = new Vector4(0, 0, 0, 0); 
		} else {
			currentTableHands = new Vector4(100, 0, 0, 0); //目前手牌數量
		}

		currentHands = Vector4.zero; //目前手牌數量

		own_Deck_List = new List<Vector3>();
		own_DeckTransform_List = new List<Transform>();

		cpu_1_Deck_List = new List<Vector3>();
		cpu_2_Deck_List = new List<Vector3>();
		cpu_3_Deck_List = new List<Vector3>();

		sim_Cpu_1_Deck_List = new List<Vector3>();
		sim_Cpu_2_Deck_List = new List<Vector3>();
		sim_Cpu_3_Deck_List = new List<Vector3>();
		sim_Cpu_4_Deck_List = new List<Vector3>();

		cpu_1_DeckTransform_List = new List<Transform>();
		cpu_2_DeckTransform_List = new List<Transform>();
		cpu_3_DeckTransform_List = new List<Transform>();

		// Player cards start at local x -6 and each one sits 1 unit to the right of the last. CPU
		// cards start at x 100. Because every card in a hand gets a different whole-number x, that
		// x is stored in the card's z and later used to find its Transform.
		float own_xPosition = -6; //順序
		float cpu_1_xPosition = 100;
		float cpu_2_xPosition = 100;
		float cpu_3_xPosition = 100;
	
		int own_Index = 0;
		int cpu_1_Index = 0;
		int cpu_2_Index = 0;
		int cpu_3_Index = 0;

		// drawOrder cycles 1, 2, 3, 4 and back to 1, so across the 52 iterations each seat
		// receives exactly 13 cards.
		int drawOrder = 1; //目前發牌順位

		winDelayCounter = 0.0f;

		isFinished = false;
		isNoHand = false;

		// The difficulty is always set to Hard here, whatever it was before.
		difficulty = Difficulty.Hard;
		noHand_Transform.FindChild("noCards_").localScale = new Vector3(0f, 0f, 1);

		// When a bet was added, the bet panel is shown, and Bet_In plays only if the panel was not
		// already active, so an open panel does not animate again. Otherwise both language labels
		// are scaled to zero and the panel is hidden.
		if(GameManager.gameOver_Manager.hasAddedBet) {
			BetNumberCheck();

			if(!bet_Transform.gameObject.activeSelf) {
				bet_Transform.gameObject.SetActive(true);
				bet_Transform.GetComponent<Animation>().Play("Bet_In");
			}
		} else {
			bet_Transform.FindChild("ZH_TW").localScale = Vector3.zero;
			bet_Transform.FindChild("EN_US").localScale = Vector3.zero;
			bet_Transform.gameObject.SetActive(false);
		}

		/** 判斷是否為幸運模式 **/ 
		isPlayerZendeNex = false;
		whichCPUZendeNex = 0;

		float winRate = GameManager.GetWinRate();
		hold_Big2_Chance = 90;

		// Worked values: at level 1 this gives (1 - 0 + 0 - 0) * 100 = 100. At level 3 it gives (1
		// - 0.1) * 100 = 90. At level 6 it gives (0.75 + 0.25 - 0.1) * 100 = 90. The player
		// threshold is 30 lower, but never below 0, so these levels give 70, 60 and 60.
		float cpuZendeNex = (float)(((1-(0.05f * (GameManager.currentLevel-1))) + (0.25f * Math.Floor(((GameManager.currentLevel-1)/5d))))-(Math.Min((0.5), 0.10000000149011612*Math.Floor(((GameManager.currentLevel-1)/5d))))) * 100;
		float playerZendeNex = Math.Max(cpuZendeNex - 30, 0);

		// Levels 1 to 5 lower dumbCPU_Chance in steps of 10, from 50 down to 10. Every other level
		// value, including 0, sets it to 0.
		switch(GameManager.currentLevel){
		case 1:
			dumbCPU_Chance = 50;
			break;

		case 2:
			dumbCPU_Chance = 40;
			break;

		case 3:
			dumbCPU_Chance = 30;
			break;

		case 4:
			dumbCPU_Chance = 20;
			break;

		case 5:
			dumbCPU_Chance = 10;
			break;

		default:
			dumbCPU_Chance = 0;
			break;
		}

		// A win rate at or below the player threshold favours the player. Otherwise, a rate at or
		// above the CPU threshold favours one CPU, picked with the integer Random.Range(1, 4),
		// which returns 1, 2 or 3. A rate between the two thresholds favours nobody.
		if(winRate <= playerZendeNex) {
			isPlayerZendeNex = true;
		} else if(winRate >= cpuZendeNex) {
			whichCPUZendeNex = UnityEngine.Random.Range(1, 4);
		}

		List<Vector2> luckStar_Deck_List = new List<Vector2>(); // 給幸運星發牌

		/** 挑選點數較大的牌給幸運星 **/
		for(int i = 0; i < deck_List.Count; i++) {
			if(deck_List[i].x >= 8) {
				luckStar_Deck_List.Add(deck_List[i]);
			}
		}

		/** 發牌程序 **/
		currentSelections = new List<Vector3>();
		currentCPUSelection = new List<Vector3>();
		currentTransforms = new List<Transform>();

		resetCounter = 0;

		if(lastWinner == "None") {
			currentTableHands = new Vector4(0, 0, 0, 0); 
		} else {
			currentTableHands = new Vector4(100, 0, 0, 0); //目前手牌數量
		}
		
		currentHands = Vector4.zero; //目前手牌數量

		currentFlush = new List<float>();
		currentTableFlush = new List<float>();
		
		/** 哪種牌型目前的手牌數量 **/
		currentPairCounts = 0;
		currentToAKCounts = 0;
		currentFoAKCounts = 0;
		currentStraightCounts = 0;
		currentStraightFlushCounts = 0;
		currentFlushCounts = 0;
		dragonCounts = 0;

		/** 推薦牌型目前手牌數量 **/
		btn_pairCounts = 0;
		btn_toakCounts = 0;
		btn_foakCounts = 0;
		btn_straightCounts = 0;
		btn_straightflushCounts = 0;
		btn_fullHouseCounts = 0;
		btn_flushCounts = 0;

		playTimer = 0.0f;

		currentUpperHandOrder = HandOrder.Null;

		canPlayHands = false;

		smartTransform_List = new List<List<Transform>>(); //推薦牌組
		smart_Counter = "0";
		smart_Index = 0;

		tipTransform_List = new List<List<Transform>>(); //推薦牌組

		drawSeed = 0;

		// drawSeed is set to 0 just above, so the clock branch runs. The current DateTime ticks
		// are cast to int, which keeps only the low bits, and used as the seed.
		if(drawSeed != 0) {
			UnityEngine.Random.seed = drawSeed;
		} else {
			DateTime random = DateTime.Now;
			int resetSeed = (int) random.Ticks;
			UnityEngine.Random.seed = resetSeed;
		}
		
		// The loop removes one card from deck_List on every pass, so deck_List must hold at least
		// 52 cards when dealing starts.
		for(int i = 0; i < 52; i++) {
            switch(drawOrder.ToString()) {
                // Own : 1, CPU_1 : 2, CPU_2 : 3, CPU_3 : 4
                case "1": {

                    int drawIndex = 0;
                    int luckstarChance = UnityEngine.Random.Range(0, 100);

                    // A favoured seat takes a card from the luck pool with probability
                    // luckStarModePercentage out of 100. The card is removed from both the deck
                    // and the pool, so it cannot be dealt twice. If the pool is empty, the seat
                    // draws from the full deck as usual.
                    if(isPlayerZendeNex && luckstarChance < luckStarModePercentage) {
                        if(luckStar_Deck_List.Count > 0) {

                            drawIndex = UnityEngine.Random.Range(0, luckStar_Deck_List.Count);

                            own_Deck_List.Add(luckStar_Deck_List[drawIndex]);

                            if(deck_List.Contains(luckStar_Deck_List[drawIndex])) {
                                deck_List.Remove(luckStar_Deck_List[drawIndex]);
                            }

                            if(luckStar_Deck_List.Contains(luckStar_Deck_List[drawIndex])) {
                                luckStar_Deck_List.Remove(luckStar_Deck_List[drawIndex]);
                            }

                        } else {
                            drawIndex = UnityEngine.Random.Range(0, deck_List.Count);
                            own_Deck_List.Add(deck_List[drawIndex]);
                            deck_List.Remove(deck_List[drawIndex]);
                        }
                    } else {
                        // In a normal draw the card is taken out of the luck pool before it leaves
                        // deck_List. This order matters because deck_List[drawIndex] points to a
                        // different card once the removal shifts the list.
                        drawIndex = UnityEngine.Random.Range(0, deck_List.Count);
                        own_Deck_List.Add(deck_List[drawIndex]);

						if(luckStar_Deck_List.Contains(deck_List[drawIndex])) {
							luckStar_Deck_List.Remove(deck_List[drawIndex]);
						}

                        deck_List.Remove(deck_List[drawIndex]);
                    }

					// own_Index counts the cards already added, so this rewrites the newly added
					// entry and stores its deal-time x position in z.
					own_Deck_List[own_Index] = new Vector3(own_Deck_List[own_Index].x, own_Deck_List[own_Index].y, own_xPosition);; // 蓋牌方向
					// Player cards are spawned under playerCards_Transform at (own_xPosition,
					// 1.74). Their z goes down by 1 per card, so later cards sit in front of
					// earlier ones.
					Transform tempCard = PoolManager.Pools["CardSpawner"].Spawn("Card", playerCards_Transform);
					tempCard.localPosition = new Vector3(own_xPosition, 1.74f, own_Index * -1); // 重置發牌座標
					tempCard.localScale = new Vector3(1.0f, 1.0f, 1.0f); // 重置發牌大小

					tempCard.FindChild("Card").GetComponent<BoxCollider>().enabled = true;
					tempCard.FindChild("Card").tag = ("Card");

					tempCard.FindChild("Card").GetComponent<tk2dSprite>().SetSprite("card");
					// Sorting orders go up by 2 per card, leaving room for the card's child
					// sprites at +1 and +2 so they draw above their own card and below the next
					// card.
					tempCard.FindChild("Card").GetComponent<tk2dSprite>().SortingOrder = own_Index * 2;

					button_AudioPlayer.PlayOneShot(gameManager.effectClips[1]);
					foreach(Transform child in tempCard.FindChild("Card")) {
						int order = own_Index * 2;
						// 算 number & 花色
						switch(child.name) {
							case "Number": {
							string suit = string.Empty;
							// The number sprite gets the prefix "b_" when the suit y equals
							// suitType or is 4, and "r_" otherwise. The rank is then appended, for
							// example "r_5".
							if(own_Deck_List[own_Index].y == suitType || own_Deck_List[own_Index].y == 4) {
								suit = "b_";
							} else {
								suit = "r_";
							}
							child.GetComponent<tk2dSprite>().SetSprite(suit + own_Deck_List[own_Index].x); 
							child.GetComponent<tk2dSprite>().SortingOrder = order + 2;
							break;}
							case "Suit": {
              // Ranks 9, 10 and 11 use the suit sprite with an extra "s" suffix, for example
              // "suit_2s". Every other rank uses the plain "suit_" + y name.
              switch(own_Deck_List[own_Index].x.ToString()) {
								case "9":
								  child.GetComponent<tk2dSprite>().SetSprite("suit_" + own_Deck_List[own_Index].y + "s");
								  break;
								case "10":
								  child.GetComponent<tk2dSprite>().SetSprite("suit_" + own_Deck_List[own_Index].y + "s");
								  break;
								case "11":
								  child.GetComponent<tk2dSprite>().SetSprite("suit_" + own_Deck_List[own_Index].y + "s");
								  break;
								default:
								  child.GetComponent<tk2dSprite>().SetSprite("suit_" + own_Deck_List[own_Index].y);
								  break;
							}

							child.GetComponent<tk2dSprite>().SortingOrder = order + 2;
							break; }
							default: {
							// Any other child is an overlay that is shown only for ranks 9, 10 and
							// 11, with the sprites j, q and k; for all other ranks it is hidden.
							switch(own_Deck_List[own_Index].x.ToString()) {
								case "9":
									child.gameObject.SetActive(true);
									child.GetComponent<tk2dSprite>().SetSprite("j");
									break;
								case "10":
									child.gameObject.SetActive(true);
									child.GetComponent<tk2dSprite>().SetSprite("q");
									break;
								case "11":
									child.gameObject.SetActive(true);
									child.GetComponent<tk2dSprite>().SetSprite("k");
									break;
								default:
									child.gameObject.SetActive(false);
									break;
							}
							child.GetComponent<tk2dSprite>().SortingOrder = order + 1;
							break;}
						}
					}
					own_xPosition++; // 下一張牌
					own_DeckTransform_List.Add(tempCard);
					own_Index++;
					drawOrder = 2;
                    break;
                }
                // drawOrder 2 fills cpu_3's lists, 3 fills cpu_2's and 4 fills cpu_1's. Each CPU
                // is favoured by its own whichCPUZendeNex value.
                case "2": {
                	
					int drawIndex = 0;
                    int luckstarChance = UnityEngine.Random.Range(0, 100);

                    if(whichCPUZendeNex == (int) CPU.CPU_3 && luckstarChance < luckStarModePercentage) {
                        if(luckStar_Deck_List.Count > 0) {

                            drawIndex = UnityEngine.Random.Range(0, luckStar_Deck_List.Count);
                            cpu_3_Deck_List.Add(luckStar_Deck_List[drawIndex]);
                            if(deck_List.Contains(luckStar_Deck_List[drawIndex])) {
                                deck_List.Remove(luckStar_Deck_List[drawIndex]);
                            }

                            if(luckStar_Deck_List.Contains(luckStar_Deck_List[drawIndex])) {
                                luckStar_Deck_List.Remove(luckStar_Deck_List[drawIndex]);
                            }

                        } else {
                            drawIndex = UnityEngine.Random.Range(0, deck_List.Count);
                            cpu_3_Deck_List.Add(deck_List[drawIndex]);
                            deck_List.Remove(deck_List[drawIndex]);
                        }
                    } else {
                        drawIndex = UnityEngine.Random.Range(0, deck_List.Count);
                        cpu_3_Deck_List.Add(deck_List[drawIndex]);

						if(luckStar_Deck_List.Contains(deck_List[drawIndex])) {
							luckStar_Deck_List.Remove(deck_List[drawIndex]);
						}

                        deck_List.Remove(deck_List[drawIndex]);
                    }

					// Updates the card-count label after each draw, so it counts up to 13 as
					// dealing goes on.
					count_Cpu_3.text = cpu_3_Deck_List.Count.ToString();

					cpu_3_Deck_List[cpu_3_Index] = new Vector3(cpu_3_Deck_List[cpu_3_Index].x, cpu_3_Deck_List[cpu_3_Index].y, cpu_3_xPosition);
					// CPU cards are spawned under spawnerTransform with the card-back sprite
					// icon_ai_card and tagged CPU_Card. Each CPU uses its own y row, and its x,
					// counting up from 100, goes into the card's z as the lookup key.
					Transform tempCard = PoolManager.Pools["CardSpawner"].Spawn("Card", new Vector3(cpu_3_xPosition, 2.38f, 0f), Quaternion.Euler(new Vector3(0,0,0)), spawnerTransform);
					tempCard.localPosition = new Vector3(cpu_3_xPosition, 2.38f, 0f); // 重置發牌座標
					tempCard.localScale = new Vector3(1.0f, 1.0f, 1.0f); // 重置發牌大小

                    tempCard.FindChild("Card").tag = ("CPU_Card");
					tempCard.FindChild("Card").GetComponent<tk2dSprite>().SetSprite("icon_ai_card");
					tempCard.FindChild("Card").GetComponent<tk2dSprite>().SortingOrder = cpu_3_Index;

					cpu_3_xPosition ++;
					cpu_3_DeckTransform_List.Add(tempCard);
					cpu_3_Index ++;
					drawOrder = 3;
                    break;
                }
				case "3": {

					int drawIndex = 0;
                    int luckstarChance = UnityEngine.Random.Range(0, 100);

                    if(whichCPUZendeNex == (int) CPU.CPU_2 && luckstarChance < luckStarModePercentage) {
                        if(luckStar_Deck_List.Count > 0) {

                            drawIndex = UnityEngine.Random.Range(0, luckStar_Deck_List.Count);
                            cpu_2_Deck_List.Add(luckStar_Deck_List[drawIndex]);
                            if(deck_List.Contains(luckStar_Deck_List[drawIndex])) {
                                deck_List.Remove(luckStar_Deck_List[drawIndex]);
                            }

                            if(luckStar_Deck_List.Contains(luckStar_Deck_List[drawIndex])) {
                                luckStar_Deck_List.Remove(luckStar_Deck_List[drawIndex]);
                            }

                        } else {
                            drawIndex = UnityEngine.Random.Range(0, deck_List.Count);
                            cpu_2_Deck_List.Add(deck_List[drawIndex]);
                            deck_List.Remove(deck_List[drawIndex]);
                        }
                    } else {
                        drawIndex = UnityEngine.Random.Range(0, deck_List.Count);
                        cpu_2_Deck_List.Add(deck_List[drawIndex]);

						if(luckStar_Deck_List.Contains(deck_List[drawIndex])) {
							luckStar_Deck_List.Remove(deck_List[drawIndex]);
						}

                        deck_List.Remove(deck_List[drawIndex]);
                    }

					count_Cpu_2.text = cpu_2_Deck_List.Count.ToString();

					cpu_2_Deck_List[cpu_2_Index] = new Vector3(cpu_2_Deck_List[cpu_2_Index].x, cpu_2_Deck_List[cpu_2_Index].y, cpu_2_xPosition);
					Transform tempCard = PoolManager.Pools["CardSpawner"].Spawn("Card", new Vector3(cpu_2_xPosition, 10f, 0f), Quaternion.Euler(Vector3.zero), spawnerTransform);
					tempCard.localPosition = new Vector3(cpu_2_xPosition, 10f, 0f); // 重置發牌座標
					tempCard.localScale = new Vector3(1.0f, 1.0f, 1.0f); // 重置發牌大小
                    
                    tempCard.FindChild("Card").tag = ("CPU_Card");
					tempCard.FindChild("Card").GetComponent<tk2dSprite>().SetSprite("icon_ai_card");
					tempCard.FindChild("Card").GetComponent<tk2dSprite>().SortingOrder = cpu_2_Index;

					cpu_2_xPosition ++;
					cpu_2_DeckTransform_List.Add(tempCard);
					cpu_2_Index ++;
					drawOrder = 4;
					break;
                }
				// This CPU is dealt last in each round of four, so drawOrder goes back to 1 and
				// the player draws next.
				case "4": {

					int drawIndex = 0;
                    int luckstarChance = UnityEngine.Random.Range(0, 100);

                    if(whichCPUZendeNex == (int) CPU.CPU_1 && luckstarChance < luckStarModePercentage) {
                        if(luckStar_Deck_List.Count > 0) {

                            drawIndex = UnityEngine.Random.Range(0, luckStar_Deck_List.Count);
                            cpu_1_Deck_List.Add(luckStar_Deck_List[drawIndex]);
                            if(deck_List.Contains(luckStar_Deck_List[drawIndex])) {
                                deck_List.Remove(luckStar_Deck_List[drawIndex]);
                            }

                            if(luckStar_Deck_List.Contains(luckStar_Deck_List[drawIndex])) {
                                luckStar_Deck_List.Remove(luckStar_Deck_List[drawIndex]);
                            }

                        } else {
                            drawIndex = UnityEngine.Random.Range(0, deck_List.Count);
                            cpu_1_Deck_List.Add(deck_List[drawIndex]);
                            deck_List.Remove(deck_List[drawIndex]);
                        }
                    } else {
                        drawIndex = UnityEngine.Random.Range(0, deck_List.Count);
                        cpu_1_Deck_List.Add(deck_List[drawIndex]);

						if(luckStar_Deck_List.Contains(deck_List[drawIndex])) {
							luckStar_Deck_List.Remove(deck_List[drawIndex]);
						}

                        deck_List.Remove(deck_List[drawIndex]);
                    }

					count_Cpu_1.text = cpu_1_Deck_List.Count.ToString();

					cpu_1_Deck_List[cpu_1_Index] = new Vector3(cpu_1_Deck_List[cpu_1_Index].x, cpu_1_Deck_List[cpu_1_Index].y, cpu_1_xPosition);
					Transform tempCard = PoolManager.Pools["CardSpawner"].Spawn("Card", new Vector3(cpu_1_xPosition, 2.05f, 0f), Quaternion.Euler(new Vector3(0,0,0)), spawnerTransform);
					tempCard.localPosition = new Vector3(cpu_1_xPosition, 2.05f, 0f);
					tempCard.localScale = new Vector3(1.0f, 1.0f, 1.0f); // 重置發牌大小
                    
                    tempCard.FindChild("Card").tag = ("CPU_Card");
					tempCard.FindChild("Card").GetComponent<tk2dSprite>().SetSprite("icon_ai_card");
					tempCard.FindChild("Card").GetComponent<tk2dSprite>().SortingOrder = cpu_1_Index;

					cpu_1_xPosition ++;
					cpu_1_DeckTransform_List.Add(tempCard);
					cpu_1_Index ++;
                    drawOrder = 1;
					break;
                }
                default:
                	break;
            }
            // Yielding once per card spreads the 52 spawns over frames, so the cards appear one
            // after another.
            yield return new WaitForSeconds(0.0f);
		}

		// 依照撲克牌大小排列
		List<Transform> temp_DeckTransform_List_Remove = new List<Transform>(own_DeckTransform_List);
		List<Transform> temp_DeckTransform_List_Add = new List<Transform>();
		
		own_Deck_List.Sort((a, b) => {
			return a.x.CompareTo(b.x);
		});

		// 花色順序
		for(int x=0;x< own_Deck_List.Count; x++){
			for(int i=0;i< own_Deck_List.Count; i++){
				if(i < (own_Deck_List.Count - 1)){
					if(own_Deck_List[i].x == own_Deck_List[i+1].x){
						if(own_Deck_List[i].y > own_Deck_List[i+1].y){

							var tempVectorHolder_1 = own_Deck_List[i+1];
							var tempVectorHolder_2 = own_Deck_List[i];
							own_Deck_List[i+1] = tempVectorHolder_2;
							own_Deck_List[i] = tempVectorHolder_1;

						}
					}
				}
			}
		}

		for(int i = 0; i < own_Deck_List.Count; i++) {

			foreach(Transform child in temp_DeckTransform_List_Remove) {
				// A Transform is found by comparing its current localPosition.x with the value's
				// stored z. Example: a card dealt third was spawned at x -4 with z -4; if it sorts
				// to index 0, it moves to x -6 and z -0, with sorting order 0.
				if(child.localPosition.x == own_Deck_List[i].z) {
					child.localPosition = new Vector3(-6f + (i * 1), child.localPosition.y, i * -1);
					child.FindChild("Card").GetComponent<tk2dSprite>().SortingOrder = i * 2;
					int order = child.FindChild("Card").GetComponent<tk2dSprite>().SortingOrder;
					foreach(Transform sprite in child.FindChild("Card")) {
						switch(sprite.name) {
							case "Suit_A":
								sprite.GetComponent<tk2dSprite>().SortingOrder = order + 1;
							break;
							default: 
								// 依據不同牌型
								sprite.GetComponent<tk2dSprite>().SortingOrder = order + 2;
							break;
						}
					}

					// z is rewritten to the card's new x, so the value and the Transform stay
					// linked for later lookups.
					own_Deck_List[i] = new Vector3(own_Deck_List[i].x, own_Deck_List[i].y, (-6f + (i * 1)));
					temp_DeckTransform_List_Add.Add(child);
					temp_DeckTransform_List_Remove.Remove(child);
					break;
				}
			}

			/** 判斷誰有方塊三 **/
			if(lastWinner == "None") {

				// With no previous winner, the seat holding the card with x 1 and y 1 leads. For
				// the player this makes handOrder, playOrder and the upper hand South, greys the
				// pass button and shows the Diamond3 marker.
				if(own_Deck_List[i].x == 1 && own_Deck_List[i].y == 1) {
					handOrder = HandOrder.South;
					playOrder = HandOrder.South;
					currentUpperHandOrder = HandOrder.South;

					btn_Pass_Sprite.FindChild("Left").GetComponent<tk2dSprite>().SetSprite("btn_bg_black");
					btn_Pass_Sprite.FindChild("Right").GetComponent<tk2dSprite>().SetSprite("btn_bg_black");
					btn_Pass_Sprite.FindChild("btn_word_pass").GetComponent<tk2dSprite>().SetSprite("btn_word_pass2");

					upper_Player.gameObject.SetActive(true);
					upper_Player.SetSprite("GameUI_Diamond3");

				} else if(i == 0) {
					// When the player's first sorted card is not that card, the pass button is
					// shown green. If that card turns up later in the hand, the branch above sets
					// it back to grey.
					btn_Pass_Sprite.FindChild("Left").GetComponent<tk2dSprite>().SetSprite("btn_bg_green");
					btn_Pass_Sprite.FindChild("Right").GetComponent<tk2dSprite>().SetSprite("btn_bg_green");
					btn_Pass_Sprite.FindChild("btn_word_pass").GetComponent<tk2dSprite>().SetSprite("btn_word_pass");
				}
				
			} else if(lastWinner == "Player") {
				// 如果玩家是贏家
				handOrder = HandOrder.South;
				// When the player won the last hand, the player leads again, no matter which cards
				// were dealt.
				playOrder = HandOrder.South;

				btn_Pass_Sprite.FindChild("Left").GetComponent<tk2dSprite>().SetSprite("btn_bg_black");
				btn_Pass_Sprite.FindChild("Right").GetComponent<tk2dSprite>().SetSprite("btn_bg_black");
				btn_Pass_Sprite.FindChild("btn_word_pass").GetComponent<tk2dSprite>().SetSprite("btn_word_pass2");

				upper_Player.gameObject.SetActive(true);
				upper_Player.SetSprite("GameUI_Win");

			}
		}

		// From here on, own_DeckTransform_List lists the player's cards left to right in the same
		// order as own_Deck_List.
		own_DeckTransform_List = temp_DeckTransform_List_Add;

		// 碰撞框 
		for(int i = 0; i<own_DeckTransform_List.Count; i++) {
			// Cards overlap and sit 1 unit apart, so every card except the last gets a 1-unit-wide
			// box shifted 0.7 to the left. This keeps clicks on each visible strip going to the
			// right card. The rightmost card gets the full 2.45-wide box.
			if(i<(own_DeckTransform_List.Count - 1)) {
				own_DeckTransform_List[i].Find("Card").GetComponent<BoxCollider>().size = new Vector3(1, 3.5f, 1);
				own_DeckTransform_List[i].Find("Card").GetComponent<BoxCollider>().center = new Vector3(-0.7f, 0, 0);
			} else {
				own_DeckTransform_List[i].Find("Card").GetComponent<BoxCollider>().size = new Vector3(2.45f, 3.5f, 1);
				own_DeckTransform_List[i].Find("Card").GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
			}
		}

		temp_DeckTransform_List_Remove = new List<Transform>(cpu_1_DeckTransform_List);
		temp_DeckTransform_List_Add = new List<Transform>();

		// CPU hands are sorted by rank x only, without the suit pass used for the player. They are
		// then moved to x positions counting up from 100, in the same way.
		cpu_1_Deck_List.Sort((a, b) => {return a.x.CompareTo(b.x);});

		for(int i = 0; i < cpu_1_Deck_List.Count; i++) {

			foreach(Transform child in temp_DeckTransform_List_Remove ){
				if(child.localPosition.x == cpu_1_Deck_List[i].z) {

					child.localPosition = new Vector2(100 + (i * 1), child.localPosition.y);
					child.FindChild("Card").GetComponent<tk2dSprite>().SortingOrder = i;

					cpu_1_Deck_List[i] = new Vector3(cpu_1_Deck_List[i].x, cpu_1_Deck_List[i].y, 100 + (i * 1));
					temp_DeckTransform_List_Add.Add(child);
					temp_DeckTransform_List_Remove.Remove(child);
					break;
				} 
			}
			/** 判斷誰有方塊三 **/
			if(lastWinner == "None") {

				// cpu_1 maps to West, cpu_2 to North and cpu_3 to East. Seats are checked in the
				// order player, cpu_1, cpu_2, cpu_3, and each match overwrites handOrder and
				// playOrder.
				if(cpu_1_Deck_List[i].x == 1 && cpu_1_Deck_List[i].y == 1) {
					handOrder = HandOrder.West;
					playOrder = HandOrder.West;

					upper_CPU_1.gameObject.SetActive(true);
					upper_CPU_1.SetSprite("GameUI_Diamond3");

				}

			} else if(lastWinner == "CPU_1") {
				// 如果CPU_1是贏家
				handOrder = HandOrder.West;
				playOrder = HandOrder.West;
				
				upper_CPU_1.gameObject.SetActive(true);
				upper_CPU_1.SetSprite("GameUI_Win");

			}
		}

		// The rebuilt list replaces the dealt order, so index i in cpu_1_DeckTransform_List
		// matches index i in cpu_1_Deck_List.
		cpu_1_DeckTransform_List = temp_DeckTransform_List_Add;
		
		temp_DeckTransform_List_Remove = new List<Transform>(cpu_2_DeckTransform_List);
		temp_DeckTransform_List_Add = new List<Transform>();
		
		cpu_2_Deck_List.Sort((a, b) => {return a.x.CompareTo(b.x);});

		for(int i = 0; i < cpu_2_Deck_List.Count; i++) {

			foreach(Transform child in temp_DeckTransform_List_Remove ){
				if(child.localPosition.x == cpu_2_Deck_List[i].z) {

					child.localPosition = new Vector2(100 + (i * 1), child.localPosition.y);
					child.FindChild("Card").GetComponent<tk2dSprite>().SortingOrder = i;

					cpu_2_Deck_List[i] = new Vector3(cpu_2_Deck_List[i].x, cpu_2_Deck_List[i].y, 100 + (i * 1));
					temp_DeckTransform_List_Add.Add(child);
					temp_DeckTransform_List_Remove.Remove(child);
					break;
				} 
			}
			/** 判斷誰有方塊三 **/
			if(lastWinner == "None") {

				if(cpu_2_Deck_List[i].x == 1 && cpu_2_Deck_List[i].y == 1) {
					handOrder = HandOrder.North;
					playOrder = HandOrder.North;

					upper_CPU_2.gameObject.SetActive(true);
					upper_CPU_2.SetSprite("GameUI_Diamond3");

				}

			} else if(lastWinner == "CPU_2") {
				// 如果CPU_2是贏家
				handOrder = HandOrder.North;
				playOrder = HandOrder.North;

				upper_CPU_2.gameObject.SetActive(true);
				upper_CPU_2.SetSprite("GameUI_Win");

			}
		}

		cpu_2_DeckTransform_List = temp_DeckTransform_List_Add;
		
		temp_DeckTransform_List_Remove = new List<Transform>(cpu_3_DeckTransform_List);
		temp_DeckTransform_List_Add = new List<Transform>();
		
		cpu_3_Deck_List.Sort((a, b) => {return a.x.CompareTo(b.x);});

		for(int i = 0; i < cpu_3_Deck_List.Count; i++) {

			foreach(Transform child in temp_DeckTransform_List_Remove ){
				if(child.localPosition.x == cpu_3_Deck_List[i].z) {
					child.localPosition = new Vector2(100 + (i * 1), child.localPosition.y);
					child.FindChild("Card").GetComponent<tk2dSprite>().SortingOrder = i;

					cpu_3_Deck_List[i] = new Vector3(cpu_3_Deck_List[i].x, cpu_3_Deck_List[i].y, 100 + (i * 1));
					temp_DeckTransform_List_Add.Add(child);
					temp_DeckTransform_List_Remove.Remove(child);
					break;
				} 
			}
			/** 判斷誰有方塊三 **/
			if(lastWinner == "None") {

				if(cpu_3_Deck_List[i].x == 1 && cpu_3_Deck_List[i].y == 1) {
					handOrder = HandOrder.East;
					playOrder = HandOrder.East;

					upper_CPU_3.gameObject.SetActive(true);
					upper_CPU_3.SetSprite("GameUI_Diamond3");

				}

			} else if(lastWinner == "CPU_3") {
				// 如果CPU_3是贏家
				handOrder = HandOrder.East;
				playOrder = HandOrder.East;

				upper_CPU_3.gameObject.SetActive(true);
				upper_CPU_3.SetSprite("GameUI_Win");

			}
		}

		cpu_3_DeckTransform_List = temp_DeckTransform_List_Add;

		// HandsCheck runs only after the player's values and Transforms are sorted and linked,
		// with the new empty selection list.
		HandsCheck(own_Deck_List, currentSelections);
		
		// Dealing is marked complete and the scene switches to Playing only after every hand is
		// sorted and the leading seat is set.
		hasFinishedDrawing = true;
		GameManager.sceneState = State.Playing;
	}
}
