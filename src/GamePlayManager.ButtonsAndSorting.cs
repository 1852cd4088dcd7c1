/*
 * Decides which hand-type buttons to offer for the player's cards and lays them out, then
 * re-orders the cards held by the player and the CPU seats. ButtonCheck maps the table's hand code
 * (currentTableHands.x) to the hand codes the player may answer with. For each code it sets
 * smart_Counter, calls HandsCheck, and takes a non-empty smartTransform_List afterwards to mean
 * that hand can be played. The sort methods share one convention: a card Vector3's z holds the
 * local x of the transform that shows it. Transforms are found by matching localPosition.x to z,
 * moved to new slots, and z is rewritten to the new slot x so the link holds for the next sort.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class GamePlayManager : MonoBehaviour {

	/// <summary>
	/// Builds btnTransform_List in a fixed order, positions and shows those buttons, and leaves
	/// smart_Counter at "0". The order in which buttons are added decides their left-to-right order
	/// on screen.
	/// </summary>
	void ButtonCheck(){
		HandsCheck(own_Deck_List , currentSelections);
		List<Transform> btnTransform_List = new List<Transform> ();

		// Codes used here: "2" pair, "3" toak, "4" straight, "8" flush, "5" full house, "6" foak,
		// "7" straight flush. Cases 0 and 100 test every code, each one gated by a count. Any
		// other table code tests its own code plus the codes listed after it in its case. A table
		// code with no case adds no buttons.
		switch ((int)currentTableHands.x) {
		case 0:
			// Resets the smart selection state and runs one plain HandsCheck before any code is
			// tried, so the btn_/current counts read below come from this hand.
			smart_Index = -1;
			smartTransform_List.Clear ();
			HandsCheck(own_Deck_List , currentSelections);
			// Each probe clears smartTransform_List before and after, so a result left over from
			// one hand code cannot make the next code's button appear.
			if(btn_pairCounts > 0){
				smartTransform_List.Clear ();
				smart_Counter = "2";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_Pair_Transform);
				}
				smartTransform_List.Clear ();
			}
			if(btn_toakCounts > 0){
				smartTransform_List.Clear ();
				smart_Counter = "3";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_Toak_Transform);
				}
				smartTransform_List.Clear ();
			}
			if(btn_straightCounts > 0){
				smartTransform_List.Clear ();
				smart_Counter = "4";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_Straight_Transform);
				}
				smartTransform_List.Clear ();
			}
			if(btn_flushCounts > 0){
				smartTransform_List.Clear ();
				smart_Counter = "8";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_Flush_Transform);
				}
				smartTransform_List.Clear ();
			}
			if(btn_fullHouseCounts > 0){
				smartTransform_List.Clear ();
				smart_Counter = "5";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_FullHouse_Transform);
				}
				smartTransform_List.Clear ();
			}
			if(btn_foakCounts > 0){
				smartTransform_List.Clear ();
				smart_Counter = "6";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_Foak_Transform);
				}
				smartTransform_List.Clear ();
			}
			if(btn_straightflushCounts > 0){
				smartTransform_List.Clear ();
				smart_Counter = "7";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_SF_Transform);
				}
				smartTransform_List.Clear ();
			}
			smartTransform_List.Clear ();
			break;
		case 2:
			smart_Index = -1;
			smartTransform_List.Clear ();
			HandsCheck(own_Deck_List , currentSelections);
			smart_Counter = "2";
			HandsCheck(own_Deck_List , currentSelections);
			if(smartTransform_List.Count > 0){
				btnTransform_List.Add(btn_Pair_Transform);
			}
			smartTransform_List.Clear ();
			break;
		case 3:
			smart_Index = -1;
			smartTransform_List.Clear ();
			HandsCheck(own_Deck_List , currentSelections);
			smart_Counter = "3";
			HandsCheck(own_Deck_List , currentSelections);
			if(smartTransform_List.Count > 0){
				btnTransform_List.Add(btn_Toak_Transform);
			}
			smartTransform_List.Clear ();
			break;
		case 4:
			smart_Index = -1;
			smartTransform_List.Clear ();
			HandsCheck(own_Deck_List , currentSelections);
			smart_Counter = "4";
			HandsCheck(own_Deck_List , currentSelections);
			if(smartTransform_List.Count > 0){
				btnTransform_List.Add(btn_Straight_Transform);
			}
			smartTransform_List.Clear ();
			// The flush, four-of-a-kind and straight-flush probes are gated by the current counts,
			// but the full-house probe at "5" always runs.
			if(currentFlushCounts > 0){
				smart_Counter = "8";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_Flush_Transform);
				}
				smartTransform_List.Clear ();
			}
			smart_Counter = "5";
			HandsCheck(own_Deck_List , currentSelections);
			if(smartTransform_List.Count > 0){
				btnTransform_List.Add(btn_FullHouse_Transform);
			}
			smartTransform_List.Clear ();
			if(currentFoAKCounts > 0){
				smart_Counter = "6";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_Foak_Transform);
				}
				smartTransform_List.Clear ();
			}
			if(currentStraightFlushCounts > 0){
				smart_Counter = "7";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_SF_Transform);
				}
				smartTransform_List.Clear ();
			}
			break;
		case 8:
			smart_Index = -1;
			smartTransform_List.Clear ();
			HandsCheck(own_Deck_List , currentSelections);
			smart_Counter = "8";
			HandsCheck(own_Deck_List , currentSelections);
			if(smartTransform_List.Count > 0){
				btnTransform_List.Add(btn_Flush_Transform);
			}
			smartTransform_List.Clear ();
			smart_Counter = "5";
			HandsCheck(own_Deck_List , currentSelections);
			if(smartTransform_List.Count > 0){
				btnTransform_List.Add(btn_FullHouse_Transform);
			}
			smartTransform_List.Clear ();
			if(currentFoAKCounts > 0){
				smart_Counter = "6";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_Foak_Transform);
				}
				smartTransform_List.Clear ();
			}
			if(currentStraightFlushCounts > 0){
				smart_Counter = "7";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_SF_Transform);
				}
				smartTransform_List.Clear ();
			}
			break;
		case 5:
			smart_Index = -1;
			smartTransform_List.Clear ();
			HandsCheck(own_Deck_List , currentSelections);
			smart_Counter = "5";
			HandsCheck(own_Deck_List , currentSelections);
			if(smartTransform_List.Count > 0){
				btnTransform_List.Add(btn_FullHouse_Transform);
			}
			smartTransform_List.Clear ();
			if(currentFoAKCounts > 0){
				smart_Counter = "6";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_Foak_Transform);
				}
				smartTransform_List.Clear ();
			}
			if(currentStraightFlushCounts > 0){
				smart_Counter = "7";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_SF_Transform);
				}
				smartTransform_List.Clear ();
			}
			break;
		case 6:
			smart_Index = -1;
			smartTransform_List.Clear ();
			HandsCheck(own_Deck_List , currentSelections);
			smart_Counter = "6";
			HandsCheck(own_Deck_List , currentSelections);
			if(smartTransform_List.Count > 0){
				btnTransform_List.Add(btn_Foak_Transform);
			}
			smartTransform_List.Clear ();
			if(currentStraightFlushCounts > 0){
				smart_Counter = "7";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_SF_Transform);
				}
				smartTransform_List.Clear ();
			}
			break;
		case 7:
			smart_Index = -1;
			smartTransform_List.Clear ();
			HandsCheck(own_Deck_List , currentSelections);
			smart_Counter = "7";
			HandsCheck(own_Deck_List , currentSelections);
			if(smartTransform_List.Count > 0){
				btnTransform_List.Add(btn_SF_Transform);
			}
			smartTransform_List.Clear ();
			break;
		// Unlike case 0, this case gates flush, four-of-a-kind and straight flush on the current*
		// counts rather than the btn_* counts.
		case 100:
			smart_Index = -1;
			smartTransform_List.Clear ();
			HandsCheck(own_Deck_List , currentSelections);
			if(btn_pairCounts > 0){
				smart_Counter = "2";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_Pair_Transform);
				}
				smartTransform_List.Clear ();
			}
			if(btn_toakCounts > 0){
				smart_Counter = "3";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_Toak_Transform);
				}
				smartTransform_List.Clear ();
			}
			if(btn_straightCounts > 0){
				smart_Counter = "4";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_Straight_Transform);
				}
				smartTransform_List.Clear ();
			}
			if(currentFlushCounts > 0){
				smart_Counter = "8";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_Flush_Transform);
				}
				smartTransform_List.Clear ();
			}
			if(btn_fullHouseCounts > 0){
				smart_Counter = "5";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_FullHouse_Transform);
				}
				smartTransform_List.Clear ();
			}
			if(currentFoAKCounts > 0){
				smart_Counter = "6";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_Foak_Transform);
				}
				smartTransform_List.Clear ();
			}
			if(currentStraightFlushCounts > 0){
				smart_Counter = "7";
				HandsCheck(own_Deck_List , currentSelections);
				if(smartTransform_List.Count > 0){
					btnTransform_List.Add(btn_SF_Transform);
				}
				smartTransform_List.Clear ();
			}
			break;
		}

		// Set back to "0" before the closing HandsCheck, so that call runs with no hand code in
		// effect.
		smart_Counter = "0";
		// Buttons sit 1.75 apart, centred on x = 5.45: x = 5.45 + (i - (n-1)/2) * 1.75. For n = 4,
		// i = 0 gives 5.45 - 1.5*1.75 = 2.825, matching the first entry. The cases stop at 7
		// because cases 0 and 100 can add at most seven buttons; a count of 0 skips positioning.
		switch (btnTransform_List.Count) {
		case 1:
			btnTransform_List[0].localPosition = new Vector3(5.45F , 0.8F , 0F);
			break;
		case 2:
			btnTransform_List[0].localPosition = new Vector3(4.575F , 0.8F , 0F);
			btnTransform_List[1].localPosition = new Vector3(6.325F , 0.8F , 0F);
			break;
		case 3:
			btnTransform_List[0].localPosition = new Vector3(3.6999998F , 0.8F , 0F);
			btnTransform_List[1].localPosition = new Vector3(5.45F , 0.8F , 0F);
			btnTransform_List[2].localPosition = new Vector3(7.2F , 0.8F , 0F);
			break;
		case 4:
			btnTransform_List[0].localPosition = new Vector3(2.8249998F , 0.8F , 0F);
			btnTransform_List[1].localPosition = new Vector3(4.575F , 0.8F , 0F);
			btnTransform_List[2].localPosition = new Vector3(6.325F , 0.8F , 0F);
			btnTransform_List[3].localPosition = new Vector3(8.075F , 0.8F , 0F);
			break;
		case 5:
			btnTransform_List[0].localPosition = new Vector3(1.9499998F , 0.8F , 0F);
			btnTransform_List[1].localPosition = new Vector3(3.6999998F , 0.8F , 0F);
			btnTransform_List[2].localPosition = new Vector3(5.45F , 0.8F , 0F);
			btnTransform_List[3].localPosition = new Vector3(7.2F , 0.8F , 0F);
			btnTransform_List[4].localPosition = new Vector3(8.95F , 0.8F , 0F);
			break;
		case 6:
			btnTransform_List[0].localPosition = new Vector3(1.0749998F , 0.8F , 0F);
			btnTransform_List[1].localPosition = new Vector3(2.8249998F , 0.8F , 0F);
			btnTransform_List[2].localPosition = new Vector3(4.575F , 0.8F , 0F);
			btnTransform_List[3].localPosition = new Vector3(6.325F , 0.8F , 0F);
			btnTransform_List[4].localPosition = new Vector3(8.075F , 0.8F , 0F);
			btnTransform_List[5].localPosition = new Vector3(9.825F , 0.8F , 0F);
			break;
		case 7:
			btnTransform_List[0].localPosition = new Vector3(0.19999981F , 0.8F , 0F);
			btnTransform_List[1].localPosition = new Vector3(1.9499998F , 0.8F , 0F);
			btnTransform_List[2].localPosition = new Vector3(3.6999998F , 0.8F , 0F);
			btnTransform_List[3].localPosition = new Vector3(5.45F , 0.8F , 0F);
			btnTransform_List[4].localPosition = new Vector3(7.2F , 0.8F , 0F);
			btnTransform_List[5].localPosition = new Vector3(8.95F , 0.8F , 0F);
			btnTransform_List[6].localPosition = new Vector3(10.7F , 0.8F , 0F);
			break;
		}
			
		// Index 0 and every even index get the "Light" sprite and odd indices get "Deep", so
		// neighbouring buttons alternate.
		for(int i =0;i<btnTransform_List.Count;i++){
			string tta = string.Empty;
			btnTransform_List[i].gameObject.SetActive(true);
			if(i == 0){
				tta = "Light";
			}else if(i%2 == 0){
				tta = "Light";
			}else{
				tta = "Deep";
			}

			btnTransform_List[i].GetComponent<tk2dSprite>().SetSprite(spriteName + tta);
			btnTransform_List[i].GetComponent<Animation>().Play("Button_FadeIn");
			// QueueMode.CompleteOthers starts the idle loop only after the fade-in finishes.
			btnTransform_List[i].GetComponent<Animation>().PlayQueued("Button_Idle" , QueueMode.CompleteOthers);
		}
		// Passes the current selection as both arguments, now with smart_Counter at "0".
		HandsCheck(currentSelections , currentSelections);
	}


	/// <summary>
	/// Orders the player's cards, lays their transforms out left to right with rising draw order,
	/// fits colliders to the overlapped layout, and moves the whole hand so it stays centred as it
	/// shrinks.
	/// </summary>
	void SortPlayerCards(){
		// A copy, because matched transforms are removed from it while own_DeckTransform_List is
		// still needed.
		List<Transform> currentTransform_List = new List<Transform>(own_DeckTransform_List);
		List<Transform> sortTransform_List = new List<Transform>();

		// Bubble passes that swap only neighbours with equal x and larger y first. The x order is
		// never changed; only runs of equal x that are already adjacent end up in ascending y.
		for(int i=0;i<own_Deck_List.Count;i++){
			for(int j=0;j<own_Deck_List.Count;j++){
				if(j < own_Deck_List.Count-1){
					if(own_Deck_List[j].x == own_Deck_List[j+1].x){
						if(own_Deck_List[j].y > own_Deck_List[j+1].y){
							Vector3 tmp = own_Deck_List[j+1];
							Vector3 tmp2 = own_Deck_List[j];
							own_Deck_List[j+1] = tmp2;
							own_Deck_List[j] = tmp;
						}
					}
				}
			}
		}

		// For each card in the new order, finds the transform whose current local x equals the
		// card's z.
		for(int i=0;i<own_Deck_List.Count;i++){
			foreach(Transform tt in currentTransform_List){
				if(tt.localPosition.x == own_Deck_List[i].z){
					// Slot i goes to x = -6 + i and z = -i. For example, i = 3 gives x = -3, z =
					// -3 and card sorting order 6, so each later card draws over the one before.
					tt.localPosition = new Vector3(-6+(i*(1)) , tt.localPosition.y , i*-1);
					tt.FindChild("Card").GetComponent<tk2dSprite>().SortingOrder = i * 2;
					int sortOrder = tt.FindChild("Card").GetComponent<tk2dSprite>().SortingOrder;

					// Inside the card, "Suit_A" draws one step above the card face (2i+1) and
					// every other child two steps above (2i+2). That keeps a card's parts together
					// and below the next card, which starts at 2i+2.
					foreach (Transform tt2 in tt.FindChild("Card")){
						switch(tt2.name){
						case "Suit_A":
							tt2.GetComponent<tk2dSprite>().SortingOrder = sortOrder + 1;
							break;
						default:
							tt2.GetComponent<tk2dSprite>().SortingOrder = sortOrder + 2;
							break;
						}
					}

					// Rewrites z to the new slot x so later lookups match the moved transform.
					own_Deck_List[i] = new Vector3(own_Deck_List[i].x , own_Deck_List[i].y , -6+(i*(1)));
					sortTransform_List.Add(tt);
					// Removing the match stops a second card with the same z from claiming the
					// same transform. The break right after is needed because changing the list
					// while the foreach continues would throw. A card whose z matches no transform
					// is skipped.
					currentTransform_List.Remove(tt);
					break;
				}
			}
		}
		// Only transforms that were matched end up in the new list.
		own_DeckTransform_List = new List<Transform>(sortTransform_List);

		// Cards are 1 apart but the last card's box is 2.45 wide, so each card is covered by the
		// next one from local x -0.225 onward. The 1-wide box centred at -0.7 spans -1.2 to -0.2,
		// close to the uncovered strip. Only the last card gets the full box.
		for(int i=0;i<own_DeckTransform_List.Count;i++){
			if(i < own_DeckTransform_List.Count - 1){
				own_DeckTransform_List[i].Find("Card").GetComponent<BoxCollider>().size = new Vector3(1F , 3.5F , 1F);
				own_DeckTransform_List[i].Find("Card").GetComponent<BoxCollider>().center = new Vector3(-0.7F , 0F , 0F);
			}else{
				own_DeckTransform_List[i].Find("Card").GetComponent<BoxCollider>().size = new Vector3(2.45F , 3.5F , 1F);
				own_DeckTransform_List[i].Find("Card").GetComponent<BoxCollider>().center = new Vector3(0F , 0F , 0F);
			}
		}

		// Viewport x is (567.5 + (13 - n) * 32.6) / 1136, so each card fewer moves the hand right
		// by 32.6/1136. With 13 cards, x ≈ 0.4996; with 10 cards, (567.5 + 97.8) / 1136 ≈ 0.5857.
		// The z of 100 is the distance from the camera used by ViewportToWorldPoint.
		Vector3 screenTouchPoint = new Vector3((567.5F+((13-own_Deck_List.Count)*32.6F))/1136F,0.00640625F,100);
		screenTouchPoint = Camera.main.ViewportToWorldPoint(screenTouchPoint);
		playerCards_Transform.position = screenTouchPoint;
	}

	/// <summary>
	/// Sorts this simulated seat's cards by x only; List.Sort is not stable, so cards with equal x
	/// may swap. It then rewrites z to slots 100, 101, and so on. No transforms are moved.
	/// </summary>
	void Sort_Sim_CPU_1_Cards(){
		sim_Cpu_1_Deck_List.Sort(delegate(Vector3 a, Vector3 b) {
			return a.x.CompareTo(b.x);
		});

		for(int i = 0 ;i <sim_Cpu_1_Deck_List.Count;i++){
			sim_Cpu_1_Deck_List[i] = new Vector3(sim_Cpu_1_Deck_List[i].x,sim_Cpu_1_Deck_List[i].y,100+(i*1)) ;
		}
	}

	/// <summary>
	/// Same as Sort_Sim_CPU_1_Cards for the second simulated seat.
	/// </summary>
	void Sort_Sim_CPU_2_Cards(){
		sim_Cpu_2_Deck_List.Sort(delegate(Vector3 a, Vector3 b) {
			return a.x.CompareTo(b.x);
		});

		for(int i = 0 ;i <sim_Cpu_2_Deck_List.Count;i++){
			sim_Cpu_2_Deck_List[i] = new Vector3(sim_Cpu_2_Deck_List[i].x,sim_Cpu_2_Deck_List[i].y,100+(i*1)) ;
		}
	}

	/// <summary>
	/// Same as Sort_Sim_CPU_1_Cards for the third simulated seat.
	/// </summary>
	void Sort_Sim_CPU_3_Cards(){
		sim_Cpu_3_Deck_List.Sort(delegate(Vector3 a, Vector3 b) {
			return a.x.CompareTo(b.x);
		});

		for(int i = 0 ;i <sim_Cpu_3_Deck_List.Count;i++){
			sim_Cpu_3_Deck_List[i] = new Vector3(sim_Cpu_3_Deck_List[i].x,sim_Cpu_3_Deck_List[i].y,100+(i*1)) ;
		}
	}

	void Sort_Sim_CPU_4_Cards(){
		sim_Cpu_4_Deck_List.Sort(delegate(Vector3 a, Vector3 b) {
			return a.x.CompareTo(b.x);
		});

		for(int i = 0 ;i <sim_Cpu_4_Deck_List.Count;i++){
			// Unlike the other three simulated seats, this one uses the player's slot numbering,
			// starting at -6.
			sim_Cpu_4_Deck_List[i] = new Vector3(sim_Cpu_4_Deck_List[i].x,sim_Cpu_4_Deck_List[i].y,-6+(i*1)) ;
		}
	}

	/// <summary>
	/// Sorts the seat's cards by x, moves each matching transform to local x = 100 + i with sorting
	/// order i, and rebuilds cpu_1_DeckTransform_List in card order.
	/// </summary>
	void Sort_CPU_1_Cards(){
		// This is the field's own list, not a copy, so each Remove below also shrinks
		// cpu_1_DeckTransform_List until the field is replaced at the end.
		List<Transform> currentTransform_List = cpu_1_DeckTransform_List;
		List<Transform> sortTransform_List = new List<Transform>();

		cpu_1_Deck_List.Sort(delegate(Vector3 a, Vector3 b) {
			return a.x.CompareTo(b.x);
		});

		for(int i=0;i<cpu_1_Deck_List.Count;i++){
			foreach(Transform tt in currentTransform_List){
				if(tt.localPosition.x == cpu_1_Deck_List[i].z){
					// Assigning a Vector2 sets local z to 0.
					tt.localPosition = new Vector2(100+(i*(1)) , tt.localPosition.y);
					tt.FindChild("Card").GetComponent<tk2dSprite>().SortingOrder = i;
					cpu_1_Deck_List[i] = new Vector3(cpu_1_Deck_List[i].x,cpu_1_Deck_List[i].y,100+(i*1)) ;
					sortTransform_List.Add(tt);
					currentTransform_List.Remove(tt);
					// The break must follow the Remove, or the foreach would throw on its next
					// step over the changed list.
					break;
				}
			}
		}

		cpu_1_DeckTransform_List = new List<Transform>(sortTransform_List);
	}

	/// <summary>
	/// Same steps as Sort_CPU_1_Cards, applied to the second CPU seat's lists.
	/// </summary>
	void Sort_CPU_2_Cards(){
		List<Transform> currentTransform_List = cpu_2_DeckTransform_List;
		List<Transform> sortTransform_List = new List<Transform>();

		cpu_2_Deck_List.Sort(delegate(Vector3 a, Vector3 b) {
			return a.x.CompareTo(b.x);
		});

		for(int i=0;i<cpu_2_Deck_List.Count;i++){
			foreach(Transform tt in currentTransform_List){
				if(tt.localPosition.x == cpu_2_Deck_List[i].z){
					tt.localPosition = new Vector2(100+(i*(1)) , tt.localPosition.y);
					tt.FindChild("Card").GetComponent<tk2dSprite>().SortingOrder = i;
					cpu_2_Deck_List[i] = new Vector3(cpu_2_Deck_List[i].x,cpu_2_Deck_List[i].y,100+(i*1)) ;
					sortTransform_List.Add(tt);
					currentTransform_List.Remove(tt);
					break;
				}
			}
		}

		cpu_2_DeckTransform_List = new List<Transform>(sortTransform_List);
	}

	/// <summary>
	/// Same steps as Sort_CPU_1_Cards, applied to the third CPU seat's lists.
	/// </summary>
	void Sort_CPU_3_Cards(){
		List<Transform> currentTransform_List = cpu_3_DeckTransform_List;
		List<Transform> sortTransform_List = new List<Transform>();

		cpu_3_Deck_List.Sort(delegate(Vector3 a, Vector3 b) {
			return a.x.CompareTo(b.x);
		});

		for(int i=0;i<cpu_3_Deck_List.Count;i++){
			foreach(Transform tt in currentTransform_List){
				if(tt.localPosition.x == cpu_3_Deck_List[i].z){
					tt.localPosition = new Vector2(100+(i*(1)) , tt.localPosition.y);
					tt.FindChild("Card").GetComponent<tk2dSprite>().SortingOrder = i;
					cpu_3_Deck_List[i] = new Vector3(cpu_3_Deck_List[i].x,cpu_3_Deck_List[i].y,100+(i*1)) ;
					sortTransform_List.Add(tt);
					currentTransform_List.Remove(tt);
					break;
				}
			}
		}

		cpu_3_DeckTransform_List = new List<Transform>(sortTransform_List);
	}
}
