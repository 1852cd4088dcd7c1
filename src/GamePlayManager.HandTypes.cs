using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class GamePlayManager : MonoBehaviour {
	
/// <summary>
/// Exact float equality; ranks are stored as whole numbers, so no tolerance is used.
/// </summary>
private bool HasPair(float value_1,float value_2)
{
	if(value_1 == value_2)
	{ return true;}
	else
	{ return false;}
}

private bool HasThreeOfAKind(float value_1,float value_2,float value_3)
{
	if(value_1 == value_2 && value_1 == value_3)
	{ return true; }
	else
	{ return false; }
}

private bool HasFourOfAKind(float value_1,float value_2,float value_3,float value_4)
{
	//Check If There Are Four Of A Kind On Our Hand
	if(value_1 == value_2 && value_1 == value_3 && value_1 == value_4)
	{ return true; }
	else
	{ return false; }
}

private bool HasDragon(List<Vector3> dragonList)
{
	// Reset on every call because dragonCounts is a field shared across calls.
	dragonCounts = 0;
	//Check If List Has Ace To King
	for(int i=0; i<dragonList.Count; i++)
	{
		// Only true when the list is ordered with rank i+1 at index i, so an unsorted or gapped
		// list falls short. Example: ranks 1..13 in order give 13; any extra cards after index 12
		// never match.
		if(dragonList[i].x == (i+1))
		{ dragonCounts++; }
	}
	if(dragonCounts >= 13)
	{ return true; }
	else
	{ return false; }	
}


/// <summary>
/// x is the rank (1 = ace, 13 = king) and y is the suit of each card. value_1 is the low card of
/// the run being tested. Returns how many card combinations form a straight with it.
/// </summary>
private int HasStraight(float value_1,List<Vector3> straightList)
{
	//Set Current Suite
	int suite = 0;
	//Check If Ace To Eight
	//If Yes
	if(value_1 < 9)
	{
	//Loop Until It Checks All Cards
	 bool findSuite = false;
		// The for loop always runs to the end and findSuite is then set, so this while runs exactly
		// once, even with an empty list.
		while(findSuite == false)
		{
			for(int i=0; i<straightList.Count; i++)
			{
				//Check For A Card Who Counters value_1 + 1;
				if(straightList[i].x == value_1+1)
				{
					for(int j=0; j<straightList.Count; j++)
					{
						//Check For A Card Who Counters value_1 + 2;
						if(straightList[j].x == value_1+2)
						{
							for(int k=0; k<straightList.Count; k++)
							{
								//Check For A Card Who Counters value_1 + 3;
								if(straightList[k].x == value_1+3)
								{
									for(int l=0; l<straightList.Count; l++)
									{
										//Check For A Card Who Counters value_1 + 4;
										if(straightList[l].x == value_1+4)
										{
											for(int m=0; m<straightList.Count; m++)
											{
												//Check For A Card Who Matches With value_1
												if(straightList[m].x == value_1)
												{
													//Check For Suite;Check If All Cards Are Of The Same Suite
													if(straightList[m].y == straightList[i].y)
													{
														if(straightList[m].y == straightList[j].y)
														{
															if(straightList[m].y == straightList[k].y)
															{
																if(straightList[m].y == straightList[l].y)
																{
																	//Straight Flush
																	currentStraightFlushCounts++;
																	// A straight flush from the ace, in suit 1, beats an
																	// empty table (x == 0).
																	if(straightList[m].x == 1)
																	{
																		if(straightList[m].y == 1 && currentTableHands.x == 0)
																		{
																			//Ace Straight Flush
																			btn_straightflushCounts ++;
																		}
																	}
																	// Against a table straight flush (x == 7), the hand
																	// wins on a higher sum of its two top ranks (w), or
																	// on equal sum and a higher suit of the top card
																	// than z. Example: 5..9 gives 9 + 8 = 17.
																	if(currentTableHands.x == 7)
																	{
																		if(straightList[l].x + straightList[k].x > currentTableHands.w)
																		{ btn_straightflushCounts++; }
																		else if(straightList[l].x + straightList[k].x == currentTableHands.w)
																		{
																			if(straightList[l].y > currentTableHands.z)
																			{ btn_straightflushCounts++; }
																		}
																	}
																}
															}
														}
													}
													// Plain straights score even when the suits differ,
													// so a straight flush also adds here.
													if(currentTableHands.x == 0)
													{
														if(straightList[m].x == 1)
														{
															if(straightList[m].y == 1)
															{
																btn_straightCounts++;
															}
														}
													}
													else if(straightList[l].x + straightList[k].x > currentTableHands.w)
													{ btn_straightCounts++; }
													else if(straightList[l].x + straightList[k].x == currentTableHands.w)
													{
														if(straightList[l].y > currentTableHands.z)
														{ btn_straightCounts++; }
													}	
												}
											}
											// Counted once per matching set of indices, not once
											// per straight: with two cards of the same rank in the
											// list, each combination adds one, so the return can
											// exceed the number of distinct straights.
											suite++; // Hasfound a Straight
										}
									}
								}
							}
						}
					}
				}
				//Check If find A Card Or Loop Finish
				if(i >= straightList.Count-1 && findSuite == false)
				{ findSuite = true; }
			}
			findSuite = true;
		}
	}
		   // Runs even when value_1 < 9, but no case below 12 does anything, so only 12 and 13 add
		   // to the count. ToString on a whole-number float gives "12" or "13"; a fractional value
		   // matches no case.
		   switch(value_1.ToString())
		   {
			   case "9":
				   break;
			   case "10":
				   break;
			  case "11":
				   break;
			  // Wrap run Q,K,A,2,3 starting from value_1 = 12; the ace is index j here rather than
			  // m.
			  case "12":
				   //Check If List Has Q,K,A,2 And Three
				   bool isRoayal_2 = false;
				   //Loop Until It Checks All Cards
				   while(isRoayal_2 == false)
				   {
				   for(int i=0; i<straightList.Count; i++)
				   {
					   //Check For A Card By Value K
					   if(straightList[i].x == 13)
					   {
						   //Fine A Card By Ace
						   for(int j=0; j<straightList.Count; j++)
						   {
							   //Find A Card By Ace
							   if(straightList[j].x == 1)
							   {
								   //Find A Card By Value 2
								   for(int k=0; k<straightList.Count; k++)
								   {
									   //Find A Card By Value 2
									   if(straightList[k].x == 2)
									   {
										   //Find A Card By Value 3
										   for(int l=0; l<straightList.Count; l++)
										   {
											   //Find A Card By Value 3
											   if(straightList[l].x == 3)
											   {
												   //Find A Card From User Hand
												   for(int m=0; m<straightList.Count; m++)
												   {
													   //Find A Card Who Match With Value_1
													   if(straightList[m].x == value_1)
													   {
														   //Check For Suite;Check If All Cards Are Of The Same Suite
														   if(straightList[m].y == straightList[i].y)
														   {
															   if(straightList[m].y == straightList[j].y)
															   {
																   if(straightList[m].y == straightList[k].y)
																   {
																	   if(straightList[m].y == straightList[l].y)
																	   {
																		   //Straight Flush
																		   currentStraightFlushCounts++;
																		   if(straightList[j].x == 1)
																		   {
																			   if(straightList[j].y == 1 && currentTableHands.x == 0)
																			   {
																				   //Ace Straight Flush
																				   btn_straightflushCounts++;
																			   }
																		   }
																		   if(currentTableHands.x == 7)
																		   {
																			   // The top pair is Q + K, the card values 12 + 13 =
																			   // 25, compared with w; the ties are broken on the
																			   // king's suit.
																			   if(straightList[m].x + straightList[i].x > currentTableHands.w)
																			   {
																				   btn_straightflushCounts++;
																			   }
																			   else if(straightList[m].x + straightList[i].x == currentTableHands.w)
																			   {
																				   if(straightList[i].y > currentTableHands.z)
																				   {
																					   btn_straightflushCounts++;
																				   }
																			   }
																		   }
																	   }
																   }
															   }
														   }
														   if(currentTableHands.x == 0)
														   {
															   if(straightList[j].x == 1)
															   {
																   if(straightList[j].y == 1)
																   {
																	   btn_straightCounts++;
																   }
															   }
														   }	
														   else if(straightList[m].x + straightList[i].x > currentTableHands.w)
														   {
															   btn_straightCounts++;
														   }
														   else if(straightList[m].x + straightList[i].x == currentTableHands.w)
														   {
															   if(straightList[i].y > currentTableHands.z)
															   {
																   btn_straightCounts++;
															   }
														   }		   
													   }
												   }
												   // Same per-combination counting as the run from ace
												   // to eight.
												   suite++; // Found a Straight
											   }
										   }
									   }
								   }
							   }
						   }
					   }
					   //Check If find A Card Or Loop Finish
					   if(i >= straightList.Count-1 && isRoayal_2 == false)
					   { isRoayal_2 = true; }
				   }
				   isRoayal_2 = true;
				   }
				   break;
			  // Wrap run K,A,2,3,4 starting from value_1 = 13; the ace is index i.
			  case "13":
				   //Check If List Has A,2,3,4 And K
				   bool isRoayal_3 = false;
				   //Loop Until It Checks All Cards
				   while(isRoayal_3 == false)
				   {
				   for(int i=0; i<straightList.Count; i++)
				   {
					   //Check For A Card By Ace
					   if(straightList[i].x == 1)
					   {
						   //Fine A Card By Value 2
						   for(int j=0; j<straightList.Count; j++)
						   {
							   //Find A Card By Value 2
							   if(straightList[j].x == 2)
							   {
								   //Find A Card By Value 3
								   for(int k=0; k<straightList.Count; k++)
								   {
									   //Find A Card By Value 3
									   if(straightList[k].x == 3)
									   {
										   //Find A Card By Value 4
										   for(int l=0; l<straightList.Count; l++)
										   {
											   //Find A Card By Value 4
											   if(straightList[l].x == 4)
											   {
												   //Find A Card From Hand
												   for(int m=0; m<straightList.Count; m++)
												   {
													   //Find A Card Who Match With Value_1
													   if(straightList[m].x == value_1)
													   {
														   //Check For Suite;Check If All Cards Are Of The Same Suite
														   if(straightList[m].y == straightList[i].y)
														   {
															   if(straightList[m].y == straightList[j].y)
															   {
																   if(straightList[m].y == straightList[k].y)
																   {
																	   if(straightList[m].y == straightList[l].y)
																	   {
																		   //Straight Flush
																		   currentStraightFlushCounts++;
																		   if(straightList[i].x == 1)
																		   {
																			   if(straightList[i].y == 1 && currentTableHands.x == 0)
																			   {
																				   //Ace Straight Flush
																				   btn_straightflushCounts ++;
																			   }
																		   }
																		   if(currentTableHands.x == 7)
																		   {
																			   // 11 stands in for the second card of the pair, so
																			   // the king gives 13 + 11 = 24 against w, and the
																			   // ties are broken on the king's suit.
																			   if(straightList[m].x + 11 > currentTableHands.w)
																			   { btn_straightflushCounts++; }
																			   else if(straightList[m].x + 11 == currentTableHands.w)
																			   {
																				   if(straightList[m].y > currentTableHands.z)
																				   { btn_straightflushCounts++; }
																			   }
																		   }
																	   }
																   }
															   }
														   }
														   if(currentTableHands.x == 0)
														   {
															   if(straightList[i].x == 1)
															   {
																   if(straightList[i].y == 1)
																   {
																	   btn_straightCounts++;
																   }
															   }
														   }
														   else if(straightList[m].x + 11 > currentTableHands.w)
														   {
															   btn_straightCounts++;
														   }
														   else if(straightList[m].x + 11 == currentTableHands.w)
														   {
															   if(straightList[m].y > currentTableHands.z)
															   {
																   btn_straightCounts++;
															   }
														   }
													   }
												   }
												   suite++; // Found a Straight
											   }
										   }
									   }
								   }
							   }
						   }
					   }
					   //Check If find A Card Or Loop Finish
					   if(i >= straightList.Count-1 && isRoayal_3 == false)
					   { isRoayal_3 = true; }
				   }
				   isRoayal_3 = true;
				   }
				   break;
		   }
		// Counts from the ace-to-eight search and from the wrap cases add together. The button
		// counters and currentStraightFlushCounts are fields that are only ever increased here and
		// never reset.
		return suite;
	}
}
