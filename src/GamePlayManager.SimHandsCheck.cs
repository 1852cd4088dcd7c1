/*
 * Judges whether the cards picked from the hand may be played onto the combination on the table,
 * and writes the verdict into currentHands. Each card is a Vector3 whose x is used as a rank from
 * 1 to 13 and whose y is used as a suit. SimHandsCheck first scans tempList to fill the shared
 * pattern counters for pairs, three and four of a kind, straights and flushes. It then switches on
 * the type stored in tempCurrentTableHands.x and on the size of the selection, and reads those
 * counters to build a Vector4 of (type, rank, suit, straight weight), or Vector4.zero when the
 * play is refused. Some branches also fill currentFlush, dragonCounts or canPlayHands, which other
 * members of the partial class read.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public partial class GamePlayManager : MonoBehaviour
{
	/// <summary>
	/// The counters come only from tempList, but the checks and the sorting apply to
	/// tempSelections. List.Sort works in place, so the caller's selection list comes back sorted
	/// by whatever key the chosen branch used last. currentHands is not cleared at the start, and
	/// some paths below never write it, so on those paths it keeps its earlier value.
	/// </summary>
	void SimHandsCheck(List<Vector3> tempList, List<Vector3> tempSelections)
	{
		// The scan below only adds to these counters, so they must start at zero on every call;
		// otherwise counts from the previous selection would carry into this check.
		currentPairCounts = 0;
		currentToAKCounts = 0;
		currentFoAKCounts = 0;
		currentStraightCounts = 0;
		currentStraightFlushCounts = 0;
		currentFlushCounts = 0;

		#region 找出同花順/同花/順子 (最後剩一張)

		// Each pass treats tempList[i] as the start of a pattern. The straight and flush tests run
		// only when the list holds five or more cards. The kind tests look at i and the next one
		// to three entries, so they only find equal ranks that sit next to each other in the
		// list's order.
		for (int i = 0; i < tempList.Count; i++)
		{
			if (tempList.Count >= 5)
			{
				// HasStraight is called with this card's rank and the whole list, and its return
				// value is added on every pass. The total is therefore a sum over all starting
				// cards, and the branches below accept a straight only when that sum is exactly 1.
				currentStraightCounts += HasStraight(tempList[i].x, tempList);

				var isFlush = false;
				// sameCounts counts the cards from i to the end that share tempList[i]'s suit,
				// including i itself. The nested search below runs only when at least five such
				// cards remain.
				var sameCounts = 0;
				for (int j = i; j < tempList.Count; j++)
				{
					if (tempList[j].y == tempList[i].y)
					{ // 找同花色
						sameCounts++;
					}
				}
				if (sameCounts >= 5)
				{
					// The nested loops choose j<k<l<n after i, all in i's suit, so each increment
					// is one distinct five-card group of one suit whose lowest index is i. Five
					// cards of one suit give 1. Six give 5 at the first card plus 1 at the second,
					// 6 in all. A five-card selection therefore counts 1 exactly when all five
					// cards share a suit.
					for (int j = i + 1; j < tempList.Count; j++)
					{
						if (tempList[j].y == tempList[i].y)
						{
							for (int k = j + 1; k < tempList.Count; k++)
							{
								if (tempList[k].y == tempList[i].y)
								{
									for (int l = k + 1; l < tempList.Count; l++)
									{
										if (tempList[l].y == tempList[i].y)
										{
											for (int n = l + 1; n < tempList.Count; n++)
											{
												if (tempList[n].y == tempList[i].y)
												{
													currentFlushCounts++;
												}
											}
										}
									}
								}
							}

							if (j >= tempList.Count - 1 && !isFlush)
							{
								isFlush = true;
								break;
							}
						}
					}
				}
			}

			// When HasFourOfAKind accepts the four entries starting at i, every card of a
			// different rank adds one. Four equal ranks plus one other card therefore count 1, and
			// a bare four count 0.
			if (i < tempList.Count - 3 && HasFourOfAKind(tempList[i].x, tempList[i + 1].x, tempList[i + 2].x, tempList[i + 3].x))
			{
				for (int j = 0; j < tempList.Count; j++)
				{
					if (tempList[j].x != tempList[i].x)
					{
						currentFoAKCounts++;
					}
				}
			}
			// Each window of three adjacent entries that HasThreeOfAKind accepts adds one. Three
			// equal ranks in a row give 1 and four give 2, and the three-card branches require
			// exactly 1.
			if (i < tempList.Count - 2 && HasThreeOfAKind(tempList[i].x, tempList[i + 1].x, tempList[i + 2].x))
			{
				currentToAKCounts++;
			}
			// Each adjacent pair that HasPair accepts adds one. Two matching cards give 1 and
			// three in a row give 2, so the two-card branches require exactly 1.
			if (i != tempList.Count - 1 && HasPair(tempList[i].x, tempList[i + 1].x))
			{
				currentPairCounts++;
			}
		}
		#endregion


		#region 檢查能否出牌
		// An empty selection goes to the else at the end and always yields Vector4.zero.
		if (tempSelections.Count > 0)
		{
			// The float type code is matched through its string form, so only whole values can
			// reach a case: 4f becomes "4", while 4.5f matches no case and leaves currentHands
			// unchanged. The codes written below are 1 single, 2 pair, 3 three of a kind, 4
			// straight, 5 full house, 6 four of a kind, 7 straight flush, 8 flush and 13 for the
			// thirteen-rank run.
			switch (tempCurrentTableHands.x.ToString())
			{
				// Under table code 0, every accepted play must include the card with rank 1 and
				// suit 1, and nothing is compared with tempCurrentTableHands.
				case "0": //現有單張
					switch (tempSelections.Count.ToString())
					{
						case "1": //拖出1張
							if (tempSelections[0].x == 1 && tempSelections[0].y == 1)
							{
								// Every result uses the same layout: x is the type, y a rank, z a
								// suit, and w a weight used only by straights. Here y and z both
								// come from the (1,1) card, so the result is (1,1,1,0).
								currentHands = new Vector4(1, tempSelections[0].x, tempSelections[0].y, 0);
							}
							else
							{
								currentHands = new Vector4(0, 0, 0, 0);
							}
							break;
						case "2": //拖出2張
							if (currentPairCounts == 1)
							{ //是對子
								// An ascending suit sort puts the lower-suited card first. The
								// (1,1) card must be that card, and the pair is recorded by the
								// other card at index 1. For example, rank 1 in suits 1 and 3
								// gives (2,1,3,0).
								tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.y.CompareTo(b.y); }); //更改成由黑(0)>>紅(3)
								if (tempSelections[0].x == 1 && tempSelections[0].y == 1)
								{
									currentHands = new Vector4(2, tempSelections[1].x, tempSelections[1].y, 0);
								}
								else
								{
									currentHands = new Vector4(0, 0, 0, 0);
								}
							}
							else
							{
								currentHands = new Vector4(0, 0, 0, 0);
							}
							break;
						case "3": //拖出3張
							if (currentToAKCounts == 1)
							{ //三條
								// The three of a kind is recorded by the (1,1) card itself, which
								// must sort first by suit, so an accepted result is (3,1,1,0).
								tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.y.CompareTo(b.y); }); //更改成由黑(0)>>紅(3)
								if (tempSelections[0].x == 1 && tempSelections[0].y == 1)
								{
									currentHands = new Vector4(3, tempSelections[0].x, tempSelections[0].y, 0);
								}
								else
								{
									currentHands = new Vector4(0, 0, 0, 0);
								}
							}
							else
							{
								currentHands = new Vector4(0, 0, 0, 0);
							}
							break;
						case "5": //拖出5張
							//同花、順子、葫蘆、四條、至尊
							if (currentStraightCounts == 1)
							{
								// match counts the cards that share the first card's suit. A count
								// of five means the straight is all one suit, so it is coded 7
								// instead of 4.
								var match = 0;
								for (int i = 0; i < tempSelections.Count; i++)
								{
									if (tempSelections[i].y == tempSelections[0].y)
									{
										match++;
									}
								}
								if (match >= 5)
								{//皇家同花順
									// After an ascending rank sort, one of three encodings
									// applies, and z is the suit of the highest card in each. If
									// 13 is not on top and 12 is not fourth, y is the lowest rank
									// and w is the sum of the top two: 1,2,3,4,5 gives y=1, w=9.
									// If 13 is on top without 12 fourth, as in 1,2,3,4,13, then
									// y=1 and w=13+11=24. If 12 is fourth, as in 1,10,11,12,13,
									// then y=12 and w=25.
									tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
									if (tempSelections[0].x == 1 && tempSelections[0].y == 1)
									{
										if (tempSelections[4].x != 13 && tempSelections[3].x != 12)
										{
											currentHands = new Vector4(7, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
										}
										else if (tempSelections[4].x == 13 && tempSelections[3].x != 12)
										{
											currentHands = new Vector4(7, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + 11);
										}
										else if (tempSelections[3].x == 12)
										{
											currentHands = new Vector4(7, tempSelections[3].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
										}
									}
									else
									{
										currentHands = new Vector4(0, 0, 0, 0);
									}
								}
								else
								{
									// This uses the same three rank encodings as the straight
									// flush above but types the result 4. The (1,1) card must
									// still sort to the front.
									tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
									if (tempSelections[0].x == 1 && tempSelections[0].y == 1)
									{
										if (tempSelections[4].x != 13 && tempSelections[3].x != 12)
										{
											currentHands = new Vector4(4, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
										}
										else if (tempSelections[4].x == 13 && tempSelections[3].x != 12)
										{
											currentHands = new Vector4(4, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + 11);
										}
										else if (tempSelections[3].x == 12)
										{
											currentHands = new Vector4(4, tempSelections[3].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
										}
									}
									else
									{
										currentHands = new Vector4(0, 0, 0, 0);
									}
								}
							}
							else if (currentFoAKCounts == 1)
							{
								for (int i = 0; i < tempSelections.Count; i++)
								{
									// Looks for the opening card anywhere in the selection. y and
									// z come from the four of a kind, not from that card.
									if (tempSelections[i].x == 1 && tempSelections[i].y == 1) // 為1 基本上一定是最小的 做判斷用
									{
										//4條基本上不需要比較花色 前面才判斷過
										var quadCard = tempSelections[0].x == tempSelections[1].x ? tempSelections[0] : tempSelections[2];
										// Index 0 is used when the first two ranks match,
										// otherwise index 2. With one odd card among five in any
										// order, that index always lands on the four: 7,9,9,9,9
										// and 9,7,9,9,9 both pick a 9.
										currentHands = new Vector4(6, quadCard.x, quadCard.y, 0);
										break;
									}
								}
							}
							else if (currentFlushCounts == 1)
							{
								// This branch does not sort. The (1,1) card may sit anywhere, and
								// y, z and currentFlush follow the selection's current order, with
								// index 4 as the recorded card.
								for (int i = 0; i < tempSelections.Count; i++)
								{
									if (tempSelections[i].x == 1 && tempSelections[i].y == 1) // 為1 基本上一定是最小的 做判斷用
									{
										currentHands = new Vector4(8, tempSelections[4].x, tempSelections[4].y, 0);
										// currentFlush is replaced by a new list of the five ranks
										// in position order, the same layout the code-8 branch
										// reads from tempCurrentTableFlush.
										currentFlush = new List<float>();
										currentFlush.Add(tempSelections[0].x);
										currentFlush.Add(tempSelections[1].x);
										currentFlush.Add(tempSelections[2].x);
										currentFlush.Add(tempSelections[3].x);
										currentFlush.Add(tempSelections[4].x);

										break;
									}
								}
							}
							else 
							{ // 葫蘆 & 通天
								// After the rank sort, a full house appears as three-then-two or
								// two-then-three. count is the index of a card in the three of a
								// kind: 0 for 2,2,2,7,7, and 3 for 4,4,9,9,9, where index 3 is a
								// 9. Any other shape, including 4,9,9,9,9, leaves isCulabash
								// false.
								tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); }); //由小到大排序
								var count = 0;
								var isCulabash = false;
								if (tempSelections[0].x == tempSelections[1].x && tempSelections[0].x == tempSelections[2].x)
								{
									count = 0;
									if (tempSelections[3].x == tempSelections[4].x)
									{
										isCulabash = true;
									}
								}
								else if (tempSelections[0].x == tempSelections[1].x && tempSelections[0].x != tempSelections[2].x)
								{
									count = 3;
									if (tempSelections[2].x == tempSelections[3].x && tempSelections[2].x == tempSelections[4].x)
									{
										isCulabash = true;
									}
								}

								if (isCulabash)
								{
									for (int i = 0; i < tempSelections.Count; i++)
									{
										if (tempSelections[i].x == 1 && tempSelections[i].y == 1)
										{
											// The play is accepted only if the (1,1) card is among
											// the five. The recorded rank and suit come from the
											// three-of-a-kind card at count, not from the (1,1)
											// card.
											currentHands = new Vector4(5, tempSelections[count].x, tempSelections[count].y, 0);
											break;
										}
									}
								}
								else
								{
									currentHands = new Vector4(0, 0, 0, 0);
								}
							}
							break;
						// After sorting, this counts the positions whose rank equals index+1.
						// Thirteen hits require the ranks 1 through 13 exactly once each, because
						// any repeated rank shifts every later card off its position. Suits play
						// no part here.
						case "13":
							tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); }); //由小到大排序
							dragonCounts = 0;
							for (int i = 0; i < tempSelections.Count; i++)
							{
								if (tempSelections[i].x == i + 1)
								{
									dragonCounts++;
								}
							}
							if (dragonCounts >= 13)
							{
								// The loop does not stop at the match, but every match writes the
								// same (13,0,0,0). With fewer than 13 hits, or without the (1,1)
								// card, this path does not write currentHands.
								for (int i = 0; i < tempSelections.Count; i++)
								{
									if (tempSelections[i].x == 1 && tempSelections[i].y == 1)
									{
										currentHands = new Vector4(13, 0, 0, 0);
									}
								}
							}
							break;
						default:
							currentHands = Vector4.zero;
							break;
					}
					break;
				// Under code 1 a single card must have a higher rank than the table's y, or the
				// same rank and a suit above z. For example, against table (1,7,2,0) a 7 in suit 3
				// is accepted and a 7 in suit 1 is not.
				case "1": //現有對子
					switch (tempSelections.Count.ToString())
					{
						case "1": //拖出1張
							if (tempSelections[0].x > tempCurrentTableHands.y)
							{ //比對子大
								currentHands = new Vector4(1, tempSelections[0].x, tempSelections[0].y, 0);
							}
							else if (tempSelections[0].x == tempCurrentTableHands.y && tempSelections[0].y > tempCurrentTableHands.z)
							{ //相同子
								currentHands = new Vector4(1, tempSelections[0].x, tempSelections[0].y, 0);
							}
							else
							{ //較較小子
								currentHands = new Vector4(0, 0, 0, 0);
							}
							break;
						// The thirteen-card run repeats the code-0 check without requiring the
						// (1,1) card and without comparing against the table. With fewer than 13
						// hits, currentHands is not written.
						case "13":
							tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); }); //由小到大排序
							dragonCounts = 0;
							for (int i = 0; i < tempSelections.Count; i++)
							{
								if (tempSelections[i].x == i + 1)
								{
									dragonCounts++;
								}
							}
							if (dragonCounts >= 13)
							{
								currentHands = new Vector4(13, 0, 0, 0);
							}
							break;
						default:
							currentHands = Vector4.zero;
							break;
					}
					break;
				case "2": //現有對子
					switch (tempSelections.Count.ToString())
					{
						case "2": //拖出2張
							if (currentPairCounts == 1)
							{ //是對子
								// A descending suit sort puts the higher-suited card first, and
								// only that card is compared: a higher rank wins, and an equal
								// rank needs a suit above z. For example, a table pair (2,9,2,0)
								// is beaten by 9s in suits 0 and 3, because 3 > 2.
								tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return b.y.CompareTo(a.y); }); //黑群更改成由紅(3)>>黑(0)
								if (tempSelections[0].x > tempCurrentTableHands.y)
								{ //是否大過桌面牌
									currentHands = new Vector4(2, tempSelections[0].x, tempSelections[0].y, 0);
								}
								else if (tempSelections[0].x == tempCurrentTableHands.y && tempSelections[0].y > tempCurrentTableHands.z)
								{ //是否同張數合法大過桌面牌
									currentHands = new Vector4(2, tempSelections[0].x, tempSelections[0].y, 0);
								}
								else
								{
									currentHands = new Vector4(0, 0, 0, 0);
								}
							}
							else
							{
								currentHands = new Vector4(0, 0, 0, 0);
							}
							break;
						case "13":
							tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); }); //由小到大排序
							dragonCounts = 0;
							for (int i = 0; i < tempSelections.Count; i++)
							{
								if (tempSelections[i].x == i + 1)
								{
									dragonCounts++;
								}
							}
							if (dragonCounts >= 13)
							{
								currentHands = new Vector4(13, 0, 0, 0);
							}
							break;
						default:
							currentHands = Vector4.zero;
							break;
					}
					break;
				case "3": //現有三同條
					switch (tempSelections.Count.ToString())
					{
						case "3": //拖出3張
							if (currentToAKCounts == 1)
							{ //是三條
								// Only the rank of the card at index 0 is compared, and an equal
								// rank ends in the zero result.
								if (tempSelections[0].x > tempCurrentTableHands.y)
								{ //是否大過桌面牌
									currentHands = new Vector4(3, tempSelections[0].x, tempSelections[0].y, 0);
								}
								else
								{
									currentHands = new Vector4(0, 0, 0, 0);
								}
							}
							else
							{
								currentHands = new Vector4(0, 0, 0, 0);
							}
							break;
						case "13":
							tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); }); //由小到大排序
							dragonCounts = 0;
							for (int i = 0; i < tempSelections.Count; i++)
							{
								if (tempSelections[i].x == i + 1)
								{
									dragonCounts++;
								}
							}
							if (dragonCounts >= 13)
							{
								currentHands = new Vector4(13, 0, 0, 0);
							}
							break;
						default:
							currentHands = Vector4.zero;
							break;
					}
					break;
				// Code 4 is a straight on the table. Only a plain straight is weighed against it.
				// A straight flush, four of a kind, flush or full house is written without any
				// comparison with tempCurrentTableHands.
				case "4": //現有同花/順子/葫蘆
					switch (tempSelections.Count.ToString())
					{
						case "5": //拖出5張
							if (currentStraightCounts == 1)
							{
								var match = 0;
								for (int i = 0; i < tempSelections.Count; i++)
								{
									if (tempSelections[i].y == tempSelections[0].y)
									{
										match++;
									}
								}
								if (match >= 5)
								{//皇家同花順
									tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
									// The encodings match the code-0 straight flush but do not
									// require the (1,1) card.
									if (tempSelections[4].x != 13 && tempSelections[3].x != 12)
									{
										currentHands = new Vector4(7, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
									}
									else if (tempSelections[0].x == 1 && tempSelections[4].x == 13 && tempSelections[3].x != 12)
									{
										currentHands = new Vector4(7, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + 11);
									}
									else if (tempSelections[0].x == 1 && tempSelections[3].x == 12)
									{
										currentHands = new Vector4(7, tempSelections[3].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
									}

								}
								else
								{
									tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
									// A plain straight is compared by its weight w, computed as in
									// the code-0 branch. When the weights are equal, the suit of
									// the highest card must beat the table's z. For example,
									// against 3 to 7 (w=13), the straight 4 to 8 has w=8+7=15,
									// which is greater, so it is accepted.
									if (tempSelections[4].x != 13 && tempSelections[3].x != 12)
									{ //桌面兩張皆大於10
										if (tempSelections[4].x + tempSelections[3].x > tempCurrentTableHands.w)
										{ //情境一：比桌面大的牌
											currentHands = new Vector4(4, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
										}
										else if (tempSelections[4].x + tempSelections[3].x == tempCurrentTableHands.w && tempSelections[4].y > tempCurrentTableHands.z)
										{ //情境二：相同牌可以出的條件
											currentHands = new Vector4(4, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
										}
										else
										{
											currentHands = new Vector4(0, 0, 0, 0);
										}
									}
									else if (tempSelections[0].x == 1 && tempSelections[4].x == 13 && tempSelections[3].x != 12)
									{ //A 10 JQK 
										if (tempSelections[4].x + 11 > tempCurrentTableHands.w)
										{//情境一：比桌面大的牌
											currentHands = new Vector4(4, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + 11);
										}
										else if (tempSelections[0].x == tempCurrentTableHands.y && tempSelections[4].x + 11 == tempCurrentTableHands.w && tempSelections[4].y < tempCurrentTableHands.z)
										{ //情境三：ＴＪＱＫ皆同花色時，A就最大咖了 若待拖出牌恰為 T->JQKA 且其中一蘿蔔的「靛青」剛好比桌面牌還小的時候才會是最大咖的情境，故正常邏輯應為JQKA vs 10JQK
											currentHands = Vector4.zero;
										}
										else if (tempSelections[4].x + 11 == tempCurrentTableHands.w)
										{//情境二：相同牌可以出的條件
											currentHands = new Vector4(4, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + 11);
										}
										else
										{
											currentHands = new Vector4(0, 0, 0, 0);
										}
									}
									else if (tempSelections[0].x == 1 && tempSelections[3].x == 12)
									{
										// In the 12-fourth encoding, an equal weight is accepted
										// only if the table's y is 12, the rank this encoding
										// records, and the top card's suit beats z.
										if (tempSelections[4].x + tempSelections[3].x > tempCurrentTableHands.w)
										{//情境一：比桌面大的牌
											currentHands = new Vector4(4, tempSelections[3].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
										}
										else if (tempSelections[3].x == tempCurrentTableHands.y && tempSelections[4].x + tempSelections[3].x == tempCurrentTableHands.w && tempSelections[4].y > tempCurrentTableHands.z)
										{//情境二：相同牌可以出的條件
											currentHands = new Vector4(4, tempSelections[3].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
										}
										else
										{
											currentHands = new Vector4(0, 0, 0, 0);
										}
									}
								}
							}
							else if (currentFoAKCounts == 1)
							{
								// Every adjacent equal pair in the current order overwrites the
								// result, so the last such pair supplies the rank and suit. For
								// example, the order 5,9,9,9,9 records the 9 at index 3.
								for (int i = 0; i < tempSelections.Count; i++)
								{
									if (i < tempSelections.Count - 1 && tempSelections[i].x == tempSelections[i + 1].x)
									{
										currentHands = new Vector4(6, tempSelections[i].x, tempSelections[i].y, 0);
									}
								}
							}
							else if (currentFlushCounts == 1)
							{
								// The flush records index 4 in the current order and refreshes
								// currentFlush without comparing to the table.
								currentHands = new Vector4(8, tempSelections[4].x, tempSelections[4].y, 0);
								currentFlush = new List<float>();
								currentFlush.Add(tempSelections[0].x);
								currentFlush.Add(tempSelections[1].x);
								currentFlush.Add(tempSelections[2].x);
								currentFlush.Add(tempSelections[3].x);
								currentFlush.Add(tempSelections[4].x);
							}
							else
							{ //葫蘆
								tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); }); //由小到大排序
								var count = 0;
								var isCulabash = false;
								if (tempSelections[0].x == tempSelections[1].x && tempSelections[0].x == tempSelections[2].x)
								{
									count = 0;
									if (tempSelections[3].x == tempSelections[4].x)
									{
										isCulabash = true;
									}
								}
								else if (tempSelections[0].x == tempSelections[1].x && tempSelections[0].x != tempSelections[2].x)
								{
									count = 3;
									if (tempSelections[2].x == tempSelections[3].x && tempSelections[2].x == tempSelections[4].x)
									{
										isCulabash = true;
									}
								}

								if (isCulabash)
								{
									currentHands = new Vector4(5, tempSelections[count].x, tempSelections[count].y, 0);
								}
								else
								{
									currentHands = new Vector4(0, 0, 0, 0);
								}
							}
							break;
						case "13":
							tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); }); //由小到大排序
							dragonCounts = 0;
							for (int i = 0; i < tempSelections.Count; i++)
							{
								if (tempSelections[i].x == i + 1)
								{
									dragonCounts++;
								}
							}
							if (dragonCounts >= 13)
							{
								currentHands = new Vector4(13, 0, 0, 0);
							}
							break;
						default:
							currentHands = Vector4.zero;
							break;
					}
					break;
				// Code 8 is a flush on the table. A straight flush, four of a kind or full house
				// is written without comparison. A straight of mixed suits writes nothing, and a
				// flush must beat the table's flush.
				case "8": //現有同花
					switch (tempSelections.Count.ToString())
					{
						case "5": //拖出5張
							if (currentStraightCounts == 1)
							{
								var match = 0;
								for (int i = 0; i < tempSelections.Count; i++)
								{
									if (tempSelections[i].y == tempSelections[0].y)
									{
										match++;
									}
								}
								if (match >= 5)
								{//皇家同花順
									tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
									if (tempSelections[4].x != 13 && tempSelections[3].x != 12)
									{
										currentHands = new Vector4(7, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
									}
									else if (tempSelections[0].x == 1 && tempSelections[4].x == 13 && tempSelections[3].x != 12)
									{
										currentHands = new Vector4(7, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + 11);
									}
									else if (tempSelections[0].x == 1 && tempSelections[3].x == 12)
									{
										currentHands = new Vector4(7, tempSelections[3].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
									}
								}
							}
							else if (currentFoAKCounts == 1)
							{
								for (int i = 0; i < tempSelections.Count; i++)
								{
									if (i < tempSelections.Count - 1 && tempSelections[i].x == tempSelections[i + 1].x)
									{
										currentHands = new Vector4(6, tempSelections[i].x, tempSelections[i].y, 0);
									}
								}
							}
							else if (currentFlushCounts == 1)
							{
								// Ranks are compared from position 4 down to position 0 against
								// tempCurrentTableFlush, which must hold at least five entries.
								// The first position that differs decides the result. Only when
								// all five ranks tie must the suit at position 0 exceed the
								// table's z. For example, 2,5,8,10,13 beats 3,6,9,11,12 at
								// position 4, because 13 > 12.
								var canPlay = false;

								if (tempSelections[4].x > tempCurrentTableFlush[4]) { canPlay = true; }
								else if (tempSelections[4].x == tempCurrentTableFlush[4] && tempSelections[3].x > tempCurrentTableFlush[3]) { canPlay = true; }
								else if (tempSelections[4].x == tempCurrentTableFlush[4] && tempSelections[3].x == tempCurrentTableFlush[3] && tempSelections[2].x > tempCurrentTableFlush[2]) { canPlay = true; }
								else if (tempSelections[4].x == tempCurrentTableFlush[4] && tempSelections[3].x == tempCurrentTableFlush[3] && tempSelections[2].x == tempCurrentTableFlush[2] && tempSelections[1].x > tempCurrentTableFlush[1]) { canPlay = true; }
								else if (tempSelections[4].x == tempCurrentTableFlush[4] && tempSelections[3].x == tempCurrentTableFlush[3] && tempSelections[2].x == tempCurrentTableFlush[2] && tempSelections[1].x == tempCurrentTableFlush[1] && tempSelections[0].x > tempCurrentTableFlush[0]) { canPlay = true; }
								else if (tempSelections[4].x == tempCurrentTableFlush[4] && tempSelections[3].x == tempCurrentTableFlush[3] && tempSelections[2].x == tempCurrentTableFlush[2] && tempSelections[1].x == tempCurrentTableFlush[1] && tempSelections[0].x == tempCurrentTableFlush[0] && tempSelections[0].y > tempCurrentTableHands.z) { canPlay = true; }
								
								// currentHands and currentFlush are written only when the flush is
								// accepted.
								if (canPlay)
								{
									currentHands = new Vector4(8, tempSelections[4].x, tempSelections[4].y, 0);
									currentFlush = new List<float>();
									currentFlush.Add(tempSelections[0].x);
									currentFlush.Add(tempSelections[1].x);
									currentFlush.Add(tempSelections[2].x);
									currentFlush.Add(tempSelections[3].x);
									currentFlush.Add(tempSelections[4].x);
								}
							}
							else
							{ //葫蘆
								tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); }); //由小到大排序
								var count = 0;
								var isCulabash = false;
								if (tempSelections[0].x == tempSelections[1].x && tempSelections[0].x == tempSelections[2].x)
								{
									count = 0;
									if (tempSelections[3].x == tempSelections[4].x)
									{
										isCulabash = true;
									}
								}
								else if (tempSelections[0].x == tempSelections[1].x && tempSelections[0].x != tempSelections[2].x)
								{
									count = 3;
									if (tempSelections[2].x == tempSelections[3].x && tempSelections[2].x == tempSelections[4].x)
									{
										isCulabash = true;
									}
								}

								if (isCulabash)
								{
									currentHands = new Vector4(5, tempSelections[count].x, tempSelections[count].y, 0);
								}
								else
								{
									currentHands = new Vector4(0, 0, 0, 0);
								}
							}
							break;
						case "13":
							tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); }); //由小到大排序
							dragonCounts = 0;
							for (int i = 0; i < tempSelections.Count; i++)
							{
								if (tempSelections[i].x == i + 1)
								{
									dragonCounts++;
								}
							}
							if (dragonCounts >= 13)
							{
								currentHands = new Vector4(13, 0, 0, 0);
							}
							break;
						default:
							currentHands = Vector4.zero;
							break;
					}
					break;
				// Code 5 is a full house on the table. A straight flush or four of a kind is
				// written without comparison, and a straight of mixed suits writes nothing.
				// Everything else, flushes included, goes through the full-house test and must
				// beat the table's rank y.
				case "5": //現有順子
					switch (tempSelections.Count.ToString())
					{
						case "5": //拖出5張
							if (currentStraightCounts == 1)
							{

								var match = 0;
								for (int i = 0; i < tempSelections.Count; i++)
								{
									if (tempSelections[i].y == tempSelections[0].y)
									{
										match++;
									}
								}
								if (match >= 5)
								{//皇家同花順
									tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
									if (tempSelections[4].x != 13 && tempSelections[3].x != 12)
									{
										currentHands = new Vector4(7, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
									}
									else if (tempSelections[0].x == 1 && tempSelections[4].x == 13 && tempSelections[3].x != 12)
									{
										currentHands = new Vector4(7, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + 11);
									}
									else if (tempSelections[0].x == 1 && tempSelections[3].x == 12)
									{
										currentHands = new Vector4(7, tempSelections[3].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
									}

								}
							}
							else if (currentFoAKCounts == 1)
							{
								for (int i = 0; i < tempSelections.Count; i++)
								{
									if (i < tempSelections.Count - 1 && tempSelections[i].x == tempSelections[i + 1].x)
									{
										currentHands = new Vector4(6, tempSelections[i].x, tempSelections[i].y, 0);
									}
								}
							}
							else
							{ //葫蘆
								tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); }); //由小到大排序
								var count = 0;
								var isCulabash = false;
								if (tempSelections[0].x == tempSelections[1].x && tempSelections[0].x == tempSelections[2].x)
								{
									count = 0;
									if (tempSelections[3].x == tempSelections[4].x)
									{
										isCulabash = true;
									}
								}
								else if (tempSelections[0].x == tempSelections[1].x && tempSelections[0].x != tempSelections[2].x)
								{
									count = 3;
									if (tempSelections[2].x == tempSelections[3].x && tempSelections[2].x == tempSelections[4].x)
									{
										isCulabash = true;
									}
								}

								if (isCulabash)
								{
									// The rank of the three of a kind decides alone. For example,
									// 4,4,9,9,9 (rank 9) beats a table full house recorded with
									// rank 8, and an equal rank is refused.
									if (tempSelections[count].x > tempCurrentTableHands.y)
									{ //是否大過桌面牌
										currentHands = new Vector4(5, tempSelections[count].x, tempSelections[count].y, 0);
									}
									else
									{
										currentHands = Vector4.zero;
									}
								}
								else
								{
									currentHands = Vector4.zero;
								}
							}
							break;
						case "13":
							tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); }); //由小到大排序
							dragonCounts = 0;
							for (int i = 0; i < tempSelections.Count; i++)
							{
								if (tempSelections[i].x == i + 1)
								{
									dragonCounts++;
								}
							}
							if (dragonCounts >= 13)
							{
								currentHands = new Vector4(13, 0, 0, 0);
							}
							break;
						default:
							currentHands = Vector4.zero;
							break;
					}
					break;
				// Code 6 is four of a kind on the table. A straight flush is written without
				// comparison, another four of a kind needs a higher rank, and a straight of mixed
				// suits writes nothing.
				case "6":
					switch (tempSelections.Count.ToString())
					{
						case "5": //拖出5張
							if (currentStraightCounts == 1)
							{
								var match = 0;
								for (int i = 0; i < tempSelections.Count; i++)
								{
									if (tempSelections[i].y == tempSelections[0].y)
									{
										match++;
									}
								}
								if (match >= 5)
								{//皇家同花順
									tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
									if (tempSelections[4].x != 13 && tempSelections[3].x != 12)
									{
										currentHands = new Vector4(7, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
									}
									else if (tempSelections[0].x == 1 && tempSelections[4].x == 13 && tempSelections[3].x != 12)
									{
										currentHands = new Vector4(7, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + 11);
									}
									else if (tempSelections[0].x == 1 && tempSelections[3].x == 12)
									{
										currentHands = new Vector4(7, tempSelections[3].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
									}

								}
							}
							else if (currentFoAKCounts == 1)
							{
								// Each adjacent equal pair rewrites the result, so the last pair
								// in the current order decides between acceptance and
								// Vector4.zero.
								for (int i = 0; i < tempSelections.Count; i++)
								{
									if (i < tempSelections.Count - 1 && tempSelections[i].x == tempSelections[i + 1].x)
									{
										if (tempSelections[i].x > tempCurrentTableHands.y)
										{
											currentHands = new Vector4(6, tempSelections[i].x, tempSelections[i].y, 0);
										}
										else
										{
											currentHands = new Vector4(0, 0, 0, 0);
										}
									}
								}
							}
							else
							{ // 地雷通天ＡＡＡＡＡ
								// Five cards that are neither a straight nor a four of a kind only
								// clear canPlayHands, and currentHands keeps its earlier value.
								canPlayHands = false;
							}
							break;
						case "13":
							tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); }); //由小到大排序
							dragonCounts = 0;
							for (int i = 0; i < tempSelections.Count; i++)
							{
								if (tempSelections[i].x == i + 1)
								{
									dragonCounts++;
								}
							}
							if (dragonCounts >= 13)
							{
								currentHands = new Vector4(13, 0, 0, 0);
							}
							break;
						default:
							currentHands = Vector4.zero;
							break;
					}
					break;
				// Code 7 is a straight flush on the table. Only another five-card straight flush
				// can be accepted; any other five cards give Vector4.zero.
				case "7":
					switch (tempSelections.Count.ToString())
					{
						case "5": //拖出5張
							var localSameTypeCounts = 0;
							for (int i = 0; i < tempSelections.Count; i++)
							{
								if (tempSelections[i].y == tempSelections[0].y)
								{
									localSameTypeCounts++;
								}
							}
							if (currentStraightCounts == 1 && localSameTypeCounts >= 5)
							{
								tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
								// This uses the same weight comparison and equal-weight suit
								// tie-break as a plain straight under code 4.
								if (tempSelections[4].x != 13 && tempSelections[3].x != 12)
								{
									if (tempSelections[4].x + tempSelections[3].x > tempCurrentTableHands.w)
									{ //情境一：比桌面大的牌
										currentHands = new Vector4(7, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
									}
									else if (tempSelections[4].x + tempSelections[3].x == tempCurrentTableHands.w && tempSelections[4].y > tempCurrentTableHands.z)
									{
										currentHands = new Vector4(7, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
									}
									else
									{
										currentHands = Vector4.zero;
									}
								}
								else if (tempSelections[0].x == 1 && tempSelections[4].x == 13 && tempSelections[3].x != 12)
								{
									if (tempSelections[4].x + 11 > tempCurrentTableHands.w)
									{
										currentHands = new Vector4(7, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + 11);
									}
									else if (tempSelections[0].x == tempCurrentTableHands.y && tempSelections[4].x + 11 == tempCurrentTableHands.w && tempSelections[4].y < tempCurrentTableHands.z && tempSelections[3].x > tempCurrentTableHands.y)
									{ //情境三：ＴＪＱＫ皆同花色時，A就最大咖了 若待拖出牌恰為 T->JQKA 且其中一蘿蔔的「靛青」剛好比桌面牌還小的時候才會是最大咖的情境，故正常邏輯應為JQKA vs 10JQK
										currentHands = Vector4.zero;
									}
									else if (tempSelections[4].x + 11 == tempCurrentTableHands.w)
									{
										currentHands = new Vector4(7, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + 11);
									}
									else
									{
										currentHands = new Vector4(0, 0, 0, 0);
									}
								}
								else if (tempSelections[0].x == 1 && tempSelections[3].x == 12)
								{
									if (tempSelections[4].x + tempSelections[3].x > tempCurrentTableHands.w)
									{
										currentHands = new Vector4(7, tempSelections[3].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
									}
									else if (tempSelections[3].x == tempCurrentTableHands.y && tempSelections[4].x + tempSelections[3].x == tempCurrentTableHands.w && tempSelections[4].y > tempCurrentTableHands.z)
									{
										currentHands = new Vector4(7, tempSelections[3].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
									}
									else
									{
										currentHands = new Vector4(0, 0, 0, 0);
									}
								}
							}
							else
							{
								currentHands = new Vector4(0, 0, 0, 0);
							}
							break;
						case "13":
							tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); }); //由小到大排序
							dragonCounts = 0;
							for (int i = 0; i < tempSelections.Count; i++)
							{
								if (tempSelections[i].x == i + 1)
								{
									dragonCounts++;
								}
							}
							if (dragonCounts >= 13)
							{
								currentHands = new Vector4(13, 0, 0, 0);
							}
							break;
						default:
							currentHands = Vector4.zero;
							break;
					}
					break;
				// Code 100 accepts singles, pairs, three of a kind, five-card hands and the run.
				// Singles and pairs use the rank-then-suit comparison of codes 1 and 2, and three
				// of a kind compares rank only. Of the five-card hands, only the full house is
				// compared with the table's y; the others are written without comparison.
				case "100": //小尾龍
					switch (tempSelections.Count.ToString())
					{
						case "1": //拖出1張
							if (tempSelections[0].x > tempCurrentTableHands.y)
							{ //比對子大
								currentHands = new Vector4(1, tempSelections[0].x, tempSelections[0].y, 0);
							}
							else if (tempSelections[0].x == tempCurrentTableHands.y && tempSelections[0].y > tempCurrentTableHands.z)
							{ //相同子
								currentHands = new Vector4(1, tempSelections[0].x, tempSelections[0].y, 0);
							}
							else
							{ //較較小子
								currentHands = new Vector4(0, 0, 0, 0);
							}
							break;
						case "2": //拖出2張
							if (currentPairCounts == 1)
							{ //是對子
								tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return b.y.CompareTo(a.y); }); //更改成由紅(3)>>黑(0)
								if (tempSelections[0].x > tempCurrentTableHands.y)
								{ //是否大過桌面牌
									currentHands = new Vector4(2, tempSelections[0].x, tempSelections[0].y, 0);
								}
								else if (tempSelections[0].x == tempCurrentTableHands.y && tempSelections[0].y > tempCurrentTableHands.z)
								{ //是否同張數合法大過桌面牌
									currentHands = new Vector4(2, tempSelections[0].x, tempSelections[0].y, 0);
								}
								else
								{
									currentHands = new Vector4(0, 0, 0, 0);
								}
							}
							else
							{
								currentHands = new Vector4(0, 0, 0, 0);
							}
							break;
						case "3": //拖出3張
							if (currentToAKCounts == 1)
							{ //三條
								if (tempSelections[0].x > tempCurrentTableHands.y)
								{ //比對子大
									currentHands = new Vector4(3, tempSelections[0].x, tempSelections[0].y, 0);
								}
								else
								{
									currentHands = new Vector4(0, 0, 0, 0);
								}
							}
							else
							{
								currentHands = new Vector4(0, 0, 0, 0);
							}
							break;
						case "5": //拖出5張
							if (currentStraightCounts == 1)
							{
								var match = 0;
								for (int i = 0; i < tempSelections.Count; i++)
								{
									if (tempSelections[i].y == tempSelections[0].y)
									{
										match++;
									}
								}
								if (match >= 5)
								{//皇家同花順
									tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
									if (tempSelections[4].x != 13 && tempSelections[3].x != 12)
									{
										currentHands = new Vector4(7, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
									}
									else if (tempSelections[0].x == 1 && tempSelections[4].x == 13 && tempSelections[3].x != 12)
									{
										currentHands = new Vector4(7, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + 11);
									}
									else if (tempSelections[0].x == 1 && tempSelections[3].x == 12)
									{
										currentHands = new Vector4(7, tempSelections[3].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
									}

								}
								else
								{
									tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
									if (tempSelections[4].x != 13 && tempSelections[3].x != 12)
									{
										currentHands = new Vector4(4, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
									}
									else if (tempSelections[0].x == 1 && tempSelections[4].x == 13 && tempSelections[3].x != 12)
									{ //A 10 JQK 
										currentHands = new Vector4(4, tempSelections[0].x, tempSelections[4].y, tempSelections[4].x + 11);
									}
									else if (tempSelections[0].x == 1 && tempSelections[3].x == 12)
									{
										currentHands = new Vector4(4, tempSelections[3].x, tempSelections[4].y, tempSelections[4].x + tempSelections[3].x);
									}
								}
							}
							else if (currentFoAKCounts == 1)
							{
								for (int i = 0; i < tempSelections.Count; i++)
								{
									if (i < tempSelections.Count - 1 && tempSelections[i].x == tempSelections[i + 1].x)
									{
										currentHands = new Vector4(6, tempSelections[i].x, tempSelections[i].y, 0);
									}
								}
							}
							else
							{
								// currentFlushCounts is tested first, and the full-house test runs
								// only when it is not exactly 1.
								if (currentFlushCounts == 1)
								{ //清一色當墩最大的
									currentHands = new Vector4(8, tempSelections[4].x, tempSelections[4].y, 0);
									currentFlush = new List<float>();
									currentFlush.Add(tempSelections[0].x);
									currentFlush.Add(tempSelections[1].x);
									currentFlush.Add(tempSelections[2].x);
									currentFlush.Add(tempSelections[3].x);
									currentFlush.Add(tempSelections[4].x);
								}
								else
								{ //葫蘆
									tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); }); //由小到大排序
									var count = 0;
									var isCulabash = false;
									if (tempSelections[0].x == tempSelections[1].x && tempSelections[0].x == tempSelections[2].x)
									{
										count = 0;
										if (tempSelections[3].x == tempSelections[4].x)
										{
											isCulabash = true;
										}
									}
									else if (tempSelections[0].x == tempSelections[1].x && tempSelections[0].x != tempSelections[2].x)
									{
										count = 3;
										if (tempSelections[2].x == tempSelections[3].x && tempSelections[2].x == tempSelections[4].x)
										{
											isCulabash = true;
										}
									}

									if (isCulabash)
									{
										if (tempSelections[count].x > tempCurrentTableHands.y)
										{ //是否大過桌面牌
											currentHands = new Vector4(5, tempSelections[count].x, tempSelections[count].y, 0);
										}
										else
										{
											currentHands = Vector4.zero;
										}
									}
									else
									{
										currentHands = Vector4.zero;
									}
								}
							}
							break;
						case "13":
							tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); }); //由小到大排序
							dragonCounts = 0;
							for (int i = 0; i < tempSelections.Count; i++)
							{
								if (tempSelections[i].x == i + 1)
								{
									dragonCounts++;
								}
							}
							if (dragonCounts >= 13)
							{
								currentHands = new Vector4(13, 0, 0, 0);
							}
							break;
						default:
							currentHands = Vector4.zero;
							break;
					}
					break;
			}	
		} else { currentHands = Vector4.zero; }
		#endregion
	}
}
