/*
 * Chooses and plays one move for a simulated seat whose cards are in tempList, where each card is
 * a Vector3: x is what HasPair and the run searches compare, y is what the same-y searches and
 * tie-breaks compare, and z sets sort order and is used to match cards back into the list. The
 * value of tempCurrentTableHands.x picks a branch, and each branch fills tempHandList with
 * candidate combinations allowed against what is on the table. A shared apply step then copies one
 * candidate into currentCPUSelection, runs SimHandsCheck, stores currentHands as the new table
 * state, calls SimResultCheck, removes the played cards from tempList and re-sorts that seat's
 * cards. tempOrder then moves one seat (West to South, South to East, East to North, North to
 * West) and tempCurrentOrder records who played. In most branches a seat with no candidate passes,
 * and when play comes back to the last player the table is reset to x 100.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine.Networking;
public partial class GamePlayManager : MonoBehaviour
{
    /// <summary>
    /// Plays one turn for the seat holding tempList and changes that list in place: the chosen
    /// cards are removed and the rest are re-sorted by z. type must be "Top", "Left", "Right" or
    /// "Bottom" to select a Sort_Sim_CPU_N_Cards call, and any other string skips that sort. Pairs,
    /// triples and fours are only looked for between neighbouring indices. They are found only when
    /// cards with equal x sit next to each other in tempList, which the caller's ordering has to
    /// provide.
    /// </summary>
    void AISimulation(List<Vector3> tempList, string type)
    {

        // Loop flag for every while (!hasHand) below. Each of those loops sets it inside its inner
        // for once c reaches the last index, then breaks, so the while body runs exactly one full
        // pass of c. With 13 cards, c runs 0 to 12 and the flag is set at c == 12. The searches
        // never set it themselves, so that end-of-pass test is what stops each while from
        // repeating.
        bool hasHand = false;
        // Runs before any search, on the seat's whole hand together with the shared selection
        // list. The same call is made again at the end of every applied move, on the reduced hand
        // and an emptied selection.
        SimHandsCheck(tempList, currentCPUSelection);
        // Scratch list for the candidate being assembled. Each finished candidate is stored as new
        // List<Vector3>(newCards), a separate list, so the newCards.Clear() that follows every
        // store does not empty the candidate already saved in tempHandList.
        List<Vector3> newCards = new List<Vector3>();
        // Every candidate move found by the current branch, each a list of one to five cards. The
        // search fills it, the selection step reads it, and it is cleared once a move is applied,
        // so candidates never carry over between calls.
        List<List<Vector3>> tempHandList = new List<List<Vector3>>();
        // z values of the cards actually played. They are gathered after SimResultCheck and used
        // in the first pass that strips those cards out of tempList.
        List<float> sim_Cpu_Last_Hand;
        // Copies of the played cards for the second removal pass, which deletes any entry still
        // equal to one of them after the z-based pass.
        List<Vector3> sim_Cpu_last_Hand_Cards;
        // First card of every candidate, sorted by z, so firstCards[0] is the lowest-z leading
        // card among all candidates. The lowest-z preference in the selection steps compares
        // against it.
        List<Vector3> firstCards;
        // Number of cards from index i to the end whose y equals tempList[i].y, counting i itself.
        // A same-y five-card search is only started when this reaches 5.
        int count;
        // Roll in 0 to 99 that decides between playing the candidate with the lowest-z first card
        // (values below 50) and a uniformly random candidate (50 and above).
        int rnh;
        // Branches on tempCurrentTableHands.x as text. "0" requires the card with x 1 and y 1,
        // "100" is the value the pass branches store, and each other value admits only the
        // combinations its branch builds. Elsewhere the Vector4's y is compared with card x, z
        // breaks ties against card y, and w is compared with a sum of two x values from a
        // five-card run. A float that is not one of these whole numbers matches no case, so
        // nothing is played.
        switch (tempCurrentTableHands.x.ToString())
        {
            // Every candidate in this branch contains the card whose x and y are both 1: runs
            // through it, and singles, pairs, triples, triples plus a pair and fours anchored on
            // it. There is no pass path here. If no candidate exists, tempOrder, tempCurrentOrder
            // and the table state are all left unchanged and the seat makes no move.
            case "0":
                // Each card in turn is the anchor i. The switch looks for five-card runs that
                // could include the x-1 card, and the block after it builds the smaller
                // combinations, but only when the anchor itself is that card.
                for (int i = 0; i < tempList.Count; i++)
                {
                    switch (tempList[i].x.ToString())
                    {
                        // Anchor with x 1. Two searches share one pass of c: a run of x 1 to 5 in
                        // any y, and a set of five cards sharing the anchor's y. Both are kept
                        // only when the anchor's own y is 1.
                        case "1":
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    // Finds cards with x 2, 3, 4 and 5 anywhere in the list. The
                                    // nesting tries every combination of duplicates, so with two
                                    // cards of x 3 two separate runs are stored and both become
                                    // candidates. The y values of these four cards are never
                                    // examined.
                                    if (tempList[c].x == 2)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == 3)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == 4)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == 5)
                                                            {
                                                                // Only the anchor's y is checked here, so the run is
                                                                // stored only when the x-1 card in it is the one
                                                                // with y 1.
                                                                if (tempList[i].y == 1)
                                                                {
                                                                    newCards = new List<Vector3>();
                                                                    newCards.Add(tempList[i]);
                                                                    newCards.Add(tempList[c]);
                                                                    newCards.Add(tempList[d]);
                                                                    newCards.Add(tempList[ee]);
                                                                    newCards.Add(tempList[f]);
                                                                    tempHandList.Add(new List<Vector3>(newCards));
                                                                    newCards.Clear();
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Second search, still inside the c loop: the anchor plus four
                                    // cards of the anchor's y whose x differs from the anchor's
                                    // and rises strictly from c to d to ee to f. Since d, ee and f
                                    // start at the previous index, cards are taken in
                                    // non-decreasing index order, and the strict x tests stop any
                                    // card being used twice. Example: y-1 cards with x 1, 4, 6, 9,
                                    // 11 and 13, ordered by x, give five candidates, one for each
                                    // way to choose four of the five.
                                    if (tempList[i].y == 1 && tempList[c].y == tempList[i].y && tempList[c].x != tempList[i].x)
                                    {
                                        // Starting d at c rather than at 0 means a card with
                                        // larger x but a lower index than c is never paired with c
                                        // in this search.
                                        for (int d = c; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].y == tempList[i].y && tempList[d].x != tempList[i].x && tempList[d].x > tempList[c].x)
                                            {
                                                for (int ee = d; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].y == tempList[i].y && tempList[ee].x != tempList[i].x && tempList[ee].x > tempList[c].x && tempList[ee].x > tempList[d].x)
                                                    {
                                                        for (int f = ee; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].y == tempList[i].y && tempList[f].x != tempList[i].x && tempList[f].x > tempList[c].x && tempList[f].x > tempList[d].x && tempList[f].x > tempList[ee].x)
                                                            {
                                                                newCards = new List<Vector3>();
                                                                newCards.Add(tempList[i]);
                                                                newCards.Add(tempList[c]);
                                                                newCards.Add(tempList[d]);
                                                                newCards.Add(tempList[ee]);
                                                                newCards.Add(tempList[f]);
                                                                tempHandList.Add(new List<Vector3>(newCards));
                                                                newCards.Clear();
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Ends the single pass: at the last c the flag is set and the
                                    // break leaves the for, so the while stops. Without this test
                                    // the while would run the same searches again indefinitely and
                                    // keep appending the same candidates.
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }
                            break;
                        // Anchor with x 12: looks for the wrap-around run 12, 13, 1, 2, 3 in any
                        // y. The card with x 1 is found as d, and its y must be 1, which is how
                        // the required card gets into this run.
                        case "12":
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == 13)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == 1)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == 2)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == 3)
                                                            {

                                                                if (tempList[d].x == 1)
                                                                {

                                                                    // The x-1 card d must have y 1. This is the only y
                                                                    // condition in the run, and the candidate is stored
                                                                    // in the order 12, 13, 1, 2, 3 by x.
                                                                    if (tempList[d].y == 1)
                                                                    {
                                                                        newCards = new List<Vector3>();
                                                                        newCards.Add(tempList[i]);
                                                                        newCards.Add(tempList[c]);
                                                                        newCards.Add(tempList[d]);
                                                                        newCards.Add(tempList[ee]);
                                                                        newCards.Add(tempList[f]);
                                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                                        newCards.Clear();
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }
                            break;
                        // Anchor with x 13: looks for 13 together with 1, 2, 3 and 4. The x-1 card
                        // c must have y 1, and the stored order is c, d, ee, f and then the
                        // anchor, so the x-13 card comes last.
                        case "13":
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == 1)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == 2)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == 3)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == 4)
                                                            {

                                                                if (tempList[c].x == 1)
                                                                {

                                                                    // Only the x-1 card's y is tested; the other four
                                                                    // cards of this run may have any y.
                                                                    if (tempList[c].y == 1)
                                                                    {
                                                                        newCards = new List<Vector3>();
                                                                        newCards.Add(tempList[c]);
                                                                        newCards.Add(tempList[d]);
                                                                        newCards.Add(tempList[ee]);
                                                                        newCards.Add(tempList[f]);
                                                                        newCards.Add(tempList[i]);
                                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                                        newCards.Clear();
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }
                            break;
                    }

                    // From here the remaining combinations are built only when the anchor itself
                    // is the card with x 1 and y 1. Every other anchor contributes only through
                    // the run searches above.
                    if (tempList[i].x == 1)
                    {
                        if (tempList[i].y == 1)
                        {
                            // The required card on its own is always stored, so whenever that card
                            // is in tempList this branch has at least one candidate and always
                            // plays.
                            newCards = new List<Vector3>();
                            newCards.Add(tempList[i]);
                            tempHandList.Add(new List<Vector3>(newCards));
                            newCards.Clear();
                            // Pair with the right neighbour, only when i is not the last index, so
                            // i + 1 stays inside the list.
                            if (i != tempList.Count - 1)
                            {
                                if (HasPair(tempList[i].x, tempList[i + 1].x))
                                {
                                    newCards = new List<Vector3>();
                                    newCards.Add(tempList[i]);
                                    newCards.Add(tempList[i + 1]);
                                    tempHandList.Add(new List<Vector3>(newCards));
                                    newCards.Clear();
                                    // For the pair just found, stores a five-card candidate for
                                    // every window c, c+1, c+2 that HasThreeOfAKind accepts and
                                    // whose first card does not have x 1. c only reaches Count -
                                    // 3, so c + 2 stays in range. The stored order is c+1, c+2,
                                    // the pair, then c.
                                    for (int c = 0; c < tempList.Count; c++)
                                    {
                                        if (c < tempList.Count - 2)
                                        {
                                            if (tempList[c].x != 1)
                                            {
                                                if (HasThreeOfAKind(tempList[c].x, tempList[c + 1].x, tempList[c + 2].x))
                                                {
                                                    newCards = new List<Vector3>();
                                                    newCards.Add(tempList[c + 1]);
                                                    newCards.Add(tempList[c + 2]);
                                                    newCards.Add(tempList[i]);
                                                    newCards.Add(tempList[i + 1]);
                                                    newCards.Add(tempList[c]);
                                                    tempHandList.Add(new List<Vector3>(newCards));
                                                    newCards.Clear();
                                                }
                                            }
                                        }
                                    }
                                }
                                // Pair with the left neighbour, built the same way as the
                                // right-hand pair and with the same three-plus-pair extensions.
                                // When both neighbours pass HasPair, both sets of candidates are
                                // stored.
                                if (i > 0)
                                {
                                    if (HasPair(tempList[i - 1].x, tempList[i].x))
                                    {
                                        newCards = new List<Vector3>();
                                        newCards.Add(tempList[i - 1]);
                                        newCards.Add(tempList[i]);
                                        tempHandList.Add(new List<Vector3>(newCards));
                                        newCards.Clear();
                                        for (int c = 0; c < tempList.Count; c++)
                                        {
                                            if (c < tempList.Count - 2)
                                            {
                                                if (tempList[c].x != 1)
                                                {
                                                    if (HasThreeOfAKind(tempList[c].x, tempList[c + 1].x, tempList[c + 2].x))
                                                    {
                                                        newCards = new List<Vector3>();
                                                        newCards.Add(tempList[c + 1]);
                                                        newCards.Add(tempList[c + 2]);
                                                        newCards.Add(tempList[i - 1]);
                                                        newCards.Add(tempList[i]);
                                                        newCards.Add(tempList[c]);
                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                        newCards.Clear();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Triples containing the required card. The three-card window is
                            // placed by the anchor's index: it starts at i when i is 0, is centred
                            // on i when i is 1, and ends at i when i is 2 or more. Example: with i
                            // = 4 the window is indices 2, 3 and 4.
                            if (i < tempList.Count - 2)
                            {
                                if (i == 0)
                                {
                                    if (HasThreeOfAKind(tempList[i].x, tempList[i + 1].x, tempList[i + 2].x))
                                    {
                                        // newCards was cleared after the last store, so appending
                                        // here starts a fresh three-card candidate without
                                        // allocating a new list.
                                        newCards.Add(tempList[i]);
                                        newCards.Add(tempList[i + 1]);
                                        newCards.Add(tempList[i + 2]);
                                        tempHandList.Add(new List<Vector3>(newCards));
                                        newCards.Clear();
                                        // Joins the triple with every neighbouring pair c, c+1
                                        // whose first card does not have x 1, giving five-card
                                        // candidates with the pair first. c stops before the last
                                        // index so c + 1 stays in range.
                                        for (int c = 0; c < tempList.Count; c++)
                                        {
                                            if (c != tempList.Count-1)
                                            {
                                                if (tempList[c].x != 1)
                                                {
                                                    if (HasPair(tempList[c].x, tempList[c + 1].x))
                                                    {
                                                        newCards = new List<Vector3>();
                                                        newCards.Add(tempList[c]);
                                                        newCards.Add(tempList[c + 1]);
                                                        newCards.Add(tempList[i]);
                                                        newCards.Add(tempList[i + 1]);
                                                        newCards.Add(tempList[i + 2]);
                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                        newCards.Clear();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                               else if (i==1)
                                {
                                    // Centred window i-1, i, i+1 for an anchor at index 1, with
                                    // the same pair extension.
                                    if (HasThreeOfAKind(tempList[i - 1].x, tempList[i].x, tempList[i + 1].x))
                                    {
                                        newCards.Add(tempList[i-1]);
                                        newCards.Add(tempList[i]);
                                        newCards.Add(tempList[i + 1]);
                                        tempHandList.Add(new List<Vector3>(newCards));
                                        newCards.Clear();
                                        for (int c = 0; c < tempList.Count; c++)
                                        {
                                            if (c != tempList.Count - 1)
                                            {
                                                if (tempList[c].x != 1)
                                                {
                                                    if (HasPair(tempList[c].x, tempList[c + 1].x))
                                                    {
                                                        newCards = new List<Vector3>();
                                                        newCards.Add(tempList[c]);
                                                        newCards.Add(tempList[c + 1]);
                                                        newCards.Add(tempList[i-1]);
                                                        newCards.Add(tempList[i]);
                                                        newCards.Add(tempList[i + 1]);
                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                        newCards.Clear();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (i >= 2)
                                {
                                    // Trailing window i-2, i-1, i for an anchor at index 2 or
                                    // later, with the same pair extension.
                                    if (HasThreeOfAKind(tempList[i - 2].x, tempList[i - 1].x, tempList[i].x))
                                    {
                                        newCards.Add(tempList[i - 2]);
                                        newCards.Add(tempList[i - 1]);
                                        newCards.Add(tempList[i]);
                                        tempHandList.Add(new List<Vector3>(newCards));
                                        newCards.Clear();
                                        for (int c = 0; c < tempList.Count; c++)
                                        {
                                            if (c != tempList.Count - 1)
                                            {
                                                if (tempList[c].x != 1)
                                                {
                                                    if (HasPair(tempList[c].x, tempList[c + 1].x))
                                                    {
                                                        newCards = new List<Vector3>();
                                                        newCards.Add(tempList[c]);
                                                        newCards.Add(tempList[c + 1]);
                                                        newCards.Add(tempList[i - 2]);
                                                        newCards.Add(tempList[i - 1]);
                                                        newCards.Add(tempList[i]);
                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                        newCards.Clear();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Fours containing the required card. The four-card window is placed
                            // so it covers i, from starting at i when i is 0 to ending at i when i
                            // is 3. Each card whose x differs from the anchor's becomes a separate
                            // fifth card, so a 13-card hand holding four x-1 cards gives 9
                            // candidates from one window. All four windows need i below Count - 3.
                            if (i < tempList.Count - 3)
                            {
                                if (i == 0)
                                {
                                    if (HasFourOfAKind(tempList[i].x, tempList[i + 1].x, tempList[i + 2].x, tempList[i + 3].x))
                                    {
                                        for (int c = 0; c < tempList.Count; c++)
                                        {
                                            if (tempList[c].x != tempList[i].x)
                                            {
                                                newCards = new List<Vector3>();
                                                newCards.Add(tempList[i]);
                                                newCards.Add(tempList[i + 1]);
                                                newCards.Add(tempList[i + 2]);
                                                newCards.Add(tempList[i + 3]);
                                                newCards.Add(tempList[c]);
                                                tempHandList.Add(new List<Vector3>(newCards));
                                                newCards.Clear();
                                            }
                                        }
                                    }
                                }
                                else if (i == 1)
                                {
                                    if (HasFourOfAKind(tempList[i - 1].x, tempList[i].x, tempList[i + 1].x, tempList[i + 2].x))
                                    {
                                        for (int c = 0; c < tempList.Count; c++)
                                        {
                                            if (tempList[c].x != tempList[i].x)
                                            {
                                                newCards = new List<Vector3>();
                                                newCards.Add(tempList[i-1]);
                                                newCards.Add(tempList[i]);
                                                newCards.Add(tempList[i + 1]);
                                                newCards.Add(tempList[i + 2]);
                                                newCards.Add(tempList[c]);
                                                tempHandList.Add(new List<Vector3>(newCards));
                                                newCards.Clear();
                                            }
                                        }
                                    }
                                }
                                else if (i == 2)
                                {
                                    if (HasFourOfAKind(tempList[i - 2].x, tempList[i - 1].x, tempList[i].x, tempList[i + 1].x))
                                    {
                                        for (int c = 0; c < tempList.Count; c++)
                                        {
                                            if (tempList[c].x != tempList[i].x)
                                            {
                                                newCards = new List<Vector3>();
                                                newCards.Add(tempList[i-2]);
                                                newCards.Add(tempList[i-1]);
                                                newCards.Add(tempList[i]);
                                                newCards.Add(tempList[i + 1]);
                                                newCards.Add(tempList[c]);
                                                tempHandList.Add(new List<Vector3>(newCards));
                                                newCards.Clear();
                                            }
                                        }
                                    }
                                }
                                // Written as a separate if rather than else if. Since i has a
                                // single value, at most one of the four windows applies either
                                // way.
                                if (i == 3)
                                {
                                    if (HasFourOfAKind(tempList[i - 3].x, tempList[i -2].x, tempList[i-1].x, tempList[i].x))
                                    {
                                        for (int c = 0; c < tempList.Count; c++)
                                        {
                                            if (tempList[c].x != tempList[i].x)
                                            {
                                                newCards = new List<Vector3>();
                                                newCards.Add(tempList[i - 3]);
                                                newCards.Add(tempList[i - 2]);
                                                newCards.Add(tempList[i - 1]);
                                                newCards.Add(tempList[i]);
                                                newCards.Add(tempList[c]);
                                                tempHandList.Add(new List<Vector3>(newCards));
                                                newCards.Clear();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Selection and apply step; each branch ends with a similar sequence. The two
                // played-card lists are assigned here because they are declared without a value.
                sim_Cpu_Last_Hand = new List<float>();
                sim_Cpu_last_Hand_Cards = new List<Vector3>();
                // With no candidate this branch stops here: the seat neither plays nor advances
                // tempOrder.
                if (tempHandList.Count > 0)
                {
                    // Unity's integer Random.Range excludes its upper bound, so the index is
                    // always 0 to Count - 1. This branch has no lowest-z preference, and a
                    // combination stored several times, for example once from each neighbour, is
                    // proportionally more likely to be picked.
                    randomHands = UnityEngine.Random.Range(0, tempHandList.Count);
                    // A candidate of 13 or more cards, if any exists, replaces the random pick.
                    // When there are several, the last one in the list wins.
                    for (int c = 0; c < tempHandList.Count; c++)
                    {
                        if (tempHandList[c].Count >= 13)
                        {
                            randomHands = c;
                        }
                    }
                    // The chosen cards are ordered by z before they are matched back to tempList,
                    // so currentCPUSelection is filled in z order.
                    tempHandList[randomHands].Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    // The selection list is shared across calls, so it is emptied before being
                    // refilled. Matching is by z, and each selected entry is the one stored in
                    // tempList.
                    currentCPUSelection.Clear();
                    for (int c = 0; c < tempHandList[randomHands].Count; c++)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempHandList[randomHands][c].z == tempList[d].z)
                            {
                                currentCPUSelection.Add(tempList[d]);
                            }
                        }
                    }
                    // Evaluates the selection on its own. currentHands, read next, is taken as the
                    // description of what is being played and becomes the new table combination.
                    SimHandsCheck(currentCPUSelection, currentCPUSelection);
                    // Kind 8 is the table kind that the "8" branch compares through
                    // tempCurrentTableFlush, so those values are saved only when the play
                    // evaluates to 8. For other kinds the stored flush values stay as they were.
                    if (currentHands.x == 8)
                    {
                        tempCurrentTableFlush = currentFlush;
                    }
                    // Assigned before SimResultCheck so that call receives the combination just
                    // played, not the one it had to follow.
                    tempCurrentTableHands = currentHands;
                    // Called while tempList still holds the played cards; they are only removed in
                    // the passes below.
                    SimResultCheck(currentCPUSelection, tempList, tempOrder, tempCurrentTableHands);
                    // Records the z and a rebuilt copy of every tempList card whose z matches a
                    // chosen card, to feed the two removal passes.
                    for (int c = 0; c < tempHandList[randomHands].Count; c++)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempList[d].z == tempHandList[randomHands][c].z)
                            {
                                sim_Cpu_Last_Hand.Add(tempList[d].z);
                                sim_Cpu_last_Hand_Cards.Add(new Vector3(tempList[d].x, tempList[d].y, tempList[d].z));
                            }
                        }
                    }
                    // First removal pass: deletes each tempList entry whose z equals a played
                    // value.
                    foreach (float c in sim_Cpu_Last_Hand)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempList[d].z == c)
                            {
                                tempList.Remove(tempList[d]);
                            }
                        }
                    }
                    // Second removal pass by full value: any entry still equal to a played card is
                    // removed, so anything the first pass left behind is caught here.
                    foreach (Vector3 c in sim_Cpu_last_Hand_Cards)
                    {
                        if (tempList.Contains(c))
                        {
                            tempList.Remove(c);
                        }
                    }

                    // Empties the chosen candidate, the candidate list and the shared selection.
                    // The emptied selection is what the final SimHandsCheck receives, and the next
                    // call starts with no leftovers.
                    tempHandList[randomHands].Clear();
                    tempHandList.Clear();
                    currentCPUSelection.Clear();
                    // Restores z order after the removals, before the seat's own sort routine
                    // runs.
                    tempList.Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    // Maps the seat label to its sort routine: Top uses 2, Left 1, Right 3 and
                    // Bottom 4.
                    if (type == "Top")
                    {
                        Sort_Sim_CPU_2_Cards();
                    }
                    else if (type == "Left")
                    {
                        Sort_Sim_CPU_1_Cards();
                    }
                    else if (type == "Right")
                    {
                        Sort_Sim_CPU_3_Cards();
                    }
                    else if (type == "Bottom")
                    {
                        Sort_Sim_CPU_4_Cards();
                    }
                    // Re-evaluates the seat's remaining cards now that the played cards are gone,
                    // with an empty selection.
                    SimHandsCheck(tempList, currentCPUSelection);
                    // Passes the turn. The seat that just played is kept in tempCurrentOrder, and
                    // tempOrder moves West to South, South to East, East to North and North to
                    // West. Later pass branches compare tempCurrentOrder with the next seat to
                    // detect that play has come back round.
                    switch (tempOrder)
                    {
                        case HandOrder.West:
                            tempCurrentOrder = HandOrder.West;
                            tempOrder = HandOrder.South;
                            break;
                        case HandOrder.North:
                            tempCurrentOrder = HandOrder.North;
                            tempOrder = HandOrder.West;
                            break;
                        case HandOrder.East:
                            tempCurrentOrder = HandOrder.East;
                            tempOrder = HandOrder.North;
                            break;
                        case HandOrder.South:
                            tempCurrentOrder = HandOrder.South;
                            tempOrder = HandOrder.East;
                            break;
                    }
                }
                break;

            // A single is on the table: its x is held in tempCurrentTableHands.y and its tie value
            // in z. Each card may become a one-card candidate, unless it is withheld for belonging
            // to a larger combination in this hand or held back by a random rule for high cards.
            case "1":
                for (int i = 0; i < tempList.Count; i++)
                {
                    // Only cards with x at or above the table's are considered. Lower cards are
                    // skipped entirely, including the withholding checks.
                    if (tempList[i].x >= tempCurrentTableHands.y)
                    {
                        // A higher x always qualifies, and an equal x qualifies only with a larger
                        // y. Example: with table y 7 and z 2, a card with x 9 and y 1 qualifies, x
                        // 7 and y 3 qualifies, and x 7 and y 2 does not.
                        if (tempList[i].x > tempCurrentTableHands.y)
                        {
                            newCards.Add(tempList[i]);
                        }
                        else if (tempList[i].x == tempCurrentTableHands.y)
                        {
                            if (tempList[i].y > tempCurrentTableHands.z)
                            {
                                newCards.Add(tempList[i]);
                            }
                        }

                        // Withholds the card when a five-card run starting at its own x exists in
                        // the hand: 12 starts 12, 13, 1, 2, 3; 13 starts 13, 1, 2, 3, 4; other
                        // values start x to x + 4. Cards with x 9, 10 or 11 start no run, and a
                        // card lying inside a run that starts lower is not withheld by this
                        // switch.
                        switch (tempList[i].x.ToString())
                        {
                            case "9":
                            case "10":
                            case "11":
                                break;
                            case "12":
                                hasHand = false;
                                while (!hasHand)
                                {
                                    for (int c = 0; c < tempList.Count; c++)
                                    {
                                        if (tempList[c].x == 13)
                                        {
                                            for (int d = 0; d < tempList.Count; d++)
                                            {
                                                if (tempList[d].x == 1)
                                                {
                                                    for (int ee = 0; ee < tempList.Count; ee++)
                                                    {
                                                        if (tempList[ee].x == 2)
                                                        {
                                                            for (int f = 0; f < tempList.Count; f++)
                                                            {
                                                                // At this point newCards holds at most the anchor,
                                                                // so removing the five run cards from it can only
                                                                // drop the anchor. The Count test skips the removals
                                                                // once it is already gone.
                                                                if (tempList[f].x == 3 && newCards.Count > 0)
                                                                {
                                                                    if (newCards.Contains(tempList[i]))
                                                                    {
                                                                        newCards.Remove(tempList[i]);
                                                                    }
                                                                    if (newCards.Contains(tempList[c]))
                                                                    {
                                                                        newCards.Remove(tempList[c]);
                                                                    }
                                                                    if (newCards.Contains(tempList[d]))
                                                                    {
                                                                        newCards.Remove(tempList[d]);
                                                                    }
                                                                    if (newCards.Contains(tempList[ee]))
                                                                    {
                                                                        newCards.Remove(tempList[ee]);
                                                                    }
                                                                    if (newCards.Contains(tempList[f]))
                                                                    {
                                                                        newCards.Remove(tempList[f]);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        if (c >= tempList.Count - 1 && !hasHand)
                                        {
                                            hasHand = true;
                                            break;
                                        }
                                    }
                                }
                                break;
                            case "13":
                                hasHand = false;
                                while (!hasHand)
                                {
                                    for (int c = 0; c < tempList.Count; c++)
                                    {
                                        if (tempList[c].x == 1)
                                        {
                                            for (int d = 0; d < tempList.Count; d++)
                                            {
                                                if (tempList[d].x == 2)
                                                {
                                                    for (int ee = 0; ee < tempList.Count; ee++)
                                                    {
                                                        if (tempList[ee].x == 3)
                                                        {
                                                            for (int f = 0; f < tempList.Count; f++)
                                                            {
                                                                // Run 13, 1, 2, 3, 4 in any y: finding one is enough
                                                                // to withhold the x-13 anchor as a single.
                                                                if (tempList[f].x == 4 && newCards.Count > 0)
                                                                {
                                                                    if (newCards.Contains(tempList[i]))
                                                                    {
                                                                        newCards.Remove(tempList[i]);
                                                                    }
                                                                    if (newCards.Contains(tempList[c]))
                                                                    {
                                                                        newCards.Remove(tempList[c]);
                                                                    }
                                                                    if (newCards.Contains(tempList[d]))
                                                                    {
                                                                        newCards.Remove(tempList[d]);
                                                                    }
                                                                    if (newCards.Contains(tempList[ee]))
                                                                    {
                                                                        newCards.Remove(tempList[ee]);
                                                                    }
                                                                    if (newCards.Contains(tempList[f]))
                                                                    {
                                                                        newCards.Remove(tempList[f]);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        if (c >= tempList.Count - 1 && !hasHand)
                                        {
                                            hasHand = true;
                                            break;
                                        }
                                    }
                                }

                                break;
                            default:
                                hasHand = false;
                                while (!hasHand)
                                {
                                    for (int c = 0; c < tempList.Count; c++)
                                    {
                                        if (tempList[c].x == tempList[i].x + 1)
                                        {
                                            for (int d = 0; d < tempList.Count; d++)
                                            {
                                                if (tempList[d].x == tempList[i].x + 2)
                                                {
                                                    for (int ee = 0; ee < tempList.Count; ee++)
                                                    {
                                                        if (tempList[ee].x == tempList[i].x + 3)
                                                        {
                                                            for (int f = 0; f < tempList.Count; f++)
                                                            {
                                                                // Run x to x + 4 in any y. Every duplicate is tried,
                                                                // but the first match already removes the anchor and
                                                                // later matches find newCards empty.
                                                                if (tempList[f].x == tempList[i].x + 4 && newCards.Count > 0)
                                                                {
                                                                    if (newCards.Contains(tempList[i]))
                                                                    {
                                                                        newCards.Remove(tempList[i]);
                                                                    }
                                                                    if (newCards.Contains(tempList[c]))
                                                                    {
                                                                        newCards.Remove(tempList[c]);
                                                                    }
                                                                    if (newCards.Contains(tempList[d]))
                                                                    {
                                                                        newCards.Remove(tempList[d]);
                                                                    }
                                                                    if (newCards.Contains(tempList[ee]))
                                                                    {
                                                                        newCards.Remove(tempList[ee]);
                                                                    }
                                                                    if (newCards.Contains(tempList[f]))
                                                                    {
                                                                        newCards.Remove(tempList[f]);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        if (c >= tempList.Count - 1 && !hasHand)
                                        {
                                            hasHand = true;
                                            break;
                                        }
                                    }
                                }

                                break;
                        }

                        // A card that HasPair accepts with either neighbour is also withheld, so
                        // it is not offered as a single.
                        if (i != tempList.Count - 1)
                        {
                            if (HasPair(tempList[i].x, tempList[i + 1].x) && newCards.Count > 0)
                            {
                                if (newCards.Contains(tempList[i]))
                                {
                                    newCards.Remove(tempList[i]);
                                }
                            }
                            if (i > 0)
                            {
                                if (HasPair(tempList[i - 1].x, tempList[i].x) && newCards.Count > 0)
                                {
                                    if (newCards.Contains(tempList[i]))
                                    {
                                        newCards.Remove(tempList[i]);
                                    }
                                }
                            }
                        }
                        // Triples: the card is withheld when any three-card window through it
                        // passes HasThreeOfAKind. The i == 0 window starts at i, the i > 0 window
                        // is centred on i and the i > 1 window ends at i, all inside the i < Count
                        // - 2 guard.
                        if (i < tempList.Count - 2)
                        {
                            if (i == 0 && HasThreeOfAKind(tempList[i].x, tempList[i + 1].x, tempList[i + 2].x) && newCards.Count > 0)
                            {
                                if (newCards.Contains(tempList[i]))
                                {
                                    newCards.Remove(tempList[i]);
                                }
                            }
                            if (i > 0 && HasThreeOfAKind(tempList[i - 1].x, tempList[i].x, tempList[i + 1].x) && newCards.Count > 0)
                            {
                                if (newCards.Contains(tempList[i]))
                                {
                                    newCards.Remove(tempList[i]);
                                }
                            }
                            if (i > 1 && HasThreeOfAKind(tempList[i - 2].x, tempList[i - 1].x, tempList[i].x) && newCards.Count > 0)
                            {
                                if (newCards.Contains(tempList[i]))
                                {
                                    newCards.Remove(tempList[i]);
                                }
                            }
                        }
                    }

                    // Random hold on the highest cards. A card with x 13 or more that is still
                    // offered is dropped when rn is below hold_Big2_Chance, but only while every
                    // one of the four sim_Cpu deck lists holds more than 2 cards. Example: with
                    // hold_Big2_Chance 30, rn values 0 to 29 drop the card, a 30 in 100 chance.
                    if (tempList[i].x >= 13 && tempHandList.Count >= 0 && sim_Cpu_2_Deck_List.Count > 2 && sim_Cpu_3_Deck_List.Count > 2 && sim_Cpu_4_Deck_List.Count > 2 && sim_Cpu_1_Deck_List.Count > 2 && newCards.Count > 0)
                    {
                        int rn = UnityEngine.Random.Range(0, 100);
                        if (rn < hold_Big2_Chance)
                        {
                            if (newCards.Contains(tempList[i]))
                            {
                                newCards.Remove(tempList[i]);
                            }
                        }
                    }
                    else if (tempList[i].x == 12 && tempHandList.Count >= 0 && sim_Cpu_2_Deck_List.Count > 2 && sim_Cpu_3_Deck_List.Count > 2 && sim_Cpu_4_Deck_List.Count > 2 && sim_Cpu_1_Deck_List.Count > 2 && newCards.Count > 0)
                    {
                        int rn = UnityEngine.Random.Range(0, 100);
                        if (rn < 50)
                        {
                            if (newCards.Contains(tempList[i]))
                            {
                                newCards.Remove(tempList[i]);
                            }
                        }
                    }

                    // A card still in newCards after every check becomes a one-card candidate.
                    if (newCards.Count > 0)
                    {
                        tempHandList.Add(new List<Vector3>(newCards));
                    }
                    // newCards is shared across the whole i loop, so it is emptied before the next
                    // card is tested.
                    newCards.Clear();
                }
                sim_Cpu_Last_Hand = new List<float>();
                sim_Cpu_last_Hand_Cards = new List<Vector3>();
                // Applies a move as the opening branch does, with two differences: there is a
                // preference for the lowest-z lead card, and there is a pass path when nothing
                // qualifies.
                if (tempHandList.Count > 0)
                {
                    randomHands = 0;
                    // Collects the first card of each candidate and sorts them by z. For singles
                    // this is simply the card itself, so firstCards[0] is the lowest-z playable
                    // single.
                    firstCards = new List<Vector3>();
                    for (int c = 0; c < tempHandList.Count; c++)
                    {
                        firstCards.Add(tempHandList[c][0]);
                    }
                    firstCards.Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    // Half the time (rnh 0 to 49) the candidate whose first card is firstCards[0]
                    // is chosen; otherwise any candidate at random. Example: with leading z values
                    // 5, 17 and 30, the z-5 candidate is played 50% of the time through the
                    // preference plus a third of the remaining 50% through the random pick, about
                    // 67% in all.
                    rnh = UnityEngine.Random.Range(0, 100);
                    if (rnh < 50)
                    {
                        for (int c = 0; c < tempHandList.Count; c++)
                        {
                            // Compares whole Vector3 values. The first matching candidate wins, so
                            // among duplicates the earliest stored one is taken.
                            if (tempHandList[c][0] == firstCards[0])
                            {
                                randomHands = c;
                                break;
                            }
                        }
                    }
                    else if (rnh >= 50)
                    {
                        // Integer Range with an exclusive upper bound, so any stored candidate can
                        // be picked.
                        randomHands = UnityEngine.Random.Range(0, tempHandList.Count);
                    }
                    // As in the opening branch, a candidate of 13 or more cards overrides
                    // whichever pick was made above.
                    for (int c = 0; c < tempHandList.Count; c++)
                    {
                        if (tempHandList[c].Count >= 13)
                        {
                            randomHands = c;
                        }
                    }
                    // Sorted by z so the selection below is built in z order.
                    tempHandList[randomHands].Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    currentCPUSelection.Clear();
                    for (int c = 0; c < tempHandList[randomHands].Count; c++)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempHandList[randomHands][c].z == tempList[d].z)
                            {
                                currentCPUSelection.Add(tempList[d]);
                            }
                        }
                    }
                    // Evaluates the chosen cards; currentHands then describes the single being
                    // played.
                    SimHandsCheck(currentCPUSelection, currentCPUSelection);
                    // This branch does not copy currentFlush, so tempCurrentTableFlush keeps
                    // whatever an earlier kind-8 play stored.
                    tempCurrentTableHands = currentHands;
                    // Receives the new table state and the hand that still contains the played
                    // card.
                    SimResultCheck(currentCPUSelection, tempList, tempOrder, tempCurrentTableHands);
                    for (int c = 0; c < tempHandList[randomHands].Count; c++)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            // Played cards are matched here by full Vector3 equality and stored as
                            // the tempList entries themselves, while the opening branch matched by
                            // z and stored rebuilt copies.
                            if (tempList[d] == tempHandList[randomHands][c])
                            {
                                sim_Cpu_Last_Hand.Add(tempList[d].z);
                                sim_Cpu_last_Hand_Cards.Add(tempList[d]);
                            }
                        }
                    }
                    // Removes by z first, then the value pass below catches any equal entry still
                    // left.
                    foreach (float c in sim_Cpu_Last_Hand)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempList[d].z == c)
                            {
                                tempList.Remove(tempList[d]);
                            }
                        }
                    }
                    // Second removal pass by value.
                    foreach (Vector3 c in sim_Cpu_last_Hand_Cards)
                    {
                        if (tempList.Contains(c))
                        {
                            tempList.Remove(c);
                        }
                    }

                    // Clears all scratch state, including the shared selection, before the seat's
                    // cards are re-sorted.
                    tempHandList[randomHands].Clear();
                    tempHandList.Clear();
                    currentCPUSelection.Clear();
                    // z order first, then the seat-specific sort chosen by type.
                    tempList.Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    if (type == "Top")
                    {
                        Sort_Sim_CPU_2_Cards();
                    }
                    else if (type == "Left")
                    {
                        Sort_Sim_CPU_1_Cards();
                    }
                    else if (type == "Right")
                    {
                        Sort_Sim_CPU_3_Cards();
                    }
                    else if (type == "Bottom")
                    {
                        Sort_Sim_CPU_4_Cards();
                    }
                    // Final evaluation of the remaining hand with an empty selection.
                    SimHandsCheck(tempList, currentCPUSelection);
                    // Seat rotation after a play: the player is stored, then tempOrder moves to
                    // the next seat.
                    switch (tempOrder)
                    {
                        case HandOrder.West:
                            tempCurrentOrder = HandOrder.West;
                            tempOrder = HandOrder.South;
                            break;
                        case HandOrder.North:
                            tempCurrentOrder = HandOrder.North;
                            tempOrder = HandOrder.West;
                            break;
                        case HandOrder.East:
                            tempCurrentOrder = HandOrder.East;
                            tempOrder = HandOrder.North;
                            break;
                        case HandOrder.South:
                            tempCurrentOrder = HandOrder.South;
                            tempOrder = HandOrder.East;
                            break;
                    }
                }
                else
                {
                    // No candidate, so the seat passes: tempOrder still advances. This method sets
                    // tempCurrentOrder only when a seat plays, so if the next seat equals
                    // tempCurrentOrder, no seat has played since that one did, and the table
                    // resets to x 100. Example: tempOrder North with tempCurrentOrder West resets
                    // the table, and West's next call takes the "100" branch.
                    switch (tempOrder)
                    {
                        case HandOrder.West:
                            // West passes to South; the reset applies only when South made the
                            // last play.
                            if (tempCurrentOrder == HandOrder.South)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.South;
                            break;
                        case HandOrder.North:
                            if (tempCurrentOrder == HandOrder.West)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.West;
                            break;
                        case HandOrder.East:
                            if (tempCurrentOrder == HandOrder.North)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.North;
                            break;
                        case HandOrder.South:
                            if (tempCurrentOrder == HandOrder.East)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.East;
                            break;
                    }
                }
                break;

            // A pair is on the table: y holds its x and z the tie value. Pairs come from
            // neighbouring cards, first with the right neighbour and then with the left. A pair
            // whose x equals the table's qualifies when either of its two cards has y above z; a
            // higher x qualifies without a tie test.
            case "2":
                for (int i = 0; i < tempList.Count; i++)
                {
                    // The right neighbour exists only below the last index, and lower-x cards are
                    // skipped before HasPair is called.
                    if (tempList[i].x >= tempCurrentTableHands.y && i!=tempList.Count-1)
                    {
                        if (HasPair(tempList[i].x, tempList[i + 1].x))
                        {
                            // Equal x to the table: the pair must win on y, tried with the first
                            // card here and with the second in the else-if below.
                            if (tempList[i].x == tempCurrentTableHands.y)
                            {
                                if (tempList[i].y > tempCurrentTableHands.z)
                                {
                                    // The switch has a case only for Difficulty.Hard, so this
                                    // block stores pair candidates at that difficulty alone. At
                                    // any other difficulty nothing is stored here, and the seat
                                    // passes unless another source adds a candidate.
                                    switch (difficulty)
                                    {
                                        case Difficulty.Hard:
                                            // A pair of x 13 is offered only while no candidate is
                                            // stored yet, which means only when no qualifying pair
                                            // was stored from a lower index. With all four decks
                                            // above 2 cards, the offer needs rn above
                                            // hold_Big2_Chance. With hold_Big2_Chance 30 that is
                                            // rn 31 to 99, 69 chances in 100.
                                            if (tempList[i].x == 13)
                                            {
                                                if (tempHandList.Count == 0)
                                                {
                                                    if (sim_Cpu_1_Deck_List.Count > 2 && sim_Cpu_2_Deck_List.Count > 2 && sim_Cpu_3_Deck_List.Count > 2 && sim_Cpu_4_Deck_List.Count > 2)
                                                    {
                                                        int rn = UnityEngine.Random.Range(0, 100);
                                                        if (rn > hold_Big2_Chance)
                                                        {
                                                            newCards = new List<Vector3>();
                                                            newCards.Add(tempList[i]);
                                                            newCards.Add(tempList[i+1]);
                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                            newCards.Clear();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Once any deck is down to 2 cards, the x-13 pair
                                                        // needs only rn above 10: values 11 to 99, 89
                                                        // chances in 100.
                                                        int rn = UnityEngine.Random.Range(0, 100);
                                                        if (rn >10)
                                                        {
                                                            newCards = new List<Vector3>();
                                                            newCards.Add(tempList[i]);
                                                            newCards.Add(tempList[i + 1]);
                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                            newCards.Clear();
                                                        }
                                                    }
                                                }
                                            }
                                            else if (tempList[i].x == 12)
                                            {
                                                // A pair of x 12, again only when no candidate is
                                                // stored yet: rn 50 to 99 while all decks exceed 2
                                                // cards, and always once any deck is down to 2.
                                                if (tempHandList.Count == 0)
                                                {
                                                    if (sim_Cpu_1_Deck_List.Count > 2 && sim_Cpu_2_Deck_List.Count > 2 && sim_Cpu_3_Deck_List.Count > 2 && sim_Cpu_4_Deck_List.Count > 2)
                                                    {
                                                        int rn = UnityEngine.Random.Range(0, 100);
                                                        if (rn >= 50)
                                                        {
                                                            newCards = new List<Vector3>();
                                                            newCards.Add(tempList[i]);
                                                            newCards.Add(tempList[i + 1]);
                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                            newCards.Clear();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        newCards = new List<Vector3>();
                                                        newCards.Add(tempList[i]);
                                                        newCards.Add(tempList[i + 1]);
                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                        newCards.Clear();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Any other qualifying pair is offered without a
                                                // roll.
                                                newCards = new List<Vector3>();
                                                newCards.Add(tempList[i]);
                                                newCards.Add(tempList[i + 1]);
                                                tempHandList.Add(new List<Vector3>(newCards));
                                                newCards.Clear();
                                            }
                                            break;
                                    }
                                }
                                else if (tempList[i + 1].y > tempCurrentTableHands.z)
                                {
                                    switch (difficulty)
                                    {
                                        case Difficulty.Hard:
                                            if (tempList[i].x == 13)
                                            {
                                                if (tempHandList.Count == 0)
                                                {
                                                    if (sim_Cpu_1_Deck_List.Count > 2 && sim_Cpu_2_Deck_List.Count > 2 && sim_Cpu_3_Deck_List.Count > 2 && sim_Cpu_4_Deck_List.Count > 2)
                                                    {
                                                        int rn = UnityEngine.Random.Range(0, 100);
                                                        if (rn > hold_Big2_Chance)
                                                        {
                                                            newCards = new List<Vector3>();
                                                            newCards.Add(tempList[i]);
                                                            newCards.Add(tempList[i + 1]);
                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                            newCards.Clear();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        int rn = UnityEngine.Random.Range(0, 100);
                                                        if (rn > 10)
                                                        {
                                                            newCards = new List<Vector3>();
                                                            newCards.Add(tempList[i]);
                                                            newCards.Add(tempList[i + 1]);
                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                            newCards.Clear();
                                                        }
                                                    }
                                                }
                                            }
                                            else if (tempList[i].x == 12)
                                            {
                                                if (tempHandList.Count == 0)
                                                {
                                                    if (sim_Cpu_1_Deck_List.Count > 2 && sim_Cpu_2_Deck_List.Count > 2 && sim_Cpu_3_Deck_List.Count > 2 && sim_Cpu_4_Deck_List.Count > 2)
                                                    {

                                                        int rn = UnityEngine.Random.Range(0, 100);
                                                        if (rn >= 50)
                                                        {
                                                            newCards = new List<Vector3>();
                                                            newCards.Add(tempList[i]);
                                                            newCards.Add(tempList[i + 1]);
                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                            newCards.Clear();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        newCards = new List<Vector3>();
                                                        newCards.Add(tempList[i]);
                                                        newCards.Add(tempList[i + 1]);
                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                        newCards.Clear();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                newCards = new List<Vector3>();
                                                newCards.Add(tempList[i]);
                                                newCards.Add(tempList[i + 1]);
                                                tempHandList.Add(new List<Vector3>(newCards));
                                                newCards.Clear();
                                            }
                                            break;
                                    }
                                }
                            }
                            else if (tempList[i].x > tempCurrentTableHands.y)
                            {
                                switch (difficulty)
                                {
                                    case Difficulty.Hard:
                                        if (tempList[i].x == 13)
                                        {
                                            if (tempHandList.Count == 0)
                                            {
                                                if (sim_Cpu_1_Deck_List.Count > 2 && sim_Cpu_2_Deck_List.Count > 2 && sim_Cpu_3_Deck_List.Count > 2 && sim_Cpu_4_Deck_List.Count > 2)
                                                {
                                                    int rn = UnityEngine.Random.Range(0, 100);
                                                    if (rn > hold_Big2_Chance)
                                                    {
                                                        newCards = new List<Vector3>();
                                                        newCards.Add(tempList[i]);
                                                        newCards.Add(tempList[i + 1]);
                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                        newCards.Clear();
                                                    }
                                                }
                                                else
                                                {
                                                    int rn = UnityEngine.Random.Range(0, 100);
                                                    if (rn > 10)
                                                    {
                                                        newCards = new List<Vector3>();
                                                        newCards.Add(tempList[i]);
                                                        newCards.Add(tempList[i + 1]);
                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                        newCards.Clear();
                                                    }
                                                }
                                            }
                                        }
                                        else if (tempList[i].x == 12)
                                        {
                                            if (tempHandList.Count == 0)
                                            {
                                                if (sim_Cpu_1_Deck_List.Count > 2 && sim_Cpu_2_Deck_List.Count > 2 && sim_Cpu_3_Deck_List.Count > 2 && sim_Cpu_4_Deck_List.Count > 2)
                                                {
                                                    int rn = UnityEngine.Random.Range(0, 100);
                                                    if (rn >= 50)
                                                    {
                                                        newCards = new List<Vector3>();
                                                        newCards.Add(tempList[i]);
                                                        newCards.Add(tempList[i + 1]);
                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                        newCards.Clear();
                                                    }
                                                }
                                                else
                                                {
                                                    newCards = new List<Vector3>();
                                                    newCards.Add(tempList[i]);
                                                    newCards.Add(tempList[i + 1]);
                                                    tempHandList.Add(new List<Vector3>(newCards));
                                                    newCards.Clear();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            newCards = new List<Vector3>();
                                            newCards.Add(tempList[i]);
                                            newCards.Add(tempList[i + 1]);
                                            tempHandList.Add(new List<Vector3>(newCards));
                                            newCards.Clear();
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    // Pair with the left neighbour. There is no table test before HasPair here,
                    // but the tests on tempList[i].x inside reject lower pairs. A pair stored from
                    // the right by index i - 1 is found again from the left by i, so an unrolled
                    // pair is stored twice and counts double in a random pick. A gated x-13 or
                    // x-12 pair is not stored twice, because a candidate then already exists.
                    if (i>0)
                    {
                        if (HasPair(tempList[i - 1].x, tempList[i].x))
                        {
                            // Equal x again: the current card's y is tried first, then the left
                            // neighbour's.
                            if (tempList[i].x == tempCurrentTableHands.y)
                            {
                                if (tempList[i].y > tempCurrentTableHands.z)
                                {
                                    switch (difficulty)
                                    {
                                        case Difficulty.Hard:
                                            if (tempList[i].x == 13)
                                            {
                                                if (tempHandList.Count == 0)
                                                {
                                                    if (sim_Cpu_1_Deck_List.Count > 2 && sim_Cpu_2_Deck_List.Count > 2 && sim_Cpu_3_Deck_List.Count > 2 && sim_Cpu_4_Deck_List.Count > 2)
                                                    {
                                                        int rn = UnityEngine.Random.Range(0, 100);
                                                        if (rn > hold_Big2_Chance)
                                                        {
                                                            newCards = new List<Vector3>();
                                                            newCards.Add(tempList[i-1]);
                                                            newCards.Add(tempList[i]);
                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                            newCards.Clear();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        int rn = UnityEngine.Random.Range(0, 100);
                                                        if (rn > 10)
                                                        {
                                                            newCards = new List<Vector3>();
                                                            newCards.Add(tempList[i-1]);
                                                            newCards.Add(tempList[i]);
                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                            newCards.Clear();
                                                        }
                                                    }
                                                }
                                            }
                                            else if (tempList[i].x == 12)
                                            {
                                                if (tempHandList.Count == 0)
                                                {
                                                    if (sim_Cpu_1_Deck_List.Count > 2 && sim_Cpu_2_Deck_List.Count > 2 && sim_Cpu_3_Deck_List.Count > 2 && sim_Cpu_4_Deck_List.Count > 2)
                                                    {
                                                        int rn = UnityEngine.Random.Range(0, 100);
                                                        if (rn >= 50)
                                                        {
                                                            newCards = new List<Vector3>();
                                                            newCards.Add(tempList[i - 1]);
                                                            newCards.Add(tempList[i]);
                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                            newCards.Clear();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        newCards = new List<Vector3>();
                                                        newCards.Add(tempList[i-1]);
                                                        newCards.Add(tempList[i]);
                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                        newCards.Clear();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                newCards = new List<Vector3>();
                                                newCards.Add(tempList[i-1]);
                                                newCards.Add(tempList[i]);
                                                tempHandList.Add(new List<Vector3>(newCards));
                                                newCards.Clear();

                                            }
                                            break;
                                    }
                                }
                                else if (tempList[i - 1].y > tempCurrentTableHands.z)
                                {
                                    switch (difficulty)
                                    {
                                        case Difficulty.Hard:
                                            if (tempList[i].x == 13)
                                            {
                                                if (tempHandList.Count == 0)
                                                {
                                                    if (sim_Cpu_1_Deck_List.Count > 2 && sim_Cpu_2_Deck_List.Count > 2 && sim_Cpu_3_Deck_List.Count > 2 && sim_Cpu_4_Deck_List.Count > 2)
                                                    {
                                                        int rn = UnityEngine.Random.Range(0, 100);
                                                        if (rn > hold_Big2_Chance)
                                                        {
                                                            newCards = new List<Vector3>();
                                                            newCards.Add(tempList[i-1]);
                                                            newCards.Add(tempList[i]);
                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                            newCards.Clear();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        int rn = UnityEngine.Random.Range(0, 100);
                                                        if (rn > 10)
                                                        {
                                                            newCards = new List<Vector3>();
                                                            newCards.Add(tempList[i-1]);
                                                            newCards.Add(tempList[i]);
                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                            newCards.Clear();
                                                        }
                                                    }
                                                }
                                            }
                                            else if (tempList[i].x == 12)
                                            {
                                                if (tempHandList.Count == 0)
                                                {
                                                    if (sim_Cpu_1_Deck_List.Count > 2 && sim_Cpu_2_Deck_List.Count > 2 && sim_Cpu_3_Deck_List.Count > 2 && sim_Cpu_4_Deck_List.Count > 2)
                                                    {

                                                        int rn = UnityEngine.Random.Range(0, 100);
                                                        if (rn >= 50)
                                                        {
                                                            newCards = new List<Vector3>();
                                                            newCards.Add(tempList[i - 1]);
                                                            newCards.Add(tempList[i]);
                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                            newCards.Clear();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        newCards = new List<Vector3>();
                                                        newCards.Add(tempList[i-1]);
                                                        newCards.Add(tempList[i]);
                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                        newCards.Clear();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                newCards = new List<Vector3>();
                                                newCards.Add(tempList[i-1]);
                                                newCards.Add(tempList[i]);
                                                tempHandList.Add(new List<Vector3>(newCards));
                                                newCards.Clear();
                                            }
                                            break;
                                    }
                                }
                            }
                            else if (tempList[i].x > tempCurrentTableHands.y)
                            {
                                switch (difficulty)
                                {
                                    case Difficulty.Hard:
                                        if (tempList[i].x == 13)
                                        {
                                            if (tempHandList.Count == 0)
                                            {
                                                if (sim_Cpu_1_Deck_List.Count > 2 && sim_Cpu_2_Deck_List.Count > 2 && sim_Cpu_3_Deck_List.Count > 2 && sim_Cpu_4_Deck_List.Count > 2)
                                                {
                                                    int rn = UnityEngine.Random.Range(0, 100);
                                                    if (rn > hold_Big2_Chance)
                                                    {
                                                        newCards = new List<Vector3>();
                                                        newCards.Add(tempList[i-1]);
                                                        newCards.Add(tempList[i]);
                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                        newCards.Clear();
                                                    }
                                                }
                                                else
                                                {
                                                    int rn = UnityEngine.Random.Range(0, 100);
                                                    if (rn > 10)
                                                    {
                                                        newCards = new List<Vector3>();
                                                        newCards.Add(tempList[i-1]);
                                                        newCards.Add(tempList[i]);
                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                        newCards.Clear();
                                                    }
                                                }
                                            }
                                        }
                                        else if (tempList[i].x == 12)
                                        {
                                            if (tempHandList.Count == 0)
                                            {
                                                if (sim_Cpu_1_Deck_List.Count > 2 && sim_Cpu_2_Deck_List.Count > 2 && sim_Cpu_3_Deck_List.Count > 2 && sim_Cpu_4_Deck_List.Count > 2)
                                                {
                                                    int rn = UnityEngine.Random.Range(0, 100);
                                                    if (rn >= 50)
                                                    {
                                                        newCards = new List<Vector3>();
                                                        newCards.Add(tempList[i-1]);
                                                        newCards.Add(tempList[i]);
                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                        newCards.Clear();
                                                    }
                                                }
                                                else
                                                {
                                                    newCards = new List<Vector3>();
                                                    newCards.Add(tempList[i-1]);
                                                    newCards.Add(tempList[i]);
                                                    tempHandList.Add(new List<Vector3>(newCards));
                                                    newCards.Clear();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            newCards = new List<Vector3>();
                                            newCards.Add(tempList[i-1]);
                                            newCards.Add(tempList[i]);
                                            tempHandList.Add(new List<Vector3>(newCards));
                                            newCards.Clear();
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
                sim_Cpu_Last_Hand = new List<float>();
                sim_Cpu_last_Hand_Cards = new List<Vector3>();
                // Applies a move as in the single branch: the lowest-z lead is preferred half the
                // time, the chosen pair is applied, and the turn passes. No flush values are
                // copied.
                if (tempHandList.Count > 0)
                {
                    randomHands = 0;
                    firstCards = new List<Vector3>();
                    for (int c = 0; c < tempHandList.Count; c++)
                    {
                        firstCards.Add(tempHandList[c][0]);
                    }
                    // Each pair's first card is its lower-index card, so firstCards[0] comes from
                    // the pair whose first card has the lowest z.
                    firstCards.Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    rnh = UnityEngine.Random.Range(0, 100);
                    if (rnh < 50)
                    {
                        for (int c = 0; c < tempHandList.Count; c++)
                        {
                            if (tempHandList[c][0] == firstCards[0])
                            {
                                randomHands = c;
                                break;
                            }
                        }
                    }
                    else if (rnh >= 50)
                    {
                        randomHands = UnityEngine.Random.Range(0, tempHandList.Count);
                    }
                    for (int c = 0; c < tempHandList.Count; c++)
                    {
                        if (tempHandList[c].Count >= 13)
                        {
                            randomHands = c;
                        }
                    }
                    tempHandList[randomHands].Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    currentCPUSelection.Clear();
                    for (int c = 0; c < tempHandList[randomHands].Count; c++)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempHandList[randomHands][c].z == tempList[d].z)
                            {
                                currentCPUSelection.Add(tempList[d]);
                            }
                        }
                    }
                    // currentHands now describes the chosen pair and becomes the table state that
                    // the next seat must beat.
                    SimHandsCheck(currentCPUSelection, currentCPUSelection);
                    tempCurrentTableHands = currentHands;
                    SimResultCheck(currentCPUSelection, tempList, tempOrder, tempCurrentTableHands);
                    for (int c = 0; c < tempHandList[randomHands].Count; c++)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            // Matched by full value, so duplicate entries of the same pair in
                            // tempHandList do not affect which tempList cards are removed.
                            if (tempList[d] == tempHandList[randomHands][c])
                            {
                                sim_Cpu_Last_Hand.Add(tempList[d].z);
                                sim_Cpu_last_Hand_Cards.Add(tempList[d]);
                            }
                        }
                    }
                    foreach (float c in sim_Cpu_Last_Hand)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempList[d].z == c)
                            {
                                tempList.Remove(tempList[d]);
                            }
                        }
                    }
                    foreach (Vector3 c in sim_Cpu_last_Hand_Cards)
                    {
                        if (tempList.Contains(c))
                        {
                            tempList.Remove(c);
                        }
                    }

                    tempHandList[randomHands].Clear();
                    tempHandList.Clear();
                    currentCPUSelection.Clear();
                    tempList.Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    if (type == "Top")
                    {
                        Sort_Sim_CPU_2_Cards();
                    }
                    else if (type == "Left")
                    {
                        Sort_Sim_CPU_1_Cards();
                    }
                    else if (type == "Right")
                    {
                        Sort_Sim_CPU_3_Cards();
                    }
                    else if (type == "Bottom")
                    {
                        Sort_Sim_CPU_4_Cards();
                    }
                    // The remaining hand is evaluated after removal and the seat's sort.
                    SimHandsCheck(tempList, currentCPUSelection);
                    switch (tempOrder)
                    {
                        case HandOrder.West:
                            tempCurrentOrder = HandOrder.West;
                            tempOrder = HandOrder.South;
                            break;
                        case HandOrder.North:
                            tempCurrentOrder = HandOrder.North;
                            tempOrder = HandOrder.West;
                            break;
                        case HandOrder.East:
                            tempCurrentOrder = HandOrder.East;
                            tempOrder = HandOrder.North;
                            break;
                        case HandOrder.South:
                            tempCurrentOrder = HandOrder.South;
                            tempOrder = HandOrder.East;
                            break;
                    }
                }
                else
                {
                    // Pass branch as for singles. Example: with tempOrder South the next seat is
                    // East, and the table resets to x 100 only if East made the last play.
                    switch (tempOrder)
                    {
                        case HandOrder.West:
                            if (tempCurrentOrder == HandOrder.South)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.South;
                            break;
                        case HandOrder.North:
                            if (tempCurrentOrder == HandOrder.West)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.West;
                            break;
                        case HandOrder.East:
                            if (tempCurrentOrder == HandOrder.North)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.North;
                            break;
                        case HandOrder.South:
                            if (tempCurrentOrder == HandOrder.East)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.East;
                            break;
                    }
                }
                break;

            // A triple is on the table. A three-card window qualifies when HasThreeOfAKind accepts
            // it and its anchor's x is strictly above the table's y. An equal x never qualifies,
            // and there is no y tie-break or difficulty rule. Every window check sits inside the i
            // < Count - 2 guard.
            case "3":
                for (int i = 0; i < tempList.Count; i++)
                {
                    if (i < tempList.Count - 2)
                    {
                        // Forward window i, i+1, i+2, tried only for the first card of the list.
                        if (i == 0)
                        {
                            if (HasThreeOfAKind(tempList[i].x, tempList[i + 1].x, tempList[i + 2].x))
                            {
                                if (tempList[i].x > tempCurrentTableHands.y)
                                {
                                    newCards = new List<Vector3>();
                                    newCards.Add(tempList[i]);
                                    newCards.Add(tempList[i + 1]);
                                    newCards.Add(tempList[i + 2]);
                                    tempHandList.Add(new List<Vector3>(newCards));
                                    newCards.Clear();
                                }
                            }
                        }
                        // Centred window i-1, i, i+1, tried for every later index.
                        if (i > 0)
                        {
                            if (HasThreeOfAKind(tempList[i - 1].x, tempList[i].x, tempList[i + 1].x))
                            {
                                if (tempList[i].x > tempCurrentTableHands.y)
                                {
                                    newCards = new List<Vector3>();
                                    newCards.Add(tempList[i - 1]);
                                    newCards.Add(tempList[i]);
                                    newCards.Add(tempList[i + 1]);
                                    tempHandList.Add(new List<Vector3>(newCards));
                                    newCards.Clear();
                                }
                            }
                        }
                        // Trailing window i-2, i-1, i. The same cards can be stored from more than
                        // one anchor: a triple at indices 3, 4 and 5 is stored by i = 4 and again
                        // by i = 5, and one at 0, 1 and 2 by i = 0, 1 and 2. Each stored copy
                        // raises that triple's chance in the random pick.
                        if (i > 1)
                        {
                            if (HasThreeOfAKind(tempList[i - 2].x, tempList[i - 1].x, tempList[i].x))
                            {
                                if (tempList[i].x > tempCurrentTableHands.y)
                                {
                                    newCards = new List<Vector3>();
                                    newCards.Add(tempList[i - 2]);
                                    newCards.Add(tempList[i - 1]);
                                    newCards.Add(tempList[i]);
                                    tempHandList.Add(new List<Vector3>(newCards));
                                    newCards.Clear();
                                }
                            }
                        }
                    }
                }
                sim_Cpu_Last_Hand = new List<float>();
                sim_Cpu_last_Hand_Cards = new List<Vector3>();
                // Applies the move as in the pair branch; the chosen triple becomes the table
                // combination through currentHands.
                if (tempHandList.Count > 0)
                {
                    randomHands = 0;
                    firstCards = new List<Vector3>();
                    for (int c = 0; c < tempHandList.Count; c++)
                    {
                        firstCards.Add(tempHandList[c][0]);
                    }
                    // Every triple's first card is its lowest index, so the lowest-z preference
                    // favours the triple whose first card has the smallest z.
                    firstCards.Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    rnh = UnityEngine.Random.Range(0, 100);
                    if (rnh < 50)
                    {
                        for (int c = 0; c < tempHandList.Count; c++)
                        {
                            if (tempHandList[c][0] == firstCards[0])
                            {
                                randomHands = c;
                                break;
                            }
                        }
                    }
                    else if (rnh >= 50)
                    {
                        randomHands = UnityEngine.Random.Range(0, tempHandList.Count);
                    }
                    for (int c = 0; c < tempHandList.Count; c++)
                    {
                        if (tempHandList[c].Count >= 13)
                        {
                            randomHands = c;
                        }
                    }
                    tempHandList[randomHands].Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    currentCPUSelection.Clear();
                    for (int c = 0; c < tempHandList[randomHands].Count; c++)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempHandList[randomHands][c].z == tempList[d].z)
                            {
                                currentCPUSelection.Add(tempList[d]);
                            }
                        }
                    }
                    SimHandsCheck(currentCPUSelection, currentCPUSelection);
                    tempCurrentTableHands = currentHands;
                    // Receives the new triple as the table state, while the seat's hand still
                    // holds it.
                    SimResultCheck(currentCPUSelection, tempList, tempOrder, tempCurrentTableHands);
                    for (int c = 0; c < tempHandList[randomHands].Count; c++)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempList[d] == tempHandList[randomHands][c])
                            {
                                sim_Cpu_Last_Hand.Add(tempList[d].z);
                                sim_Cpu_last_Hand_Cards.Add(tempList[d]);
                            }
                        }
                    }
                    foreach (float c in sim_Cpu_Last_Hand)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempList[d].z == c)
                            {
                                tempList.Remove(tempList[d]);
                            }
                        }
                    }
                    foreach (Vector3 c in sim_Cpu_last_Hand_Cards)
                    {
                        if (tempList.Contains(c))
                        {
                            tempList.Remove(c);
                        }
                    }

                    tempHandList[randomHands].Clear();
                    tempHandList.Clear();
                    currentCPUSelection.Clear();
                    // Re-sorted by z after the triple's cards are removed.
                    tempList.Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    if (type == "Top")
                    {
                        Sort_Sim_CPU_2_Cards();
                    }
                    else if (type == "Left")
                    {
                        Sort_Sim_CPU_1_Cards();
                    }
                    else if (type == "Right")
                    {
                        Sort_Sim_CPU_3_Cards();
                    }
                    else if (type == "Bottom")
                    {
                        Sort_Sim_CPU_4_Cards();
                    }
                    SimHandsCheck(tempList, currentCPUSelection);
                    switch (tempOrder)
                    {
                        case HandOrder.West:
                            tempCurrentOrder = HandOrder.West;
                            tempOrder = HandOrder.South;
                            break;
                        case HandOrder.North:
                            tempCurrentOrder = HandOrder.North;
                            tempOrder = HandOrder.West;
                            break;
                        case HandOrder.East:
                            tempCurrentOrder = HandOrder.East;
                            tempOrder = HandOrder.North;
                            break;
                        case HandOrder.South:
                            tempCurrentOrder = HandOrder.South;
                            tempOrder = HandOrder.East;
                            break;
                    }
                }
                else
                {
                    // Pass branch for triples: the turn advances, and the table is reset to x 100
                    // only when the next seat is the one that last played.
                    switch (tempOrder)
                    {
                        case HandOrder.West:
                            if (tempCurrentOrder == HandOrder.South)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.South;
                            break;
                        case HandOrder.North:
                            if (tempCurrentOrder == HandOrder.West)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.West;
                            break;
                        case HandOrder.East:
                            if (tempCurrentOrder == HandOrder.North)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.North;
                            break;
                        case HandOrder.South:
                            if (tempCurrentOrder == HandOrder.East)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.East;
                            break;
                    }
                }
                break;

            // A kind-4 combination is on the table. This branch stores five-card runs sharing one
            // y with no comparison, a four plus any fifth card, a triple plus a pair (only at
            // Difficulty.Hard), and any five cards sharing a y. It also stores runs in any y that
            // beat the table by the w sum. Only those last runs are compared with the table.
            case "4":
                for (int i = 0; i < tempList.Count; i++)
                {
                    // First switch: runs whose five cards all share the anchor's y, stored with no
                    // table comparison.
                    switch (tempList[i].x.ToString())
                    {
                        // Cards with x 9, 10 or 11 start no run in this switch.
                        case "9":
                        case "10":
                        case "11":
                            break;
                        case "12":
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == 13)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == 1)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == 2)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == 3)
                                                            {
                                                                // All four other cards must share the anchor's y.
                                                                // The candidate is stored as d, ee, f, the anchor,
                                                                // then c, which by x is 1, 2, 3, 12, 13.
                                                                if (tempList[i].y == tempList[c].y)
                                                                {
                                                                    if (tempList[i].y == tempList[d].y)
                                                                    {
                                                                        if (tempList[i].y == tempList[ee].y)
                                                                        {
                                                                            if (tempList[i].y == tempList[f].y)
                                                                            {
                                                                                newCards = new List<Vector3>();
                                                                                newCards.Add(tempList[d]);
                                                                                newCards.Add(tempList[ee]);
                                                                                newCards.Add(tempList[f]);
                                                                                newCards.Add(tempList[i]);
                                                                                newCards.Add(tempList[c]);
                                                                                tempHandList.Add(new List<Vector3>(newCards));
                                                                                newCards.Clear();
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
                                    }
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }
                            break;
                        case "13":
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == 1)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == 2)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == 3)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == 4)
                                                            {
                                                                // Run 13, 1, 2, 3, 4 in the anchor's y, stored with
                                                                // the x-13 anchor last.
                                                                if (tempList[i].y == tempList[c].y)
                                                                {
                                                                    if (tempList[i].y == tempList[d].y)
                                                                    {
                                                                        if (tempList[i].y == tempList[ee].y)
                                                                        {
                                                                            if (tempList[i].y == tempList[f].y)
                                                                            {
                                                                                newCards = new List<Vector3>();
                                                                                newCards.Add(tempList[c]);
                                                                                newCards.Add(tempList[d]);
                                                                                newCards.Add(tempList[ee]);
                                                                                newCards.Add(tempList[f]);
                                                                                newCards.Add(tempList[i]);
                                                                                tempHandList.Add(new List<Vector3>(newCards));
                                                                                newCards.Clear();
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
                                    }
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }
                            break;
                        default:
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == tempList[i].x + 1)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == tempList[i].x + 2)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == tempList[i].x + 3)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == tempList[i].x + 4)
                                                            {
                                                                // Every card's y is compared with f's, and f's with
                                                                // the anchor's, so all five share one y.
                                                                if (tempList[f].y == tempList[c].y)
                                                                {
                                                                    if (tempList[f].y == tempList[d].y)
                                                                    {
                                                                        if (tempList[f].y == tempList[ee].y)
                                                                        {
                                                                            if (tempList[f].y == tempList[i].y)
                                                                            {
                                                                                newCards = new List<Vector3>();
                                                                                newCards.Add(tempList[i]);
                                                                                newCards.Add(tempList[c]);
                                                                                newCards.Add(tempList[d]);
                                                                                newCards.Add(tempList[ee]);
                                                                                newCards.Add(tempList[f]);
                                                                                tempHandList.Add(new List<Vector3>(newCards));
                                                                                newCards.Clear();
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
                                    }
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }

                            break;
                    }

                    // Four plus a fifth card. The four must be the window i to i + 3 starting at
                    // the anchor, and each card of a different x supplies a separate candidate.
                    if (i < tempList.Count - 3 && i>=0)
                    {
                        if (HasFourOfAKind(tempList[i].x, tempList[i + 1].x, tempList[i + 2].x, tempList[i + 3].x))
                        {
                            for (int c = 0; c < tempList.Count; c++)
                            {
                                if (tempList[c].x != tempList[i].x)
                                {
                                    switch (difficulty)
                                    {
                                        // At Hard, fours of x 12 or 13 are never offered here. At
                                        // every other difficulty the default case stores all of
                                        // them.
                                        case Difficulty.Hard:
                                            if (tempList[i].x != 13 && tempList[i].x != 12)
                                            {

                                                newCards = new List<Vector3>();
                                                newCards.Add(tempList[i]);
                                                newCards.Add(tempList[i + 1]);
                                                newCards.Add(tempList[i + 2]);
                                                newCards.Add(tempList[i + 3]);
                                                newCards.Add(tempList[c]);
                                                tempHandList.Add(new List<Vector3>(newCards));
                                                newCards.Clear();

                                            }
                                            break;
                                        default:
                                            newCards = new List<Vector3>();
                                            newCards.Add(tempList[i]);
                                            newCards.Add(tempList[i + 1]);
                                            newCards.Add(tempList[i + 2]);
                                            newCards.Add(tempList[i + 3]);
                                            newCards.Add(tempList[c]);
                                            tempHandList.Add(new List<Vector3>(newCards));
                                            newCards.Clear();
                                            break;

                                    }
                                }
                            }
                        }
                    }

                    // Triple plus pair. The triple is the window i to i + 2, and the pair is any
                    // neighbouring c, c+1 whose first card has an x different from the triple's.
                    // This switch has a case only for Difficulty.Hard, so nothing is stored here
                    // at other difficulties.
                    if (i < tempList.Count - 2 && i >= 0)
                    {
                        if (HasThreeOfAKind(tempList[i].x, tempList[i + 1].x, tempList[i + 2].x))
                        {
                            for (int c = 0; c < tempList.Count; c++)
                            {

                                if (c != tempList.Count - 1)
                                {
                                    if (tempList[c].x != tempList[i].x)
                                    {
                                        if (HasPair(tempList[c].x, tempList[c + 1].x))
                                        {
                                            switch (difficulty)
                                            {
                                                case Difficulty.Hard:
                                                    // If the triple or the pair has x 13, the candidate
                                                    // is offered only while nothing is stored yet. The
                                                    // roll is rn above hold_Big2_Chance while all decks
                                                    // exceed 2 cards, and rn above 10 once any deck is
                                                    // down to 2.
                                                    if (tempList[i].x == 13 || tempList[c].x == 13)
                                                    {
                                                        if (tempHandList.Count==0)
                                                        {
                                                            if (sim_Cpu_1_Deck_List.Count > 2 && sim_Cpu_2_Deck_List.Count > 2 && sim_Cpu_3_Deck_List.Count > 2 && sim_Cpu_4_Deck_List.Count > 2) 
                                                            {
                                                                int rn = UnityEngine.Random.Range(0, 100);
                                                                if (rn > hold_Big2_Chance)
                                                                {
                                                                    newCards = new List<Vector3>();
                                                                    newCards.Add(tempList[c]);
                                                                    newCards.Add(tempList[c + 1]);
                                                                    newCards.Add(tempList[i]);
                                                                    newCards.Add(tempList[i + 1]);
                                                                    newCards.Add(tempList[i + 2]);
                                                                    tempHandList.Add(new List<Vector3>(newCards));
                                                                    newCards.Clear();
                                                                }
                                                            }
                                                            else
                                                            {
                                                                int rn = UnityEngine.Random.Range(0, 100);
                                                                if (rn > 10)
                                                                {
                                                                    newCards = new List<Vector3>();
                                                                    newCards.Add(tempList[c]);
                                                                    newCards.Add(tempList[c + 1]);
                                                                    newCards.Add(tempList[i]);
                                                                    newCards.Add(tempList[i + 1]);
                                                                    newCards.Add(tempList[i + 2]);
                                                                    tempHandList.Add(new List<Vector3>(newCards));
                                                                    newCards.Clear();
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (tempList[i].x == 12 || tempList[c].x == 12)
                                                    {
                                                        // If either part has x 12: a 50% roll while all
                                                        // decks exceed 2 cards, and always once any deck is
                                                        // down to 2, but again only when no candidate is
                                                        // stored yet.
                                                        if (tempHandList.Count == 0)
                                                        {
                                                            if (sim_Cpu_1_Deck_List.Count > 2 && sim_Cpu_2_Deck_List.Count > 2 && sim_Cpu_3_Deck_List.Count > 2 && sim_Cpu_4_Deck_List.Count > 2) 
                                                            {
                                                                int rn = UnityEngine.Random.Range(0, 100);
                                                                if (rn >= 50)
                                                                {
                                                                    newCards = new List<Vector3>();
                                                                    newCards.Add(tempList[c]);
                                                                    newCards.Add(tempList[c + 1]);
                                                                    newCards.Add(tempList[i]);
                                                                    newCards.Add(tempList[i + 1]);
                                                                    newCards.Add(tempList[i + 2]);
                                                                    tempHandList.Add(new List<Vector3>(newCards));
                                                                    newCards.Clear();
                                                                }
                                                            }
                                                            else
                                                            {
                                                                newCards = new List<Vector3>();
                                                                newCards.Add(tempList[c]);
                                                                newCards.Add(tempList[c + 1]);
                                                                newCards.Add(tempList[i]);
                                                                newCards.Add(tempList[i + 1]);
                                                                newCards.Add(tempList[i + 2]);
                                                                tempHandList.Add(new List<Vector3>(newCards));
                                                                newCards.Clear();
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {

                                                        // Combinations with no x 12 or 13 in either part are
                                                        // offered without a roll.
                                                        newCards = new List<Vector3>();
                                                        newCards.Add(tempList[c]);
                                                        newCards.Add(tempList[c + 1]);
                                                        newCards.Add(tempList[i]);
                                                        newCards.Add(tempList[i + 1]);
                                                        newCards.Add(tempList[i + 2]);
                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                        newCards.Clear();
                                                    }
                                                    break;
                                            }

                                        }
                                    }
                                }

                            }
                        }
                    }
                    // Any five cards sharing one y. count checks that at least five cards from i
                    // onward share the anchor's y, which also guarantees the c loop below runs and
                    // sets the flag. Indices rise strictly from i, so each set of five is produced
                    // once, by its lowest index. Example: six cards of one y give 5 sets led by
                    // the first and 1 led by the second, 6 in all.
                    hasHand = false;
                    count = 0;
                    for (int c = i; c < tempList.Count; c++)
                    {
                        if (tempList[c].y == tempList[i].y)
                        {
                            count++;
                        }
                    }
                    if (count >= 5)
                    {
                        while (!hasHand)
                        {
                            // c starts after the anchor, so the anchor is always the first card of
                            // the set.
                            for (int c = i + 1; c < tempList.Count; c++)
                            {
                                if (tempList[c].y == tempList[i].y)
                                {
                                    for (int d = c + 1; d < tempList.Count; d++)
                                    {
                                        if (tempList[d].y == tempList[i].y)
                                        {
                                            for (int ee = d + 1; ee < tempList.Count; ee++)
                                            {
                                                if (tempList[ee].y == tempList[i].y)
                                                {
                                                    for (int f = ee + 1; f < tempList.Count; f++)
                                                    {
                                                        if (tempList[f].y == tempList[i].y)
                                                        {
                                                            newCards = new List<Vector3>();
                                                            newCards.Add(tempList[i]);
                                                            newCards.Add(tempList[c]);
                                                            newCards.Add(tempList[d]);
                                                            newCards.Add(tempList[ee]);
                                                            newCards.Add(tempList[f]);
                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                            newCards.Clear();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                if (c >= tempList.Count - 1 && !hasHand)
                                {
                                    hasHand = true;
                                    break;
                                }
                            }
                        }
                    }
                    // Second switch: runs in any y, each kept only if it beats the table. The
                    // table's w is compared with the sum of the two x values the code treats as
                    // the run's top cards. A tie is settled by one card's y against z.
                    switch (tempList[i].x.ToString())
                    {
                        case "9":
                        case "10":
                        case "11":
                            break;
                        case "12":
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == 13)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == 1)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == 2)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == 3)
                                                            {
                                                                // Run 12, 13, 1, 2, 3 gives 12 + 13 = 25. A larger
                                                                // sum always qualifies; an equal one needs the x-13
                                                                // card's y above z.
                                                                if (tempList[i].x + tempList[c].x >= tempCurrentTableHands.w)
                                                                {
                                                                    if (tempList[i].x + tempList[c].x > tempCurrentTableHands.w)
                                                                    {
                                                                        newCards = new List<Vector3>();
                                                                        newCards.Add(tempList[i]);
                                                                        newCards.Add(tempList[c]);
                                                                        newCards.Add(tempList[d]);
                                                                        newCards.Add(tempList[ee]);
                                                                        newCards.Add(tempList[f]);
                                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                                        newCards.Clear();
                                                                    }
                                                                    else if (tempList[i].x + tempList[c].x == tempCurrentTableHands.w)
                                                                    {
                                                                        if (tempList[c].y > tempCurrentTableHands.z)
                                                                        {
                                                                            newCards = new List<Vector3>();
                                                                            newCards.Add(tempList[i]);
                                                                            newCards.Add(tempList[c]);
                                                                            newCards.Add(tempList[d]);
                                                                            newCards.Add(tempList[ee]);
                                                                            newCards.Add(tempList[f]);
                                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                                            newCards.Clear();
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
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }
                            break;
                        case "13":
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == 1)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == 2)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == 3)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == 4)
                                                            {
                                                                // Run 13, 1, 2, 3, 4 gives the fixed sum 13 + 11 =
                                                                // 24, not taken from any other card. On a tie the
                                                                // anchor's y must beat z.
                                                                if (tempList[i].x + 11 >= tempCurrentTableHands.w)
                                                                {
                                                                    if (tempList[i].x + 11 > tempCurrentTableHands.w)
                                                                    {
                                                                        newCards = new List<Vector3>();
                                                                        newCards.Add(tempList[i]);
                                                                        newCards.Add(tempList[c]);
                                                                        newCards.Add(tempList[d]);
                                                                        newCards.Add(tempList[ee]);
                                                                        newCards.Add(tempList[f]);
                                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                                        newCards.Clear();
                                                                    }
                                                                    else if (tempList[i].x + 11 == tempCurrentTableHands.w)
                                                                    {
                                                                        if (tempList[i].y > tempCurrentTableHands.z)
                                                                        {
                                                                            newCards = new List<Vector3>();
                                                                            newCards.Add(tempList[i]);
                                                                            newCards.Add(tempList[c]);
                                                                            newCards.Add(tempList[d]);
                                                                            newCards.Add(tempList[ee]);
                                                                            newCards.Add(tempList[f]);
                                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                                            newCards.Clear();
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
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }
                            break;
                        default:
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == tempList[i].x + 1)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == tempList[i].x + 2)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == tempList[i].x + 3)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == tempList[i].x + 4)
                                                            {
                                                                // Run x to x + 4 gives f + ee = (x + 4) + (x + 3) =
                                                                // 2x + 7. Example: with table w 17 and z 2, a run
                                                                // from 4 gives 15 and fails; a run from 5 gives 17
                                                                // and needs the x-9 card's y above 2; a run from 6
                                                                // gives 19 and qualifies. The largest sum here is
                                                                // 23, from a run starting at 8.
                                                                if (tempList[f].x + tempList[ee].x >= tempCurrentTableHands.w)
                                                                {
                                                                    if (tempList[f].x + tempList[ee].x > tempCurrentTableHands.w)
                                                                    {
                                                                        newCards = new List<Vector3>();
                                                                        newCards.Add(tempList[i]);
                                                                        newCards.Add(tempList[c]);
                                                                        newCards.Add(tempList[d]);
                                                                        newCards.Add(tempList[ee]);
                                                                        newCards.Add(tempList[f]);
                                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                                        newCards.Clear();
                                                                    }
                                                                    else if (tempList[f].x + tempList[ee].x == tempCurrentTableHands.w)
                                                                    {
                                                                        if (tempList[f].y > tempCurrentTableHands.z)
                                                                        {
                                                                            newCards = new List<Vector3>();
                                                                            newCards.Add(tempList[i]);
                                                                            newCards.Add(tempList[c]);
                                                                            newCards.Add(tempList[d]);
                                                                            newCards.Add(tempList[ee]);
                                                                            newCards.Add(tempList[f]);
                                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                                            newCards.Clear();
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
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }

                            break;
                    }
                }
                sim_Cpu_Last_Hand = new List<float>();
                sim_Cpu_last_Hand_Cards = new List<Vector3>();
                // Applies the move as in the other branches, and also copies flush values when the
                // chosen cards evaluate to kind 8.
                if (tempHandList.Count > 0)
                {
                    randomHands = 0;
                    firstCards = new List<Vector3>();
                    for (int c = 0; c < tempHandList.Count; c++)
                    {
                        firstCards.Add(tempHandList[c][0]);
                    }
                    firstCards.Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    // Half the time the candidate led by the lowest-z card is chosen. Since a four
                    // with many fifth cards stores many entries, it is also likely to be picked at
                    // random.
                    rnh = UnityEngine.Random.Range(0, 100);
                    if (rnh < 50)
                    {
                        for (int c = 0; c < tempHandList.Count; c++)
                        {
                            if (tempHandList[c][0] == firstCards[0])
                            {
                                randomHands = c;
                                break;
                            }
                        }
                    }
                    else if (rnh >= 50)
                    {
                        randomHands = UnityEngine.Random.Range(0, tempHandList.Count);
                    }
                    for (int c = 0; c < tempHandList.Count; c++)
                    {
                        if (tempHandList[c].Count >= 13)
                        {
                            randomHands = c;
                        }
                    }
                    tempHandList[randomHands].Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    currentCPUSelection.Clear();
                    for (int c = 0; c < tempHandList[randomHands].Count; c++)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempHandList[randomHands][c].z == tempList[d].z)
                            {
                                currentCPUSelection.Add(tempList[d]);
                            }
                        }
                    }
                    // Evaluates the chosen five cards; whatever kind currentHands reports becomes
                    // the new table kind, which may differ from 4.
                    SimHandsCheck(currentCPUSelection, currentCPUSelection);
                    // A kind-8 play leaves its values in tempCurrentTableFlush for the next "8"
                    // comparison.
                    if (currentHands.x == 8)
                    {
                        tempCurrentTableFlush = currentFlush;
                    }
                    tempCurrentTableHands = currentHands;
                    // The table state passed here is already the one just set from currentHands.
                    SimResultCheck(currentCPUSelection, tempList, tempOrder, tempCurrentTableHands);
                    for (int c = 0; c < tempHandList[randomHands].Count; c++)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempList[d] == tempHandList[randomHands][c])
                            {
                                sim_Cpu_Last_Hand.Add(tempList[d].z);
                                sim_Cpu_last_Hand_Cards.Add(tempList[d]);
                            }
                        }
                    }
                    foreach (float c in sim_Cpu_Last_Hand)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempList[d].z == c)
                            {
                                tempList.Remove(tempList[d]);
                            }
                        }
                    }
                    foreach (Vector3 c in sim_Cpu_last_Hand_Cards)
                    {
                        if (tempList.Contains(c))
                        {
                            tempList.Remove(c);
                        }
                    }

                    tempHandList[randomHands].Clear();
                    tempHandList.Clear();
                    currentCPUSelection.Clear();
                    // z order is restored before the seat sort.
                    tempList.Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    if (type == "Top")
                    {
                        Sort_Sim_CPU_2_Cards();
                    }
                    else if (type == "Left")
                    {
                        Sort_Sim_CPU_1_Cards();
                    }
                    else if (type == "Right")
                    {
                        Sort_Sim_CPU_3_Cards();
                    }
                    else if (type == "Bottom")
                    {
                        Sort_Sim_CPU_4_Cards();
                    }
                    SimHandsCheck(tempList, currentCPUSelection);
                    switch (tempOrder)
                    {
                        case HandOrder.West:
                            tempCurrentOrder = HandOrder.West;
                            tempOrder = HandOrder.South;
                            break;
                        case HandOrder.North:
                            tempCurrentOrder = HandOrder.North;
                            tempOrder = HandOrder.West;
                            break;
                        case HandOrder.East:
                            tempCurrentOrder = HandOrder.East;
                            tempOrder = HandOrder.North;
                            break;
                        case HandOrder.South:
                            tempCurrentOrder = HandOrder.South;
                            tempOrder = HandOrder.East;
                            break;
                    }
                }
                else
                {
                    // Pass branch for kind 4, with the same round-trip reset to x 100.
                    switch (tempOrder)
                    {
                        case HandOrder.West:
                            if (tempCurrentOrder == HandOrder.South)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.South;
                            break;
                        case HandOrder.North:
                            if (tempCurrentOrder == HandOrder.West)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.West;
                            break;
                        case HandOrder.East:
                            if (tempCurrentOrder == HandOrder.North)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.North;
                            break;
                        case HandOrder.South:
                            if (tempCurrentOrder == HandOrder.East)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.East;
                            break;
                    }
                }
                break;

            // Kind 8 is on the table. The families match the kind-4 branch, except that same-y
            // sets of five must beat tempCurrentTableFlush and there is no any-y run search.
            case "8":
                for (int i = 0; i < tempList.Count; i++)
                {
                    // Same-y runs are stored with no comparison, as in the kind-4 branch.
                    switch (tempList[i].x.ToString())
                    {
                        case "9":
                        case "10":
                        case "11":
                            break;
                        case "12":
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == 13)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == 1)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == 2)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == 3)
                                                            {
                                                                // Run 12, 13, 1, 2, 3 with all five cards in the
                                                                // anchor's y.
                                                                if (tempList[i].y == tempList[c].y)
                                                                {
                                                                    if (tempList[i].y == tempList[d].y)
                                                                    {
                                                                        if (tempList[i].y == tempList[ee].y)
                                                                        {
                                                                            if (tempList[i].y == tempList[f].y)
                                                                            {
                                                                                newCards = new List<Vector3>();
                                                                                newCards.Add(tempList[d]);
                                                                                newCards.Add(tempList[ee]);
                                                                                newCards.Add(tempList[f]);
                                                                                newCards.Add(tempList[i]);
                                                                                newCards.Add(tempList[c]);
                                                                                tempHandList.Add(new List<Vector3>(newCards));
                                                                                newCards.Clear();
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
                                    }
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }
                            break;
                        case "13":
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == 1)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == 2)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == 3)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == 4)
                                                            {
                                                                // Run 13, 1, 2, 3, 4 with all five in the anchor's
                                                                // y.
                                                                if (tempList[i].y == tempList[c].y)
                                                                {
                                                                    if (tempList[i].y == tempList[d].y)
                                                                    {
                                                                        if (tempList[i].y == tempList[ee].y)
                                                                        {
                                                                            if (tempList[i].y == tempList[f].y)
                                                                            {
                                                                                newCards = new List<Vector3>();
                                                                                newCards.Add(tempList[c]);
                                                                                newCards.Add(tempList[d]);
                                                                                newCards.Add(tempList[ee]);
                                                                                newCards.Add(tempList[f]);
                                                                                newCards.Add(tempList[i]);
                                                                                tempHandList.Add(new List<Vector3>(newCards));
                                                                                newCards.Clear();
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
                                    }
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }
                            break;
                        default:
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == tempList[i].x + 1)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == tempList[i].x + 2)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == tempList[i].x + 3)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == tempList[i].x + 4)
                                                            {
                                                                // Run x to x + 4 in one y: every card's y is checked
                                                                // against f's.
                                                                if (tempList[f].y == tempList[c].y)
                                                                {
                                                                    if (tempList[f].y == tempList[d].y)
                                                                    {
                                                                        if (tempList[f].y == tempList[ee].y)
                                                                        {
                                                                            if (tempList[f].y == tempList[i].y)
                                                                            {
                                                                                newCards = new List<Vector3>();
                                                                                newCards.Add(tempList[i]);
                                                                                newCards.Add(tempList[c]);
                                                                                newCards.Add(tempList[d]);
                                                                                newCards.Add(tempList[ee]);
                                                                                newCards.Add(tempList[f]);
                                                                                tempHandList.Add(new List<Vector3>(newCards));
                                                                                newCards.Clear();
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
                                    }
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }

                            break;
                    }

                    // Four plus each possible fifth card from the forward window.
                    if (i < tempList.Count - 3 && i>=0)
                    {
                        if (HasFourOfAKind(tempList[i].x, tempList[i + 1].x, tempList[i + 2].x, tempList[i + 3].x))
                        {
                            for (int c = 0; c < tempList.Count; c++)
                            {
                                if (tempList[c].x != tempList[i].x)
                                {
                                    switch (difficulty)
                                    {
                                        case Difficulty.Hard:
                                            // At Hard a four of x 12 or 13 is not offered; other
                                            // difficulties store every four.
                                            if (tempList[i].x != 13 && tempList[i].x != 12)
                                            {

                                                newCards = new List<Vector3>();
                                                newCards.Add(tempList[i]);
                                                newCards.Add(tempList[i + 1]);
                                                newCards.Add(tempList[i + 2]);
                                                newCards.Add(tempList[i + 3]);
                                                newCards.Add(tempList[c]);
                                                tempHandList.Add(new List<Vector3>(newCards));
                                                newCards.Clear();

                                            }
                                            break;
                                        default:
                                            newCards = new List<Vector3>();
                                            newCards.Add(tempList[i]);
                                            newCards.Add(tempList[i + 1]);
                                            newCards.Add(tempList[i + 2]);
                                            newCards.Add(tempList[i + 3]);
                                            newCards.Add(tempList[c]);
                                            tempHandList.Add(new List<Vector3>(newCards));
                                            newCards.Clear();
                                            break;

                                    }
                                }
                            }
                        }
                    }

                    // Triple plus pair, stored only at Difficulty.Hard and gated on x 12 and 13 in
                    // the same way as in the kind-4 branch.
                    if (i < tempList.Count - 2 && i >= 0)
                    {
                        if (HasThreeOfAKind(tempList[i].x, tempList[i + 1].x, tempList[i + 2].x))
                        {
                            for (int c = 0; c < tempList.Count; c++)
                            {

                                if (c != tempList.Count - 1)
                                {
                                    if (tempList[c].x != tempList[i].x)
                                    {
                                        if (HasPair(tempList[c].x, tempList[c + 1].x))
                                        {
                                            switch (difficulty)
                                            {
                                                case Difficulty.Hard:
                                                    // x 13 in either part: offered only while nothing is
                                                    // stored, after the hold_Big2_Chance roll or the
                                                    // above-10 roll, depending on deck sizes.
                                                    if (tempList[i].x == 13 || tempList[c].x == 13)
                                                    {
                                                        if (tempHandList.Count==0)
                                                        {
                                                            if (sim_Cpu_1_Deck_List.Count > 2 && sim_Cpu_2_Deck_List.Count > 2 && sim_Cpu_3_Deck_List.Count > 2 && sim_Cpu_4_Deck_List.Count > 2) 
                                                            {
                                                                int rn = UnityEngine.Random.Range(0, 100);
                                                                if (rn > hold_Big2_Chance)
                                                                {
                                                                    newCards = new List<Vector3>();
                                                                    newCards.Add(tempList[c]);
                                                                    newCards.Add(tempList[c + 1]);
                                                                    newCards.Add(tempList[i]);
                                                                    newCards.Add(tempList[i + 1]);
                                                                    newCards.Add(tempList[i + 2]);
                                                                    tempHandList.Add(new List<Vector3>(newCards));
                                                                    newCards.Clear();
                                                                }
                                                            }
                                                            else
                                                            {
                                                                int rn = UnityEngine.Random.Range(0, 100);
                                                                if (rn > 10)
                                                                {
                                                                    newCards = new List<Vector3>();
                                                                    newCards.Add(tempList[c]);
                                                                    newCards.Add(tempList[c + 1]);
                                                                    newCards.Add(tempList[i]);
                                                                    newCards.Add(tempList[i + 1]);
                                                                    newCards.Add(tempList[i + 2]);
                                                                    tempHandList.Add(new List<Vector3>(newCards));
                                                                    newCards.Clear();
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (tempList[i].x == 12 || tempList[c].x == 12)
                                                    {
                                                        if (tempHandList.Count == 0)
                                                        {
                                                            if (sim_Cpu_1_Deck_List.Count > 2 && sim_Cpu_2_Deck_List.Count > 2 && sim_Cpu_3_Deck_List.Count > 2 && sim_Cpu_4_Deck_List.Count > 2) 
                                                            {
                                                                int rn = UnityEngine.Random.Range(0, 100);
                                                                if (rn >= 50)
                                                                {
                                                                    newCards = new List<Vector3>();
                                                                    newCards.Add(tempList[c]);
                                                                    newCards.Add(tempList[c + 1]);
                                                                    newCards.Add(tempList[i]);
                                                                    newCards.Add(tempList[i + 1]);
                                                                    newCards.Add(tempList[i + 2]);
                                                                    tempHandList.Add(new List<Vector3>(newCards));
                                                                    newCards.Clear();
                                                                }
                                                            }
                                                            else
                                                            {
                                                                newCards = new List<Vector3>();
                                                                newCards.Add(tempList[c]);
                                                                newCards.Add(tempList[c + 1]);
                                                                newCards.Add(tempList[i]);
                                                                newCards.Add(tempList[i + 1]);
                                                                newCards.Add(tempList[i + 2]);
                                                                tempHandList.Add(new List<Vector3>(newCards));
                                                                newCards.Clear();
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {

                                                        newCards = new List<Vector3>();
                                                        newCards.Add(tempList[c]);
                                                        newCards.Add(tempList[c + 1]);
                                                        newCards.Add(tempList[i]);
                                                        newCards.Add(tempList[i + 1]);
                                                        newCards.Add(tempList[i + 2]);
                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                        newCards.Clear();
                                                    }
                                                    break;
                                            }

                                        }
                                    }
                                }

                            }
                        }
                    }
                    // Same-y sets of five, as in the kind-4 branch, except that each set is kept
                    // only when it outranks the stored flush values.
                    hasHand = false;
                    count = 0;
                    for (int c = i; c < tempList.Count; c++)
                    {
                        if (tempList[c].y == tempList[i].y)
                        {
                            count++;
                        }
                    }
                    if (count >= 5)
                    {
                        while (!hasHand)
                        {
                            // The count of at least five guarantees this loop runs, so the flag is
                            // set and the while ends.
                            for (int c = i + 1; c < tempList.Count; c++)
                            {
                                if (tempList[c].y == tempList[i].y)
                                {
                                    for (int d = c + 1; d < tempList.Count; d++)
                                    {
                                        if (tempList[d].y == tempList[i].y)
                                        {
                                            for (int ee = d + 1; ee < tempList.Count; ee++)
                                            {
                                                if (tempList[ee].y == tempList[i].y)
                                                {
                                                    for (int f = ee + 1; f < tempList.Count; f++)
                                                    {
                                                        if (tempList[f].y == tempList[i].y)
                                                        {
                                                            // Compares the five x values position by position
                                                            // against tempCurrentTableFlush, starting at index 4
                                                            // and moving down only on ties. When all five match,
                                                            // the anchor's y against z decides. Example: x
                                                            // values 2, 5, 7, 9, 11 against stored 3, 4, 6, 8,
                                                            // 11 tie at index 4; then 9 beats 8 at index 3, so
                                                            // isHigher is set.
                                                            bool isHigher = false;
                                                            // The values are collected in index order i, c, d,
                                                            // ee, f, so the comparison pairs them with the
                                                            // stored values by position in tempList, not by
                                                            // their size.
                                                            List<float> flushValues = new List<float>();
                                                            flushValues.Add(tempList[i].x);
                                                            flushValues.Add(tempList[c].x);
                                                            flushValues.Add(tempList[d].x);
                                                            flushValues.Add(tempList[ee].x);
                                                            flushValues.Add(tempList[f].x);
                                                            if (flushValues[4] > tempCurrentTableFlush[4])
                                                            {
                                                                isHigher = true;
                                                            }
                                                            else if (flushValues[4] == tempCurrentTableFlush[4])
                                                            {
                                                                if (flushValues[3] > tempCurrentTableFlush[3])
                                                                {
                                                                    isHigher = true;
                                                                }
                                                                else if (flushValues[3] == tempCurrentTableFlush[3])
                                                                {
                                                                    if (flushValues[2] > tempCurrentTableFlush[2])
                                                                    {
                                                                        isHigher = true;
                                                                    }
                                                                    else if (flushValues[2] == tempCurrentTableFlush[2])
                                                                    {
                                                                        if (flushValues[1] > tempCurrentTableFlush[1])
                                                                        {
                                                                            isHigher = true;
                                                                        }
                                                                        else if (flushValues[1] == tempCurrentTableFlush[1])
                                                                        {
                                                                            if (flushValues[0] > tempCurrentTableFlush[0])
                                                                            {
                                                                                isHigher = true;
                                                                            }
                                                                            else if (flushValues[0] == tempCurrentTableFlush[0])
                                                                            {
                                                                                // A full five-way tie is settled by the anchor's y,
                                                                                // the first card of the set.
                                                                                if (tempList[i].y > tempCurrentTableHands.z)
                                                                                {
                                                                                    isHigher = true;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            // Only a set that outranks the table is stored.
                                                            if (isHigher)
                                                            {
                                                                newCards = new List<Vector3>();
                                                                newCards.Add(tempList[i]);
                                                                newCards.Add(tempList[c]);
                                                                newCards.Add(tempList[d]);
                                                                newCards.Add(tempList[ee]);
                                                                newCards.Add(tempList[f]);
                                                                tempHandList.Add(new List<Vector3>(newCards));
                                                                newCards.Clear();
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                if (c >= tempList.Count - 1 && !hasHand)
                                {
                                    hasHand = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                sim_Cpu_Last_Hand = new List<float>();
                sim_Cpu_last_Hand_Cards = new List<Vector3>();
                // Applies the move as in the kind-4 branch, including the flush copy when the
                // result is kind 8.
                if (tempHandList.Count > 0)
                {
                    randomHands = 0;
                    firstCards = new List<Vector3>();
                    for (int c = 0; c < tempHandList.Count; c++)
                    {
                        firstCards.Add(tempHandList[c][0]);
                    }
                    firstCards.Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    rnh = UnityEngine.Random.Range(0, 100);
                    if (rnh < 50)
                    {
                        for (int c = 0; c < tempHandList.Count; c++)
                        {
                            if (tempHandList[c][0] == firstCards[0])
                            {
                                randomHands = c;
                                break;
                            }
                        }
                    }
                    else if (rnh >= 50)
                    {
                        randomHands = UnityEngine.Random.Range(0, tempHandList.Count);
                    }
                    for (int c = 0; c < tempHandList.Count; c++)
                    {
                        if (tempHandList[c].Count >= 13)
                        {
                            randomHands = c;
                        }
                    }
                    tempHandList[randomHands].Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    currentCPUSelection.Clear();
                    for (int c = 0; c < tempHandList[randomHands].Count; c++)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempHandList[randomHands][c].z == tempList[d].z)
                            {
                                currentCPUSelection.Add(tempList[d]);
                            }
                        }
                    }
                    SimHandsCheck(currentCPUSelection, currentCPUSelection);
                    // Saving the new flush values here is what later "8" calls compare against.
                    if (currentHands.x == 8)
                    {
                        tempCurrentTableFlush = currentFlush;
                    }
                    tempCurrentTableHands = currentHands;
                    // Receives the new table state while the played cards are still in tempList.
                    SimResultCheck(currentCPUSelection, tempList, tempOrder, tempCurrentTableHands);
                    for (int c = 0; c < tempHandList[randomHands].Count; c++)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempList[d] == tempHandList[randomHands][c])
                            {
                                sim_Cpu_Last_Hand.Add(tempList[d].z);
                                sim_Cpu_last_Hand_Cards.Add(tempList[d]);
                            }
                        }
                    }
                    foreach (float c in sim_Cpu_Last_Hand)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempList[d].z == c)
                            {
                                tempList.Remove(tempList[d]);
                            }
                        }
                    }
                    foreach (Vector3 c in sim_Cpu_last_Hand_Cards)
                    {
                        if (tempList.Contains(c))
                        {
                            tempList.Remove(c);
                        }
                    }

                    tempHandList[randomHands].Clear();
                    tempHandList.Clear();
                    currentCPUSelection.Clear();
                    // z order is restored before the seat sort.
                    tempList.Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    if (type == "Top")
                    {
                        Sort_Sim_CPU_2_Cards();
                    }
                    else if (type == "Left")
                    {
                        Sort_Sim_CPU_1_Cards();
                    }
                    else if (type == "Right")
                    {
                        Sort_Sim_CPU_3_Cards();
                    }
                    else if (type == "Bottom")
                    {
                        Sort_Sim_CPU_4_Cards();
                    }
                    SimHandsCheck(tempList, currentCPUSelection);
                    switch (tempOrder)
                    {
                        case HandOrder.West:
                            tempCurrentOrder = HandOrder.West;
                            tempOrder = HandOrder.South;
                            break;
                        case HandOrder.North:
                            tempCurrentOrder = HandOrder.North;
                            tempOrder = HandOrder.West;
                            break;
                        case HandOrder.East:
                            tempCurrentOrder = HandOrder.East;
                            tempOrder = HandOrder.North;
                            break;
                        case HandOrder.South:
                            tempCurrentOrder = HandOrder.South;
                            tempOrder = HandOrder.East;
                            break;
                    }
                }
                else
                {
                    // Pass branch for kind 8, with the same round-trip reset.
                    switch (tempOrder)
                    {
                        case HandOrder.West:
                            if (tempCurrentOrder == HandOrder.South)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.South;
                            break;
                        case HandOrder.North:
                            if (tempCurrentOrder == HandOrder.West)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.West;
                            break;
                        case HandOrder.East:
                            if (tempCurrentOrder == HandOrder.North)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.North;
                            break;
                        case HandOrder.South:
                            if (tempCurrentOrder == HandOrder.East)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.East;
                            break;
                    }
                }
                break;

            // Kind 5 is on the table. Same-y runs are stored with no comparison. Fours with a
            // fifth card are stored under their own Hard rule. A triple plus a pair is stored only
            // when the triple's x exceeds the table's y.
            case "5":
                for (int i = 0; i < tempList.Count; i++)
                {
                    // First switch: same-y runs, as in the kind-4 branch.
                    switch (tempList[i].x.ToString())
                    {
                        case "9":
                        case "10":
                        case "11":
                            break;
                        case "12":
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == 13)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == 1)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == 2)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == 3)
                                                            {
                                                                // Run 12, 13, 1, 2, 3 in the anchor's y.
                                                                if (tempList[i].y == tempList[c].y)
                                                                {
                                                                    if (tempList[i].y == tempList[d].y)
                                                                    {
                                                                        if (tempList[i].y == tempList[ee].y)
                                                                        {
                                                                            if (tempList[i].y == tempList[f].y)
                                                                            {
                                                                                newCards = new List<Vector3>();
                                                                                newCards.Add(tempList[d]);
                                                                                newCards.Add(tempList[ee]);
                                                                                newCards.Add(tempList[f]);
                                                                                newCards.Add(tempList[i]);
                                                                                newCards.Add(tempList[c]);
                                                                                tempHandList.Add(new List<Vector3>(newCards));
                                                                                newCards.Clear();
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
                                    }
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }
                            break;
                        case "13":
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == 1)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == 2)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == 3)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == 4)
                                                            {
                                                                if (tempList[i].y == tempList[c].y)
                                                                {
                                                                    if (tempList[i].y == tempList[d].y)
                                                                    {
                                                                        if (tempList[i].y == tempList[ee].y)
                                                                        {
                                                                            if (tempList[i].y == tempList[f].y)
                                                                            {
                                                                                newCards = new List<Vector3>();
                                                                                newCards.Add(tempList[c]);
                                                                                newCards.Add(tempList[d]);
                                                                                newCards.Add(tempList[ee]);
                                                                                newCards.Add(tempList[f]);
                                                                                newCards.Add(tempList[i]);
                                                                                tempHandList.Add(new List<Vector3>(newCards));
                                                                                newCards.Clear();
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
                                    }
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }
                            break;
                        default:
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == tempList[i].x + 1)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == tempList[i].x + 2)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == tempList[i].x + 3)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == tempList[i].x + 4)
                                                            {
                                                                if (tempList[f].y == tempList[c].y)
                                                                {
                                                                    if (tempList[f].y == tempList[d].y)
                                                                    {
                                                                        if (tempList[f].y == tempList[ee].y)
                                                                        {
                                                                            if (tempList[f].y == tempList[i].y)
                                                                            {
                                                                                newCards = new List<Vector3>();
                                                                                newCards.Add(tempList[i]);
                                                                                newCards.Add(tempList[c]);
                                                                                newCards.Add(tempList[d]);
                                                                                newCards.Add(tempList[ee]);
                                                                                newCards.Add(tempList[f]);
                                                                                tempHandList.Add(new List<Vector3>(newCards));
                                                                                newCards.Clear();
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
                                    }
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }

                            break;
                    }

                    if (i < tempList.Count - 3 && i>=0)
                    {
                        // Four in the forward window, with each card of another x as a fifth card.
                        if (HasFourOfAKind(tempList[i].x, tempList[i + 1].x, tempList[i + 2].x, tempList[i + 3].x))
                        {
                            for (int c = 0; c < tempList.Count; c++)
                            {
                                if (tempList[c].x != tempList[i].x)
                                {
                                    switch (difficulty)
                                    {
                                        case Difficulty.Hard:
                                            // At Hard a four is offered only when tempList has at
                                            // least five cards and at least one deck is down to 5
                                            // cards or fewer, and then only if its x is not 12 or
                                            // 13. While every deck holds more than 5, nothing is
                                            // stored. Other difficulties store every four.
                                            if (tempHandList.Count >= 0 && tempList.Count >= 5)
                                            {
                                                if (sim_Cpu_1_Deck_List.Count > 5 && sim_Cpu_2_Deck_List.Count > 5 && sim_Cpu_3_Deck_List.Count > 5 && sim_Cpu_4_Deck_List.Count > 5)
                                                {

                                                }

                                                else if (tempList[i].x != 13 && tempList[i].x != 12)
                                                {
                                                    newCards = new List<Vector3>();
                                                    newCards.Add(tempList[i]);
                                                    newCards.Add(tempList[i + 1]);
                                                    newCards.Add(tempList[i + 2]);
                                                    newCards.Add(tempList[i + 3]);
                                                    newCards.Add(tempList[c]);
                                                    tempHandList.Add(new List<Vector3>(newCards));
                                                    newCards.Clear();
                                                }
                                            }
                                            break;
                                        default:
                                            newCards = new List<Vector3>();
                                            newCards.Add(tempList[i]);
                                            newCards.Add(tempList[i + 1]);
                                            newCards.Add(tempList[i + 2]);
                                            newCards.Add(tempList[i + 3]);
                                            newCards.Add(tempList[c]);
                                            tempHandList.Add(new List<Vector3>(newCards));
                                            newCards.Clear();
                                            break;

                                    }
                                }

                            }
                        }
                    }
                    if (i < tempList.Count - 2 && i>=0)
                    {
                        if (HasThreeOfAKind(tempList[i].x, tempList[i + 1].x, tempList[i + 2].x))
                        {
                            // The triple's x must exceed the table's y. The pair's x plays no part
                            // in the comparison.
                            if (tempList[i].x > tempCurrentTableHands.y)
                            {
                                // Each neighbouring pair of a different x joins the triple as its
                                // own candidate.
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (c != tempList.Count - 1)
                                    {
                                        if (tempList[c].x != tempList[i].x)
                                        {
                                            if (HasPair(tempList[c].x, tempList[c + 1].x))
                                            {
                                                switch (difficulty)
                                                {
                                                    case Difficulty.Hard:
                                                        // Hard gating as in the kind-4 branch: x 13 or 12 in
                                                        // either part limits the offer to an empty candidate
                                                        // list and a roll, or, for x 12, no roll once a deck
                                                        // is down to 2.
                                                        if (tempList[i].x == 13 || tempList[c].x == 13)
                                                        {
                                                            if (tempHandList.Count==0)
                                                            {
                                                                if (sim_Cpu_1_Deck_List.Count > 2 && sim_Cpu_2_Deck_List.Count > 2 && sim_Cpu_3_Deck_List.Count > 2 && sim_Cpu_4_Deck_List.Count > 2) 
                                                                {

                                                                    int rn = UnityEngine.Random.Range(0, 100);
                                                                    if (rn > hold_Big2_Chance)
                                                                    {
                                                                        newCards = new List<Vector3>();
                                                                        newCards.Add(tempList[c]);
                                                                        newCards.Add(tempList[c + 1]);
                                                                        newCards.Add(tempList[i]);
                                                                        newCards.Add(tempList[i + 1]);
                                                                        newCards.Add(tempList[i + 2]);
                                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                                        newCards.Clear();
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    int rn = UnityEngine.Random.Range(0, 100);
                                                                    if (rn > 10)
                                                                    {
                                                                        newCards = new List<Vector3>();
                                                                        newCards.Add(tempList[c]);
                                                                        newCards.Add(tempList[c + 1]);
                                                                        newCards.Add(tempList[i]);
                                                                        newCards.Add(tempList[i + 1]);
                                                                        newCards.Add(tempList[i + 2]);
                                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                                        newCards.Clear();
                                                                    }
                                                                }

                                                            }
                                                        }
                                                        else if (tempList[i].x == 12 || tempList[c].x == 12)
                                                        {
                                                            if (tempHandList.Count==0)
                                                            {
                                                                if (sim_Cpu_1_Deck_List.Count > 2 && sim_Cpu_2_Deck_List.Count > 2 && sim_Cpu_3_Deck_List.Count > 2 && sim_Cpu_4_Deck_List.Count > 2) 
                                                                {
                                                                    int rn = UnityEngine.Random.Range(0, 100);
                                                                    if (rn >= 50)
                                                                    {
                                                                        newCards = new List<Vector3>();
                                                                        newCards.Add(tempList[c]);
                                                                        newCards.Add(tempList[c + 1]);
                                                                        newCards.Add(tempList[i]);
                                                                        newCards.Add(tempList[i + 1]);
                                                                        newCards.Add(tempList[i + 2]);
                                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                                        newCards.Clear();
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    newCards = new List<Vector3>();
                                                                    newCards.Add(tempList[c]);
                                                                    newCards.Add(tempList[c + 1]);
                                                                    newCards.Add(tempList[i]);
                                                                    newCards.Add(tempList[i + 1]);
                                                                    newCards.Add(tempList[i + 2]);
                                                                    tempHandList.Add(new List<Vector3>(newCards));
                                                                    newCards.Clear();
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {

                                                            // Without x 12 or 13 the combination is stored
                                                            // directly.
                                                            newCards = new List<Vector3>();
                                                            newCards.Add(tempList[c]);
                                                            newCards.Add(tempList[c + 1]);
                                                            newCards.Add(tempList[i]);
                                                            newCards.Add(tempList[i + 1]);
                                                            newCards.Add(tempList[i + 2]);
                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                            newCards.Clear();
                                                        }
                                                        break;
                                                }

                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
                sim_Cpu_Last_Hand = new List<float>();
                sim_Cpu_last_Hand_Cards = new List<Vector3>();
                // Applies the move; no flush values are copied in this branch.
                if (tempHandList.Count > 0)
                {
                    randomHands = 0;
                    firstCards = new List<Vector3>();
                    for (int c = 0; c < tempHandList.Count; c++)
                    {
                        firstCards.Add(tempHandList[c][0]);
                    }
                    firstCards.Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    // Lowest-z lead half the time, otherwise uniform.
                    rnh = UnityEngine.Random.Range(0, 100);
                    if (rnh < 50)
                    {
                        for (int c = 0; c < tempHandList.Count; c++)
                        {
                            if (tempHandList[c][0] == firstCards[0])
                            {
                                randomHands = c;
                                break;
                            }
                        }
                    }
                    else if (rnh >= 50)
                    {
                        randomHands = UnityEngine.Random.Range(0, tempHandList.Count);
                    }
                    for (int c = 0; c < tempHandList.Count; c++)
                    {
                        if (tempHandList[c].Count >= 13)
                        {
                            randomHands = c;
                        }
                    }
                    tempHandList[randomHands].Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    currentCPUSelection.Clear();
                    for (int c = 0; c < tempHandList[randomHands].Count; c++)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempHandList[randomHands][c].z == tempList[d].z)
                            {
                                currentCPUSelection.Add(tempList[d]);
                            }
                        }
                    }
                    // currentHands now describes the five cards played and becomes the table
                    // state.
                    SimHandsCheck(currentCPUSelection, currentCPUSelection);
                    tempCurrentTableHands = currentHands;
                    SimResultCheck(currentCPUSelection, tempList, tempOrder, tempCurrentTableHands);
                    for (int c = 0; c < tempHandList[randomHands].Count; c++)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempList[d] == tempHandList[randomHands][c])
                            {
                                sim_Cpu_Last_Hand.Add(tempList[d].z);
                                sim_Cpu_last_Hand_Cards.Add(tempList[d]);
                            }
                        }
                    }
                    foreach (float c in sim_Cpu_Last_Hand)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempList[d].z == c)
                            {
                                tempList.Remove(tempList[d]);
                            }
                        }
                    }
                    foreach (Vector3 c in sim_Cpu_last_Hand_Cards)
                    {
                        if (tempList.Contains(c))
                        {
                            tempList.Remove(c);
                        }
                    }

                    tempHandList[randomHands].Clear();
                    tempHandList.Clear();
                    currentCPUSelection.Clear();
                    // Re-sorted by z after removal.
                    tempList.Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    if (type == "Top")
                    {
                        Sort_Sim_CPU_2_Cards();
                    }
                    else if (type == "Left")
                    {
                        Sort_Sim_CPU_1_Cards();
                    }
                    else if (type == "Right")
                    {
                        Sort_Sim_CPU_3_Cards();
                    }
                    else if (type == "Bottom")
                    {
                        Sort_Sim_CPU_4_Cards();
                    }
                    SimHandsCheck(tempList, currentCPUSelection);
                    switch (tempOrder)
                    {
                        case HandOrder.West:
                            tempCurrentOrder = HandOrder.West;
                            tempOrder = HandOrder.South;
                            break;
                        case HandOrder.North:
                            tempCurrentOrder = HandOrder.North;
                            tempOrder = HandOrder.West;
                            break;
                        case HandOrder.East:
                            tempCurrentOrder = HandOrder.East;
                            tempOrder = HandOrder.North;
                            break;
                        case HandOrder.South:
                            tempCurrentOrder = HandOrder.South;
                            tempOrder = HandOrder.East;
                            break;
                    }
                }
                else
                {
                    // Pass branch for kind 5, with the same round-trip reset.
                    switch (tempOrder)
                    {
                        case HandOrder.West:
                            if (tempCurrentOrder == HandOrder.South)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.South;
                            break;
                        case HandOrder.North:
                            if (tempCurrentOrder == HandOrder.West)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.West;
                            break;
                        case HandOrder.East:
                            if (tempCurrentOrder == HandOrder.North)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.North;
                            break;
                        case HandOrder.South:
                            if (tempCurrentOrder == HandOrder.East)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.East;
                            break;
                    }
                }
                break;

            // Kind 6 is on the table. Same-y runs are stored with no comparison. Fours with a
            // fifth card are stored when the four's x is above the table's y, at every difficulty.
            case "6":
                for (int i = 0; i < tempList.Count; i++)
                {
                    // First switch: same-y runs, as in the kind-4 branch.
                    switch (tempList[i].x.ToString())
                    {
                        case "9":
                        case "10":
                        case "11":
                            break;
                        case "12":
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == 13)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == 1)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == 2)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == 3)
                                                            {
                                                                // Run 12, 13, 1, 2, 3 in the anchor's y.
                                                                if (tempList[i].y == tempList[c].y)
                                                                {
                                                                    if (tempList[i].y == tempList[d].y)
                                                                    {
                                                                        if (tempList[i].y == tempList[ee].y)
                                                                        {
                                                                            if (tempList[i].y == tempList[f].y)
                                                                            {
                                                                                newCards = new List<Vector3>();
                                                                                newCards.Add(tempList[d]);
                                                                                newCards.Add(tempList[ee]);
                                                                                newCards.Add(tempList[f]);
                                                                                newCards.Add(tempList[i]);
                                                                                newCards.Add(tempList[c]);
                                                                                tempHandList.Add(new List<Vector3>(newCards));
                                                                                newCards.Clear();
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
                                    }
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }
                            break;
                        case "13":
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == 1)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == 2)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == 3)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == 4)
                                                            {
                                                                if (tempList[i].y == tempList[c].y)
                                                                {
                                                                    if (tempList[i].y == tempList[d].y)
                                                                    {
                                                                        if (tempList[i].y == tempList[ee].y)
                                                                        {
                                                                            if (tempList[i].y == tempList[f].y)
                                                                            {
                                                                                newCards = new List<Vector3>();
                                                                                newCards.Add(tempList[c]);
                                                                                newCards.Add(tempList[d]);
                                                                                newCards.Add(tempList[ee]);
                                                                                newCards.Add(tempList[f]);
                                                                                newCards.Add(tempList[i]);
                                                                                tempHandList.Add(new List<Vector3>(newCards));
                                                                                newCards.Clear();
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
                                    }
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }
                            break;
                        default:
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == tempList[i].x + 1)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == tempList[i].x + 2)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == tempList[i].x + 3)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == tempList[i].x + 4)
                                                            {
                                                                // Run x to x + 4 in one y, checked through f's y.
                                                                if (tempList[f].y == tempList[c].y)
                                                                {
                                                                    if (tempList[f].y == tempList[d].y)
                                                                    {
                                                                        if (tempList[f].y == tempList[ee].y)
                                                                        {
                                                                            if (tempList[f].y == tempList[i].y)
                                                                            {
                                                                                newCards = new List<Vector3>();
                                                                                newCards.Add(tempList[i]);
                                                                                newCards.Add(tempList[c]);
                                                                                newCards.Add(tempList[d]);
                                                                                newCards.Add(tempList[ee]);
                                                                                newCards.Add(tempList[f]);
                                                                                tempHandList.Add(new List<Vector3>(newCards));
                                                                                newCards.Clear();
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
                                    }
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }

                            break;
                    }
                    if(i < tempList.Count - 3 && i >= 0)
                    {
                        // Four in the forward window starting at the anchor.
                        if (HasFourOfAKind(tempList[i].x, tempList[i + 1].x, tempList[i + 2].x, tempList[i + 3].x))
                        {
                            // Only a strictly higher x qualifies; there is no difficulty rule and
                            // no tie test.
                            if (tempList[i].x > tempCurrentTableHands.y)
                            {
                                // Each card of another x becomes a separate fifth card, so one
                                // four can yield many candidates.
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x != tempList[i].x)
                                    {

                                        newCards = new List<Vector3>();
                                        newCards.Add(tempList[i]);
                                        newCards.Add(tempList[i + 1]);
                                        newCards.Add(tempList[i + 2]);
                                        newCards.Add(tempList[i + 3]);
                                        newCards.Add(tempList[c]);
                                        tempHandList.Add(new List<Vector3>(newCards));
                                        newCards.Clear();


                                    }
                                }
                            }
                        }
                    }
                }
                sim_Cpu_Last_Hand = new List<float>();
                sim_Cpu_last_Hand_Cards = new List<Vector3>();
                // Applies the move; the chosen combination becomes the table through currentHands.
                if (tempHandList.Count > 0)
                {
                    randomHands = 0;
                    firstCards = new List<Vector3>();
                    for (int c = 0; c < tempHandList.Count; c++)
                    {
                        firstCards.Add(tempHandList[c][0]);
                    }
                    firstCards.Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    // Lowest-z lead half the time, otherwise uniform.
                    rnh = UnityEngine.Random.Range(0, 100);
                    if (rnh < 50)
                    {
                        for (int c = 0; c < tempHandList.Count; c++)
                        {
                            if (tempHandList[c][0] == firstCards[0])
                            {
                                randomHands = c;
                                break;
                            }
                        }
                    }
                    else if (rnh >= 50)
                    {
                        randomHands = UnityEngine.Random.Range(0, tempHandList.Count);
                    }
                    for (int c = 0; c < tempHandList.Count; c++)
                    {
                        if (tempHandList[c].Count >= 13)
                        {
                            randomHands = c;
                        }
                    }
                    tempHandList[randomHands].Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    currentCPUSelection.Clear();
                    for (int c = 0; c < tempHandList[randomHands].Count; c++)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempHandList[randomHands][c].z == tempList[d].z)
                            {
                                currentCPUSelection.Add(tempList[d]);
                            }
                        }
                    }
                    // Evaluates the played five cards.
                    SimHandsCheck(currentCPUSelection, currentCPUSelection);
                    tempCurrentTableHands = currentHands;
                    SimResultCheck(currentCPUSelection, tempList, tempOrder, tempCurrentTableHands);
                    for (int c = 0; c < tempHandList[randomHands].Count; c++)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempList[d] == tempHandList[randomHands][c])
                            {
                                sim_Cpu_Last_Hand.Add(tempList[d].z);
                                sim_Cpu_last_Hand_Cards.Add(tempList[d]);
                            }
                        }
                    }
                    foreach (float c in sim_Cpu_Last_Hand)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempList[d].z == c)
                            {
                                tempList.Remove(tempList[d]);
                            }
                        }
                    }
                    foreach (Vector3 c in sim_Cpu_last_Hand_Cards)
                    {
                        if (tempList.Contains(c))
                        {
                            tempList.Remove(c);
                        }
                    }

                    tempHandList[randomHands].Clear();
                    tempHandList.Clear();
                    currentCPUSelection.Clear();
                    // z order is restored before the seat sort.
                    tempList.Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    if (type == "Top")
                    {
                        Sort_Sim_CPU_2_Cards();
                    }
                    else if (type == "Left")
                    {
                        Sort_Sim_CPU_1_Cards();
                    }
                    else if (type == "Right")
                    {
                        Sort_Sim_CPU_3_Cards();
                    }
                    else if (type == "Bottom")
                    {
                        Sort_Sim_CPU_4_Cards();
                    }
                    SimHandsCheck(tempList, currentCPUSelection);
                    switch (tempOrder)
                    {
                        case HandOrder.West:
                            tempCurrentOrder = HandOrder.West;
                            tempOrder = HandOrder.South;
                            break;
                        case HandOrder.North:
                            tempCurrentOrder = HandOrder.North;
                            tempOrder = HandOrder.West;
                            break;
                        case HandOrder.East:
                            tempCurrentOrder = HandOrder.East;
                            tempOrder = HandOrder.North;
                            break;
                        case HandOrder.South:
                            tempCurrentOrder = HandOrder.South;
                            tempOrder = HandOrder.East;
                            break;
                    }
                }
                else
                {
                    // Pass branch for kind 6, with the same round-trip reset.
                    switch (tempOrder)
                    {
                        case HandOrder.West:
                            if (tempCurrentOrder == HandOrder.South)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.South;
                            break;
                        case HandOrder.North:
                            if (tempCurrentOrder == HandOrder.West)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.West;
                            break;
                        case HandOrder.East:
                            if (tempCurrentOrder == HandOrder.North)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.North;
                            break;
                        case HandOrder.South:
                            if (tempCurrentOrder == HandOrder.East)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.East;
                            break;
                    }
                }
                break;

            // Kind 7 is on the table. Only five-card runs whose cards share one y are built, and
            // each must beat the table through the same w sums used for the any-y runs of the
            // kind-4 branch.
            case "7":
                for (int i = 0; i < tempList.Count; i++)
                {
                    // Cards with x 9, 10 or 11 start no run.
                    switch (tempList[i].x.ToString())
                    {
                        case "9":
                        case "10":
                        case "11":
                            break;
                        case "12":
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == 13)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == 1)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == 2)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == 3)
                                                            {
                                                                // All five cards must share the anchor's y before
                                                                // the w comparison is made.
                                                                if (tempList[i].y == tempList[c].y)
                                                                {
                                                                    if (tempList[i].y == tempList[d].y)
                                                                    {
                                                                        if (tempList[i].y == tempList[ee].y)
                                                                        {
                                                                            if (tempList[i].y == tempList[f].y)
                                                                            {
                                                                                // Sum 12 + 13 = 25 against w. A larger sum
                                                                                // qualifies; on a tie the x-13 card's y must exceed
                                                                                // z.
                                                                                if (tempList[i].x + tempList[c].x >= tempCurrentTableHands.w)
                                                                                {
                                                                                    if (tempList[i].x + tempList[c].x > tempCurrentTableHands.w)
                                                                                    {
                                                                                        newCards = new List<Vector3>();
                                                                                        newCards.Add(tempList[i]);
                                                                                        newCards.Add(tempList[c]);
                                                                                        newCards.Add(tempList[d]);
                                                                                        newCards.Add(tempList[ee]);
                                                                                        newCards.Add(tempList[f]);
                                                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                                                        newCards.Clear();
                                                                                    }
                                                                                    else if (tempList[i].x + tempList[c].x == tempCurrentTableHands.w)
                                                                                    {
                                                                                        // Tie on w: decided by c, the x-13 card.
                                                                                        if (tempList[c].y > tempCurrentTableHands.z)
                                                                                        {
                                                                                            newCards = new List<Vector3>();
                                                                                            newCards.Add(tempList[i]);
                                                                                            newCards.Add(tempList[c]);
                                                                                            newCards.Add(tempList[d]);
                                                                                            newCards.Add(tempList[ee]);
                                                                                            newCards.Add(tempList[f]);
                                                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                                                            newCards.Clear();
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
                                                }
                                            }
                                        }
                                    }
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }
                            break;
                        case "13":
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == 1)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == 2)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == 3)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == 4)
                                                            {
                                                                // Run 13, 1, 2, 3, 4 in one y.
                                                                if (tempList[i].y == tempList[c].y)
                                                                {
                                                                    if (tempList[i].y == tempList[d].y)
                                                                    {
                                                                        if (tempList[i].y == tempList[ee].y)
                                                                        {
                                                                            if (tempList[i].y == tempList[f].y)
                                                                            {
                                                                                // Fixed sum 13 + 11 = 24 for the run starting at 13;
                                                                                // the anchor's y settles a tie.
                                                                                if (tempList[i].x + 11 >= tempCurrentTableHands.w)
                                                                                {
                                                                                    if (tempList[i].x + 11 > tempCurrentTableHands.w)
                                                                                    {
                                                                                        newCards = new List<Vector3>();
                                                                                        newCards.Add(tempList[i]);
                                                                                        newCards.Add(tempList[c]);
                                                                                        newCards.Add(tempList[d]);
                                                                                        newCards.Add(tempList[ee]);
                                                                                        newCards.Add(tempList[f]);
                                                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                                                        newCards.Clear();
                                                                                    }
                                                                                    else if (tempList[i].x + 11 == tempCurrentTableHands.w)
                                                                                    {
                                                                                        if (tempList[i].y > tempCurrentTableHands.z)
                                                                                        {
                                                                                            newCards = new List<Vector3>();
                                                                                            newCards.Add(tempList[i]);
                                                                                            newCards.Add(tempList[c]);
                                                                                            newCards.Add(tempList[d]);
                                                                                            newCards.Add(tempList[ee]);
                                                                                            newCards.Add(tempList[f]);
                                                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                                                            newCards.Clear();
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
                                                }
                                            }
                                        }
                                    }
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }
                            break;
                        default:
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == tempList[i].x + 1)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == tempList[i].x + 2)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == tempList[i].x + 3)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            if (tempList[f].x == tempList[i].x + 4)
                                                            {
                                                                // All five share f's y.
                                                                if (tempList[f].y == tempList[c].y)
                                                                {
                                                                    if (tempList[f].y == tempList[d].y)
                                                                    {
                                                                        if (tempList[f].y == tempList[ee].y)
                                                                        {
                                                                            if (tempList[f].y == tempList[i].y)
                                                                            {
                                                                                // Sum ee + f, 2x + 7 for a run from x. Example: a
                                                                                // run from 3 gives 6 + 7 = 13; on an equal w, f's y
                                                                                // must beat z.
                                                                                if (tempList[ee].x + tempList[f].x >= tempCurrentTableHands.w)
                                                                                {
                                                                                    if (tempList[ee].x + tempList[f].x > tempCurrentTableHands.w)
                                                                                    {
                                                                                        newCards = new List<Vector3>();
                                                                                        newCards.Add(tempList[i]);
                                                                                        newCards.Add(tempList[c]);
                                                                                        newCards.Add(tempList[d]);
                                                                                        newCards.Add(tempList[ee]);
                                                                                        newCards.Add(tempList[f]);
                                                                                        tempHandList.Add(new List<Vector3>(newCards));
                                                                                        newCards.Clear();
                                                                                    }
                                                                                    else if (tempList[ee].x + tempList[f].x == tempCurrentTableHands.w)
                                                                                    {
                                                                                        if (tempList[f].y > tempCurrentTableHands.z)
                                                                                        {
                                                                                            newCards = new List<Vector3>();
                                                                                            newCards.Add(tempList[i]);
                                                                                            newCards.Add(tempList[c]);
                                                                                            newCards.Add(tempList[d]);
                                                                                            newCards.Add(tempList[ee]);
                                                                                            newCards.Add(tempList[f]);
                                                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                                                            newCards.Clear();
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
                                                }
                                            }
                                        }
                                    }
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }

                            break;
                    }
                }
                sim_Cpu_Last_Hand = new List<float>();
                sim_Cpu_last_Hand_Cards = new List<Vector3>();
                // Applies the move; no flush copy in this branch.
                if (tempHandList.Count > 0)
                {
                    randomHands = 0;
                    firstCards = new List<Vector3>();
                    for (int c = 0; c < tempHandList.Count; c++)
                    {
                        firstCards.Add(tempHandList[c][0]);
                    }
                    firstCards.Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    // Lowest-z lead half the time, otherwise uniform.
                    rnh = UnityEngine.Random.Range(0, 100);
                    if (rnh < 50)
                    {
                        for (int c = 0; c < tempHandList.Count; c++)
                        {
                            if (tempHandList[c][0] == firstCards[0])
                            {
                                randomHands = c;
                                break;
                            }
                        }
                    }
                    else if (rnh >= 50)
                    {
                        randomHands = UnityEngine.Random.Range(0, tempHandList.Count);
                    }
                    for (int c = 0; c < tempHandList.Count; c++)
                    {
                        if (tempHandList[c].Count >= 13)
                        {
                            randomHands = c;
                        }
                    }
                    tempHandList[randomHands].Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    currentCPUSelection.Clear();
                    for (int c = 0; c < tempHandList[randomHands].Count; c++)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempHandList[randomHands][c].z == tempList[d].z)
                            {
                                currentCPUSelection.Add(tempList[d]);
                            }
                        }
                    }
                    // Evaluates the played run; its result becomes the table state.
                    SimHandsCheck(currentCPUSelection, currentCPUSelection);
                    tempCurrentTableHands = currentHands;
                    SimResultCheck(currentCPUSelection, tempList, tempOrder, tempCurrentTableHands);
                    for (int c = 0; c < tempHandList[randomHands].Count; c++)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempList[d] == tempHandList[randomHands][c])
                            {
                                sim_Cpu_Last_Hand.Add(tempList[d].z);
                                sim_Cpu_last_Hand_Cards.Add(tempList[d]);
                            }
                        }
                    }
                    foreach (float c in sim_Cpu_Last_Hand)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempList[d].z == c)
                            {
                                tempList.Remove(tempList[d]);
                            }
                        }
                    }
                    foreach (Vector3 c in sim_Cpu_last_Hand_Cards)
                    {
                        if (tempList.Contains(c))
                        {
                            tempList.Remove(c);
                        }
                    }

                    tempHandList[randomHands].Clear();
                    tempHandList.Clear();
                    currentCPUSelection.Clear();
                    // z order is restored before the seat sort.
                    tempList.Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    if (type == "Top")
                    {
                        Sort_Sim_CPU_2_Cards();
                    }
                    else if (type == "Left")
                    {
                        Sort_Sim_CPU_1_Cards();
                    }
                    else if (type == "Right")
                    {
                        Sort_Sim_CPU_3_Cards();
                    }
                    else if (type == "Bottom")
                    {
                        Sort_Sim_CPU_4_Cards();
                    }
                    SimHandsCheck(tempList, currentCPUSelection);
                    switch (tempOrder)
                    {
                        case HandOrder.West:
                            tempCurrentOrder = HandOrder.West;
                            tempOrder = HandOrder.South;
                            break;
                        case HandOrder.North:
                            tempCurrentOrder = HandOrder.North;
                            tempOrder = HandOrder.West;
                            break;
                        case HandOrder.East:
                            tempCurrentOrder = HandOrder.East;
                            tempOrder = HandOrder.North;
                            break;
                        case HandOrder.South:
                            tempCurrentOrder = HandOrder.South;
                            tempOrder = HandOrder.East;
                            break;
                    }
                }
                else
                {
                    // Pass branch for kind 7, with the same round-trip reset.
                    switch (tempOrder)
                    {
                        case HandOrder.West:
                            if (tempCurrentOrder == HandOrder.South)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.South;
                            break;
                        case HandOrder.North:
                            if (tempCurrentOrder == HandOrder.West)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.West;
                            break;
                        case HandOrder.East:
                            if (tempCurrentOrder == HandOrder.North)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.North;
                            break;
                        case HandOrder.South:
                            if (tempCurrentOrder == HandOrder.East)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.East;
                            break;
                    }
                }
                break;

            // Table value 100, the value the pass branches here store when play comes back round
            // to the last player. This branch stores same-y sets of five, runs in any y, singles,
            // pairs, triples, triples plus a pair and fours plus a fifth card. None is compared
            // with a table and none depends on difficulty. There is no pass path.
            case "100":
                for (int i = 0; i < tempList.Count; i++)
                {
                    // Same-y sets of five, every choice of rising indices from the anchor, stored
                    // unconditionally. The flag and count are reset for each anchor.
                    hasHand = false;
                    // At least five cards of the anchor's y from i onward are needed before the
                    // nested search runs.
                    count = 0;
                    for (int c = i; c < tempList.Count; c++)
                    {
                        if (tempList[c].y == tempList[i].y)
                        {
                            count++;
                        }
                    }
                    if (count >= 5)
                    {
                        while (!hasHand)
                        {
                            for (int c = i + 1; c < tempList.Count; c++)
                            {
                                if (tempList[c].y == tempList[i].y)
                                {
                                    for (int d = c + 1; d < tempList.Count; d++)
                                    {
                                        if (tempList[d].y == tempList[i].y)
                                        {
                                            for (int ee = d + 1; ee < tempList.Count; ee++)
                                            {
                                                if (tempList[ee].y == tempList[i].y)
                                                {
                                                    for (int f = ee + 1; f < tempList.Count; f++)
                                                    {
                                                        if (tempList[f].y == tempList[i].y)
                                                        {
                                                            newCards = new List<Vector3>();
                                                            newCards.Add(tempList[i]);
                                                            newCards.Add(tempList[c]);
                                                            newCards.Add(tempList[d]);
                                                            newCards.Add(tempList[ee]);
                                                            newCards.Add(tempList[f]);
                                                            tempHandList.Add(new List<Vector3>(newCards));
                                                            newCards.Clear();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                if (c >= tempList.Count - 1 && !hasHand)
                                {
                                    hasHand = true;
                                    break;
                                }
                            }
                        }
                    }
                    // Runs in any y with no comparison: 12, 13, 1, 2, 3 and 13, 1, 2, 3, 4 for
                    // anchors 12 and 13, and x to x + 4 for other anchors except 9, 10 and 11.
                    switch (tempList[i].x.ToString())
                    {
                        case "9":
                        case "10":
                        case "11":
                            break;
                        case "12":
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == 13)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == 1)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == 2)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            // Stored as 1, 2, 3, 12, 13 by x, with the x-1 card
                                                            // first.
                                                            if (tempList[f].x == 3)
                                                            {
                                                                newCards = new List<Vector3>();
                                                                newCards.Add(tempList[d]);
                                                                newCards.Add(tempList[ee]);
                                                                newCards.Add(tempList[f]);
                                                                newCards.Add(tempList[i]);
                                                                newCards.Add(tempList[c]);
                                                                tempHandList.Add(new List<Vector3>(newCards));
                                                                newCards.Clear();
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }
                            break;
                        case "13":
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == 1)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == 2)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == 3)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            // Stored with the x-13 anchor last.
                                                            if (tempList[f].x == 4)
                                                            {
                                                                newCards = new List<Vector3>();
                                                                newCards.Add(tempList[c]);
                                                                newCards.Add(tempList[d]);
                                                                newCards.Add(tempList[ee]);
                                                                newCards.Add(tempList[f]);
                                                                newCards.Add(tempList[i]);
                                                                tempHandList.Add(new List<Vector3>(newCards));
                                                                newCards.Clear();
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }
                            break;
                        default:
                            hasHand = false;
                            while (!hasHand)
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x == tempList[i].x + 1)
                                    {
                                        for (int d = 0; d < tempList.Count; d++)
                                        {
                                            if (tempList[d].x == tempList[i].x + 2)
                                            {
                                                for (int ee = 0; ee < tempList.Count; ee++)
                                                {
                                                    if (tempList[ee].x == tempList[i].x + 3)
                                                    {
                                                        for (int f = 0; f < tempList.Count; f++)
                                                        {
                                                            // Every duplicate combination of the four later x
                                                            // values is stored as a separate candidate.
                                                            if (tempList[f].x == tempList[i].x + 4)
                                                            {
                                                                newCards = new List<Vector3>();
                                                                newCards.Add(tempList[i]);
                                                                newCards.Add(tempList[c]);
                                                                newCards.Add(tempList[d]);
                                                                newCards.Add(tempList[ee]);
                                                                newCards.Add(tempList[f]);
                                                                tempHandList.Add(new List<Vector3>(newCards));
                                                                newCards.Clear();
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (c >= tempList.Count - 1 && !hasHand)
                                    {
                                        hasHand = true;
                                        break;
                                    }
                                }
                            }

                            break;
                    }

                    // Single card. An x-13 card is withheld while tempList has more than 4 cards
                    // and every deck holds more than 1. An x-12 card is withheld while tempList
                    // has more than 5 cards, under the same deck test. Example: with 5 cards left
                    // and all decks at 2 or more, an x-13 card is held back but an x-12 card is
                    // still offered.
                    newCards = new List<Vector3>();
                    newCards.Add(tempList[i]);
                    if (tempList.Count > 4)
                    {
                        if (tempList[i].x == 13 && sim_Cpu_1_Deck_List.Count > 1 && sim_Cpu_2_Deck_List.Count > 1 && sim_Cpu_3_Deck_List.Count > 1 && sim_Cpu_4_Deck_List.Count > 1 && newCards.Contains(tempList[i]))
                        {
                            newCards.Remove(tempList[i]);
                        }
                    }
                    if (tempList.Count > 5)
                    {
                        if (tempList[i].x == 12 && sim_Cpu_1_Deck_List.Count > 1 && sim_Cpu_2_Deck_List.Count > 1 && sim_Cpu_3_Deck_List.Count > 1 && sim_Cpu_4_Deck_List.Count > 1 && newCards.Contains(tempList[i]))
                        {
                            newCards.Remove(tempList[i]);
                        }
                    }
                    // Only a card that survived the holds becomes a one-card candidate.
                    if (newCards.Count > 0)
                    {
                        tempHandList.Add(new List<Vector3>(newCards));
                    }
                    newCards.Clear();

                    // Pairs with both neighbours, with no holds. A pair found from each of its two
                    // cards is stored twice.
                    if (i != tempList.Count - 1)
                    {
                        if (HasPair(tempList[i].x, tempList[i + 1].x))
                        {
                            newCards = new List<Vector3>();
                            newCards.Add(tempList[i]);
                            newCards.Add(tempList[i + 1]);
                            tempHandList.Add(new List<Vector3>(newCards));
                            newCards.Clear();
                        }
                        if (i > 0)
                        {
                            if (HasPair(tempList[i - 1].x, tempList[i].x))
                            {
                                newCards = new List<Vector3>();
                                newCards.Add(tempList[i - 1]);
                                newCards.Add(tempList[i]);
                                tempHandList.Add(new List<Vector3>(newCards));
                                newCards.Clear();
                            }
                        }
                    }

                    // Triple in the forward window only, stored by itself and then with each
                    // neighbouring pair of a different x as a five-card candidate.
                    if(i < tempList.Count - 2)
                    {
                        if (i >= 0)
                        {
                            if(HasThreeOfAKind(tempList[i].x, tempList[i+1].x, tempList[i + 2].x))
                            {
                                newCards = new List<Vector3>();
                                newCards.Add(tempList[i]);
                                newCards.Add(tempList[i + 1]);
                                newCards.Add(tempList[i + 2]);
                                tempHandList.Add(new List<Vector3>(newCards));
                                newCards.Clear();
                                // c stops before the last index, so c + 1 stays in range.
                                for(int c =0; c < tempList.Count; c++)
                                {
                                    if(c!= tempList.Count-1)
                                    {
                                        if(tempList[c].x != tempList[i].x)
                                        {
                                            if(HasPair(tempList[c].x, tempList[c + 1].x))
                                            {
                                                newCards = new List<Vector3>();
                                                newCards.Add(tempList[c]);
                                                newCards.Add(tempList[c + 1]);
                                                newCards.Add(tempList[i]);
                                                newCards.Add(tempList[i + 1]);
                                                newCards.Add(tempList[i + 2]);
                                                tempHandList.Add(new List<Vector3>(newCards));
                                                newCards.Clear();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Four in the forward window, with each card of another x as the fifth.
                        if (i < tempList.Count - 3 && i>=0)
                        {
                            if (HasFourOfAKind(tempList[i].x, tempList[i + 1].x, tempList[i + 2].x, tempList[i + 3].x))
                            {
                                for (int c = 0; c < tempList.Count; c++)
                                {
                                    if (tempList[c].x != tempList[i].x)
                                    {
                                        newCards = new List<Vector3>();
                                        newCards.Add(tempList[i]);
                                        newCards.Add(tempList[i + 1]);
                                        newCards.Add(tempList[i + 2]);
                                        newCards.Add(tempList[i + 3]);
                                        newCards.Add(tempList[c]);
                                        tempHandList.Add(new List<Vector3>(newCards));
                                        newCards.Clear();
                                    }
                                }
                            }
                        }
                    }
                }
                sim_Cpu_Last_Hand = new List<float>();
                sim_Cpu_last_Hand_Cards = new List<Vector3>();
                // Selection for an open table. The candidate list is sorted by each candidate's
                // first-card z, so index 0 is the one led by the lowest z. Half the time that
                // candidate is played; otherwise a random one.
                if (tempHandList.Count > 0)
                {
                    randomHands = 0;
                    for (int c = 0; c < tempHandList.Count; c++)
                    {
                        // The comparison reads fnd[0] and snd[0], which holds because every stored
                        // candidate has at least one card.
                        tempHandList.Sort(delegate (List<Vector3> fnd, List<Vector3> snd) { return fnd[0].z.CompareTo(snd[0].z); });
                    }
                    rnh = UnityEngine.Random.Range(0, 100);
                    if (rnh < 50)
                    {
                        randomHands = 0;
                    }
                    else if (rnh >= 50)
                    {
                        randomHands = UnityEngine.Random.Range(0, tempHandList.Count);
                    }

                    // A candidate of 13 or more cards still overrides the pick, as in the other
                    // branches.
                    for (int c = 0; c < tempHandList.Count; c++)
                    {
                        if (tempHandList[c].Count >= 13)
                        {
                            randomHands = c;
                        }
                    }
                    tempHandList[randomHands].Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    // currentCPUSelection is filled without being cleared first, so it must arrive
                    // empty. Every apply step in this method clears it at its end.
                    for (int c = 0; c < tempHandList[randomHands].Count; c++)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempHandList[randomHands][c].z == tempList[d].z)
                            {
                                currentCPUSelection.Add(tempList[d]);
                            }
                        }
                    }
                    // Evaluates the chosen cards; currentHands becomes the new table kind.
                    SimHandsCheck(currentCPUSelection, currentCPUSelection);
                    tempCurrentTableHands = currentHands;
                    // The flush copy comes after the table assignment here. Both values are read
                    // from fields this method does not change in between, so the order makes no
                    // difference.
                    if (currentHands.x == 8)
                    {
                        tempCurrentTableFlush = currentFlush;
                    }
                    // Receives the new table state while the played cards are still in tempList.
                    SimResultCheck(currentCPUSelection, tempList, tempOrder, tempCurrentTableHands);
                    for (int c = 0; c < tempHandList[randomHands].Count; c++)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempList[d] == tempHandList[randomHands][c])
                            {
                                sim_Cpu_Last_Hand.Add(tempList[d].z);
                                sim_Cpu_last_Hand_Cards.Add(tempList[d]);
                            }
                        }
                    }
                    // Removes the played cards by z, then by value below.
                    foreach (float c in sim_Cpu_Last_Hand)
                    {
                        for (int d = 0; d < tempList.Count; d++)
                        {
                            if (tempList[d].z == c)
                            {
                                tempList.Remove(tempList[d]);
                            }
                        }
                    }
                    foreach (Vector3 c in sim_Cpu_last_Hand_Cards)
                    {
                        if (tempList.Contains(c))
                        {
                            tempList.Remove(c);
                        }
                    }

                    // Clears the scratch lists and the shared selection for the next call.
                    tempHandList[randomHands].Clear();
                    tempHandList.Clear();
                    currentCPUSelection.Clear();
                    // Re-sorted by z before the seat sort chosen by type.
                    tempList.Sort(delegate (Vector3 fnd, Vector3 snd) { return fnd.z.CompareTo(snd.z); });
                    if (type == "Top")
                    {
                        Sort_Sim_CPU_2_Cards();
                    }
                    else if (type == "Left")
                    {
                        Sort_Sim_CPU_1_Cards();
                    }
                    else if (type == "Right")
                    {
                        Sort_Sim_CPU_3_Cards();
                    }
                    else if (type == "Bottom")
                    {
                        Sort_Sim_CPU_4_Cards();
                    }
                    // Final evaluation of the remaining hand with an empty selection.
                    SimHandsCheck(tempList, currentCPUSelection);
                    // Seat rotation after a play. Whenever the candidate list is not empty a move
                    // is always made here, since there is no pass path.
                    switch (tempOrder)
                    {
                        case HandOrder.West:
                            tempCurrentOrder = HandOrder.West;
                            tempOrder = HandOrder.South;
                            break;
                        case HandOrder.North:
                            tempCurrentOrder = HandOrder.North;
                            tempOrder = HandOrder.West;
                            break;
                        case HandOrder.East:
                            tempCurrentOrder = HandOrder.East;
                            tempOrder = HandOrder.North;
                            break;
                        case HandOrder.South:
                            tempCurrentOrder = HandOrder.South;
                            tempOrder = HandOrder.East;
                            break;
                    }
                }
                break;
        }
    }
}
