/*
 * Works out which card groups can beat the hand on the table, and whether the current selection
 * may be played. HandsCheck makes one pass per index of tempList. It counts adjacent pairs,
 * triples, fours with a fifth card, runs and five-entry same-y groups into shared count fields.
 * When tempList is own_Deck_List itself, it also appends candidate Transform groups for the kind
 * named by smart_Counter and raises the btn_ counts. It then reads those counts with
 * currentTableHands and currentTableFlush to judge tempSelections, and writes currentHands,
 * currentFlush and canPlayHands.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;
using DG.Tweening;
using CnControls;
using UnityEngine.UI;

public partial class GamePlayManager : MonoBehaviour
{
    /// <summary>
    /// Works in two phases that must stay in this order: the loop over tempList fills the count
    /// fields, then the switch over currentTableHands.x reads them to judge tempSelections.
    /// currentTableHands is read as a Vector4. Its x is the kind code; 0, 1 to 8 and 100 have
    /// rules, and any other value, 13 included, leaves currentHands and canPlayHands as they were
    /// for a non-empty selection. Its y is compared with a card's x, its z with a card's y, and its
    /// w with a run's strength. tempSelections is sorted in place on several paths, so the caller's
    /// list comes back reordered.
    /// </summary>
    private void HandsCheck(List<Vector3> tempList, List<Vector3> tempSelections)
    {
        // Every count is rebuilt from zero on each call. The selection rules below test several of
        // them for exactly 1, so a value left over from an earlier call would make a valid
        // selection fail or an invalid one pass.
        currentPairCounts = 0;
        currentToAKCounts = 0;
        currentFoAKCounts = 0;
        currentStraightCounts = 0;
        currentStraightFlushCounts = 0;
        currentFlushCounts = 0;
        dragonCounts = 0;

        // The btn_ counts are reset with the rest but are only raised on the own_Deck_List pass,
        // so a call with any other list leaves them all at zero.
        btn_pairCounts = 0;
        btn_toakCounts = 0;
        btn_foakCounts = 0;
        btn_straightCounts = 0;
        btn_straightflushCounts = 0;
        btn_fullHouseCounts = 0;
        btn_flushCounts = 0;

        // Each pass at index i runs every detector in turn: single suggestions, five-entry same-y
        // groups, runs, four with a fifth card, pairs and triples. The pair, triple and four tests
        // only compare i with the entries straight after it, so equal x values are found only when
        // they sit side by side in tempList. The run and same-y searches scan the whole list
        // instead.
        for (int i = 0; i < tempList.Count; i++)
        {
            // This is a reference comparison, not a content comparison: suggestions are built only
            // when the caller passed the own_Deck_List object itself. Every suggestion maps an
            // index of tempList to own_DeckTransform_List at the same index, so that list must
            // line up with own_Deck_List entry for entry and be at least as long.
            if(tempList == own_Deck_List)
            {
                // smart_Counter is a text code, and each case gathers one kind of suggestion. "1"
                // gathers single cards, each stored as its own one-item list; the other codes are
                // handled by the later detectors.
                switch (smart_Counter)
                {
                    case "1":
                        // At table x 0 only the card whose x and y are both 1 is offered, whatever
                        // else the list holds.
                        if(currentTableHands.x == 0)
                        {
                            if(tempList[i].x == 1 && tempList[i].y == 1)
                            {
                                // ToList puts a fresh copy into smartTransform_List, so clearing
                                // the local list on the next lines leaves the stored entry intact.
                                // This method only ever appends to smartTransform_List and never
                                // empties it.
                                List<Transform> _temp_sp_List = new List<Transform>();
                                _temp_sp_List.Add(own_DeckTransform_List[i]);
                                smartTransform_List.Add(_temp_sp_List.ToList());
                                _temp_sp_List.Clear();
                            }
                        }
                        else if (currentTableHands.x == 1 || currentTableHands.x == 100)
                        {
                            // A higher x than the table's y is enough; an equal x also needs a
                            // higher y than the table's z. Example: against (1, 7, 2, 0), the
                            // entries (8, 1) and (7, 3) are offered, while (7, 2) and (6, 4) are
                            // not. Tables of x 100 are judged the same way.
                            if (tempList[i].x > currentTableHands.y)
                            {
                                List<Transform> _temp_sp_List = new List<Transform>();
                                _temp_sp_List.Add(own_DeckTransform_List[i]);
                                smartTransform_List.Add(_temp_sp_List.ToList());
                                _temp_sp_List.Clear();
                            }
                            else if (tempList[i].x == currentTableHands.y)
                            {
                                if(tempList[i].y > currentTableHands.z)
                                {
                                    List<Transform> _temp_sp_List = new List<Transform>();
                                    _temp_sp_List.Add(own_DeckTransform_List[i]);
                                    smartTransform_List.Add(_temp_sp_List.ToList());
                                    _temp_sp_List.Clear();
                                }
                            }
                        }
                        break;
                }
            }

            // done_Step is only the exit flag of the b loop below and is created afresh for each
            // i.
            bool done_Step = false;
            // sameColor_Counter counts entries from i to the end, i itself included, whose y
            // equals i's y; entries before i are not counted.
            int sameColor_Counter = 0;
            
            for (int a = i; a < tempList.Count; a++)
            {
                if (tempList[i].y == tempList[a].y)
                    sameColor_Counter++;
            }
            // Only an i with at least four later entries of its y is explored. With six entries of
            // one y, the pass at the first finds 6 and the pass at the second finds 5, so both
            // explore. The third finds only 4, fewer than a group needs, and is skipped.
            if (sameColor_Counter >= 5)
            {
                // b, c, d and e take strictly increasing indices after i, each with i's y, so
                // every five-entry group whose lowest index is i is visited once. With six entries
                // of one y this gives 5 groups from the first and 1 from the second: 6 in all, the
                // number of ways to choose 5 of 6.
                for (int b = i+1; b < tempList.Count; b++)
                {
                    if (tempList[b].y == tempList[i].y)
                    {
                        for (int c = b+1; c < tempList.Count; c++)
                        {
                            if (tempList[c].y == tempList[i].y)
                            {
                                for (int d = c+1; d < tempList.Count; d++)
                                {
                                    if (tempList[d].y == tempList[i].y)
                                    {
                                        for (int e = d+1; e < tempList.Count; e++)
                                        {
                                            if (tempList[e].y == tempList[i].y)
                                            {
                                                // Suggestions and btn_flushCounts are only worked
                                                // out on the own_Deck_List pass. currentFlushCounts,
                                                // raised after this block, counts the group on any
                                                // list.
                                                if (tempList == own_Deck_List)
                                                {
                                                    // isBigger_Flush is read again by the
                                                    // btn_flushCounts switch below, so it has to be
                                                    // settled first. It stays false unless smart_Counter
                                                    // is "8" and the table x is 8. So at a table of x 8,
                                                    // btn_flushCounts only rises while smart_Counter is
                                                    // "8".
                                                    bool isBigger_Flush = false;
                                                    switch (smart_Counter)
                                                    {
                                                        case "8":
                                                            // Against a table of x 8 the group must beat
                                                            // currentTableFlush, which is read at indices 0 to 4
                                                            // and so needs at least five values.
                                                            if (currentTableHands.x == 8)
                                                            {
                                                                // The five x values are sorted ascending, so index 4
                                                                // holds the highest and each position can be set
                                                                // against the same position of currentTableFlush.
                                                                List<float> compareFlush_List = new List<float>();
                                                                compareFlush_List.Add(tempList[i].x);
                                                                compareFlush_List.Add(tempList[b].x);
                                                                compareFlush_List.Add(tempList[c].x);
                                                                compareFlush_List.Add(tempList[d].x);
                                                                compareFlush_List.Add(tempList[e].x);
                                                                compareFlush_List.Sort(delegate (float first, float second) { return first.CompareTo(second); });

                                                                // The comparison starts at the highest x and stops
                                                                // at the first position that differs. Only when all
                                                                // five x values tie does i's y have to beat the
                                                                // table's z. Example: own 2, 5, 7, 9, 12 against
                                                                // table 3, 4, 8, 9, 11 wins at index 4 (12 over 11),
                                                                // even though its lowest value is smaller.
                                                                if (compareFlush_List[4] > currentTableFlush[4]) { isBigger_Flush = true;  }
                                                                else if (compareFlush_List[4] == currentTableFlush[4])
                                                                {
                                                                    if(compareFlush_List[3] > currentTableFlush[3]) { isBigger_Flush = true; }
                                                                    else if (compareFlush_List[3] == currentTableFlush[3])
                                                                    {
                                                                        if (compareFlush_List[2] > currentTableFlush[2]) { isBigger_Flush = true; }
                                                                        else if(compareFlush_List[2] == currentTableFlush[2])
                                                                        {
                                                                            if (compareFlush_List[1] > currentTableFlush[1]) { isBigger_Flush = true; }
                                                                            else if (compareFlush_List[1] == currentTableFlush[1])
                                                                            {
                                                                                if (compareFlush_List[0] > currentTableFlush[0]) { isBigger_Flush = true; }
                                                                                else if (compareFlush_List[0] == currentTableFlush[0])
                                                                                {
                                                                                    if (tempList[i].y > currentTableHands.z) { isBigger_Flush = true; }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                // The stored group keeps tempList order i, b, c, d,
                                                                // e, not the sorted order used for the comparison.
                                                                if (isBigger_Flush) {
                                                                    List<Transform> _temp_sp_List = new List<Transform>();
                                                                    _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                    _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                    _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                    _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                    _temp_sp_List.Add(own_DeckTransform_List[e]);
                                                                    smartTransform_List.Add(_temp_sp_List.ToList());
                                                                }
                                                            }
                                                            else if (currentTableHands.x == 0 || currentTableHands.x == 100 || currentTableHands.x == 4)
                                                            {
                                                                // At table x 0, only groups whose lowest index i is
                                                                // the card with x 1 and y 1 are offered. A group
                                                                // that holds that card at b, c, d or e is not
                                                                // offered from this i.
                                                                if (currentTableHands.x == 0)
                                                                {
                                                                    if(tempList[i].y == 1){
                                                                        if(tempList[i].x == 1) {
                                                                            List<Transform> _temp_sp_List = new List<Transform>();
                                                                            _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                            _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                            _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                            _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                            _temp_sp_List.Add(own_DeckTransform_List[e]);
                                                                            smartTransform_List.Add(_temp_sp_List.ToList());
                                                                            _temp_sp_List.Clear();
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // Tables of x 100 and 4 take any five-entry same-y
                                                                    // group with no comparison.
                                                                    List<Transform> _temp_sp_List = new List<Transform>();
                                                                    _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                    _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                    _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                    _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                    _temp_sp_List.Add(own_DeckTransform_List[e]);
                                                                    smartTransform_List.Add(_temp_sp_List.ToList());
                                                                    _temp_sp_List.Clear();
                                                                }
                                                            }
                                                            break;
                                                    }
                                                    // btn_flushCounts rises once per qualifying group,
                                                    // not once per y, so six entries of one y can add 6.
                                                    switch ((int)currentTableHands.x)
                                                    {
                                                        // At table x 0 only groups whose first entry i is
                                                        // the card with x 1 and y 1 count, matching the
                                                        // suggestion rule above.
                                                        case 0:
                                                            if(tempList[i].x == 1)
                                                            {
                                                                if (tempList[i].y == 1)
                                                                {
                                                                    btn_flushCounts++;
                                                                }
                                                            }
                                                            break;
                                                        case 100:
                                                            btn_flushCounts++;
                                                            break;
                                                        // Relies on isBigger_Flush from the switch above,
                                                        // which can only be true when smart_Counter was "8".
                                                        case 8:
                                                            if(isBigger_Flush)
                                                            {
                                                                btn_flushCounts++;
                                                            }
                                                            break;
                                                        // The default branch still tests for 4, so tables of
                                                        // x 1, 2, 3, 5, 6 and 7 add nothing here.
                                                        default:
                                                            if (currentTableHands.x == 4){
                                                            btn_flushCounts++;
                                                            }
                                                            break;
                                                    }
                                                }
                                                // Counts each five-entry same-y group on any list.
                                                // The selection rules read exactly 1 as a valid
                                                // same-y five, which is what a five-entry list of
                                                // one y produces.
                                                currentFlushCounts++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // b only reaches tempList.Count - 1 on its final pass, so this exit coincides
                    // with the loop's own end.
                    if(b >= tempList.Count-1 && !done_Step)
                    {
                        done_Step=true;
                        break;
                    }
                }
            }

            // Runs need at least five entries. With fewer, run suggestions and
            // currentStraightCounts are skipped for every i.
            if (tempList.Count >= 5)
            {
                if(tempList == own_Deck_List)
                {
                    // "4" gathers five-entry runs of any y; "7" gathers runs whose five entries
                    // all share i's y.
                    switch (smart_Counter)
                    {
                        case "4":
                             // The run start is picked by i's x as text; a whole-valued float such
                             // as 12 formats as "12". Starts of 9, 10 and 11 add nothing. Starts
                             // of 12 and 13 build runs that carry on past 13 into 1, 2, 3 (and 4).
                             // Every other start looks for the next four x values in order.
                             switch (tempList[i].x.ToString())
                             {
                                 case "9":
                                    break;

                                 case "10":
                                    break;
                                
                                 case "11":
                                    break;
                                
                                 case "12":
                                     // The while body runs exactly once: on the last value of a
                                     // the flag is set and the for loop breaks, which also ends
                                     // the while.
                                     bool done_Step_J = false;
                                     while (!done_Step_J)
                                     {
                                         // a, b, c and d each scan the whole list, so one
                                         // suggestion is added for every combination of an entry
                                         // with x 13, one with x 1, one with x 2 and one with x 3.
                                         // Two entries with x 2 give two suggestions for the same
                                         // i.
                                         for (int a = 0; a < tempList.Count; a++)
                                         {
                                             if (tempList[a].x == 13)
                                             {
                                                 for (int b = 0; b < tempList.Count; b++)
                                                 {
                                                     if (tempList[b].x == 1)
                                                     {
                                                         for (int c = 0; c < tempList.Count; c++)
                                                         {
                                                             if (tempList[c].x == 2)
                                                             {
                                                                 for (int d = 0; d < tempList.Count; d++)
                                                                 {
                                                                     if (tempList[d].x == 3)
                                                                     {
                                                                         // Only tables of x 4, 0 or 100 take a run here;
                                                                         // other table kinds skip the group.
                                                                         if(currentTableHands.x == 4 || currentTableHands.x == 0 || currentTableHands.x == 100)
                                                                         {
                                                                             if(currentTableHands.x == 0)
                                                                             {
                                                                                 // At table x 0 the entry b, the one with x 1, must
                                                                                 // also have y 1. So 12, 13, 1, 2, 3 is offered only
                                                                                 // with the (1,1) card in it.
                                                                                 if(tempList[b].x == 1 && tempList[b].y == 1)
                                                                                 {
                                                                                     List<Transform> _temp_sp_List = new List<Transform>();
                                                                                     _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                     _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                     _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                     _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                     _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                     smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                     _temp_sp_List.Clear();
                                                                                 }
                                                                             }
                                                                             else if (tempList[i].x + tempList[a].x > currentTableHands.w)
                                                                             {
                                                                                 // The run's strength is i.x + a.x, here 12 + 13 =
                                                                                 // 25. That is the w the selection rules below store
                                                                                 // for the same cards sorted as 1, 2, 3, 12, 13 (13 +
                                                                                 // 12), and it must beat the table's w.
                                                                                 List<Transform> _temp_sp_List = new List<Transform>();
                                                                                 _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                 _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                 _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                 _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                 _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                 smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                 _temp_sp_List.Clear();
                                                                             }
                                                                             else if (tempList[i].x + tempList[a].x == currentTableHands.w)
                                                                             {
                                                                                 // On equal strength the y of a, the x 13 entry, must
                                                                                 // beat the table's z.
                                                                                 if (tempList[a].y > currentTableHands.z)
                                                                                 {
                                                                                     List<Transform> _temp_sp_List = new List<Transform>();
                                                                                     _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                     _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                     _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                     _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                     _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                     smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                     _temp_sp_List.Clear();
                                                                                 }
                                                                             }
                                                                         }
                                                                     }
                                                                 }
                                                             }
                                                         }
                                                     }
                                                 }
                                             }

                                             if (a >= tempList.Count - 1 && !done_Step_J)
                                             {
                                                 done_Step_J = true;
                                                 break;
                                             }
                                         }
                                     }
                                    
                                    break;
                                
                                 // Start 13 builds the run 13, 1, 2, 3, 4 by the same single-pass
                                 // search.
                                 case "13":
                                    bool done_Step_K = false;
                                    while (!done_Step_K)
                                    {
                                        // As with start 12, one suggestion is added for every
                                        // combination of entries with x 1, 2, 3 and 4 alongside
                                        // this i.
                                        for (int a = 0; a < tempList.Count; a++)
                                        {
                                            if (tempList[a].x == 1)
                                            {
                                                for (int b = 0; b < tempList.Count; b++)
                                                {
                                                    if (tempList[b].x == 2)
                                                    {
                                                        for (int c = 0; c < tempList.Count; c++)
                                                        {
                                                            if (tempList[c].x == 3)
                                                            {
                                                                for (int d = 0; d < tempList.Count; d++)
                                                                {
                                                                    if (tempList[d].x == 4)
                                                                    {
                                                                        if(currentTableHands.x == 4 || currentTableHands.x == 0 || currentTableHands.x == 100)
                                                                        {
                                                                            if(currentTableHands.x == 0)
                                                                            {
                                                                                // At table x 0 the entry a, with x 1, must also have
                                                                                // y 1.
                                                                                if(tempList[a].x == 1 && tempList[a].y == 1)
                                                                                {
                                                                                    List<Transform> _temp_sp_List = new List<Transform>();
                                                                                    _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                    _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                    _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                    _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                    _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                    smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                    _temp_sp_List.Clear();
                                                                                }
                                                                            }
                                                                            else if (tempList[i].x + 11 > currentTableHands.w)
                                                                            {
                                                                                // Strength is i.x + 11 = 24, the figure the
                                                                                // selection rules store for 1, 2, 3, 4, 13 as 13 +
                                                                                // 11. A run starting at 12 (25) therefore outranks
                                                                                // it.
                                                                                List<Transform> _temp_sp_List = new List<Transform>();
                                                                                _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                _temp_sp_List.Clear();
                                                                            }
                                                                            else if (tempList[i].x + 11 == currentTableHands.w)
                                                                            {
                                                                                // On equal strength the y of i, the x 13 entry,
                                                                                // breaks the tie against the table's z.
                                                                                if (tempList[i].y > currentTableHands.z)
                                                                                {
                                                                                    List<Transform> _temp_sp_List = new List<Transform>();
                                                                                    _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                    _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                    _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                    _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                    _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                    smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                    _temp_sp_List.Clear();
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            if (a >= tempList.Count - 1 && !done_Step_K)
                                            {
                                                done_Step_K = true;
                                                break;
                                            }
                                        }
                                    }

                                    break;

                                 // Any other start k looks for k + 1 to k + 4; for k = 3 that is
                                 // 4, 5, 6 and 7. If any of those x values is missing, no
                                 // suggestion is made.
                                 default:
                                     bool done_Step_9 = false;
                                     while (!done_Step_9)
                                     {
                                         for (int a = 0; a < tempList.Count; a++)
                                         {
                                             if (tempList[a].x == tempList[i].x + 1)
                                             {
                                                 for (int b = 0; b < tempList.Count; b++)
                                                 {
                                                     if (tempList[b].x == tempList[i].x + 2)
                                                     {
                                                         for (int c = 0; c < tempList.Count; c++)
                                                         {
                                                             if (tempList[c].x == tempList[i].x + 3)
                                                             {
                                                                 for (int d = 0; d < tempList.Count; d++)
                                                                 {
                                                                     if (tempList[d].x == tempList[i].x + 4)
                                                                     {
                                                                         if(currentTableHands.x == 4 || currentTableHands.x == 0 || currentTableHands.x == 100)
                                                                         {
                                                                             if(currentTableHands.x == 0)
                                                                             {
                                                                                 // At table x 0 the run must start at the card with x
                                                                                 // 1 and y 1, so only 1, 2, 3, 4, 5 qualifies.
                                                                                 if(tempList[i].x == 1 && tempList[i].y == 1)
                                                                                 {
                                                                                     List<Transform> _temp_sp_List = new List<Transform>();
                                                                                     _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                     _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                     _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                     _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                     _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                     smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                     _temp_sp_List.Clear();
                                                                                 }
                                                                             }
                                                                             else if (tempList[d].x + tempList[c].x > currentTableHands.w)
                                                                             {
                                                                                 // Strength is the sum of the two highest x values,
                                                                                 // d.x + c.x = 2k + 7. For k = 3 that is 7 + 6 = 13,
                                                                                 // the same w the selection rules compute for a
                                                                                 // sorted run.
                                                                                 List<Transform> _temp_sp_List = new List<Transform>();
                                                                                 _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                 _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                 _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                 _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                 _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                 smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                 _temp_sp_List.Clear();
                                                                             }
                                                                             else if (tempList[d].x + tempList[c].x == currentTableHands.w)
                                                                             {
                                                                                 // On equal strength the y of d, the top entry, must
                                                                                 // beat the table's z.
                                                                                 if (tempList[d].y > currentTableHands.z)
                                                                                 {
                                                                                     List<Transform> _temp_sp_List = new List<Transform>();
                                                                                     _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                     _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                     _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                     _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                     _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                     smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                     _temp_sp_List.Clear();
                                                                                 }
                                                                             }
                                                                         }
                                                                     }
                                                                 }
                                                             }
                                                         }
                                                     }
                                                 }
                                             }

                                             // Same single-pass exit as for starts 12 and 13.
                                             if (a >= tempList.Count - 1 && !done_Step_9)
                                             {
                                                 done_Step_9 = true;
                                                 break;
                                             }
                                         }
                                     }
                                    break;
                             }
                            break;
                        
                        // "7" repeats the run search of "4" but keeps only runs whose five entries
                        // share i's y. It raises currentStraightFlushCounts beside the runs it
                        // keeps.
                        case "7":
                             switch (tempList[i].x.ToString())
                             {
                                 case "9":
                                    break;

                                 case "10":
                                    break;
                                
                                 case "11":
                                    break;
                                
                                 case "12":
                                     bool done_Step_J = false;
                                     while (!done_Step_J)
                                     {
                                         for (int a = 0; a < tempList.Count; a++)
                                         {
                                             if (tempList[a].x == 13)
                                             {
                                                 for (int b = 0; b < tempList.Count; b++)
                                                 {
                                                     if (tempList[b].x == 1)
                                                     {
                                                         for (int c = 0; c < tempList.Count; c++)
                                                         {
                                                             if (tempList[c].x == 2)
                                                             {
                                                                 for (int d = 0; d < tempList.Count; d++)
                                                                 {
                                                                     if (tempList[d].x == 3)
                                                                     {
                                                                         // All five entries must share i's y; runs that mix y
                                                                         // values are left to "4".
                                                                         if (tempList[i].y == tempList[a].y &&
                                                                             tempList[i].y == tempList[b].y &&
                                                                             tempList[i].y == tempList[c].y &&
                                                                             tempList[i].y == tempList[d].y)
                                                                         {
                                                                             // Tables of x 7, 0 and 100 need the (1,1) card or a
                                                                             // stronger run. Tables of x 4, 5, 6 and 8 take any
                                                                             // same-y run, as the else-if further down shows.
                                                                             if(currentTableHands.x == 7 || currentTableHands.x == 0 || currentTableHands.x == 100)
                                                                             {
                                                                                 if(currentTableHands.x == 0)
                                                                                 {
                                                                                     // At table x 0 the entry b, the one with x 1, must
                                                                                     // have y 1.
                                                                                     if(tempList[b].x == 1 && tempList[b].y == 1)
                                                                                     {
                                                                                         currentStraightFlushCounts++;

                                                                                         List<Transform> _temp_sp_List = new List<Transform>();
                                                                                         _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                         _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                         _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                         _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                         _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                         smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                         _temp_sp_List.Clear();
                                                                                     }
                                                                                 }
                                                                                 else
                                                                                 {
                                                                                     // The strength 12 + 13 = 25 is set against the
                                                                                     // table's w; an equal strength needs the y of a, the
                                                                                     // x 13 entry, above z.
                                                                                     if (tempList[i].x + tempList[a].x > currentTableHands.w)
                                                                                     {
                                                                                         currentStraightFlushCounts++;
                                                                                         List<Transform> _temp_sp_List = new List<Transform>();
                                                                                         _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                         _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                         _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                         _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                         _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                         smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                         _temp_sp_List.Clear();
                                                                                     }
                                                                                     else if (tempList[i].x + tempList[a].x == currentTableHands.w)
                                                                                     {
                                                                                         if (tempList[a].y > currentTableHands.z)
                                                                                         {
                                                                                             currentStraightFlushCounts++;
                                                                                             List<Transform> _temp_sp_List = new List<Transform>();
                                                                                             _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                             _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                             _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                             _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                             _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                             smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                             _temp_sp_List.Clear();
                                                                                         }
                                                                                     }
                                                                                 }
                                                                             }
                                                                             else if(currentTableHands.x == 4 
                                                                                 || currentTableHands.x == 5
                                                                                 || currentTableHands.x == 6
                                                                                 || currentTableHands.x == 8)
                                                                             {
                                                                                 // Against tables of x 4, 5, 6 and 8 a same-y run is
                                                                                 // offered with no comparison.
                                                                                 currentStraightFlushCounts++;
                                                                                 List<Transform> _temp_sp_List = new List<Transform>();
                                                                                 _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                 _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                 _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                 _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                 _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                 smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                 _temp_sp_List.Clear();
                                                                             }
                                                                         }
                                                                     }
                                                                 }
                                                             }
                                                         }
                                                     }
                                                 }
                                             }

                                             if (a >= tempList.Count - 1 && !done_Step_J)
                                             {
                                                 done_Step_J = true;
                                                 break;
                                             }
                                         }
                                     }
                                    
                                    break;
                                
                                 // Start 13: the same-y run 13, 1, 2, 3, 4.
                                 case "13":
                                    bool done_Step_K = false;
                                    while (!done_Step_K)
                                    {
                                        for (int a = 0; a < tempList.Count; a++)
                                        {
                                            if (tempList[a].x == 1)
                                            {
                                                for (int b = 0; b < tempList.Count; b++)
                                                {
                                                    if (tempList[b].x == 2)
                                                    {
                                                        for (int c = 0; c < tempList.Count; c++)
                                                        {
                                                            if (tempList[c].x == 3)
                                                            {
                                                                for (int d = 0; d < tempList.Count; d++)
                                                                {
                                                                    if (tempList[d].x == 4)
                                                                    {
                                                                         if (tempList[i].y == tempList[a].y &&
                                                                             tempList[i].y == tempList[b].y &&
                                                                             tempList[i].y == tempList[c].y &&
                                                                             tempList[i].y == tempList[d].y)
                                                                         {
                                                                            if(currentTableHands.x == 7 || currentTableHands.x == 0 || currentTableHands.x == 100)
                                                                            {
                                                                                if(currentTableHands.x == 0)
                                                                                {
                                                                                    // At table x 0, currentStraightFlushCounts is raised
                                                                                    // before the (1,1) test, so this run is counted even
                                                                                    // when no suggestion is added. The other starts
                                                                                    // raise it only beside a suggestion.
                                                                                    currentStraightFlushCounts++;
                                                                                    if(tempList[a].x == 1 && tempList[a].y == 1)
                                                                                    {
                                                                                        List<Transform> _temp_sp_List = new List<Transform>();
                                                                                        _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                        _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                        _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                        _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                        _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                        smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                        _temp_sp_List.Clear();
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    // Strength is 13 + 11 = 24; on a tie, i's y must
                                                                                    // beat the table's z.
                                                                                    if (tempList[i].x + 11 > currentTableHands.w)
                                                                                    {
                                                                                        currentStraightFlushCounts++;

                                                                                        List<Transform> _temp_sp_List = new List<Transform>();
                                                                                        _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                        _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                        _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                        _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                        _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                        smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                        _temp_sp_List.Clear();
                                                                                    }
                                                                                    else if (tempList[i].x + 11 == currentTableHands.w)
                                                                                    {
                                                                                        if (tempList[i].y > currentTableHands.z)
                                                                                        {
                                                                                            currentStraightFlushCounts++;
                                                                                            List<Transform> _temp_sp_List = new List<Transform>();
                                                                                            _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                            _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                            _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                            _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                            _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                            smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                            _temp_sp_List.Clear();
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                            else if(currentTableHands.x == 4 
                                                                                || currentTableHands.x == 5
                                                                                || currentTableHands.x == 6
                                                                                || currentTableHands.x == 8)
                                                                            {
                                                                                // Any same-y run is offered against tables of x 4,
                                                                                // 5, 6 and 8.
                                                                                currentStraightFlushCounts++;
                                                                                List<Transform> _temp_sp_List = new List<Transform>();
                                                                                _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                _temp_sp_List.Clear();
                                                                            }
                                                                         }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            if (a >= tempList.Count - 1 && !done_Step_K)
                                            {
                                                done_Step_K = true;
                                                break;
                                            }
                                        }
                                    }

                                    break;

                                 // Any other start k: the same-y run k to k + 4.
                                 default:
                                     bool done_Step_9 = false;
                                     while (!done_Step_9)
                                     {
                                         for (int a = 0; a < tempList.Count; a++)
                                         {
                                             if (tempList[a].x == tempList[i].x + 1)
                                             {
                                                 for (int b = 0; b < tempList.Count; b++)
                                                 {
                                                     if (tempList[b].x == tempList[i].x + 2)
                                                     {
                                                         for (int c = 0; c < tempList.Count; c++)
                                                         {
                                                             if (tempList[c].x == tempList[i].x + 3)
                                                             {
                                                                 for (int d = 0; d < tempList.Count; d++)
                                                                 {
                                                                     if (tempList[d].x == tempList[i].x + 4)
                                                                     {
                                                                         if (tempList[i].y == tempList[a].y &&
                                                                             tempList[i].y == tempList[b].y &&
                                                                             tempList[i].y == tempList[c].y &&
                                                                             tempList[i].y == tempList[d].y)
                                                                         {
                                                                             if(currentTableHands.x == 7 || currentTableHands.x == 0 || currentTableHands.x == 100)
                                                                             {
                                                                                 if(currentTableHands.x == 0)
                                                                                 {
                                                                                     // At table x 0 only the same-y run 1, 2, 3, 4, 5
                                                                                     // that starts at the (1,1) card qualifies.
                                                                                     if(tempList[i].x == 1 && tempList[i].y == 1)
                                                                                     {
                                                                                         currentStraightFlushCounts++;

                                                                                         List<Transform> _temp_sp_List = new List<Transform>();
                                                                                         _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                         _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                         _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                         _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                         _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                         smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                         _temp_sp_List.Clear();
                                                                                     }
                                                                                 }
                                                                                 else
                                                                                 {
                                                                                     // Strength is d.x + c.x; a run 5 to 9 gives 9 + 8 =
                                                                                     // 17. On a tie, d's y must beat z.
                                                                                     if (tempList[d].x + tempList[c].x > currentTableHands.w)
                                                                                     {
                                                                                         currentStraightFlushCounts++;

                                                                                         List<Transform> _temp_sp_List = new List<Transform>();
                                                                                         _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                         _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                         _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                         _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                         _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                         smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                         _temp_sp_List.Clear();
                                                                                     }
                                                                                     else if (tempList[d].x + tempList[c].x == currentTableHands.w)
                                                                                     {
                                                                                         if (tempList[d].y > currentTableHands.z)
                                                                                         {
                                                                                             currentStraightFlushCounts++;

                                                                                             List<Transform> _temp_sp_List = new List<Transform>();
                                                                                             _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                             _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                             _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                             _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                             _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                             smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                             _temp_sp_List.Clear();
                                                                                         }
                                                                                     }
                                                                                 }
                                                                             }
                                                                             else if(currentTableHands.x == 4 
                                                                                 || currentTableHands.x == 5
                                                                                 || currentTableHands.x == 6
                                                                                 || currentTableHands.x == 8)
                                                                             {
                                                                                 // Against tables of x 4, 5, 6 and 8 any same-y run
                                                                                 // is offered.
                                                                                 currentStraightFlushCounts++;

                                                                                 List<Transform> _temp_sp_List = new List<Transform>();
                                                                                 _temp_sp_List.Add(own_DeckTransform_List[i]);
                                                                                 _temp_sp_List.Add(own_DeckTransform_List[a]);
                                                                                 _temp_sp_List.Add(own_DeckTransform_List[b]);
                                                                                 _temp_sp_List.Add(own_DeckTransform_List[c]);
                                                                                 _temp_sp_List.Add(own_DeckTransform_List[d]);
                                                                                 smartTransform_List.Add(_temp_sp_List.ToList());
                                                                                 _temp_sp_List.Clear();
                                                                             }
                                                                         }
                                                                     }
                                                                 }
                                                             }
                                                         }
                                                     }
                                                 }
                                             }

                                             if (a >= tempList.Count - 1 && !done_Step_9)
                                             {
                                                 done_Step_9 = true;
                                                 break;
                                             }
                                         }
                                     }
                                    break;
                             }
                            break;
                    }
                }
                // HasStraight's result is added once per index i, so currentStraightCounts sums
                // over every start. The selection rules treat exactly 1 as a valid run.
                currentStraightCounts += HasStraight(tempList[i].x, tempList);
            }

            // i needs three entries after it for the four-entry test.
            if (i < tempList.Count - 3)
            {
                // The test only sees i to i + 3, so the four equal x values must be adjacent in
                // tempList.
                if (HasFourOfAKind(tempList[i].x, tempList[i + 1].x, tempList[i + 2].x, tempList[i + 3].x))
                {
                    // Each entry j with another x is taken as the fifth card. With thirteen
                    // entries holding one four, j takes nine values, so currentFoAKCounts rises by
                    // 9. A five-entry list of four plus one gives exactly 1.
                    for (int j = 0; j < tempList.Count; j++)
                    {
                        if (tempList[j].x != tempList[i].x)
                        {
                            if(tempList == own_Deck_List)
                            {
                                switch (smart_Counter)
                                {
                                    // "6" gathers four-plus-one groups, one suggestion per fifth
                                    // card j.
                                    case "6":
                                        if(currentTableHands.x == 6 || currentTableHands.x == 0 || currentTableHands.x == 100)
                                        {
                                            // At table x 0, either entry i of the four or the
                                            // fifth card j must be the card with x 1 and y 1.
                                            if(currentTableHands.x == 0)
                                            {
                                                if(tempList[i].x == 1 && tempList[i].y == 1 || tempList[j].x == 1 && tempList[j].y == 1)
                                                {
                                                    List<Transform> _temp_ft_List = new List<Transform>();
                                                    _temp_ft_List.Add(own_DeckTransform_List[i]);
                                                    _temp_ft_List.Add(own_DeckTransform_List[i + 1]);
                                                    _temp_ft_List.Add(own_DeckTransform_List[i + 2]);
                                                    _temp_ft_List.Add(own_DeckTransform_List[i + 3]);
                                                    _temp_ft_List.Add(own_DeckTransform_List[j]);
                                                    smartTransform_List.Add(_temp_ft_List.ToList());
                                                    _temp_ft_List.Clear();
                                                }
                                            }
                                            else if (tempList[i].x > currentTableHands.y){
                                                // Against tables of x 6 and 100 the four's x must be
                                                // strictly higher than the table's y. An equal x is
                                                // not offered here, though btn_foakCounts below
                                                // still counts it when i's y beats z.
                                                List<Transform> _temp_ft_List = new List<Transform>();
                                                _temp_ft_List.Add(own_DeckTransform_List[i]);
                                                _temp_ft_List.Add(own_DeckTransform_List[i + 1]);
                                                _temp_ft_List.Add(own_DeckTransform_List[i + 2]);
                                                _temp_ft_List.Add(own_DeckTransform_List[i + 3]);
                                                _temp_ft_List.Add(own_DeckTransform_List[j]);
                                                smartTransform_List.Add(_temp_ft_List.ToList());
                                                _temp_ft_List.Clear();
                                            }
                                        }

                                        else if (currentTableHands.x == 4 || currentTableHands.x == 5 || currentTableHands.x == 8)
                                            {
                                                // Against tables of x 4, 5 and 8 any four plus one
                                                // is offered.
                                                List<Transform> _temp_ft_List = new List<Transform>();
                                                _temp_ft_List.Add(own_DeckTransform_List[i]);
                                                _temp_ft_List.Add(own_DeckTransform_List[i + 1]);
                                                _temp_ft_List.Add(own_DeckTransform_List[i + 2]);
                                                _temp_ft_List.Add(own_DeckTransform_List[i + 3]);
                                                _temp_ft_List.Add(own_DeckTransform_List[j]);
                                                smartTransform_List.Add(_temp_ft_List.ToList());
                                                _temp_ft_List.Clear();
                                            }
                                        break;
                                }
                                // btn_foakCounts also rises per j, so it counts five-card groups
                                // rather than distinct fours.
                                switch ((int)currentTableHands.x)
                                {
                                    // At table x 0 a four of x 1 counts only if entry i has y 1;
                                    // otherwise the fifth card j must be the (1,1) card.
                                    case 0:
                                        if(tempList[i].x == 1)
                                        {
                                            if (tempList[i].y == 1)
                                            {
                                                btn_foakCounts++;
                                            }
                                        }
                                        else if (tempList[j].x == 1)
                                        {
                                            if (tempList[j].y == 1)
                                            {
                                                btn_foakCounts++;
                                            }
                                        }
                                        break;
                                    case 100:
                                        btn_foakCounts++;
                                        break;
                                    // Table x 6: a higher x counts, and an equal x counts when i's
                                    // y beats the table's z.
                                    case 6:
                                            if (tempList[i].x > currentTableHands.y)
                                            {
                                                btn_foakCounts++;
                                            }
                                            else if(tempList[i].x == currentTableHands.y)
                                            {
                                                if(tempList[i].y > currentTableHands.z)
                                                {
                                                    btn_foakCounts++;
                                                }
                                            }
                                        break;
                                    default:
                                        if (currentTableHands.x == 4 || currentTableHands.x == 5 || currentTableHands.x == 8)
                                        {
                                            btn_foakCounts++;
                                        }
                                        break;
                                }
                            }
                            // Raised for every j on every list, not only on the own_Deck_List
                            // pass.
                            currentFoAKCounts++;
                        }
                    }
                }
            }

            // The last index has no neighbour to pair with.
            if (i != tempList.Count - 1)
            {
                // Three equal adjacent x values pass this test at i and at i + 1, making
                // currentPairCounts 2. Only a lone pair gives the 1 that the two-card rules need.
                if (HasPair(tempList[i].x, tempList[i + 1].x))
                {
                    if(tempList == own_Deck_List)
                    {
                        switch (smart_Counter)
                        {
                            // "2" gathers pairs against tables of x 2, 0 and 100.
                            case "2":
                                if(currentTableHands.x == 2 || currentTableHands.x == 0 || currentTableHands.x == 100)
                                {
                                    if(currentTableHands.x == 0)
                                    {
                                        // At table x 0 a pair is offered only when its first entry
                                        // is the (1,1) card.
                                        if(tempList[i].x == 1 && tempList[i].y == 1)
                                        {
                                            List<Transform> _temp_win_List = new List<Transform>();
                                            _temp_win_List.Add(own_DeckTransform_List[i]);
                                            _temp_win_List.Add(own_DeckTransform_List[i + 1]);
                                            smartTransform_List.Add(_temp_win_List.ToList());
                                            _temp_win_List.Clear();
                                        }
                                    }
                                    else if (tempList[i].x > currentTableHands.y)
                                    {
                                        // A higher x is enough; an equal x is decided by the y of
                                        // i + 1, the pair's second entry. Example: against (2, 5,
                                        // 3, 0) a pair of 5 is offered only if entry i + 1 has a y
                                        // above 3.
                                        List<Transform> _temp_win_List = new List<Transform>();
                                        _temp_win_List.Add(own_DeckTransform_List[i]);
                                        _temp_win_List.Add(own_DeckTransform_List[i + 1]);
                                        smartTransform_List.Add(_temp_win_List.ToList());
                                        _temp_win_List.Clear();
                                    }
                                    else if (tempList[i+1].x == currentTableHands.y)
                                    {
                                        if(tempList[i+1].y > currentTableHands.z)
                                        {
                                            List<Transform> _temp_win_List = new List<Transform>();
                                            _temp_win_List.Add(own_DeckTransform_List[i]);
                                            _temp_win_List.Add(own_DeckTransform_List[i + 1]);
                                            smartTransform_List.Add(_temp_win_List.ToList());
                                            _temp_win_List.Clear();
                                        }
                                    }
                                }
                                break;
                        }
                        // btn_pairCounts uses the same tests as the suggestions. The default
                        // branch applies them for every table x other than 0 and 100.
                        switch ((int)currentTableHands.x)
                        {
                            case 0:
                                if(tempList[i].x == 1)
                                {
                                    if (tempList[i].y == 1)
                                    {
                                        btn_pairCounts++;

                                        // When the (1,1) pair exists at table x 0, each adjacent
                                        // three-entry window of another x adds one to
                                        // btn_fullHouseCounts. Four equal x values form two
                                        // windows and add 2.
                                        for (int x = 0; x < tempList.Count; x++)
                                        {
                                            if (x < tempList.Count-2)
                                            {
                                                if (HasThreeOfAKind(tempList[x].x,tempList[x+1].x,tempList[x+2].x))
                                                {
                                                    if(tempList[x].x != tempList[i].x)
                                                    {
                                                        btn_fullHouseCounts++;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            // Table x 100 counts every pair with no comparison.
                            case 100:
                                btn_pairCounts++;
                                break;
                            default:
                                if (tempList[i].x > currentTableHands.y)
                                {
                                    btn_pairCounts++;
                                }
                                else if (tempList[i+1].x == currentTableHands.y)
                                {
                                    if(tempList[i+1].y > currentTableHands.z)
                                    {
                                        btn_pairCounts++;
                                    }
                                }
                                break;
                        }
                    }
                    currentPairCounts++;
                }
            }

            // i needs two entries after it for the three-entry test.
            if (i < tempList.Count - 2)
            {
                // Four equal adjacent x values pass at i and at i + 1, so currentToAKCounts
                // becomes 2.
                if (HasThreeOfAKind(tempList[i].x, tempList[i + 1].x, tempList[i + 2].x))
                {
                    if(tempList == own_Deck_List)
                    {
                        switch (smart_Counter)
                        {
                            // "3" gathers triples against tables of x 3, 0 and 100.
                            case "3":
                                if(currentTableHands.x == 3 || currentTableHands.x == 0 || currentTableHands.x == 100)
                                {
                                    if(currentTableHands.x == 0){
                                        if(tempList[i].x == 1 && tempList[i].y == 1)
                                        {
                                            List<Transform> _temp_ty_List = new List<Transform>();
                                            _temp_ty_List.Add(own_DeckTransform_List[i]);
                                            _temp_ty_List.Add(own_DeckTransform_List[i + 1]);
                                            _temp_ty_List.Add(own_DeckTransform_List[i + 2]);
                                            smartTransform_List.Add(_temp_ty_List.ToList());
                                            _temp_ty_List.Clear();
                                        }
                                    }
                                    else
                                    {
                                        // Only a strictly higher x is offered; triples get no y
                                        // tie-break.
                                        if (tempList[i].x > currentTableHands.y)
                                        {
                                            List<Transform> _temp_ty_List = new List<Transform>();
                                            _temp_ty_List.Add(own_DeckTransform_List[i]);
                                            _temp_ty_List.Add(own_DeckTransform_List[i + 1]);
                                            _temp_ty_List.Add(own_DeckTransform_List[i + 2]);
                                            smartTransform_List.Add(_temp_ty_List.ToList());
                                            _temp_ty_List.Clear();
                                        }
                                    }
                                }
                                break;
                            // "5" pairs this triple with every adjacent pair of another x. Pairs
                            // are found with HasPair on a and a + 1, so a second triple of another
                            // x supplies two pairs and two suggestions.
                            case "5":
                                for (int a = 0; a < tempList.Count; a++)
                                {
                                    if (a != tempList.Count - 1)
                                    {
                                        if (tempList[a].x != tempList[i].x)
                                        {
                                            if (HasPair(tempList[a].x,tempList[a + 1].x))
                                            {
                                                // Tables of x 5, 0 and 100 compare. At 0, the
                                                // triple's first entry or the pair's first entry
                                                // must be the (1,1) card; otherwise the triple's x
                                                // must beat the table's y.
                                                if(currentTableHands.x == 5 || currentTableHands.x == 0 || currentTableHands.x == 100)
                                                {
                                                    if(currentTableHands.x == 0)
                                                    {
                                                        if(tempList[i].x == 1 && tempList[i].y == 1 || tempList[a].x == 1 && tempList[a].y == 1)
                                                        {
                                                            List<Transform> _temp_ty_List = new List<Transform>();
                                                            _temp_ty_List.Add(own_DeckTransform_List[i]);
                                                            _temp_ty_List.Add(own_DeckTransform_List[i + 1]);
                                                            _temp_ty_List.Add(own_DeckTransform_List[i + 2]);
                                                            _temp_ty_List.Add(own_DeckTransform_List[a]);
                                                            _temp_ty_List.Add(own_DeckTransform_List[a + 1]);
                                                            smartTransform_List.Add(_temp_ty_List.ToList());
                                                            _temp_ty_List.Clear();
                                                        }
                                                    }
                                                    else if (tempList[i].x > currentTableHands.y)
                                                    {
                                                        List<Transform> _temp_ty_List = new List<Transform>();
                                                        _temp_ty_List.Add(own_DeckTransform_List[i]);
                                                        _temp_ty_List.Add(own_DeckTransform_List[i + 1]);
                                                        _temp_ty_List.Add(own_DeckTransform_List[i + 2]);
                                                        _temp_ty_List.Add(own_DeckTransform_List[a]);
                                                        _temp_ty_List.Add(own_DeckTransform_List[a + 1]);
                                                        smartTransform_List.Add(_temp_ty_List.ToList());
                                                        _temp_ty_List.Clear();
                                                    }
                                                }
                                                else if(currentTableHands.x == 4 || currentTableHands.x == 8)
                                                {
                                                    // Against tables of x 4 and 8 any three plus two is
                                                    // offered.
                                                    List<Transform> _temp_ty_List = new List<Transform>();
                                                    _temp_ty_List.Add(own_DeckTransform_List[i]);
                                                    _temp_ty_List.Add(own_DeckTransform_List[i + 1]);
                                                    _temp_ty_List.Add(own_DeckTransform_List[i + 2]);
                                                    _temp_ty_List.Add(own_DeckTransform_List[a]);
                                                    _temp_ty_List.Add(own_DeckTransform_List[a + 1]);
                                                    smartTransform_List.Add(_temp_ty_List.ToList());
                                                    _temp_ty_List.Clear();
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                        }
                        // btn_toakCounts and btn_fullHouseCounts both grow from this triple. Each
                        // adjacent pair of another x found in the scans below adds one three plus
                        // two.
                        switch ((int)currentTableHands.x)
                        {
                            case 0:
                                if(tempList[i].x == 1)
                                {
                                    if (tempList[i].y == 1)
                                    {
                                        btn_toakCounts++;

                                        // Each adjacent pair of another x adds one to
                                        // btn_fullHouseCounts. A pair inside the triple itself has
                                        // the triple's x and is skipped by the inner test.
                                        for (int x = 0; x < tempList.Count; x++)
                                        {
                                            if (x != tempList.Count - 1)
                                            {
                                                if (HasPair(tempList[x].x, tempList[x + 1].x))
                                                {
                                                    if(tempList[x].x != tempList[i].x)
                                                    {
                                                        btn_fullHouseCounts++;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            case 100:
                                // Table x 100 counts every triple and every three plus two built
                                // on it.
                                btn_toakCounts++;
                                
                                for (int x = 0; x < tempList.Count; x++)
                                {
                                    if (x != tempList.Count - 1)
                                    {
                                        if (HasPair(tempList[x].x, tempList[x + 1].x))
                                        {
                                            if(tempList[x].x != tempList[i].x)
                                            {
                                                btn_fullHouseCounts++;
                                            }
                                        }
                                    }
                                }
                                break;
                            default:
                                if(currentTableHands.x == 5)
                                {
                                    // Against a table of x 5 the triple's x and y are read at i +
                                    // 2. A higher x counts; an equal x needs a higher y than z.
                                    if (tempList[i+2].x > currentTableHands.y)
                                    {
                                        btn_toakCounts++;
                                        for (int x = 0; x < tempList.Count; x++)
                                        {
                                            if (x != tempList.Count - 1)
                                            {
                                                if (HasPair(tempList[x].x, tempList[x + 1].x))
                                                {
                                                    if(tempList[x].x != tempList[i].x)
                                                    {
                                                        btn_fullHouseCounts++;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (tempList[i+2].x == currentTableHands.y)
                                    {
                                        if(tempList[i+2].y > currentTableHands.z)
                                        {
                                            btn_toakCounts++;
                                            for (int x = 0; x < tempList.Count; x++)
                                            {
                                                if (x != tempList.Count - 1)
                                                {
                                                    if (HasPair(tempList[x].x, tempList[x + 1].x))
                                                    {
                                                        if(tempList[x].x != tempList[i].x)
                                                        {
                                                            btn_fullHouseCounts++;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (currentTableHands.x == 4 || currentTableHands.x == 8)
                                {
                                        // Against tables of x 4 and 8 only btn_fullHouseCounts
                                        // rises; btn_toakCounts is left as it is.
                                        for (int x = 0; x < tempList.Count; x++)
                                        {
                                            if (x != tempList.Count - 1)
                                            {
                                                if (HasPair(tempList[x].x, tempList[x + 1].x))
                                                {
                                                    if(tempList[x].x != tempList[i].x)
                                                    {
                                                        btn_fullHouseCounts++;
                                                    }
                                                }
                                            }
                                        }
                                }
                                break;
                        }
                    }
                    // Raised on every list, not only on the own_Deck_List pass.
                    currentToAKCounts++;
                }
            }

        }
        // With nothing selected, the else at the bottom zeroes currentHands and clears
        // canPlayHands.
        if (tempSelections.Count > 0)
        {
            // Rules are chosen by the table's x as text, then by how many cards are selected. The
            // count fields consulted here were built from tempList, not from tempSelections.
            switch (currentTableHands.x.ToString())
            {
                // Table x 0: any kind may be played, but each accepted play must include the card
                // whose x and y are both 1.
                case "0":
                    switch (tempSelections.Count.ToString())
                    {
                        case "1":
                            if (tempSelections[0].x == 1 && tempSelections[0].y == 1)
                            {
                                // The + 0 terms leave the values unchanged. Playing the (1,1) card
                                // alone gives currentHands (1, 1, 1, 0).
                                currentHands = new Vector4(1f, tempSelections[0].x + 0, tempSelections[0].y + 0, 0);
                                canPlayHands = true;
                            }
                            else
                            {
                                currentHands = Vector4.zero;
                                canPlayHands = false;
                            }
                            break;
                        case "2":
                            // Needs exactly one adjacent pair from the count pass.
                            if (currentPairCounts == 1)
                            {
                                // Sorting ascending by y puts the lower-y card first. The (1,1)
                                // card must land at index 0, and currentHands then records the
                                // other card, index 1.
                                tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.y.CompareTo(b.y); });

                                if (tempSelections[0].x == 1 && tempSelections[0].y == 1)
                                {
                                    currentHands = new Vector4(2f, tempSelections[1].x + 0, tempSelections[1].y + 0, 0);
                                    canPlayHands = true;
                                }
                                else
                                {
                                    currentHands = Vector4.zero;
                                    canPlayHands = false;
                                }
                            }
                            else
                            {
                                currentHands = Vector4.zero;
                                canPlayHands = false;
                            }
                            break;

                        case "3":
                            // Needs exactly one adjacent triple from the count pass.
                            if (currentToAKCounts == 1)
                            {
                                tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.y.CompareTo(b.y); });

                                // After the y sort the (1,1) card must be first, and its x and y
                                // go into currentHands.
                                if (tempSelections[0].x == 1 && tempSelections[0].y == 1)
                                {
                                    currentHands = new Vector4(3f, tempSelections[0].x + 0, tempSelections[0].y + 0, 0);
                                    canPlayHands = true;
                                }
                                else
                                {
                                    currentHands = Vector4.zero;
                                    canPlayHands = false;
                                }
                            }
                            else
                            {
                                currentHands = Vector4.zero;
                                canPlayHands = false;
                            }
                            break;

                        // Five cards are tried in this order: run (kind 7 if all y values match, 4
                        // otherwise), four plus one, same-y five, then three plus two. The first
                        // matching count decides, so when currentStraightCounts is 1 the same-y
                        // five branch is not reached.
                        case "5":
                            if (currentStraightCounts == 1)
                            {
                                // _temp_int counts the cards that share the first card's y; five
                                // means all five match.
                                int _temp_int = 0;
                                for (int a = 0; a < tempSelections.Count; a++)
                                {
                                    if (tempSelections[a].y == tempSelections[0].y)
                                    {
                                        _temp_int += 1;
                                    }
                                }

                                if (_temp_int >= 5)
                                {
                                        // Sorted ascending by x, index 0 holds the low card and
                                        // indices 3 and 4 hold the two highest, from which w is
                                        // summed.
                                        tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });

                                        // There are three shapes. With no 13 on top and no 12 at
                                        // index 3, e.g. 1, 2, 3, 4, 5, w = 5 + 4 = 9. With 13 on
                                        // top but no 12, e.g. 1, 2, 3, 4, 13, w = 13 + 11 = 24.
                                        // With 12 at index 3, e.g. 1, 2, 3, 12, 13, w = 25 and y =
                                        // 12. Each needs the (1,1) card at index 0, and z holds
                                        // index 4's y.
                                        if (tempSelections[0].x == 1 && tempSelections[0].y == 1 && tempSelections[4].x != 13 && tempSelections[3].x != 12)
                                        {
                                            currentHands = new Vector4(7.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                            canPlayHands = true;
                                        }
                                        else if (tempSelections[0].x == 1 && tempSelections[0].y == 1 && tempSelections[4].x == 13 && tempSelections[3].x != 12)
                                        {
                                            currentHands = new Vector4(7.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + 11);
                                            canPlayHands = true;
                                        }
                                        else if (tempSelections[0].x == 1 && tempSelections[0].y == 1 && tempSelections[3].x == 12)
                                        {
                                            currentHands = new Vector4(7.0f, tempSelections[3].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                            canPlayHands = true;
                                        }
                                        else
                                        {
                                            currentHands = Vector4.zero;
                                            canPlayHands = false;
                                        }
                                }
                                else
                                {
                                    // A run with mixed y goes through the same three shapes but is
                                    // stored as kind 4.
                                    tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });

                                    if (tempSelections[0].x == 1 && tempSelections[0].y == 1 && tempSelections[4].x != 13 && tempSelections[3].x != 12)
                                    {
                                        currentHands = new Vector4(4.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                        canPlayHands = true;
                                    }
                                    else if (tempSelections[0].x == 1 && tempSelections[0].y == 1 && tempSelections[4].x == 13 && tempSelections[3].x != 12)
                                    {
                                        currentHands = new Vector4(4.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + 11);
                                        canPlayHands = true;
                                    }
                                    else if (tempSelections[0].x == 1 && tempSelections[0].y == 1 && tempSelections[3].x == 12)
                                    {
                                        currentHands = new Vector4(4.0f, tempSelections[3].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                        canPlayHands = true;
                                    }
                                    else
                                    {
                                        currentHands = Vector4.zero;
                                        canPlayHands = false;
                                    }
                                }
                            }
                            else if(currentFoAKCounts == 1)
                            {
                                // At an empty table, four plus one is accepted when any selected
                                // card is (1,1). currentHands takes the four's x and y.
                                currentHands = Vector4.zero;
                                canPlayHands = false;
                                for (int a = 0; a < tempSelections.Count; a++)
                                {
                                    if (tempSelections[a].x == 1 && tempSelections[a].y == 1)
                                    {
                                        // tempSelections is unsorted here. If entries 0 and 1
                                        // share an x, they are both in the four. If not, one of
                                        // them is the lone fifth card, so entry 2 must belong to
                                        // the four.
                                        var quadCard = tempSelections[0].x == tempSelections[1].x ? tempSelections[0] : tempSelections[2];
                                        currentHands = new Vector4(6f, quadCard.x + 0, quadCard.y + 0, 0);
                                        canPlayHands = true;
                                        break;
                                    }
                                }
                            }
                            else if(currentFlushCounts == 1)
                            {
                                // currentHands records index 4's x and y, and currentFlush the
                                // five x values in their current order; this path does not sort
                                // tempSelections.
                                currentHands = Vector4.zero;
                                canPlayHands = false;
                                for (int a = 0; a < tempSelections.Count; a++)
                                {
                                    if (tempSelections[a].x == 1 && tempSelections[a].y == 1)
                                    {
                                        currentHands = new Vector4(8f, tempSelections[4].x + 0, tempSelections[4].y + 0, 0);
                                        currentFlush = new List<float>();
                                        currentFlush.Add(tempSelections[0].x);
                                        currentFlush.Add(tempSelections[1].x);
                                        currentFlush.Add(tempSelections[2].x);
                                        currentFlush.Add(tempSelections[3].x);
                                        currentFlush.Add(tempSelections[4].x);
                                        canPlayHands = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Sorted by x, a three plus two is t, t, t, p, p or p, p, t, t, t.
                                // _x_fullH points inside the triple: 0 for the first shape, 3 for
                                // the second. Example: 4, 4, 9, 9, 9 gives _x_fullH 3 and records
                                // x 9.
                                tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });

                                int _x_fullH = 0;
                                bool _i_fullH = false;

                                if(tempSelections[0].x == tempSelections[1].x && tempSelections[0].x == tempSelections[2].x)
                                {
                                    _x_fullH = 0;
                                    if(tempSelections[3].x == tempSelections[4].x)
                                    {
                                        _i_fullH = true;
                                    }
                                }
                                else if(tempSelections[0].x == tempSelections[1].x && tempSelections[0].x != tempSelections[2].x)
                                {
                                    _x_fullH = 3;
                                    if(tempSelections[2].x == tempSelections[3].x && tempSelections[2].x == tempSelections[4].x)
                                    {
                                        _i_fullH = true;
                                    }
                                }

                                // At table x 0 the (1,1) card must be one of the five.
                                if (_i_fullH)
                                {
                                    currentHands = Vector4.zero;
                                    canPlayHands = false;
                                    for (int a = 0; a < tempSelections.Count; a++)
                                    {
                                        if (tempSelections[a].x == 1 && tempSelections[a].y == 1)
                                        {
                                            currentHands = new Vector4(5f, tempSelections[_x_fullH].x + 0, tempSelections[_x_fullH].y + 0, 0);
                                            canPlayHands = true;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    currentHands = Vector4.zero;
                                    canPlayHands = false;
                                }
                            }
                            break;

                        case "13":
                            // For thirteen cards, after the x sort each index a must hold x = a +
                            // 1, so only the values 1 to 13, each once, reach 13. Example: 1 to 12
                            // plus a second 12 stops at 12, since index 12 holds 12 rather than
                            // 13.
                            tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
                            dragonCounts = 0;
                            for (int a = 0; a < tempSelections.Count; a++)
                            {
                                if (tempSelections[a].x == a + 1)
                                {
                                    dragonCounts += 1;
                                }
                            }

                            // The (1,1) card must also be present. If the count falls short only
                            // canPlayHands is cleared. If the run is complete without the (1,1)
                            // card, neither field changes, so both keep their earlier values.
                            if (dragonCounts >= 13)
                            {
                                for (int a = 0; a < tempSelections.Count; a++)
                                {
                                    if (tempSelections[a].x == 1 && tempSelections[a].y == 1)
                                    {
                                        currentHands = new Vector4(13, 0, 0, 0);
                                        canPlayHands = true;
                                    }
                                }
                            }
                            else
                            {
                                canPlayHands = false;
                            }

                            break;

                        default:
                            // Four cards, six to twelve cards, or more than thirteen are never
                            // playable at table x 0.
                            currentHands = Vector4.zero;
                            canPlayHands = false;
                            break;
                    }

                    break;
                // Table x 1: a single card or the thirteen-card run.
                case "1":
                    switch (tempSelections.Count.ToString())
                    {
                        case "1":
                            // A higher x wins; an equal x needs a higher y. Example: against (1,
                            // 9, 2, 0) an entry (9, 3) plays, while (9, 2) does not.
                            if (tempSelections[0].x > currentTableHands.y)
                            {
                                currentHands = new Vector4(1f, tempSelections[0].x + 0, tempSelections[0].y + 0, 0);
                                canPlayHands = true;
                            }
                            else if (tempSelections[0].x == currentTableHands.y)
                            {
                                if (tempSelections[0].y > currentTableHands.z)
                                {
                                    currentHands = new Vector4(1f, tempSelections[0].x + 0, tempSelections[0].y + 0, 0);
                                    canPlayHands = true;
                                }
                                else
                                {
                                    currentHands = Vector4.zero;
                                    canPlayHands = false;
                                }
                            }
                            else
                            {
                                currentHands = Vector4.zero;
                                canPlayHands = false;
                            }
                            break;
                        case "13":
                            // The thirteen-card run plays against this table with no further
                            // condition. A short count clears canPlayHands but leaves currentHands
                            // as it was.
                            tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
                            dragonCounts = 0;
                            for (int a = 0; a < tempSelections.Count; a++)
                            {
                                if (tempSelections[a].x == a + 1)
                                {
                                    dragonCounts += 1;
                                }
                            }

                            if (dragonCounts >= 13)
                            {
                                currentHands = new Vector4(13, 0, 0, 0);
                                canPlayHands = true;
                            }
                            else
                            {
                                canPlayHands = false;
                            }

                            break;

                        default:
                            currentHands = Vector4.zero;
                            canPlayHands = false;
                            break;
                    }

                    break;
                // Table x 2: a pair or the thirteen-card run.
                case "2":
                    switch (tempSelections.Count.ToString())
                    {
                        case "2":
                            if (currentPairCounts == 1)
                            {
                                // Sorting descending by y puts the pair's higher-y card first, and
                                // its x and y are compared and recorded. Example: a pair of 7 with
                                // y values 1 and 4 against (2, 7, 3, 0) plays, because 4 beats 3.
                                tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return b.y.CompareTo(a.y); });

                                if (tempSelections[0].x > currentTableHands.y)
                                {
                                    currentHands = new Vector4(2f, tempSelections[0].x + 0, tempSelections[0].y + 0, 0);
                                    canPlayHands = true;
                                }
                                else if (tempSelections[0].x == currentTableHands.y)
                                {
                                    if (tempSelections[0].y > currentTableHands.z)
                                    {
                                        currentHands = new Vector4(2f, tempSelections[0].x + 0, tempSelections[0].y + 0, 0);
                                        canPlayHands = true;
                                    }
                                    else
                                    {
                                        currentHands = Vector4.zero;
                                        canPlayHands = false;
                                    }
                                }
                                else
                                {
                                    currentHands = Vector4.zero;
                                    canPlayHands = false;
                                }
                            }
                            else
                            {
                                currentHands = Vector4.zero;
                                canPlayHands = false;
                            }
                            break;
                        case "13":
                            // Same thirteen-card test as at table x 1; no (1,1) card is required.
                            tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
                            dragonCounts = 0;
                            for (int a = 0; a < tempSelections.Count; a++)
                            {
                                if (tempSelections[a].x == a + 1)
                                {
                                    dragonCounts += 1;
                                }
                            }

                            if (dragonCounts >= 13)
                            {
                                currentHands = new Vector4(13, 0, 0, 0);
                                canPlayHands = true;
                            }
                            else
                            {
                                canPlayHands = false;
                            }

                            break;

                        default:
                            currentHands = Vector4.zero;
                            canPlayHands = false;
                            break;
                    }
                    break;
                // Table x 3: a triple with a strictly higher x, or the thirteen-card run.
                case "3":
                    switch (tempSelections.Count.ToString())
                    {
                        case "3":
                            if (currentToAKCounts == 1)
                            {
                                // Index 0's x is compared and recorded without any sort, and no y
                                // tie-break applies.
                                if (tempSelections[0].x > currentTableHands.y)
                                {
                                    currentHands = new Vector4(3f, tempSelections[0].x + 0, tempSelections[0].y + 0, 0);
                                    canPlayHands = true;
                                }
                                else
                                {
                                    currentHands = Vector4.zero;
                                    canPlayHands = false;
                                }
                            }
                            else
                            {
                                currentHands = Vector4.zero;
                                canPlayHands = false;
                            }
                            break;
                        case "13":
                            // Same thirteen-card test as at the other tables.
                            tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
                            dragonCounts = 0;
                            for (int a = 0; a < tempSelections.Count; a++)
                            {
                                if (tempSelections[a].x == a + 1)
                                {
                                    dragonCounts += 1;
                                }
                            }

                            if (dragonCounts >= 13)
                            {
                                currentHands = new Vector4(13, 0, 0, 0);
                                canPlayHands = true;
                            }
                            else
                            {
                                canPlayHands = false;
                            }

                            break;

                        default:
                            currentHands = Vector4.zero;
                            canPlayHands = false;
                            break;
                    }
                    break;
                // Table x 4: same-y runs, four plus one, same-y fives and three plus two play with
                // no comparison. A mixed-y run must beat the table's strength.
                case "4":
                    switch (tempSelections.Count.ToString())
                    {
                        case "5":
                            if (currentStraightCounts == 1)
                            {
                                int _temp_int = 0;
                                for (int a = 0; a < tempSelections.Count; a++)
                                {
                                    if (tempSelections[a].y == tempSelections[0].y)
                                    {
                                        _temp_int += 1;
                                    }
                                }

                                if (_temp_int >= 5)
                                {
                                    // canPlayHands is set before the shape tests. Each shape
                                    // writes kind 7, with w worked out as at table x 0.
                                    canPlayHands = true;

                                    tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });

                                    if (tempSelections[4].x != 13 && tempSelections[3].x != 12)
                                    {
                                        currentHands = new Vector4(7.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                    }
                                    else if (tempSelections[0].x == 1 && tempSelections[4].x == 13 && tempSelections[3].x != 12)
                                    {
                                        currentHands = new Vector4(7.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + 11);
                                    }
                                    else if (tempSelections[0].x == 1 && tempSelections[3].x == 12)
                                    {
                                        currentHands = new Vector4(7.0f, tempSelections[3].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                    }
                                }
                                else
                                {
                                    tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });

                                    // Shape with no 13 on top: the strength must exceed the
                                    // table's w, or equal it with a higher top y. Example: 4 to 8
                                    // gives 8 + 7 = 15, which beats a table run 3 to 7 worth 7 + 6
                                    // = 13.
                                    if (tempSelections[4].x != 13 && tempSelections[3].x != 12)
                                    {
                                        if (tempSelections[4].x + tempSelections[3].x > currentTableHands.w)
                                        {
                                            currentHands = new Vector4(4.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                            canPlayHands = true;
                                        }
                                        else if (tempSelections[4].x + tempSelections[3].x == currentTableHands.w)
                                        {
                                            if (tempSelections[4].y > currentTableHands.z)
                                            {
                                                currentHands = new Vector4(4.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                                canPlayHands = true;
                                            }
                                            else
                                            {
                                                currentHands = Vector4.zero;
                                                canPlayHands = false;
                                            }
                                        }
                                        else
                                        {
                                            currentHands = Vector4.zero;
                                            canPlayHands = false;
                                        }
                                    }
                                    else if (tempSelections[0].x == 1 && tempSelections[4].x == 13 && tempSelections[3].x != 12)
                                    {
                                        // 1 at the bottom and 13 on top: the strength is 13 + 11 =
                                        // 24. A tie also needs the low card to match the table's
                                        // y, and the top y need only reach z, not exceed it.
                                        if (tempSelections[4].x + 11 > currentTableHands.w)
                                        {
                                            currentHands = new Vector4(4.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + 11);
                                            canPlayHands = true;
                                        }
                                        else if (tempSelections[4].x + 11 == currentTableHands.w && tempSelections[0].x == currentTableHands.y)
                                        {
                                            if (tempSelections[4].y >= currentTableHands.z)
                                            {
                                                currentHands = new Vector4(4.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + 11);
                                                canPlayHands = true;
                                            }
                                            else
                                            {
                                                currentHands = Vector4.zero;
                                                canPlayHands = false;
                                            }
                                        }
                                        else
                                        {
                                            currentHands = Vector4.zero;
                                            canPlayHands = false;
                                        }
                                    }
                                    else if (tempSelections[0].x == 1 && tempSelections[3].x == 12)
                                    {
                                        // 1 at the bottom and 12 at index 3: the strength is 13 +
                                        // 12 = 25. On a tie, index 3's x must equal the table's y
                                        // and index 4's y must beat z.
                                        if (tempSelections[4].x + tempSelections[3].x > currentTableHands.w)
                                        {
                                            currentHands = new Vector4(4.0f, tempSelections[3].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                            canPlayHands = true;
                                        }
                                        else if (tempSelections[3].x == currentTableHands.y)
                                        {
                                            if (tempSelections[4].x + tempSelections[3].x == currentTableHands.w)
                                            {
                                                if (tempSelections[4].y > currentTableHands.z)
                                                {
                                                    currentHands = new Vector4(4.0f, tempSelections[3].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                                    canPlayHands = true;
                                                }
                                                else
                                                {
                                                    currentHands = Vector4.zero;
                                                    canPlayHands = false;
                                                }
                                            }
                                            else
                                            {
                                                currentHands = Vector4.zero;
                                                canPlayHands = false;
                                            }
                                        }
                                        else
                                        {
                                            currentHands = Vector4.zero;
                                            canPlayHands = false;
                                        }
                                    }
                                }
                            }
                            else if(currentFoAKCounts == 1)
                            {
                                // canPlayHands is set first. currentHands then takes the x and y
                                // of the last index a whose x equals that of a + 1, read in the
                                // current order of tempSelections.
                                canPlayHands = true;
                                for (int a = 0; a < tempSelections.Count; a++)
                                {
                                    if (a < tempSelections.Count-1)
                                    {
                                        if (tempSelections[a].x == tempSelections[a+1].x)
                                        {
                                            currentHands = new Vector4(6f, tempSelections[a].x + 0, tempSelections[a].y + 0, 0);
                                        }
                                    }
                                }
                            }
                            else if(currentFlushCounts == 1)
                            {
                                // A same-y five plays with no comparison; currentFlush is replaced
                                // with the five x values in their current order.
                                canPlayHands = true;
                                currentHands = new Vector4(8f, tempSelections[4].x + 0, tempSelections[4].y + 0, 0);
                                currentFlush = new List<float>();
                                currentFlush.Add(tempSelections[0].x);
                                currentFlush.Add(tempSelections[1].x);
                                currentFlush.Add(tempSelections[2].x);
                                currentFlush.Add(tempSelections[3].x);
                                currentFlush.Add(tempSelections[4].x);
                            }
                            else
                            {
                                // Three plus two is found as at table x 0, but with no (1,1)
                                // requirement and no comparison.
                                tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });

                                int _x_fullH = 0;
                                bool _i_fullH = false;

                                if(tempSelections[0].x == tempSelections[1].x && tempSelections[0].x == tempSelections[2].x)
                                {
                                    _x_fullH = 0;
                                    if(tempSelections[3].x == tempSelections[4].x)
                                    {
                                        _i_fullH = true;
                                    }
                                }
                                else if(tempSelections[0].x == tempSelections[1].x && tempSelections[0].x != tempSelections[2].x)
                                {
                                    _x_fullH = 3;
                                    if(tempSelections[2].x == tempSelections[3].x && tempSelections[2].x == tempSelections[4].x)
                                    {
                                        _i_fullH = true;
                                    }
                                }

                                if (_i_fullH)
                                {
                                    currentHands = new Vector4(5f, tempSelections[_x_fullH].x + 0, tempSelections[_x_fullH].y + 0, 0);
                                    canPlayHands = true;
                                }
                                else
                                {
                                    currentHands = Vector4.zero;
                                    canPlayHands = false;
                                }
                            }
                            break;
                        case "13":
                            // Same thirteen-card test as at the other tables.
                            tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
                            dragonCounts = 0;
                            for (int a = 0; a < tempSelections.Count; a++)
                            {
                                if (tempSelections[a].x == a + 1)
                                {
                                    dragonCounts += 1;
                                }
                            }

                            if (dragonCounts >= 13)
                            {
                                currentHands = new Vector4(13, 0, 0, 0);
                                canPlayHands = true;
                            }
                            else
                            {
                                canPlayHands = false;
                            }

                            break;

                        default:
                            currentHands = Vector4.zero;
                            canPlayHands = false;
                            break;
                    }
                    break;
                // Table x 8: same-y runs and four plus one play outright, a mixed-y run is
                // refused, a same-y five must beat currentTableFlush, and three plus two plays
                // with no comparison.
                case "8":
                    switch (tempSelections.Count.ToString())
                    {
                        case "5":
                            if (currentStraightCounts == 1)
                            {
                                int _temp_int = 0;
                                for (int a = 0; a < tempSelections.Count; a++)
                                {
                                    if (tempSelections[a].y == tempSelections[0].y)
                                    {
                                        _temp_int += 1;
                                    }
                                }

                                if (_temp_int >= 5)
                                {
                                    canPlayHands = true;

                                    tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });

                                    if (tempSelections[4].x != 13 && tempSelections[3].x != 12)
                                    {
                                        currentHands = new Vector4(7.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                    }
                                    else if (tempSelections[0].x == 1 && tempSelections[4].x == 13 && tempSelections[3].x != 12)
                                    {
                                        currentHands = new Vector4(7.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + 11);
                                    }
                                    else if (tempSelections[0].x == 1 && tempSelections[3].x == 12)
                                    {
                                        currentHands = new Vector4(7.0f, tempSelections[3].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                    }
                                }
                                else
                                {
                                    // A run whose y values do not all match is refused against
                                    // this table.
                                    currentHands = Vector4.zero;
                                    canPlayHands = false;
                                }
                            }
                            else if (currentFoAKCounts == 1)
                            {
                                // Four plus one plays outright; the last index a with an equal
                                // neighbour supplies currentHands.
                                canPlayHands = true;
                                for (int a = 0; a < tempSelections.Count; a++)
                                {
                                    if (a < tempSelections.Count - 1)
                                    {
                                        if (tempSelections[a].x == tempSelections[a + 1].x)
                                        {
                                            currentHands = new Vector4(6f, tempSelections[a].x + 0, tempSelections[a].y + 0, 0);
                                        }
                                    }
                                }
                            }
                            else if (currentFlushCounts == 1)
                            {
                                // done_Step marks the selection as the stronger five. Positions
                                // are compared from index 4 down, stopping at the first
                                // difference, and only a full tie reaches index 0's y against z.
                                // tempSelections is not sorted on this path, so positions follow
                                // the order given.
                                bool done_Step = false;
                                if (tempSelections[4].x > currentTableFlush[4])
                                {
                                    done_Step = true;
                                }
                                else if (tempSelections[4].x == currentTableFlush[4])
                                {
                                    if (tempSelections[3].x > currentTableFlush[3])
                                    {
                                        done_Step = true;
                                    }
                                    else if (tempSelections[3].x == currentTableFlush[3])
                                    {
                                        if (tempSelections[2].x > currentTableFlush[2])
                                        {
                                            done_Step = true;
                                        }
                                        else if (tempSelections[2].x == currentTableFlush[2])
                                        {
                                            if (tempSelections[1].x > currentTableFlush[1])
                                            {
                                                done_Step = true;
                                            }
                                            else if (tempSelections[1].x == currentTableFlush[1])
                                            {
                                                if (tempSelections[0].x > currentTableFlush[0])
                                                {
                                                    done_Step = true;
                                                }
                                                else if (tempSelections[0].x == currentTableFlush[0])
                                                {
                                                    if (tempSelections[0].y > currentTableHands.z)
                                                    {
                                                        done_Step = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                if (done_Step)
                                {
                                    canPlayHands = true;
                                    currentHands = new Vector4(8f, tempSelections[4].x + 0, tempSelections[4].y + 0, 0);
                                    // currentFlush is replaced with a new list of the five x
                                    // values, so no earlier list object is reused.
                                    currentFlush = new List<float>();
                                    currentFlush.Add(tempSelections[0].x);
                                    currentFlush.Add(tempSelections[1].x);
                                    currentFlush.Add(tempSelections[2].x);
                                    currentFlush.Add(tempSelections[3].x);
                                    currentFlush.Add(tempSelections[4].x);
                                }
                                else
                                {
                                    currentHands = Vector4.zero;
                                    canPlayHands = false;
                                }
                            }
                            else
                            {
                                // Three plus two plays against this table with no comparison.
                                tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });

                                int _x_fullH = 0;
                                bool _i_fullH = false;

                                if(tempSelections[0].x == tempSelections[1].x && tempSelections[0].x == tempSelections[2].x)
                                {
                                    _x_fullH = 0;
                                    if(tempSelections[3].x == tempSelections[4].x)
                                    {
                                        _i_fullH = true;
                                    }
                                }
                                else if(tempSelections[0].x == tempSelections[1].x && tempSelections[0].x != tempSelections[2].x)
                                {
                                    _x_fullH = 3;
                                    if(tempSelections[2].x == tempSelections[3].x && tempSelections[2].x == tempSelections[4].x)
                                    {
                                        _i_fullH = true;
                                    }
                                }

                                if (_i_fullH)
                                {
                                        currentHands = new Vector4(5f, tempSelections[_x_fullH].x + 0, tempSelections[_x_fullH].y + 0, 0);
                                        canPlayHands = true;
                                }
                                else
                                {
                                    currentHands = Vector4.zero;
                                    canPlayHands = false;
                                }
                            }
                            break;
                        case "13":
                            // Same thirteen-card test as at the other tables.
                            tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
                            dragonCounts = 0;
                            for (int a = 0; a < tempSelections.Count; a++)
                            {
                                if (tempSelections[a].x == a + 1)
                                {
                                    dragonCounts += 1;
                                }
                            }

                            if (dragonCounts >= 13)
                            {
                                currentHands = new Vector4(13, 0, 0, 0);
                                canPlayHands = true;
                            }
                            else
                            {
                                canPlayHands = false;
                            }

                            break;

                        default:
                            currentHands = Vector4.zero;
                            canPlayHands = false;
                            break;
                    }
                    break;
                // Table x 5: same-y runs and four plus one play outright, a mixed-y run is
                // refused, and three plus two needs a higher triple. There is no same-y five
                // branch, so such a selection goes to the three plus two test.
                case "5":
                    switch (tempSelections.Count.ToString())
                    {
                        case "5":
                            if (currentStraightCounts == 1)
                            {
                                int _temp_int = 0;
                                for (int a = 0; a < tempSelections.Count; a++)
                                {
                                    if (tempSelections[a].y == tempSelections[0].y)
                                    {
                                        _temp_int += 1;
                                    }
                                }

                                if (_temp_int >= 5)
                                {
                                    canPlayHands = true;

                                    tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });

                                    if (tempSelections[4].x != 13 && tempSelections[3].x != 12)
                                    {
                                        currentHands = new Vector4(7.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                    }
                                    else if (tempSelections[0].x == 1 && tempSelections[4].x == 13 && tempSelections[3].x != 12)
                                    {
                                        currentHands = new Vector4(7.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + 11);
                                    }
                                    else if (tempSelections[0].x == 1 && tempSelections[3].x == 12)
                                    {
                                        currentHands = new Vector4(7.0f, tempSelections[3].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                    }
                                }
                                else
                                {
                                    currentHands = Vector4.zero;
                                    canPlayHands = false;
                                }
                            }
                            else if (currentFoAKCounts == 1)
                            {
                                canPlayHands = true;
                                for (int a = 0; a < tempSelections.Count; a++)
                                {
                                    if (a < tempSelections.Count - 1)
                                    {
                                        if (tempSelections[a].x == tempSelections[a + 1].x)
                                        {
                                            currentHands = new Vector4(6f, tempSelections[a].x + 0, tempSelections[a].y + 0, 0);
                                        }
                                    }
                                }
                            }

                            else
                            {
                                tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });

                                int _x_fullH = 0;
                                bool _i_fullH = false;

                                if (tempSelections[0].x == tempSelections[1].x && tempSelections[0].x == tempSelections[2].x)
                                {
                                    _x_fullH = 0;
                                    if (tempSelections[3].x == tempSelections[4].x)
                                    {
                                        _i_fullH = true;
                                    }
                                }
                                else if (tempSelections[0].x == tempSelections[1].x && tempSelections[0].x != tempSelections[2].x)
                                {
                                    _x_fullH = 3;
                                    if (tempSelections[2].x == tempSelections[3].x && tempSelections[2].x == tempSelections[4].x)
                                    {
                                        _i_fullH = true;
                                    }
                                }

                                if (_i_fullH)
                                {
                                    // Only the triple's x, read at _x_fullH, is compared, and it
                                    // must be strictly higher. Example: 9, 9, 9, 4, 4 beats a
                                    // table of (5, 8, z, 0), whereas three 8s would not.
                                    if (tempSelections[_x_fullH].x > currentTableHands.y) 
                                    {
                                        currentHands = new Vector4(5f, tempSelections[_x_fullH].x + 0, tempSelections[_x_fullH].y + 0, 0);
                                        canPlayHands = true;
                                    }
                                    else
                                    {
                                        currentHands = Vector4.zero;
                                        canPlayHands = false;
                                    }
                                }
                                else
                                {
                                    currentHands = Vector4.zero;
                                    canPlayHands = false;
                                }
                            }
                            break;
                        case "13":
                            // Same thirteen-card test as at the other tables.
                            tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
                            dragonCounts = 0;
                            for (int a = 0; a < tempSelections.Count; a++)
                            {
                                if (tempSelections[a].x == a + 1)
                                {
                                    dragonCounts += 1;
                                }
                            }

                            if (dragonCounts >= 13)
                            {
                                currentHands = new Vector4(13, 0, 0, 0);
                                canPlayHands = true;
                            }
                            else
                            {
                                canPlayHands = false;
                            }

                            break;

                        default:
                            currentHands = Vector4.zero;
                            canPlayHands = false;
                            break;
                    }
                    break;
                // Table x 6: same-y runs play outright, four plus one needs a higher four, and
                // anything else is refused.
                case "6":
                    switch (tempSelections.Count.ToString())
                    {
                        case "5":
                            if (currentStraightCounts == 1)
                            {
                                int _temp_int = 0;
                                for (int a = 0; a < tempSelections.Count; a++)
                                {
                                    if (tempSelections[a].y == tempSelections[0].y)
                                    {
                                        _temp_int += 1;
                                    }
                                }

                                if (_temp_int >= 5)
                                {
                                    canPlayHands = true;

                                    tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });

                                    if (tempSelections[4].x != 13 && tempSelections[3].x != 12)
                                    {
                                        currentHands = new Vector4(7.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                    }
                                    else if (tempSelections[0].x == 1 && tempSelections[4].x == 13 && tempSelections[3].x != 12)
                                    {
                                        currentHands = new Vector4(7.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + 11);
                                    }
                                    else if (tempSelections[0].x == 1 && tempSelections[3].x == 12)
                                    {
                                        currentHands = new Vector4(7.0f, tempSelections[3].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                    }
                                }
                                else
                                {
                                    currentHands = Vector4.zero;
                                    canPlayHands = false;
                                }
                            }
                            else if (currentFoAKCounts == 1)
                            {
                                // Each adjacent equal pair rewrites the outcome, so the last such
                                // a decides. With 9, 9, 9, 9, 3 in that order, a = 0, 1 and 2 each
                                // set kind 6 with x 9 if 9 beats the table's y, and clear it
                                // otherwise.
                                for (int a = 0; a < tempSelections.Count; a++)
                                {
                                    if (a < tempSelections.Count - 1)
                                    {
                                        if (tempSelections[a].x == tempSelections[a + 1].x)
                                        {
                                            if(tempSelections[a].x > currentTableHands.y){
                                            currentHands = new Vector4(6f, tempSelections[a].x + 0, tempSelections[a].y + 0, 0);
                                            canPlayHands = true;
                                        }
                                        else
                                        {
                                            currentHands = Vector4.zero;
                                            canPlayHands = false;
                                        }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A mixed-y run, a same-y five or three plus two is refused
                                // against this table.
                                currentHands = Vector4.zero;
                                canPlayHands = false;
                            }
                            break;

                        case "13":
                            // Same thirteen-card test as at the other tables.
                            tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
                            dragonCounts = 0;
                            for (int a = 0; a < tempSelections.Count; a++)
                            {
                                if (tempSelections[a].x == a + 1)
                                {
                                    dragonCounts += 1;
                                }
                            }

                            if (dragonCounts >= 13)
                            {
                                currentHands = new Vector4(13, 0, 0, 0);
                                canPlayHands = true;
                            }
                            else
                            {
                                canPlayHands = false;
                            }

                            break;
                        default:
                            currentHands = Vector4.zero;
                            canPlayHands = false;
                            break;
                    }
                    break;
                // Table x 7: only a stronger same-y run or the thirteen-card run.
                case "7":
                    switch (tempSelections.Count.ToString())
                    {
                        case "5":

                            // _temp_White counts the cards that share the first card's y. Fewer
                            // than five, or a run count other than 1, refuses the play.
                            int _temp_White = 0;
                            for (int a = 0; a < tempSelections.Count; a++)
                            {
                                if (tempSelections[a].y == tempSelections[0].y)
                                {
                                    _temp_White += 1;
                                }
                            }
                            if (currentStraightCounts == 1 && _temp_White >= 5)
                            {
                                tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
                                if (tempSelections[4].x != 13 && tempSelections[3].x != 12)
                                {
                                    // No 13 on top: the low card's x must beat the table's y and
                                    // the strength its w, or both must match with a higher top y.
                                    // Example: 5 to 9 (low 5, w 17) beats a table of (7, 3, z,
                                    // 13).
                                    if(tempSelections[0].x > currentTableHands.y)
                                    {
                                        if(tempSelections[4].x + tempSelections[3].x > currentTableHands.w)
                                        {
                                            currentHands = new Vector4(7.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                            canPlayHands = true;
                                        }
                                        else
                                        {
                                            currentHands = Vector4.zero;
                                            canPlayHands = false;
                                        }
                                    }
                                    else if(tempSelections[0].x == currentTableHands.y)
                                    {
                                        if (tempSelections[4].x + tempSelections[3].x == currentTableHands.w)
                                        {
                                            if (tempSelections[4].y > currentTableHands.z)
                                            {
                                                currentHands = new Vector4(7.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                                canPlayHands = true;
                                            }
                                            else
                                            {
                                                currentHands = Vector4.zero;
                                                canPlayHands = false;
                                            }
                                        }
                                        else
                                        {
                                            currentHands = Vector4.zero;
                                            canPlayHands = false;
                                        }
                                    }
                                    else
                                    {
                                        currentHands = Vector4.zero;
                                        canPlayHands = false;
                                    }
                                }
                                else if (tempSelections[0].x == 1 && tempSelections[4].x == 13 && tempSelections[3].x != 12)
                                {
                                    // 1 at the bottom and 13 on top: the strength is 24. A tie
                                    // needs the same low x as the table and a top y of at least z.
                                    if(tempSelections[4].x + 11 > currentTableHands.w)
                                    {
                                        currentHands = new Vector4(7.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + 11);
                                        canPlayHands = true;
                                    }
                                    else if (tempSelections[4].x + 11 == currentTableHands.w && tempSelections[0].x == currentTableHands.y)
                                    {
                                        if (tempSelections[4].y >= currentTableHands.z)
                                        {
                                            currentHands = new Vector4(7.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + 11);
                                            canPlayHands = true;
                                        }
                                        else
                                        {
                                            currentHands = Vector4.zero;
                                            canPlayHands = false;
                                        }
                                    }
                                    else
                                    {
                                            currentHands = Vector4.zero;
                                            canPlayHands = false;
                                    }
                                    
                                }
                                else if (tempSelections[0].x == 1 && tempSelections[3].x == 12)
                                {
                                    // 1 at the bottom and 12 at index 3: the strength is 25. A tie
                                    // needs index 3's x to equal the table's y and a higher top y.
                                    if (tempSelections[4].x + tempSelections[3].x > currentTableHands.w)
                                    {
                                        currentHands = new Vector4(7.0f, tempSelections[3].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                        canPlayHands = true;
                                    }
                                    else if (tempSelections[4].x + tempSelections[3].x == currentTableHands.w && tempSelections[3].x == currentTableHands.y)
                                    {
                                        if (tempSelections[4].y > currentTableHands.z)
                                        {
                                            currentHands = new Vector4(7.0f, tempSelections[3].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                            canPlayHands = true;
                                        }
                                        else
                                        {
                                            currentHands = Vector4.zero;
                                            canPlayHands = false;
                                        }
                                    }
                                    else
                                    {
                                        currentHands = Vector4.zero;
                                        canPlayHands = false;
                                    }
                                }
                            }
                            else
                            {
                                currentHands = Vector4.zero;
                                canPlayHands = false;
                            }
                            break;

                        case "13":
                            // Same thirteen-card test as at the other tables.
                            tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
                            dragonCounts = 0;
                            for (int a = 0; a < tempSelections.Count; a++)
                            {
                                if (tempSelections[a].x == a + 1)
                                {
                                    dragonCounts += 1;
                                }
                            }

                            if (dragonCounts >= 13)
                            {
                                currentHands = new Vector4(13, 0, 0, 0);
                                canPlayHands = true;
                            }
                            else
                            {
                                canPlayHands = false;
                            }

                            break;
                        default:
                            currentHands = Vector4.zero;
                            canPlayHands = false;
                            break;
                    }

                    break;
                // Table x 100: every kind may be played. Singles and pairs compare x then y,
                // triples and three plus two compare x, and runs, four plus one and same-y fives
                // play with no comparison.
                case "100":
                    switch (tempSelections.Count.ToString())
                    {
                        case "1":
                            // Same single-card comparison as at table x 1.
                            if (tempSelections[0].x > currentTableHands.y)
                            {
                                currentHands = new Vector4(1f, tempSelections[0].x + 0, tempSelections[0].y + 0, 0);
                                canPlayHands = true;
                            }
                            else if (tempSelections[0].x == currentTableHands.y)
                            {
                                if (tempSelections[0].y > currentTableHands.z)
                                {
                                    currentHands = new Vector4(1f, tempSelections[0].x + 0, tempSelections[0].y + 0, 0);
                                    canPlayHands = true;
                                }
                                else
                                {
                                    currentHands = Vector4.zero;
                                    canPlayHands = false;
                                }
                            }
                            else
                            {
                                currentHands = Vector4.zero;
                                canPlayHands = false;
                            }
                            break;

                        case "2":
                            if(currentPairCounts == 1)
                            {
                                // Same pair rule as at table x 2: the higher-y card of the pair is
                                // compared and recorded.
                                tempSelections.Sort(delegate(Vector3 a,Vector3 b){ return b.y.CompareTo(a.y);});

                                if (tempSelections[0].x > currentTableHands.y)
                                {
                                    currentHands = new Vector4(2f, tempSelections[0].x + 0, tempSelections[0].y + 0, 0);
                                    canPlayHands = true;
                                }
                                else if(tempSelections[0].x == currentTableHands.y)
                                {
                                    if (tempSelections[0].y > currentTableHands.z)
                                    {
                                        currentHands = new Vector4(2f, tempSelections[0].x + 0, tempSelections[0].y + 0, 0);
                                        canPlayHands = true;
                                    }
                                    else
                                    {
                                        currentHands = Vector4.zero;
                                        canPlayHands = false;
                                    }
                                }
                                else
                                {
                                    currentHands = Vector4.zero;
                                    canPlayHands = false;
                                }
                            }
                            else{
                                currentHands = Vector4.zero;
                                canPlayHands = false;
                            }
                            break;

                        case "3":
                            if(currentToAKCounts == 1)
                            {
                                // Same triple rule as at table x 3: index 0's x must be strictly
                                // higher.
                                if (tempSelections[0].x > currentTableHands.y)
                                {
                                    currentHands = new Vector4(3f, tempSelections[0].x + 0, tempSelections[0].y + 0, 0);
                                    canPlayHands = true;
                                }
                                else
                                {
                                    currentHands = Vector4.zero;
                                    canPlayHands = false;
                                }
                            }
                            else{
                                currentHands = Vector4.zero;
                                canPlayHands = false;
                            }
                            break;

                        case "5":
                            // Runs play with no strength test here; the shapes only set the w that
                            // later plays are judged against.
                            if (currentStraightCounts == 1)
                            {
                                int _temp_int = 0;
                                for (int a = 0; a < tempSelections.Count; a++)
                                {
                                    if (tempSelections[a].y == tempSelections[0].y)
                                    {
                                        _temp_int += 1;
                                    }
                                }

                                if (_temp_int >= 5)
                                {
                                    canPlayHands = true;

                                    tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });

                                    if (tempSelections[4].x != 13 && tempSelections[3].x != 12)
                                    {
                                        currentHands = new Vector4(7.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                    }
                                    else if (tempSelections[0].x == 1 && tempSelections[4].x == 13 && tempSelections[3].x != 12)
                                    {
                                        currentHands = new Vector4(7.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + 11);
                                    }
                                    else if (tempSelections[0].x == 1 && tempSelections[3].x == 12)
                                    {
                                        currentHands = new Vector4(7.0f, tempSelections[3].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                    }
                                }
                                else
                                {
                                    tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });

                                    if (tempSelections[4].x != 13 && tempSelections[3].x != 12)
                                    {
                                        currentHands = new Vector4(4.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                        canPlayHands = true;
                                    }
                                    else if (tempSelections[0].x == 1 && tempSelections[4].x == 13 && tempSelections[3].x != 12)
                                    {
                                        currentHands = new Vector4(4.0f, tempSelections[0].x + 0, tempSelections[4].y + 0, tempSelections[4].x + 11);
                                        canPlayHands = true;
                                    }
                                    else if (tempSelections[0].x == 1 && tempSelections[3].x == 12)
                                    {
                                        currentHands = new Vector4(4.0f, tempSelections[3].x + 0, tempSelections[4].y + 0, tempSelections[4].x + tempSelections[3].x);
                                        canPlayHands = true;
                                    }
                                }
                            }
                            else if(currentFoAKCounts == 1)
                            {
                                // Four plus one plays outright; currentHands takes the x and y of
                                // the last index with an equal neighbour.
                                canPlayHands = true;
                                for (int a = 0; a < tempSelections.Count; a++)
                                {
                                    if (a < tempSelections.Count-1)
                                    {
                                        if (tempSelections[a].x == tempSelections[a+1].x)
                                        {
                                            currentHands = new Vector4(6f, tempSelections[a].x + 0, tempSelections[a].y + 0, 0);
                                        }
                                    }
                                }
                            }
                            else if(currentFlushCounts == 1)
                            {
                                // A same-y five plays outright, and its x values become
                                // currentFlush in their current order.
                                canPlayHands = true;
                                    currentHands = new Vector4(8f, tempSelections[4].x + 0, tempSelections[4].y + 0, 0);
                                    currentFlush = new List<float>();
                                    currentFlush.Add(tempSelections[0].x);
                                    currentFlush.Add(tempSelections[1].x);
                                    currentFlush.Add(tempSelections[2].x);
                                    currentFlush.Add(tempSelections[3].x);
                                    currentFlush.Add(tempSelections[4].x);
                            }
                            else
                            {
                                tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });

                                int _x_fullH = 0;
                                bool _i_fullH = false;

                                if(tempSelections[0].x == tempSelections[1].x && tempSelections[0].x == tempSelections[2].x)
                                {
                                    _x_fullH = 0;
                                    if(tempSelections[3].x == tempSelections[4].x)
                                    {
                                        _i_fullH = true;

                                    }
                                }
                                else if(tempSelections[0].x == tempSelections[1].x && tempSelections[0].x != tempSelections[2].x)
                                {
                                    _x_fullH = 3;
                                    if(tempSelections[2].x == tempSelections[3].x && tempSelections[2].x == tempSelections[4].x)
                                    {
                                        _i_fullH = true;
                                    }
                                }

                                if (_i_fullH)
                                {
                                    // The triple's x must be strictly higher than the table's y.
                                    if(tempSelections[_x_fullH].x > currentTableHands.y)
                                    {
                                        currentHands = new Vector4(5f, tempSelections[_x_fullH].x + 0, tempSelections[_x_fullH].y + 0, 0); 
                                        canPlayHands = true;
                                    }
                                    else
                                    {
                                        currentHands = Vector4.zero;
                                        canPlayHands = false;
                                    }
                                }
                                else
                                {
                                    currentHands = Vector4.zero;
                                    canPlayHands = false;
                                }
                            }
                            break;

                            case "13":
                            // Same thirteen-card test as at the other tables.
                            tempSelections.Sort(delegate (Vector3 a, Vector3 b) { return a.x.CompareTo(b.x); });
                            dragonCounts = 0;
                            for (int a = 0; a < tempSelections.Count; a++)
                            {
                                if (tempSelections[a].x == a + 1)
                                {
                                    dragonCounts += 1;
                                }
                            }

                            if(dragonCounts >= 13)
                            {
                                currentHands = new Vector4(13,0,0,0);
                                canPlayHands = true;
                            }
                            else
                            {
                                canPlayHands = false;
                            }
                            break;

                        default:
                            // Four cards, six to twelve cards, or more than thirteen are refused.
                            currentHands = Vector4.zero;
                            canPlayHands = false;
                            break;
                    }
                    break;
            }
        }
        else
        {
            // An empty tempSelections can never be played, whatever the counts above found.
            currentHands = Vector4.zero;
            canPlayHands = false;
        }
    }
}
