/*
 * Scores each candidate play for the seat whose turn is in handOrder by simulating the rest of the
 * game many times, then picks the option with the best total score. For every candidate, plus one
 * extra option that leaves the table hand as it is, MonteCarloMethod builds the seat's hand after
 * the play and rates the play through HandsCheck. It then runs simulationCounts games in which
 * AISimulation plays each seat's copied deck in turn. Each run ends when a deck empties or after a
 * step cap; it adds to a win count and a score when this seat empties first, and subtracts a score
 * when another seat does. The method overwrites many shared fields of GamePlayManager, such as the
 * sim deck lists, tempOrder, tempCurrentOrder, tempCurrentTableHands, currentCPUSelection and
 * indexValue, so code that reads them after a call sees values left by the simulation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GamePlayManager : MonoBehaviour
{
    /// <summary>
    /// possibleHandsValue holds the candidate plays as lists of card transforms, and
    /// tempTransformValue holds the seat's own card transforms, paired by position with that seat's
    /// deck list. type is the layout name used to re-space the cards left after a play, and
    /// indexValue is scratch space that is emptied during each candidate. The chosen index is
    /// written to randomValue and, under the hand-size test at the end, to randomHands.
    /// </summary>
    void MonteCarloMethod(List<List<Transform>> possibleHandsValue, List<Transform> tempTransformValue, string type, int randomValue, List<float> indexValue)
    {
        // There is one slot per candidate plus one for keeping the current table hand. In each
        // slot, x is the option's index, y the number of runs this seat won, z the average number
        // of cards this seat still held in runs it lost, and w the summed score, which rises on
        // wins and falls on losses. Example: with 3 candidates the array has 4 slots, and slot 3
        // is the keep-the-table option.
        var resultIndex = new Vector4[possibleHandsValue.Count + 1];

        // Every slot starts at zero, so an option whose runs all end without a result keeps y, z
        // and w at 0.
        for (int i = 0; i < resultIndex.Length; i++)
        {
            resultIndex[i] = Vector4.zero;
        }

        // Maps the seat in handOrder to the label used for the rest of the method: West is CPU_1,
        // North CPU_2, East CPU_3 and South CPU_4. Any other value leaves the label empty, so no
        // deck list is picked and none of the label switches below match it.
        string currentCPU = string.Empty;
        switch (handOrder)
        {
            case HandOrder.West:
                currentCPU = "CPU_1";
                break;
            case HandOrder.North:
                currentCPU = "CPU_2";
                break;
            case HandOrder.East:
                currentCPU = "CPU_3";
                break;
            case HandOrder.South:
                currentCPU = "CPU_4";
                break;
            default:
                break;
        }

        // This scratch state is reused across options. tempTransform holds the candidate's cards,
        // and tempList holds the seat's deck entries as they would be after the play.
        // tempRemoveList holds the seat's transforms. tempHands and tempFlush hold the table
        // rating that every run of this option starts from.
        List<Transform> tempTransform = new List<Transform>();
        List<Vector3> tempList = new List<Vector3>();
        List<Transform> tempRemoveList = new List<Transform>();
        Vector4 tempHands = Vector4.zero;
        List<float> tempFlush = new List<float>();

        // With no candidates the whole simulation is skipped and option 0 is chosen.
        if (possibleHandsValue.Count > 0)
        {
            // This loop runs one more time than there are candidates. On the last pass, where i
            // equals possibleHandsValue.Count, it simulates leaving the table hand unchanged
            // instead of playing.
            for (int i = 0; i < possibleHandsValue.Count + 1; i++)
            {
                // The index is stored in the vector itself because the slots are later sorted by
                // score, and x is then the only way back to the option.
                resultIndex[i].x = i;

                // Counts lost runs for this option across all of its simulationCounts runs. It is
                // the divisor that turns the running total in z into an average.
                int loseCounts = 0;
                tempTransform.Clear();
                if (i < possibleHandsValue.Count)
                {
                    // A copy, so the sort below does not reorder the caller's candidate list.
                    tempTransform = new List<Transform>(possibleHandsValue[i]);
                }

                tempList.Clear();
                // A fresh copy of the seat's transforms for each option; it is cleared again once
                // the cards to remove are found.
                tempRemoveList = new List<Transform>(tempTransformValue);
                tempHands = Vector4.zero;
                tempFlush = new List<float>();
                // currentCPUSelection is a shared field that is filled with the candidate's deck
                // entries and handed to HandsCheck. It is emptied before and after use so no
                // earlier option's cards leak in.
                currentCPUSelection.Clear();

                if (i < possibleHandsValue.Count)
                {
                    // Copies the deck list of the acting seat; the South seat uses own_Deck_List.
                    // Because this is a copy, removing the played cards below leaves the live hand
                    // unchanged.
                    switch (currentCPU)
                    {
                        case "CPU_1":
                            tempList = new List<Vector3>(cpu_1_Deck_List);
                            break;
                        case "CPU_2":
                            tempList = new List<Vector3>(cpu_2_Deck_List);
                            break;
                        case "CPU_3":
                            tempList = new List<Vector3>(cpu_3_Deck_List);
                            break;
                        case "CPU_4":
                            tempList = new List<Vector3>(own_Deck_List);
                            break;
                        default:
                            break;
                    }
                    // Orders the candidate's cards by local x position, so the matching loop below
                    // adds deck entries to the selection in that same left-to-right order.
                    tempTransform.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));

                    // A deck entry belongs to a card when its z equals the card's localPosition.x.
                    // Every matching entry is added, so two entries sharing a z would both be
                    // selected.
                    for (int k = 0; k < tempTransform.Count; k++)
                    {
                        for (int j = 0; j < tempList.Count; j++)
                        {
                            if (tempTransform[k].localPosition.x == tempList[j].z)
                            {
                                // The whole Vector3 is kept, so HandsCheck sees each card's x, y
                                // and z as stored in the deck list.
                                currentCPUSelection.Add(tempList[j]);
                            }
                        }
                    }

                    // HandsCheck rates the selected cards. The code then reads the rating from
                    // currentHands, and also reads currentFlush when the rating's x is 8.
                    HandsCheck(currentCPUSelection, currentCPUSelection);

                    // Only a rating whose x equals 8 carries the flush list into the simulation.
                    // Any other rating leaves tempFlush as the empty list made above.
                    if (currentHands.x == 8)
                    {
                        tempFlush = currentFlush;
                    }
                    // This rating becomes the table hand that every simulated run of this option
                    // starts from, since the candidate counts as already played.
                    tempHands = currentHands;
                    // Emptied again so the shared selection does not hold this option's cards
                    // while the simulation runs.
                    currentCPUSelection.Clear();

                    // Finds each candidate card's position k in the seat's transform list and
                    // takes the z of the deck entry at that same position. This requires
                    // tempTransformValue and the seat's deck list to hold the same cards in the
                    // same order.
                    for (int j = 0; j < tempTransform.Count; j++)
                    {
                        for (int k = 0; k < tempRemoveList.Count; k++)
                        {
                            if (tempRemoveList[k] == tempTransform[j])
                            {
                                indexValue.Add(tempList[k].z);
                            }
                        }
                    }

                    // Removes one deck entry per collected z, the first one that matches. The
                    // break after Remove is required, because changing a List while a foreach
                    // walks it makes the next step of the loop throw InvalidOperationException.
                    foreach (var index in indexValue)
                    {
                        foreach (var removeValue in tempList)
                        {
                            if (removeValue.z == index)
                            {
                                tempList.Remove(removeValue);
                                break;
                            }
                        }
                    }
                    // The caller's indexValue serves only as scratch and is left empty for the
                    // next option.
                    indexValue.Clear();

                    tempRemoveList.Clear();
                    tempTransform.Clear();
                    // Sorts what remains of the hand by x, so the layout below assigns each card a
                    // new z by its position in this order.
                    tempList.Sort((a, b) => a.x.CompareTo(b.x));

                    // Rewrites z as evenly spaced positions along the seat's side of the table,
                    // starting at a base and stepping per card: 0.17 for Top, Left and Right, and
                    // 0.7 for Bottom. Example for Top: the card at k = 2 gets -5.44 + 2 * 0.17 =
                    // -5.10. An unknown type leaves z as it was.
                    switch (type)
                    {
                        case "Top":
                            for (int k = 0; k < tempList.Count; k++)
                            {
                                var tempListValue = new Vector3(tempList[k].x, tempList[k].y, -5.44f + k * 0.17f);
                                tempList[k] = tempListValue;
                            }
                            break;
                        case "Bottom":
                            for (int k = 0; k < tempList.Count; k++)
                            {
                                // Bottom spacing is wider: the card at k = 3 gets -4.52 + 3 * 0.7
                                // = -2.42.
                                var tempListValue = new Vector3(tempList[k].x, tempList[k].y, -4.52f + k * 0.7f);
                                tempList[k] = tempListValue;
                            }
                            break;
                        case "Left":
                            for (int k = 0; k < tempList.Count; k++)
                            {
                                // Left starts at -18.66, so the card at k = 1 gets -18.49.
                                var tempListValue = new Vector3(tempList[k].x, tempList[k].y, -18.66f + k * 0.17f);
                                tempList[k] = tempListValue;
                            }
                            break;
                        case "Right":
                            for (int k = 0; k < tempList.Count; k++)
                            {
                                // Right starts at 16.56, so the card at k = 4 gets 16.56 + 0.68 =
                                // 17.24.
                                var tempListValue = new Vector3(tempList[k].x, tempList[k].y, 16.56f + k * 0.17f);
                                tempList[k] = tempListValue;
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // The extra option plays nothing. The simulation starts from the hand and
                    // flush list currently on the table, and this seat's deck stays whole.
                    tempHands = currentTableHands;
                    tempFlush = currentTableFlush;
                }

                // Each run replays the rest of the game from the same start, and its result adds
                // into this option's slot.
                for (int u = 0; u < simulationCounts; u++)
                {
                    bool forceStop = false;
                    // All four sim decks are copied from the live lists at the start of every run,
                    // so cards AISimulation removes in one run do not carry into the next.
                    sim_Cpu_1_Deck_List = new List<Vector3>(cpu_1_Deck_List);
                    sim_Cpu_2_Deck_List = new List<Vector3>(cpu_2_Deck_List);
                    sim_Cpu_3_Deck_List = new List<Vector3>(cpu_3_Deck_List);
                    sim_Cpu_4_Deck_List = new List<Vector3>(own_Deck_List);

                    // tempOrder names the seat that acts on the next step; the switch below sets
                    // it for the first step.
                    tempOrder = HandOrder.Null;

                    // tempCurrentOrder starts as the seat currently holding the table. The table
                    // hand and flush start as the rating chosen above.
                    tempCurrentOrder = currentUpperHandOrder;
                    tempCurrentTableHands = tempHands;
                    tempCurrentTableFlush = tempFlush;
                    // For a real candidate, the seat's sim deck becomes its hand after the play
                    // and the seat becomes the table holder. For the keep option, if the table
                    // holder is the seat that acts next, the table hand is replaced by a rating
                    // with x set to 100. Either way, the first seat to act depends on the acting
                    // seat: after West comes South, after South comes East, after East comes
                    // North, and after North comes West.
                    switch (currentCPU)
                    {
                        case "CPU_1":
                            if (i < possibleHandsValue.Count)
                            {
                                // Another copy of the post-play hand, so whatever AISimulation
                                // takes from this run's deck leaves tempList intact for the later
                                // runs.
                                sim_Cpu_1_Deck_List = new List<Vector3>(tempList);
                                tempCurrentOrder = HandOrder.West;
                            }
                            else if (tempCurrentOrder == HandOrder.South)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }

                            tempOrder = HandOrder.South;
                            break;
                        case "CPU_2":
                            if (i < possibleHandsValue.Count)
                            {
                                sim_Cpu_2_Deck_List = new List<Vector3>(tempList);
                                tempCurrentOrder = HandOrder.North;
                            }
                            else if (tempCurrentOrder == HandOrder.West)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.West;
                            break;
                        case "CPU_3":
                            if (i < possibleHandsValue.Count)
                            {
                                sim_Cpu_3_Deck_List = new List<Vector3>(tempList);
                                tempCurrentOrder = HandOrder.East;
                            }
                            else if (tempCurrentOrder == HandOrder.North)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.North;
                            break;
                        case "CPU_4":
                            if (i < possibleHandsValue.Count)
                            {
                                sim_Cpu_4_Deck_List = new List<Vector3>(tempList);
                                tempCurrentOrder = HandOrder.South;
                            }
                            else if (tempCurrentOrder == HandOrder.East)
                            {
                                tempCurrentTableHands = new Vector4(100, 0, 0, 0);
                            }
                            tempOrder = HandOrder.East;
                            break;
                    }

                    // Caps each run at 150 steps so a game that never empties a hand still ends.
                    // The cap check comes before the empty-hand check, so the step that reaches
                    // 150 ends the run without scoring it.
                    int forceStopValue = 0;
                    while (!forceStop)
                    {
                        forceStopValue++;
                        if (forceStopValue >= 150)
                        {
                            forceStop = true;
                            // On reaching the cap, a positive z is divided by loseCounts. z is set
                            // only in a loss, so whenever it is positive loseCounts is at least 1
                            // here.
                            if (resultIndex[i].z > 0)
                            {
                                resultIndex[i].z /= loseCounts;
                            }
                            break;
                        }
                        // Any empty sim deck ends the run. A seat that emptied its hand on the
                        // previous step is caught here on the next pass, and this is how runs that
                        // reach an empty deck after the first step come to an end.
                        if (sim_Cpu_1_Deck_List.Count <= 0 || sim_Cpu_2_Deck_List.Count <= 0 || sim_Cpu_3_Deck_List.Count <= 0 || sim_Cpu_4_Deck_List.Count <= 0)
                        {
                            // A play that empties this seat's hand wins the run before any turn.
                            if (forceStopValue == 1 && i < possibleHandsValue.Count && tempList.Count <= 0)
                            {
                                resultIndex[i].y += 1;
                                double wonScore = 0;
                                // Scores each of the other three seats through
                                // GameOverCalculation, using its remaining card count, its own
                                // multiplier and the winner multiplier. The sum is added to w,
                                // which is the same score a win inside the loop below gives.
                                if (currentCPU != "CPU_1")
                                    wonScore += GameManager.gameOver_Manager.GameOverCalculation((double)sim_Cpu_1_Deck_List.Count, sim_Cpu_1_Multiplier, sim_Winner_Multiplier);
                                if (currentCPU != "CPU_2")
                                    wonScore += GameManager.gameOver_Manager.GameOverCalculation((double)sim_Cpu_2_Deck_List.Count, sim_Cpu_2_Multiplier, sim_Winner_Multiplier);
                                if (currentCPU != "CPU_3")
                                    wonScore += GameManager.gameOver_Manager.GameOverCalculation((double)sim_Cpu_3_Deck_List.Count, sim_Cpu_3_Multiplier, sim_Winner_Multiplier);
                                if (currentCPU != "CPU_4")
                                    wonScore += GameManager.gameOver_Manager.GameOverCalculation((double)sim_Cpu_4_Deck_List.Count, sim_Cpu_4_Multiplier, sim_Winner_Multiplier);
                                resultIndex[i].w += (float)wonScore;
                            }
                            // Outside that first-step case nothing is scored here. A hand emptied
                            // during the loop was already scored on the step that emptied it.
                            forceStop = true;
                            break;
                        }

                        // Lets the seat named by tempOrder act through AISimulation, using its sim
                        // deck and layout name. This switch reads tempOrder again on every step,
                        // so the next seat to act is whatever tempOrder holds after the call.
                        switch (tempOrder)
                        {
                            case HandOrder.West:
                                AISimulation(sim_Cpu_1_Deck_List, "Left");
                                // Only the seat that just acted is checked. If it emptied its
                                // deck, the run is scored for the seat in currentCPU.
                                if (sim_Cpu_1_Deck_List.Count <= 0)
                                {
                                    switch (currentCPU)
                                    {
                                        // West is this seat, so the run is a win: y grows and w
                                        // gains the score of the three other hands.
                                        case "CPU_1":
                                            resultIndex[i].y += 1;

                                            var cpu_2 = (double)sim_Cpu_2_Deck_List.Count;
                                            cpu_2 = GameManager.gameOver_Manager.GameOverCalculation(cpu_2, sim_Cpu_2_Multiplier, sim_Winner_Multiplier);

                                            var cpu_3 = (double)sim_Cpu_3_Deck_List.Count;
                                            cpu_3 = GameManager.gameOver_Manager.GameOverCalculation(cpu_3, sim_Cpu_3_Multiplier, sim_Winner_Multiplier);

                                            var cpu_4 = (double)sim_Cpu_4_Deck_List.Count;
                                            cpu_4 = GameManager.gameOver_Manager.GameOverCalculation(cpu_4, sim_Cpu_4_Multiplier, sim_Winner_Multiplier);

                                            // The three scores are summed as doubles and added to
                                            // w as a float.
                                            var results = cpu_2 + cpu_3 + cpu_4;
                                            resultIndex[i].w += (float)results;

                                            // On the last run, a positive z built up from earlier
                                            // losses is turned into their average.
                                            if (u >= (simulationCounts - 1) && resultIndex[i].z > 0)
                                            {
                                                resultIndex[i].z /= loseCounts;
                                            }
                                            break;
                                        // Another seat emptied first, so this run is a loss for
                                        // CPU_2. loseCounts grows, and w loses the
                                        // GameOverCalculation score of CPU_2's own remaining
                                        // cards.
                                        case "CPU_2":
                                            loseCounts++;

                                            var cpu_2_count = (double)sim_Cpu_2_Deck_List.Count;
                                            cpu_2_count = GameManager.gameOver_Manager.GameOverCalculation(cpu_2_count, sim_Cpu_2_Multiplier, sim_Winner_Multiplier);
                                            resultIndex[i].w -= (float)cpu_2_count;

                                            // z gathers this seat's remaining card counts over
                                            // lost runs: the first run sets it, middle runs add to
                                            // it, and the last run adds and divides by loseCounts.
                                            // Example with three runs, all lost while holding 4, 6
                                            // and 5 cards: z is 4, then 10, then (10 + 5) / 3 = 5.
                                            if (u != 0)
                                            {
                                                if (u < (simulationCounts - 1))
                                                {
                                                    resultIndex[i].z += sim_Cpu_2_Deck_List.Count;
                                                }
                                                else
                                                {
                                                    resultIndex[i].z = (resultIndex[i].z + sim_Cpu_2_Deck_List.Count) / loseCounts;
                                                }
                                            }
                                            else
                                            {
                                                resultIndex[i].z = sim_Cpu_2_Deck_List.Count;
                                            }
                                            break;
                                        // The same loss scoring as for CPU_2, applied to CPU_3's
                                        // remaining cards.
                                        case "CPU_3":
                                            loseCounts++;

                                            var cpu_3_count = (double)sim_Cpu_3_Deck_List.Count;
                                            cpu_3_count = GameManager.gameOver_Manager.GameOverCalculation(cpu_3_count, sim_Cpu_3_Multiplier, sim_Winner_Multiplier);
                                            resultIndex[i].w -= (float)cpu_3_count;

                                            if (u != 0)
                                            {
                                                if (u < (simulationCounts - 1))
                                                {
                                                    resultIndex[i].z += sim_Cpu_3_Deck_List.Count;
                                                }
                                                else
                                                {
                                                    resultIndex[i].z = (resultIndex[i].z + sim_Cpu_3_Deck_List.Count) / loseCounts;
                                                }
                                            }
                                            else
                                            {
                                                resultIndex[i].z = sim_Cpu_3_Deck_List.Count;
                                            }
                                            break;
                                        // The same loss scoring again, for the South seat's sim
                                        // deck.
                                        case "CPU_4":
                                            loseCounts++;

                                            var cpu_4_count = (double)sim_Cpu_4_Deck_List.Count;
                                            cpu_4_count = GameManager.gameOver_Manager.GameOverCalculation(cpu_4_count, sim_Cpu_4_Multiplier, sim_Winner_Multiplier);
                                            resultIndex[i].w -= (float)cpu_4_count;

                                            if (u != 0)
                                            {
                                                if (u < (simulationCounts - 1))
                                                {
                                                    resultIndex[i].z += sim_Cpu_4_Deck_List.Count;
                                                }
                                                else
                                                {
                                                    resultIndex[i].z = (resultIndex[i].z + sim_Cpu_4_Deck_List.Count) / loseCounts;
                                                }
                                            }
                                            else
                                            {
                                                resultIndex[i].z = sim_Cpu_4_Deck_List.Count;
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                break;
                            // North acts with the Top layout. The scoring mirrors the West branch,
                            // with CPU_2 as the seat whose empty deck decides the run.
                            case HandOrder.North:
                                AISimulation(sim_Cpu_2_Deck_List, "Top");
                                if (sim_Cpu_2_Deck_List.Count <= 0)
                                {
                                    switch (currentCPU)
                                    {
                                        // North is this seat, so the run is a win scored from the
                                        // hands of CPU_1, CPU_3 and CPU_4.
                                        case "CPU_2":
                                            resultIndex[i].y += 1;

                                            var cpu_1 = (double)sim_Cpu_1_Deck_List.Count;
                                            cpu_1 = GameManager.gameOver_Manager.GameOverCalculation(cpu_1, sim_Cpu_1_Multiplier, sim_Winner_Multiplier);

                                            var cpu_3 = (double)sim_Cpu_3_Deck_List.Count;
                                            cpu_3 = GameManager.gameOver_Manager.GameOverCalculation(cpu_3, sim_Cpu_3_Multiplier, sim_Winner_Multiplier);

                                            var cpu_4 = (double)sim_Cpu_4_Deck_List.Count;
                                            cpu_4 = GameManager.gameOver_Manager.GameOverCalculation(cpu_4, sim_Cpu_4_Multiplier, sim_Winner_Multiplier);

                                            var results = cpu_1 + cpu_3 + cpu_4;
                                            resultIndex[i].w += (float)results;

                                            if (u >= (simulationCounts - 1) && resultIndex[i].z > 0)
                                            {
                                                resultIndex[i].z /= loseCounts;
                                            }
                                            break;
                                        // A loss for CPU_1: its remaining cards are scored and
                                        // subtracted from w, and they feed into z as in the West
                                        // branch.
                                        case "CPU_1":
                                            loseCounts++;

                                            var cpu_1_count = (double)sim_Cpu_1_Deck_List.Count;
                                            cpu_1_count = GameManager.gameOver_Manager.GameOverCalculation(cpu_1_count, sim_Cpu_1_Multiplier, sim_Winner_Multiplier);
                                            resultIndex[i].w -= (float)cpu_1_count;

                                            if (u != 0)
                                            {
                                                if (u < (simulationCounts - 1))
                                                {
                                                    resultIndex[i].z += sim_Cpu_1_Deck_List.Count;
                                                }
                                                else
                                                {
                                                    resultIndex[i].z = (resultIndex[i].z + sim_Cpu_1_Deck_List.Count) / loseCounts;
                                                }
                                            }
                                            else
                                            {
                                                resultIndex[i].z = sim_Cpu_1_Deck_List.Count;
                                            }
                                            break;
                                        case "CPU_3":
                                            loseCounts++;

                                            var cpu_3_count = (double)sim_Cpu_3_Deck_List.Count;
                                            cpu_3_count = GameManager.gameOver_Manager.GameOverCalculation(cpu_3_count, sim_Cpu_3_Multiplier, sim_Winner_Multiplier);
                                            resultIndex[i].w -= (float)cpu_3_count;

                                            if (u != 0)
                                            {
                                                if (u < (simulationCounts - 1))
                                                {
                                                    resultIndex[i].z += sim_Cpu_3_Deck_List.Count;
                                                }
                                                else
                                                {
                                                    resultIndex[i].z = (resultIndex[i].z + sim_Cpu_3_Deck_List.Count) / loseCounts;
                                                }
                                            }
                                            else
                                            {
                                                resultIndex[i].z = sim_Cpu_3_Deck_List.Count;
                                            }
                                            break;
                                        case "CPU_4":
                                            loseCounts++;

                                            var cpu_4_count = (double)sim_Cpu_4_Deck_List.Count;
                                            cpu_4_count = GameManager.gameOver_Manager.GameOverCalculation(cpu_4_count, sim_Cpu_4_Multiplier, sim_Winner_Multiplier);
                                            resultIndex[i].w -= (float)cpu_4_count;
                                            if (u != 0)
                                            {
                                                if (u < (simulationCounts - 1))
                                                {
                                                    resultIndex[i].z += sim_Cpu_4_Deck_List.Count;
                                                }
                                                else
                                                {
                                                    resultIndex[i].z = (resultIndex[i].z + sim_Cpu_4_Deck_List.Count) / loseCounts;
                                                }
                                            }
                                            else
                                            {
                                                resultIndex[i].z = sim_Cpu_4_Deck_List.Count;
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                break;
                            // East acts with the Right layout. A win is scored when currentCPU is
                            // CPU_3, and a loss against any other seat.
                            case HandOrder.East:
                                AISimulation(sim_Cpu_3_Deck_List, "Right");
                                if (sim_Cpu_3_Deck_List.Count <= 0)
                                {
                                    switch (currentCPU)
                                    {
                                        // East is this seat, so the run is a win scored from the
                                        // hands of CPU_1, CPU_2 and CPU_4.
                                        case "CPU_3":
                                            resultIndex[i].y += 1;

                                            var cpu_1 = (double)sim_Cpu_1_Deck_List.Count;
                                            cpu_1 = GameManager.gameOver_Manager.GameOverCalculation(cpu_1, sim_Cpu_1_Multiplier, sim_Winner_Multiplier);

                                            var cpu_2 = (double)sim_Cpu_2_Deck_List.Count;
                                            cpu_2 = GameManager.gameOver_Manager.GameOverCalculation(cpu_2, sim_Cpu_2_Multiplier, sim_Winner_Multiplier);

                                            var cpu_4 = (double)sim_Cpu_4_Deck_List.Count;
                                            cpu_4 = GameManager.gameOver_Manager.GameOverCalculation(cpu_4, sim_Cpu_4_Multiplier, sim_Winner_Multiplier);

                                            var results = cpu_1 + cpu_2 + cpu_4;
                                            resultIndex[i].w += (float)results;

                                            if (u >= (simulationCounts - 1) && resultIndex[i].z > 0)
                                            {
                                                resultIndex[i].z /= loseCounts;
                                            }
                                            break;
                                        case "CPU_1":
                                            loseCounts++;

                                            var cpu_1_count = (double)sim_Cpu_1_Deck_List.Count;
                                            cpu_1_count = GameManager.gameOver_Manager.GameOverCalculation(cpu_1_count, sim_Cpu_1_Multiplier, sim_Winner_Multiplier);
                                            resultIndex[i].w -= (float)cpu_1_count;

                                            if (u != 0)
                                            {
                                                if (u < (simulationCounts - 1))
                                                {
                                                    resultIndex[i].z += sim_Cpu_1_Deck_List.Count;
                                                }
                                                else
                                                {
                                                    resultIndex[i].z = (resultIndex[i].z + sim_Cpu_1_Deck_List.Count) / loseCounts;
                                                }
                                            }
                                            else
                                            {
                                                resultIndex[i].z = sim_Cpu_1_Deck_List.Count;
                                            }
                                            break;
                                        case "CPU_2":
                                            loseCounts++;

                                            var cpu_2_count = (double)sim_Cpu_2_Deck_List.Count;
                                            cpu_2_count = GameManager.gameOver_Manager.GameOverCalculation(cpu_2_count, sim_Cpu_2_Multiplier, sim_Winner_Multiplier);
                                            resultIndex[i].w -= (float)cpu_2_count;

                                            if (u != 0)
                                            {
                                                if (u < (simulationCounts - 1))
                                                {
                                                    resultIndex[i].z += sim_Cpu_2_Deck_List.Count;
                                                }
                                                else
                                                {
                                                    resultIndex[i].z = (resultIndex[i].z + sim_Cpu_2_Deck_List.Count) / loseCounts;
                                                }
                                            }
                                            else
                                            {
                                                resultIndex[i].z = sim_Cpu_2_Deck_List.Count;
                                            }
                                            break;
                                        case "CPU_4":
                                            loseCounts++;

                                            var cpu_4_count = (double)sim_Cpu_4_Deck_List.Count;
                                            cpu_4_count = GameManager.gameOver_Manager.GameOverCalculation(cpu_4_count, sim_Cpu_4_Multiplier, sim_Winner_Multiplier);
                                            resultIndex[i].w -= (float)cpu_4_count;
                                            if (u != 0)
                                            {
                                                if (u < (simulationCounts - 1))
                                                {
                                                    resultIndex[i].z += sim_Cpu_4_Deck_List.Count;
                                                }
                                                else
                                                {
                                                    resultIndex[i].z = (resultIndex[i].z + sim_Cpu_4_Deck_List.Count) / loseCounts;
                                                }
                                            }
                                            else
                                            {
                                                resultIndex[i].z = sim_Cpu_4_Deck_List.Count;
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                break;
                            // South acts on its sim deck with the Bottom layout. A win is scored
                            // when currentCPU is CPU_4, and a loss against any other seat.
                            case HandOrder.South:
                                AISimulation(sim_Cpu_4_Deck_List, "Bottom");
                                if (sim_Cpu_4_Deck_List.Count <= 0)
                                {
                                    switch (currentCPU)
                                    {
                                        // South is this seat, so the run is a win scored from the
                                        // hands of CPU_1, CPU_2 and CPU_3.
                                        case "CPU_4":
                                            resultIndex[i].y += 1;

                                            var cpu_1 = (double)sim_Cpu_1_Deck_List.Count;
                                            cpu_1 = GameManager.gameOver_Manager.GameOverCalculation(cpu_1, sim_Cpu_1_Multiplier, sim_Winner_Multiplier);

                                            var cpu_2 = (double)sim_Cpu_2_Deck_List.Count;
                                            cpu_2 = GameManager.gameOver_Manager.GameOverCalculation(cpu_2, sim_Cpu_2_Multiplier, sim_Winner_Multiplier);

                                            var cpu_3 = (double)sim_Cpu_3_Deck_List.Count;
                                            cpu_3 = GameManager.gameOver_Manager.GameOverCalculation(cpu_3, sim_Cpu_3_Multiplier, sim_Winner_Multiplier);

                                            var results = cpu_1 + cpu_2 + cpu_3;
                                            resultIndex[i].w += (float)results;

                                            if (u >= (simulationCounts - 1) && resultIndex[i].z > 0)
                                            {
                                                resultIndex[i].z /= loseCounts;
                                            }
                                            break;
                                        case "CPU_1":
                                            loseCounts++;

                                            var cpu_1_count = (double)sim_Cpu_1_Deck_List.Count;
                                            cpu_1_count = GameManager.gameOver_Manager.GameOverCalculation(cpu_1_count, sim_Cpu_1_Multiplier, sim_Winner_Multiplier);
                                            resultIndex[i].w -= (float)cpu_1_count;

                                            if (u != 0)
                                            {
                                                if (u < (simulationCounts - 1))
                                                {
                                                    resultIndex[i].z += sim_Cpu_1_Deck_List.Count;
                                                }
                                                else
                                                {
                                                    resultIndex[i].z = (resultIndex[i].z + sim_Cpu_1_Deck_List.Count) / loseCounts;
                                                }
                                            }
                                            else
                                            {
                                                resultIndex[i].z = sim_Cpu_1_Deck_List.Count;
                                            }
                                            break;
                                        case "CPU_2":
                                            loseCounts++;

                                            var cpu_2_count = (double)sim_Cpu_2_Deck_List.Count;
                                            cpu_2_count = GameManager.gameOver_Manager.GameOverCalculation(cpu_2_count, sim_Cpu_2_Multiplier, sim_Winner_Multiplier);
                                            resultIndex[i].w -= (float)cpu_2_count;
                                            if (u != 0)
                                            {
                                                if (u < (simulationCounts - 1))
                                                {
                                                    resultIndex[i].z += sim_Cpu_2_Deck_List.Count;
                                                }
                                                else
                                                {
                                                    resultIndex[i].z = (resultIndex[i].z + sim_Cpu_2_Deck_List.Count) / loseCounts;
                                                }
                                            }
                                            else
                                            {
                                                resultIndex[i].z = sim_Cpu_2_Deck_List.Count;
                                            }
                                            break;
                                        case "CPU_3":
                                            loseCounts++;

                                            var cpu_3_count = (double)sim_Cpu_3_Deck_List.Count;
                                            cpu_3_count = GameManager.gameOver_Manager.GameOverCalculation(cpu_3_count, sim_Cpu_3_Multiplier, sim_Winner_Multiplier);
                                            resultIndex[i].w -= (float)cpu_3_count;
                                            if (u != 0)
                                            {
                                                if (u < (simulationCounts - 1))
                                                {
                                                    resultIndex[i].z += sim_Cpu_3_Deck_List.Count;
                                                }
                                                else
                                                {
                                                    resultIndex[i].z = (resultIndex[i].z + sim_Cpu_3_Deck_List.Count) / loseCounts;
                                                }
                                            }
                                            else
                                            {
                                                resultIndex[i].z = sim_Cpu_3_Deck_List.Count;
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                break;
                        }
                    }
                }
            }

            // Ranks the options by total score w, highest first, so the first entry of the sorted
            // list is the best-scoring option.
            var tempSortResult = new List<Vector4>();
            tempSortResult.AddRange(resultIndex);
            tempSortResult.Sort((a, b) => b.w.CompareTo(a.w));
            // If the best-scoring option never won a single run, its index is taken directly.
            if (tempSortResult[0].y <= 0)
            {
                tempSortResult.Sort((a, b) => b.w.CompareTo(a.w));
                // x converts back to the option index. A value equal to possibleHandsValue.Count
                // means keeping the table hand.
                randomValue = (int)tempSortResult[0].x;
            }
            else
            {
                // Otherwise this gathers the top option and every option whose w equals it. The
                // loop also meets the first entry itself, which always matches its own w.
                var tempSortResults = new List<Vector4>();
                tempSortResults.Add(tempSortResult[0]);
                for (int i = 0; i < tempSortResult.Count; i++)
                {
                    if (tempSortResult[0].w == tempSortResult[i].w)
                    {
                        tempSortResults.Add(tempSortResult[i]);
                    }
                }
                // List.Sort is not a stable sort, so among options tied on w, their earlier order
                // does not decide which one ends up first and is chosen.
                tempSortResults.Sort((a, b) => b.w.CompareTo(a.w));
                randomValue = (int)tempSortResults[0].x;
            }
        }
        else
        {
            // With no candidates, option 0 is chosen.
            randomValue = 0;
        }
        // randomHands is updated only when at least one of the four live hands holds five or fewer
        // cards. Example: counts of 8, 7, 5 and 9 fail this test because 5 is not above 5, so
        // randomHands takes the chosen index. Counts of 8, 7, 6 and 9 pass the test and leave
        // randomHands unchanged.
        if ((cpu_1_Deck_List.Count > 5) && (cpu_2_Deck_List.Count > 5) && (cpu_3_Deck_List.Count > 5) && (own_Deck_List.Count > 5))
        {

        }
        else
        {
            randomHands = randomValue;
        }
    }
}
