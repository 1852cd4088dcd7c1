/*
 * Drives the table's card-play effects, clears table slots back to the card pool, and computes the
 * winner and loser multipliers for a finished hand. EffectAnimation reads the hand category in
 * currentTableHands.x, restyles the slot's Effects children and plays a clip chosen by the slot's
 * tag. Reset undoes that work: it stops the slot's animation, restores layer 0 and despawns dealt
 * cards until only the fixed children remain. ResultCheck writes its multipliers and deck copies
 * into static GameOverManager fields. SimResultCheck does the same arithmetic into the sim_
 * fields, and both call LoserCheck for every seat except the winner's.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class GamePlayManager : MonoBehaviour
{
	/// <summary>
	/// Sets the sprite only when the transform exists and carries a tk2dSprite; otherwise it does
	/// nothing, so a Text child without a sprite does not throw.
	/// </summary>
	private void ChangeSprite(Transform tempTransform, string spriteName)
	{
		if (tempTransform != null && tempTransform.GetComponent<tk2dSprite>() != null)
		{
			tempTransform.GetComponent<tk2dSprite>().SetSprite(spriteName);
		}
	}

	/// <summary>
	/// Styles one table slot for the hand just played. The category comes from currentTableHands.x,
	/// and the pair case also reads y and z. Each effect clip is added under a fixed name right
	/// before Play, because Animation.Play looks a clip up by that name. Slots tagged "2" and "4"
	/// are first moved to layer 8 with ChangeLayer; Reset later moves them back to 0.
	/// </summary>
	private void EffectAnimation(Transform parent)
	{
		// The dragon slot's Effects child is never switched on here. Every other slot has its
		// Effects container turned on, even when the default case below only plays PlayCard.
		if (parent != dragonCards_Transform)
		{
			parent.FindChild("Effects").gameObject.SetActive(true);
		}
		
		switch ((int)currentTableHands.x) 
		{
		// Categories not listed below, such as 0 or 2, play the plain PlayCard clip and leave the
		// Effects children as they were.
		default:

			parent.GetComponent<Animation>().Play("PlayCard");

			break;

		case (1):     //Pair

			// Only this exact pair gets the framed effect. For example, (1, 13, 4) shows
			// effect_frame_2 and ribbons_blue2, while (1, 12, 4) takes the else branch and only
			// plays PlayCard.
			if (currentTableHands.y == 13 && currentTableHands.z == 4)
			{
				// Effects children are matched by name. Any child not named Frame, Ribbon or Text
				// is left untouched.
				foreach(Transform tempTransform in parent.FindChild ("Effects"))
				{
					switch(tempTransform.name)
					{
					case "Frame":
						tempTransform.gameObject.SetActive(true);
						tempTransform.GetComponent<tk2dSprite>().SetSprite("effect_frame_2");
						break;
						
					case "Ribbon":
						tempTransform.GetComponent<tk2dSprite>().SetSprite("ribbons_blue2");
						break;
						
					case "Text":
						ChangeSprite(tempTransform, "big2_" + GameManager.language_Type);
						break;
					default:
						break;
					}
					
				}
				
				// The tag chooses the clip: "1", "2" and "3" use the CPU clips and "4" uses the
				// player clip. Any other tag plays nothing, so only the sprites change.
				switch (parent.tag)
				{
				case "1":
					
					//Play Clip
					parent.GetComponent<Animation>().AddClip(effectClip_Cpu_1, "Effect_CPU_1");
					parent.GetComponent<Animation>().Play("Effect_CPU_1");
					
					break;
					
				case "2":
					ChangeLayer(parent, 8);
					parent.GetComponent<Animation>().AddClip(effectClip_Cpu_2, "Effect_CPU_2");
					parent.GetComponent<Animation>().Play("Effect_CPU_2");
					
					break;
					
				case "3":
					
					//Play Clip 
					parent.GetComponent<Animation>().AddClip(effectClip_Cpu_3, "Effect_CPU_3");
					parent.GetComponent<Animation>().Play("Effect_CPU_3");
					
					break;
					
				case "4":
					ChangeLayer(parent, 8);
					//Play Clip 
					parent.GetComponent<Animation>().AddClip(effectClip_Player, "Effect_Player");
					parent.GetComponent<Animation>().Play("Effect_Player");
					
					break;
				}
			}
			else
			{
				parent.GetComponent<Animation>().Play("PlayCard");
			}
			break;

		// The later categories differ only in styling. Categories 3 and 4 hide Frame and use
		// ribbons_blue3. Categories 8 and 5 hide Frame and use ribbons_red3. Categories 6 and 7
		// show Frame with effect_frame_1 and use ribbons_red. The Text sprite is built as a prefix
		// plus GameManager.language_Type.
		case (3):     //Three of a Kind

			//Deactivate Frame 
			foreach(Transform tempTransform in parent.FindChild ("Effects"))
			{
				switch(tempTransform.name)
				{
				case "Frame":
					tempTransform.gameObject.SetActive(false);
					break;
					
				case "Ribbon":
					tempTransform.GetComponent<tk2dSprite>().SetSprite("ribbons_blue3");
					break;
					
				case "Text":
					ChangeSprite(tempTransform, "toak_" + GameManager.language_Type);
					break;
				default:
					break;
				}
				
			}

			switch (parent.tag)
			{
			case "1":
				
				//Play Clip 
				parent.GetComponent<Animation>().AddClip(effectClip_Cpu_1, "Effect_CPU_1");
				parent.GetComponent<Animation>().Play("Effect_CPU_1");
				
				break;
				
			case "2":
				ChangeLayer(parent, 8);
				parent.GetComponent<Animation>().AddClip(effectClip_Cpu_2, "Effect_CPU_2");
				parent.GetComponent<Animation>().Play("Effect_CPU_2");
				
				break;
				
			case "3":
				
				//Play Clip 
				parent.GetComponent<Animation>().AddClip(effectClip_Cpu_3, "Effect_CPU_3");
				parent.GetComponent<Animation>().Play("Effect_CPU_3");

				break;
				
			case "4":

				ChangeLayer(parent, 8);
				//Play Clip 
				parent.GetComponent<Animation>().AddClip(effectClip_Player, "Effect_Player");
				parent.GetComponent<Animation>().Play("Effect_Player");
				
				break;
			}
		
			break;

		// Same layout as category 3; only the Text sprite prefix differs.
		case (4):     //Straight

			//Deactivate Frame 
			foreach(Transform tempTransform in parent.FindChild ("Effects"))
			{
				switch(tempTransform.name)
				{
				case "Frame":
					tempTransform.gameObject.SetActive(false);
					break;
					
				case "Ribbon":
					tempTransform.GetComponent<tk2dSprite>().SetSprite("ribbons_blue3");
					break;
					
				case "Text":
					ChangeSprite(tempTransform, "straight_" + GameManager.language_Type);
					break;
				default:
					break;
				}
				
			}

			switch (parent.tag)
			{
			case "1":
				
				//Play Clip 
				parent.GetComponent<Animation>().AddClip(effectClip_Cpu_1, "Effect_CPU_1");
				parent.GetComponent<Animation>().Play("Effect_CPU_1");
				
				break;
				
			case "2":
				ChangeLayer(parent, 8);
				parent.GetComponent<Animation>().AddClip(effectClip_Cpu_2, "Effect_CPU_2");
				parent.GetComponent<Animation>().Play("Effect_CPU_2");
				
				break;
				
			case "3":
				
				//Play Clip 
				parent.GetComponent<Animation>().AddClip(effectClip_Cpu_3, "Effect_CPU_3");
				parent.GetComponent<Animation>().Play("Effect_CPU_3");
				
				break;
				
			case "4":

				ChangeLayer(parent, 8);
				//Play Clip 
				parent.GetComponent<Animation>().AddClip(effectClip_Player, "Effect_Player");
				parent.GetComponent<Animation>().Play("Effect_Player");
				
				break;
			}
			break;
			
		// Case order inside a switch has no effect, so 8 being listed before 5 changes nothing.
		case (8):     //Flush

			//Deactivate Frame 
			foreach(Transform tempTransform in parent.FindChild ("Effects"))
			{
				switch(tempTransform.name)
				{
				case "Frame":
					tempTransform.gameObject.SetActive(false);
					break;
					
				case "Ribbon":
					tempTransform.GetComponent<tk2dSprite>().SetSprite("ribbons_red3");
					break;
					
				case "Text":
					ChangeSprite(tempTransform, "flush_" + GameManager.language_Type);
					break;
				default:
					break;
				}
				
			}
			
			switch (parent.tag)
			{
			case "1":
				
				//Play Clip 
				parent.GetComponent<Animation>().AddClip(effectClip_Cpu_1, "Effect_CPU_1");
				parent.GetComponent<Animation>().Play("Effect_CPU_1");
				
				break;
				
			case "2":
				ChangeLayer(parent, 8);
				parent.GetComponent<Animation>().AddClip(effectClip_Cpu_2, "Effect_CPU_2");
				parent.GetComponent<Animation>().Play("Effect_CPU_2");
				
				break;
				
			case "3":
				
				//Play Clip 
				parent.GetComponent<Animation>().AddClip(effectClip_Cpu_3, "Effect_CPU_3");
				parent.GetComponent<Animation>().Play("Effect_CPU_3");
				
				break;
				
			case "4":
				ChangeLayer(parent, 8);
				//Play Clip 
				parent.GetComponent<Animation>().AddClip(effectClip_Player, "Effect_Player");
				parent.GetComponent<Animation>().Play("Effect_Player");
				
				break;
			}
			break;
			
		case (5):     //Full House

			//Deactivate Frame 
			foreach(Transform tempTransform in parent.FindChild ("Effects"))
			{
				switch(tempTransform.name)
				{
				case "Frame":
					tempTransform.gameObject.SetActive(false);
					break;
					
				case "Ribbon":
					tempTransform.GetComponent<tk2dSprite>().SetSprite("ribbons_red3");
					break;
					
				case "Text":
					ChangeSprite(tempTransform, "fullHouse_" + GameManager.language_Type);
					break;
				default:
					break;
				}
				
			}
			
			switch (parent.tag)
			{
			case "1":
				
				//Play Clip 
				parent.GetComponent<Animation>().AddClip(effectClip_Cpu_1, "Effect_CPU_1");
				parent.GetComponent<Animation>().Play("Effect_CPU_1");
				
				break;
				
			case "2":
				ChangeLayer(parent, 8);
				parent.GetComponent<Animation>().AddClip(effectClip_Cpu_2, "Effect_CPU_2");
				parent.GetComponent<Animation>().Play("Effect_CPU_2");
				
				break;
				
			case "3":
				
				//Play Clip 
				parent.GetComponent<Animation>().AddClip(effectClip_Cpu_3, "Effect_CPU_3");
				parent.GetComponent<Animation>().Play("Effect_CPU_3");
				
				break;
				
			case "4":
				ChangeLayer(parent, 8);
				//Play Clip 
				parent.GetComponent<Animation>().AddClip(effectClip_Player, "Effect_Player");
				parent.GetComponent<Animation>().Play("Effect_Player");
				
				break;
			}
			break;
			
		// The Frame is switched back on here, because categories 3, 4, 5 and 8 may have left it
		// inactive.
		case (6):     //Four of a Kind
			
			foreach(Transform tempTransform in parent.FindChild ("Effects"))
			{
				switch(tempTransform.name)
				{
				case "Frame":
					tempTransform.gameObject.SetActive(true);
					tempTransform.GetComponent<tk2dSprite>().SetSprite("effect_frame_1");
					break;
					
				case "Ribbon":
					tempTransform.GetComponent<tk2dSprite>().SetSprite("ribbons_red");
					break;
					
				case "Text":
					ChangeSprite(tempTransform, "foak_" + GameManager.language_Type);
					break;
				default:
					break;
				}
				
			}
			
			switch (parent.tag)
			{
			case "1":
				
				//Play Clip 
				parent.GetComponent<Animation>().AddClip(effectClip_Cpu_1, "Effect_CPU_1");
				parent.GetComponent<Animation>().Play("Effect_CPU_1");
				
				break;
				
			case "2":
				ChangeLayer(parent, 8);
				parent.GetComponent<Animation>().AddClip(effectClip_Cpu_2, "Effect_CPU_2");
				parent.GetComponent<Animation>().Play("Effect_CPU_2");
				
				break;
				
			case "3":
				
				//Play Clip 
				parent.GetComponent<Animation>().AddClip(effectClip_Cpu_3, "Effect_CPU_3");
				parent.GetComponent<Animation>().Play("Effect_CPU_3");
				
				break;
				
			case "4":
				ChangeLayer(parent, 8);
				//Play Clip 
				parent.GetComponent<Animation>().AddClip(effectClip_Player, "Effect_Player");
				parent.GetComponent<Animation>().Play("Effect_Player");
				
				break;
			}
			break;
			
		case (7):     //Straight Flush
			
			foreach(Transform tempTransform in parent.FindChild ("Effects"))
			{
				switch(tempTransform.name)
				{
				case "Frame":
					tempTransform.gameObject.SetActive(true);
					tempTransform.GetComponent<tk2dSprite>().SetSprite("effect_frame_1");
					break;
					
				case "Ribbon":
					tempTransform.GetComponent<tk2dSprite>().SetSprite("ribbons_red");
					break;
					
				case "Text":
					ChangeSprite(tempTransform, "straightFlush_" + GameManager.language_Type);
					break;
				default:
					break;
				}
				
			}
			
			switch (parent.tag)
			{
			case "1":
				
				//Play Clip 
				parent.GetComponent<Animation>().AddClip(effectClip_Cpu_1, "Effect_CPU_1");
				parent.GetComponent<Animation>().Play("Effect_CPU_1");
				
				break;
				
			case "2":
				ChangeLayer(parent, 8);
				parent.GetComponent<Animation>().AddClip(effectClip_Cpu_2, "Effect_CPU_2");
				parent.GetComponent<Animation>().Play("Effect_CPU_2");
				
				break;
				
			case "3":
				
				//Play Clip 
				parent.GetComponent<Animation>().AddClip(effectClip_Cpu_3, "Effect_CPU_3");
				parent.GetComponent<Animation>().Play("Effect_CPU_3");
				
				break;
				
			case "4":
				ChangeLayer(parent, 8);
				//Play Clip 
				parent.GetComponent<Animation>().AddClip(effectClip_Player, "Effect_Player");
				parent.GetComponent<Animation>().Play("Effect_Player");
				
				break;
			}
			break;
			
		// Category 13 clears playerTableTransforms, whichever slot parent is. Each active child
		// other than the four fixed ones is reparented to spawnerTransform before Despawn, which
		// lowers childCount. The outer loop repeats these passes until exactly four children
		// remain.
		case (13):    //Wheel
			
			while(playerTableTransforms.childCount > 4)
			{
				foreach (Transform tempTransform in playerTableTransforms)
				{
					if(tempTransform.name != "Effects" && tempTransform.name != "Pass" && tempTransform.name != "YouWin"  && tempTransform.name != "Clear" && tempTransform.gameObject.activeSelf)
					{
						tempTransform.parent = spawnerTransform;
						PathologicalGames.PoolManager.Pools["CardSpawner"].Despawn(tempTransform);
					}
				} 
			}

			{
				// Reads the YouWin/Text child directly under parent rather than under Effects, so
				// the slot passed in must have a YouWin child.
				Transform tempTransform1 = parent.FindChild ("YouWin").FindChild ("Text");
				
				//Change Sprite
				ChangeSprite(tempTransform1, "dragon_" + GameManager.language_Type);
			}
			
			//Play Clip 
			parent.GetComponent<Animation>().AddClip(effectClip_Dragon, "Effect_Dragon");
			parent.GetComponent<Animation>().Play("Effect_Dragon");
			
			break;
		}
	}

	//Table의 카드 뒤에 있는 애니메이션 이펙트 파츠 리셋
	private void Reset(Transform parentTransform)
	{
		// tempInt is the number of fixed children each slot keeps, and it matches the name filters
		// below. The player table keeps 4 (Effects, Pass, YouWin, Clear), the dragon slot keeps 1
		// (YouWin), and every other slot keeps 3 (Effects, Pass, Clear).
		int tempInt = 0;
		
		if (parentTransform == playerTableTransforms)
		{
			tempInt = 4;
		}
		else if(parentTransform == dragonCards_Transform)
		{
			tempInt = 1;
		}
		else
		{
			tempInt = 3;
		}
		
		//Stop All Animations 먼저 멈춰주고 for문 검사하자. 이렇게 하지 않으면 Layer를 모두 0으로 바꾸거나,
		//프레임의 alpha가 0으로 바뀌기 때문에 몽타주등에서 카드에서 이펙트효과가 사라진다.
		parentTransform.GetComponent<Animation>().Stop();
		
		//PassButton OFF
		if (parentTransform != dragonCards_Transform)
		{
			// Only the dragon slot skips this step; every other slot must have a Pass child, or
			// FindChild returns null here.
			parentTransform.FindChild("Pass").gameObject.SetActive(false);
		}

		// Each pass resets the whole slot to layer 0, undoing the layer 8 set by EffectAnimation.
		// It then returns active non-fixed children to the CardSpawner pool, reparenting each to
		// spawnerTransform so childCount falls toward tempInt. Example: a CPU slot holding 3 fixed
		// children and 5 cards needs childCount to drop from 8 to 3.
		while(parentTransform.childCount > tempInt)
		{
			ChangeLayer(parentTransform, 0);
			//Deactivate All Table Cards
			foreach (Transform tempTransform in parentTransform)
			{
				//Default Deactivate
				//Cards
				if(parentTransform != playerTableTransforms && parentTransform != dragonCards_Transform)
				{
					if(tempTransform.name != "Effects" && tempTransform.name != "Pass" && tempTransform.name != "Clear" && tempTransform.gameObject.activeSelf)
					{
						tempTransform.parent = spawnerTransform;
						PathologicalGames.PoolManager.Pools["CardSpawner"].Despawn(tempTransform);
					}
				}
				//Dragon Cards
				else if(parentTransform == dragonCards_Transform)
				{
					if(tempTransform.name != "YouWin" && tempTransform.gameObject.activeSelf)
					{
						tempTransform.parent = spawnerTransform;
						PathologicalGames.PoolManager.Pools["CardSpawner"].Despawn(tempTransform);
					}
				}
				else
				{
					if(tempTransform.name != "Effects" && tempTransform.name != "Pass" && tempTransform.name != "YouWin"  && tempTransform.name != "Clear" && tempTransform.gameObject.activeSelf)
					{
						tempTransform.parent = spawnerTransform;
						PathologicalGames.PoolManager.Pools["CardSpawner"].Despawn(tempTransform);
					}
				}
			}
		}
	}

	//각종 돈 계산
	private void ResultCheck(List<Vector3> selection, List<Vector3> tempList, HandOrder order) 
	{
		// Multipliers are written only when the two lists have the same count. Otherwise every
		// GameOverManager field keeps its earlier value.
		if(selection.Count == tempList.Count)
		{
			int winner_Const = 1;
			int threePair = 1;
			int fullPair = 1;
			int fourPair = 1;
			int bonusDouble = 1;
			int bonusTriple = 1;

			// winner_Const doubles for each selected card whose x is 13. For example, two such
			// cards give 1 × 2 × 2 = 4.
			foreach(Vector3 temp in selection)
			{
				if(temp.x == 13)
				{
					winner_Const *= 2;
				}
			}
			
			// The hand category sets bonuses: 4 sets bonusTriple, 5 sets fourPair, 6 sets
			// threePair, 7 sets both fullPair and bonusTriple, and 13 sets bonusDouble. Every
			// other category leaves all bonuses at 1.
			switch((int)currentTableHands.x)
			{
			case (4):
				bonusTriple = 2;
				break;
				
			case (5):
				fourPair = 2;
				break;
				
			case (6):
				threePair = 2;
				break;
				
			case (7):
				fullPair = 2;
				bonusTriple = 2;
				break;

			case (13):
				bonusDouble = 2;
				break;
			}

			//돈을 계산해줄 수 있는 카드의 남은 갯수는 복사 해둔 다음 GameOverScene 데이터 넘기자
			GameOverManager.player_Deck_List = new List<Vector3>(own_Deck_List);
			GameOverManager.cpu_1_Deck_List = new List<Vector3>(cpu_1_Deck_List);
			GameOverManager.cpu_2_Deck_List = new List<Vector3>(cpu_2_Deck_List);
			GameOverManager.cpu_3_Deck_List = new List<Vector3>(cpu_3_Deck_List);

			// The constructor's argument order differs from the declaration order above:
			// bonusDouble comes before fourPair, and fourPair before bonusTriple.
			GameOverManager.winner_Multiplier = new WinnerMultiplier(winner_Const, threePair, fullPair, bonusDouble, fourPair, bonusTriple);
			// All four loser multipliers start at zero, so the seat the switch below does not fill
			// keeps (0,0,0,0). Under West that is cpu_1, under North cpu_2, under East cpu_3 and
			// under South the player.
			GameOverManager.cpu_1_Multiplier = new LoserMultiplier(0, 0, 0, 0);
			GameOverManager.cpu_2_Multiplier = new LoserMultiplier(0, 0, 0, 0);
			GameOverManager.cpu_3_Multiplier = new LoserMultiplier(0, 0, 0, 0);
			GameOverManager.player_Multiplier = new LoserMultiplier(0, 0, 0, 0);


			// Each case scores the other three seats. LoserCheck returns a Vector3, which widens
			// to Vector4 with w set to 0; only x, y and z are read, and each deck's current Count
			// is passed as the fourth value.
			switch(order)
			{
			case HandOrder.West: //Player1
				Vector4 tempVector = Vector4.zero;
				
				//cpu_2
				tempVector = LoserCheck(cpu_2_Deck_List);
				GameOverManager.cpu_2_Multiplier = new LoserMultiplier((int)tempVector.x, (int)tempVector.y, (int)tempVector.z, cpu_2_Deck_List.Count);
									
				//cpu_3
				tempVector = LoserCheck(cpu_3_Deck_List);
				GameOverManager.cpu_3_Multiplier = new LoserMultiplier((int)tempVector.x, (int)tempVector.y, (int)tempVector.z, cpu_3_Deck_List.Count);
				
				//own
				tempVector = LoserCheck(own_Deck_List);
				GameOverManager.player_Multiplier = new LoserMultiplier((int)tempVector.x, (int)tempVector.y, (int)tempVector.z, own_Deck_List.Count);
				
				break;
				
			case HandOrder.North: //Player2
				Vector4 tempVector1 = Vector4.zero;
				
				//cpu_1
				tempVector1 = LoserCheck(cpu_1_Deck_List);
				GameOverManager.cpu_1_Multiplier = new LoserMultiplier((int)tempVector1.x, (int)tempVector1.y, (int)tempVector1.z, cpu_1_Deck_List.Count);
				
				//cpu_3
				tempVector1 = LoserCheck(cpu_3_Deck_List);
				GameOverManager.cpu_3_Multiplier = new LoserMultiplier((int)tempVector1.x, (int)tempVector1.y, (int)tempVector1.z, cpu_3_Deck_List.Count);
				
				//own
				tempVector1 = LoserCheck(own_Deck_List);
				GameOverManager.player_Multiplier = new LoserMultiplier((int)tempVector1.x, (int)tempVector1.y, (int)tempVector1.z, own_Deck_List.Count);

				break;
				
			case HandOrder.East: //Player3
				Vector4 tempVector2 = Vector4.zero;
				
				//cpu_1
				tempVector2 = LoserCheck(cpu_1_Deck_List);
				GameOverManager.cpu_1_Multiplier = new LoserMultiplier((int)tempVector2.x, (int)tempVector2.y, (int)tempVector2.z, cpu_1_Deck_List.Count);

				//cpu_2
				tempVector2 = LoserCheck(cpu_2_Deck_List);
				GameOverManager.cpu_2_Multiplier = new LoserMultiplier((int)tempVector2.x, (int)tempVector2.y, (int)tempVector2.z, cpu_2_Deck_List.Count);

				//own
				tempVector2 = LoserCheck(own_Deck_List);
				GameOverManager.player_Multiplier = new LoserMultiplier((int)tempVector2.x, (int)tempVector2.y, (int)tempVector2.z, own_Deck_List.Count);

				break;
				
			case HandOrder.South: //Player4
				Vector4 tempVector3 = Vector4.zero;
				
				//cpu_1
				tempVector3 = LoserCheck(cpu_1_Deck_List);
				GameOverManager.cpu_1_Multiplier = new LoserMultiplier((int)tempVector3.x, (int)tempVector3.y, (int)tempVector3.z, cpu_1_Deck_List.Count);
				
				//cpu_2			
				tempVector3 = LoserCheck(cpu_2_Deck_List);
				GameOverManager.cpu_2_Multiplier = new LoserMultiplier((int)tempVector3.x, (int)tempVector3.y, (int)tempVector3.z, cpu_2_Deck_List.Count);
				
				//cpu_3									
				tempVector3 = LoserCheck(cpu_3_Deck_List);
				GameOverManager.cpu_3_Multiplier = new LoserMultiplier((int)tempVector3.x, (int)tempVector3.y, (int)tempVector3.z, cpu_3_Deck_List.Count);

				break;
			}
		}
	}

	//Simulation으로 승패는 알고 있으니 Sim결과에 따른 저장코드
	private void SimResultCheck(List<Vector3> selection, List<Vector3> tempList, HandOrder order, Vector4 tableHands) 
	{
		// Uses the same arithmetic as ResultCheck but reads the category from the tableHands
		// argument and writes only the sim_ fields. GameOverManager is untouched.
		if(selection.Count == tempList.Count)
		{
			int winner_Const = 1;
			int threePair = 1;
			int fullPair = 1;
			int fourPair = 1;
			int bonusDouble = 1;
			int bonusTriple = 1;
			
			// Same doubling per selected card with x equal to 13 as in ResultCheck.
			foreach(Vector3 temp in selection)
			{
				if(temp.x == 13)
				{
					winner_Const *= 2;
				}
			}
			
			switch((int)tableHands.x)
			{
			case (4):
				bonusTriple = 2;
				break;
				
			case (5):
				fourPair = 2;
				break;
				
			case (6):
				threePair = 2;
				break;
				
			case (7):
				fullPair = 2;
				bonusTriple = 2;
				break;
				
			case (13):
				bonusDouble = 2;
				break;
			}

			//HandOrder에 따라 승자이면 승 Multiplier상수, 패자이면 남은 카드갯수즉 벌칙 Multiplier상수 계산하여 저장.
			
			sim_Winner_Multiplier = new WinnerMultiplier(winner_Const, threePair, fullPair, bonusDouble, fourPair, bonusTriple);
			// All four sim loser multipliers are zeroed first, so the seat the switch skips stays
			// (0,0,0,0).
			sim_Cpu_1_Multiplier = new LoserMultiplier(0, 0, 0, 0);
			sim_Cpu_2_Multiplier = new LoserMultiplier(0, 0, 0, 0);
			sim_Cpu_3_Multiplier = new LoserMultiplier(0, 0, 0, 0);
			sim_Cpu_4_Multiplier = new LoserMultiplier(0, 0, 0, 0);
			
			// Seats are chosen by the tempOrder field, not by the order argument, so tempOrder
			// must already hold the intended seat when this runs.
			switch(tempOrder)
			{
			case HandOrder.West: //Player1
				Vector4 tempVector = Vector4.zero;
				
				//cpu_2
				tempVector = LoserCheck(sim_Cpu_2_Deck_List);
				sim_Cpu_2_Multiplier = new LoserMultiplier((int)tempVector.x, (int)tempVector.y, (int)tempVector.z, sim_Cpu_2_Deck_List.Count);
				
				//cpu_3
				tempVector = LoserCheck(sim_Cpu_3_Deck_List);
				sim_Cpu_3_Multiplier = new LoserMultiplier((int)tempVector.x, (int)tempVector.y, (int)tempVector.z, sim_Cpu_3_Deck_List.Count);
				
				//own
				tempVector = LoserCheck(sim_Cpu_4_Deck_List);
				// The seat commented as own is scored from sim_Cpu_4_Deck_List and stored in
				// sim_Cpu_4_Multiplier.
				sim_Cpu_4_Multiplier = new LoserMultiplier((int)tempVector.x, (int)tempVector.y, (int)tempVector.z, sim_Cpu_4_Deck_List.Count);
				
				break;
				
			case HandOrder.North: //Player2
				Vector4 tempVector1 = Vector4.zero;
				
				//cpu_1
				tempVector1 = LoserCheck(sim_Cpu_1_Deck_List);
				sim_Cpu_1_Multiplier = new LoserMultiplier((int)tempVector1.x, (int)tempVector1.y, (int)tempVector1.z, sim_Cpu_1_Deck_List.Count);
				
				//cpu_3
				tempVector1 = LoserCheck(sim_Cpu_3_Deck_List);
				sim_Cpu_3_Multiplier = new LoserMultiplier((int)tempVector1.x, (int)tempVector1.y, (int)tempVector1.z, sim_Cpu_3_Deck_List.Count);
				
				//own
				tempVector1 = LoserCheck(sim_Cpu_4_Deck_List);
				sim_Cpu_4_Multiplier = new LoserMultiplier((int)tempVector1.x, (int)tempVector1.y, (int)tempVector1.z, sim_Cpu_4_Deck_List.Count);
				
				break;
				
			case HandOrder.East: //Player3
				Vector4 tempVector2 = Vector4.zero;
				
				//cpu_1
				tempVector2 = LoserCheck(sim_Cpu_1_Deck_List);
				sim_Cpu_1_Multiplier = new LoserMultiplier((int)tempVector2.x, (int)tempVector2.y, (int)tempVector2.z, sim_Cpu_1_Deck_List.Count);
				
				//cpu_2
				tempVector2 = LoserCheck(sim_Cpu_2_Deck_List);
				sim_Cpu_2_Multiplier = new LoserMultiplier((int)tempVector2.x, (int)tempVector2.y, (int)tempVector2.z, sim_Cpu_2_Deck_List.Count);
				
				//own
				tempVector2 = LoserCheck(sim_Cpu_4_Deck_List);
				sim_Cpu_4_Multiplier = new LoserMultiplier((int)tempVector2.x, (int)tempVector2.y, (int)tempVector2.z, sim_Cpu_4_Deck_List.Count);
				
				break;
				
			case HandOrder.South: //Player4
				Vector4 tempVector3 = Vector4.zero;
				
				//cpu_1
				tempVector3 = LoserCheck(sim_Cpu_1_Deck_List);
				sim_Cpu_1_Multiplier = new LoserMultiplier((int)tempVector3.x, (int)tempVector3.y, (int)tempVector3.z, sim_Cpu_1_Deck_List.Count);
				
				//cpu_2			
				tempVector3 = LoserCheck(sim_Cpu_2_Deck_List);
				sim_Cpu_2_Multiplier = new LoserMultiplier((int)tempVector3.x, (int)tempVector3.y, (int)tempVector3.z, sim_Cpu_2_Deck_List.Count);
				
				//cpu_3									
				tempVector3 = LoserCheck(sim_Cpu_3_Deck_List);
				sim_Cpu_3_Multiplier = new LoserMultiplier((int)tempVector3.x, (int)tempVector3.y, (int)tempVector3.z, sim_Cpu_3_Deck_List.Count);
				
				break;
			}
		}
	}

	//잔여 카드갯수에 따른 각종 Multiplier 계산
	private Vector3 LoserCheck(List<Vector3> deck)
	{
		// Returns (cardAmount_Const, threePair, fourPair), and at most one of them becomes 2,
		// based on how many cards are left. Counts below 8 give (1,1,1), 8 to 10 give (2,1,1), 11
		// or 12 give (1,2,1), and 13 or more give (1,1,2). For example, 12 cards left give
		// (1,2,1).
		int cardAmount_Const = 1;
		int threePair = 1;
		int fourPair = 1;

		if(deck.Count >= 8 && deck.Count < 11)
		{
			cardAmount_Const = 2;
		}
		else if(deck.Count >= 11 && deck.Count < 13)
		{
			threePair = 2;
		}
		else if(deck.Count >= 13)
		{
			fourPair = 2;
		}

		return new Vector3(cardAmount_Const, threePair, fourPair);
	}

	//Reset button
	private void ButtonReset(int type)
	{
		// Type 0 plays Button_FadeOut on each active child of bottom_Transform's Bottom child, so
		// inactive buttons are skipped. Type 1 and any other value do nothing.
		switch(type)
		{
		case 0:
			Transform tempTransform = bottom_Transform.FindChild("Bottom");
			
			foreach(Transform tempChild in tempTransform)
			{
				if(tempChild.gameObject.activeSelf)
				{
					tempChild.GetComponent<Animation>().Play("Button_FadeOut");
				}
			}
			break;

		case 1:
			break;
		}
	}
}
