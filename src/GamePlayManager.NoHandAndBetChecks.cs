/*
 * Builds the list of card groups the player could play against the hand currently on the table,
 * and updates the bet-count display. NoHandCheck reads the table hand type from
 * currentTableHands.x. It then sets the shared string smart_Counter to one hand code after
 * another, calls HandsCheck on the player's deck for each, and copies whatever is in
 * smartTransform_List afterwards into tipTransform_List. If nothing is collected it sets isNoHand,
 * lowers any raised card, clears the selection and tints the whole hand grey; otherwise it clears
 * the flag. BetNumberCheck turns currentBetCounts into a string and maps each digit, counted from
 * the right, onto child sprites named "1" to "3" under the Numbers transform for the current
 * language.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class GamePlayManager : MonoBehaviour
{
    /// <summary>
    /// Rebuilds tipTransform_List from scratch on each call, so tips from an earlier table hand do
    /// not carry over. Which tips appear, and in what order, depends on the sequence of codes tried
    /// for each table hand type. smart_Counter is set back to "0" both before the outcome is judged
    /// and on exit.
    /// </summary>
    void NoHandCheck()
    {
        //可押注
        switch (smart_Counter)
        {
            // Only a default label exists, so the body runs whatever value smart_Counter holds on
            // entry.
            default:
                // smartTransform_List is read after each HandsCheck call below, so it is emptied
                // before each search and again after each copy. That way every search is copied on
                // its own.
                smartTransform_List.Clear ();
                if (smartTransform_List.Count <= 0)
                {
                    // A new outer list is allocated rather than the old one cleared, so any
                    // reference taken earlier to tipTransform_List keeps its old contents.
                    tipTransform_List = new List<List<Transform>>();
                    // The x component of currentTableHands is cast to int and selects which hand
                    // codes are searched. A value with no case, for example 9, adds nothing, so
                    // tipTransform_List stays empty and the no-hand branch below runs.
                    switch ((int)currentTableHands.x)
                    {
                        // With an empty table, every code from "7" down to "1" is tried. Codes "7"
                        // to "2" each run only when their btn_ count is above zero, and "1" runs
                        // regardless. Tips therefore appear grouped by code, highest code first.
                        case 0:
                            //一開始
                            smart_Index = -1;
                            smartTransform_List.Clear();
                            // This first call runs with smart_Counter still at its entry value,
                            // and every count tested below is read only after it.
                            HandsCheck(own_Deck_List, currentSelections);

                            // The same steps repeat for each code: empty the scratch list, set the
                            // code, search, append a copy of any results, then empty the scratch
                            // list again so the next code starts from nothing.
                            if (btn_straightflushCounts > 0)
                            {
                                smartTransform_List.Clear();
                                smart_Counter = "7";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    // The copy holds the same inner lists as smartTransform_List.
                                    // The Clear below therefore empties only the outer scratch
                                    // list, and the appended groups stay intact in
                                    // tipTransform_List.
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }
                            // Only the guard and the code string change from one block to the
                            // next, so a new code can be added by copying a block and keeping its
                            // place in the order.
                            if (btn_foakCounts > 0)
                            {
                                smartTransform_List.Clear();
                                smart_Counter = "6";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }
                            if (btn_fullHouseCounts > 0)
                            {
                                smartTransform_List.Clear();
                                smart_Counter = "5";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }
                            if (btn_straightCounts > 0)
                            {
                                smartTransform_List.Clear();
                                smart_Counter = "4";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }
                            if (btn_toakCounts > 0)
                            {
                                smartTransform_List.Clear();
                                smart_Counter = "3";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }
                            if (btn_pairCounts > 0)
                            {
                                smartTransform_List.Clear();
                                smart_Counter = "2";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }
                            smartTransform_List.Clear();
                            // Code "1" is searched with no count check, so in this case it
                            // contributes whatever groups are found for it.
                            smart_Counter = "1";
                            HandsCheck(own_Deck_List, currentSelections);
                            if (smartTransform_List.Count > 0)
                            {
                                tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                            }
                            smartTransform_List.Clear();
                            break;
                        // Against table type 1, only code "1" is searched. In cases 1 to 8 the
                        // table type and the first code searched for it match, and each case
                        // searches at least that code.
                        case 1:
                            //一對
                            smart_Index = -1;
                            smartTransform_List.Clear();
                            HandsCheck(own_Deck_List, currentSelections);
                            smartTransform_List.Clear();
                            smart_Counter = "1";
                            HandsCheck(own_Deck_List, currentSelections);
                            if (smartTransform_List.Count > 0)
                            {
                                tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                            }
                            smartTransform_List.Clear();
                            break;
                        // For type 2, the matching code "2" is the only code tried.
                        case 2:
                            //兩對
                            smart_Index = -1;
                            smartTransform_List.Clear();
                            HandsCheck(own_Deck_List, currentSelections);
                            smart_Counter = "2";
                            HandsCheck(own_Deck_List, currentSelections);
                            if (smartTransform_List.Count > 0)
                            {
                                tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                            }
                            smartTransform_List.Clear();
                            break;
                        // For type 3, the search is limited to code "3"; no higher code is added
                        // as an alternative here.
                        case 3:
                            //三條
                            smart_Index = -1;
                            smartTransform_List.Clear();
                            HandsCheck(own_Deck_List, currentSelections);
                            smart_Counter = "3";
                            HandsCheck(own_Deck_List, currentSelections);
                            if (smartTransform_List.Count > 0)
                            {
                                tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                            }
                            smartTransform_List.Clear();
                            break;
                        // Against type 4 the order is: "4"; then "8" if currentFlushCounts is
                        // above zero; "5" unconditionally; "7" if currentStraightFlushCounts is
                        // above zero; and "6" if currentFoAKCounts is above zero. Tips follow that
                        // order.
                        case 4:
                            //順子
                            smart_Index = -1;
                            smartTransform_List.Clear();
                            HandsCheck(own_Deck_List, currentSelections);
                            smart_Counter = "4";
                            HandsCheck(own_Deck_List, currentSelections);
                            if (smartTransform_List.Count > 0)
                            {
                                tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                            }
                            smartTransform_List.Clear();

                            // These guards use the current* counts, read after the HandsCheck
                            // calls above, not the btn_* counts used in case 0.
                            if (currentFlushCounts > 0)
                            {
                                smart_Counter = "8";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }

                            // Code "5" has no guard in this case, so it is searched every time the
                            // table type is 4.
                            smart_Counter = "5";
                            HandsCheck(own_Deck_List, currentSelections);
                            if (smartTransform_List.Count > 0)
                            {
                                tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                            }
                            smartTransform_List.Clear();

                            if (currentStraightFlushCounts > 0)
                            {
                                smart_Counter = "7";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }

                            if (currentFoAKCounts > 0)
                            {
                                smart_Counter = "6";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }
                            break;
                        // Type 8 appends results for "8" first, then "7" and "6" when their
                        // current* counts are positive, then "5" unconditionally, so "5" groups
                        // land at the end of the tips.
                        case 8:
                            //同花
                            smart_Index = -1;
                            smartTransform_List.Clear();
                            HandsCheck(own_Deck_List, currentSelections);
                            smart_Counter = "8";
                            HandsCheck(own_Deck_List, currentSelections);
                            if (smartTransform_List.Count > 0)
                            {
                                tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                            }
                            smartTransform_List.Clear();

                            if (currentStraightFlushCounts > 0)
                            {
                                smart_Counter = "7";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }

                            if (currentFoAKCounts > 0)
                            {
                                smart_Counter = "6";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }

                            smart_Counter = "5";
                            HandsCheck(own_Deck_List, currentSelections);
                            if (smartTransform_List.Count > 0)
                            {
                                tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                            }
                            smartTransform_List.Clear();
                            break;
                        // Type 5 tries "5" first, then "7" and "6" behind their current* count
                        // checks. Lower codes are not searched in this case.
                        case 5:
                            //葫蘆
                            smart_Index = -1;
                            smartTransform_List.Clear();
                            HandsCheck(own_Deck_List, currentSelections);
                            smart_Counter = "5";
                            HandsCheck(own_Deck_List, currentSelections);
                            if (smartTransform_List.Count > 0)
                            {
                                tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                            }
                            smartTransform_List.Clear();

                            if (currentStraightFlushCounts > 0)
                            {
                                smart_Counter = "7";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }

                            if (currentFoAKCounts > 0)
                            {
                                smart_Counter = "6";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }
                            break;
                        // Type 6 tries "7" first, when currentStraightFlushCounts is positive, and
                        // then "6", so any "7" groups come ahead of "6" groups in
                        // tipTransform_List.
                        case 6:
                            //四條
                            smart_Index = -1;
                            smartTransform_List.Clear();
                            HandsCheck(own_Deck_List, currentSelections);
                            if (currentStraightFlushCounts > 0)
                            {
                                smart_Counter = "7";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }
                            smart_Counter = "6";
                            HandsCheck(own_Deck_List, currentSelections);
                            if (smartTransform_List.Count > 0)
                            {
                                tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                            }
                            smartTransform_List.Clear();
                            break;
                        // Type 7 searches only its own code "7".
                        case 7:
                            //同花順
                            smart_Index = -1;
                            smartTransform_List.Clear();
                            HandsCheck(own_Deck_List, currentSelections);
                            smart_Counter = "7";
                            HandsCheck(own_Deck_List, currentSelections);
                            if (smartTransform_List.Count > 0)
                            {
                                tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                            }
                            smartTransform_List.Clear();
                            break;
                        // Type 100 tries every code from "8" down to "1". Codes "8", "7" and "6"
                        // are gated by current* counts, codes "5" to "2" by btn_* counts, and "1"
                        // runs regardless. This case can therefore return the widest mix of tips.
                        case 100:
                            //完全沒牌
                            smart_Index = -1;
                            smartTransform_List.Clear();
                            HandsCheck(own_Deck_List, currentSelections);
                            if (currentFlushCounts > 0)
                            {
                                smart_Counter = "8";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }

                            if (currentStraightFlushCounts > 0)
                            {
                                smart_Counter = "7";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }

                            if (currentFoAKCounts > 0)
                            {
                                smart_Counter = "6";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }

                            if (btn_fullHouseCounts > 0)
                            {
                                smart_Counter = "5";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }
                            if (btn_straightCounts > 0)
                            {
                                smart_Counter = "4";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }
                            if (btn_toakCounts > 0)
                            {
                                smart_Counter = "3";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }
                            if (btn_pairCounts > 0)
                            {
                                smart_Counter = "2";
                                HandsCheck(own_Deck_List, currentSelections);
                                if (smartTransform_List.Count > 0)
                                {
                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                }
                                smartTransform_List.Clear();
                            }
                            smart_Counter = "1";
                            HandsCheck(own_Deck_List, currentSelections);
                            if (smartTransform_List.Count > 0)
                            {
                                tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                            }
                            smartTransform_List.Clear();
                            break;
                    }
                    
                    // After all searches, HandsCheck runs once more with code "0" and an empty
                    // scratch list. This leaves smart_Counter at "0" before the outcome is judged.
                    smart_Counter = "0";
                    smartTransform_List.Clear();
                    HandsCheck(own_Deck_List, currentSelections);
                    // An empty tipTransform_List means no searched code produced a group, and that
                    // is what triggers the no-hand state.
                    if (tipTransform_List.Count <= 0)
                    {
                        // Plays the "NoHand_In" clip on the noCards_ child of noHand_Transform and
                        // then sets the flag.
                        noHand_Transform.FindChild("noCards_").GetComponent<Animation>().Play("NoHand_In");
                        isNoHand = true;
                        // Every pass of this loop tints the whole hand, so the grey is applied
                        // once per card in the deck. The two branches differ only in whether the
                        // current card is lowered first.
                        for (int i = 0; i < own_DeckTransform_List.Count; i++)
                        {
                            // A raised card is set back to State.Down and its "Card_Down" clip is
                            // played. The selection lists are then emptied, so no lowered card
                            // stays counted as selected.
                            if (own_DeckTransform_List[i].FindChild("Card").GetComponent<Cards>().selfState == State.Up)
                            {
                                own_DeckTransform_List[i].FindChild("Card").GetComponent<Cards>().selfState = State.Down;
                                own_DeckTransform_List[i].FindChild("Card").GetComponent<Animation>().Play("Card_Down");
                                currentSelections.Clear();
                                currentTransforms.Clear();
                                // Both arguments are the now-empty currentSelections, so
                                // HandsCheck is run against an empty selection.
                                HandsCheck(currentSelections, currentSelections);
                                foreach (Transform children in own_DeckTransform_List)
                                {
                                    // Color(0.5, 0.5, 0.5, 1) halves each colour channel of the
                                    // tk2dSprite tint and keeps it fully opaque. Each child of the
                                    // Card gets the same tint, so the whole card dims together.
                                    children.FindChild("Card").GetComponent<tk2dSprite>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
                                    foreach (Transform grandchildren in children.FindChild("Card"))
                                    {
                                        grandchildren.GetComponent<tk2dSprite>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
                                    }
                                }
                            }
                            else
                            {
                                foreach (Transform children in own_DeckTransform_List)
                                {
                                    children.FindChild("Card").GetComponent<tk2dSprite>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
                                    foreach (Transform grandchildren in children.FindChild("Card"))
                                    {
                                        grandchildren.GetComponent<tk2dSprite>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
                                    }
                                }
                            }
                        }

                    }
                    else
                    {
                        // Only the flag is reset here; the card tint is left as it is in this
                        // branch.
                        isNoHand = false;
                    }
                }
                break;
        }
        //清空判斷(不然會重複運算)
        smart_Counter = "0";
    }

    /// <summary>
    /// Shows the current bet count as up to three digit sprites plus an "s" suffix. Example: a
    /// count of 47 becomes "47", of length 2, so the Numbers transform moves to x 2.5. Child "1"
    /// gets sprite "7", child "2" gets sprite "4", child "3" is hidden, and "s" is shown because 47
    /// is above 1.
    /// </summary>
    void BetNumberCheck()
    {
        // betNumber is kept in a field; its length picks the layout and each digit lookup reads
        // from it.
        betNumber = currentBetCounts.ToString();

        // Only a count above 1 shows the "s"; a count of 0 or 1 hides it.
        if(currentBetCounts > 1)
        {
            // The suffix sits under the EN_US branch and is toggled whatever language_Type is set.
            bet_Transform.FindChild("EN_US").FindChild("Time").FindChild("s").gameObject.SetActive(true);
        }
        else
        {
            bet_Transform.FindChild("EN_US").FindChild("Time").FindChild("s").gameObject.SetActive(false);
        }

        // For a language other than "EN_US" or "ZH_TW", betNumberTransform keeps whatever it
        // referred to from an earlier call.
        switch (GameManager.language_Type)
        {
            case "EN_US":
                betNumberTransform = bet_Transform.FindChild("EN_US").FindChild("Numbers");
                break;
            case "ZH_TW":
                betNumberTransform = bet_Transform.FindChild("ZH_TW").FindChild("Numbers");
                break;
        }

        // The digit count decides both the x offset and which children are shown. More than three
        // digits matches no case, so the display keeps its previous position and digits.
        switch (betNumber.Length.ToString())
        {
            case "1":
                // x moves right by 0.25 for each extra digit, from 2.25 for one digit to 2.75 for
                // three, and y is kept.
                betNumberTransform.localPosition = new Vector2(2.25f, betNumberTransform.localPosition.y);
                foreach (Transform children in betNumberTransform)
                {
                    // Child names double as digit positions counted from the right: "1" is the
                    // last digit.
                    if (children.name == "1")
                    {
                        children.gameObject.SetActive(true);
                        // The parse runs only for names already matched as "1", "2" or "3", so it
                        // always yields a valid position.
                        short sN = short.Parse(children.name);
                        // Length minus position gives the index from the left. For "305", child
                        // "3" reads index 0 ("3"), child "2" reads index 1 ("0"), and child "1"
                        // reads index 2 ("5").
                        string bN = betNumber.Substring(betNumber.Length - sN, 1);
                        // The sprite is chosen by name, using the single digit character as that
                        // name.
                        children.GetComponent<tk2dSprite>().SetSprite(bN);
                    }
                    else
                    {
                        // Children beyond the digit count are hidden, so digits left over from a
                        // longer earlier count do not stay visible.
                        children.gameObject.SetActive(false);
                    }
                }
                break;
            case "2":
                // With two digits, children "1" and "2" show the units and tens, and child "3" is
                // hidden.
                betNumberTransform.localPosition = new Vector2(2.5f, betNumberTransform.localPosition.y);
                foreach (Transform children in betNumberTransform)
                {
                    if (children.name == "1" || children.name == "2")
                    {
                        children.gameObject.SetActive(true);
                        short sN = short.Parse(children.name);
                        string bN = betNumber.Substring(betNumber.Length - sN, 1);
                        children.GetComponent<tk2dSprite>().SetSprite(bN);
                    }
                    else
                    {
                        children.gameObject.SetActive(false);
                    }
                }
                break;
            case "3":
                // With three digits, all three positions are shown, "3" holding the hundreds.
                betNumberTransform.localPosition = new Vector2(2.75f, betNumberTransform.localPosition.y);
                foreach (Transform children in betNumberTransform)
                {
                    if (children.name == "1" || children.name == "2" || children.name == "3")
                    {
                        children.gameObject.SetActive(true);
                        short sN = short.Parse(children.name);
                        string bN = betNumber.Substring(betNumber.Length - sN, 1);
                        children.GetComponent<tk2dSprite>().SetSprite(bN);
                    }
                    else
                    {
                        children.gameObject.SetActive(false);
                    }
                }
                break;
        }
    }
}
