/*
 * Handles a left-mouse release on the game table. It casts a ray from the main camera through the
 * cursor, and the name of the object it hits selects which on-screen button action runs. The
 * actions share a set of fields. own_Deck_List holds the player's card values and
 * own_DeckTransform_List holds the matching card objects at the same index. currentSelections and
 * currentTransforms hold the raised cards, while smart_Counter and smart_Index record which hint
 * kind is shown and which candidate is current. Hint actions set smart_Counter, clear
 * smartTransform_List, call HandsCheck and then read candidate groups back from
 * smartTransform_List, so HandsCheck must run after the counter is set; playing, or passing on a
 * hand already on the table, moves handOrder from South to East.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class GamePlayManager : MonoBehaviour
{
    #region MouseDetection

    /// <summary>
    /// Acts only on the frame the left button is released, because GetMouseButtonUp(0) is true for
    /// that single frame; holding the button down does nothing until release. Every button case
    /// works on shared GamePlayManager fields, so the order of steps inside each case matters, and
    /// several cases rely on values such as smart_Counter left behind by an earlier click.
    /// </summary>
    public void MouseDetection()
    {

        if (Input.GetMouseButtonUp(0))//當mouse左鍵放開
        {
            // These two are reset on every release before the ray is cast, so they are cleared
            // even when the click lands on empty space or on an object that matches no button
            // case.
            shouldPlayAnimation = false;

            tempTouchSelection = null;

            RaycastHit hit;

            // The ray starts at the cursor and goes through Camera.main; the scene needs a camera
            // tagged MainCamera, otherwise Camera.main is null and this line throws before any
            // button is handled.
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);


            // Only colliders within 100 world units count. A click that hits nothing skips every
            // case below, so no sound plays and nothing changes beyond the two resets above.
            if (Physics.Raycast(ray, out hit, 100f) == true)//偵測mouse點擊位置
            {
                // Any hit that is not tagged Card plays the first effect clip, including objects
                // whose names match no case. While isNoHand is true, every such click is silent.
                // Clicking a card never plays this sound here.
                if (hit.transform.tag != "Card" && isNoHand == false) {

                    button_AudioPlayer.PlayOneShot(gameManager.effectClips[0]);

                }

                // The hit object's name picks the action, so a button renamed in the scene falls
                // through to the empty default case and keeps only the click sound. Names are
                // compared exactly, including case.
                switch (hit.transform.name)
                {
                    // Flips the persisted HideBar flag and slides the bottom bar to match. Trace:
                    // with HideBar stored as true, the click writes false, plays Buttons_Show and
                    // sets the label to On; the next click writes true, plays Buttons_Hide and
                    // sets Off. The label therefore reads On while the bar is shown.
                    case "btn_Quick":

                        // The flag is read through ObscuredPrefs on each click rather than from a
                        // field, so the stored value alone decides which way the toggle goes.
                        if (ObscuredPrefs.GetBool("HideBar"))
                        {
                            ObscuredPrefs.SetBool("HideBar", false);
                            bottom_Transform.GetComponent<Animation>().Play("Buttons_Show");
                            hideText.text = "On";
                        }
                        else
                        {
                            ObscuredPrefs.SetBool("HideBar", true);
                            bottom_Transform.GetComponent<Animation>().Play("Buttons_Hide");
                            hideText.text = "Off";
                        }
                        break;

                    // The sprite is set to btn_setting before any check, so the button's look
                    // changes even when the request below is refused.
                    case "btn_Setting":

                            hit.transform.GetComponent<tk2dSprite>().SetSprite("btn_setting");

                            // Settings open only after drawing has finished and while
                            // cpu_1_Deck_List, cpu_2_Deck_List, cpu_3_Deck_List and own_Deck_List
                            // all still hold cards. Once any of them is empty, the click changes
                            // nothing but the sprite.
                            if (hasFinishedDrawing == true && cpu_1_Deck_List.Count > 0 && cpu_2_Deck_List.Count > 0 && cpu_3_Deck_List.Count > 0 && own_Deck_List.Count > 0)
                            {

                                // The current scene state picks the route. From Playing, the mask
                                // is shown and the state becomes InitializingSetting. From any
                                // other state, the game is sent to TransitionSetting and the mask
                                // is left as it is.
                                switch (GameManager.sceneState)
                                {

                                    case State.Playing:

                                        // The mask object is activated only on the Playing path,
                                        // in the same click that changes the state.
                                        mask_Obj.SetActive(true);

                                        GameManager.sceneState = State.InitializingSetting;

                                        break;

                                    default:

                                        // Every state other than Playing goes here, including a
                                        // state that is already a settings state.
                                        GameManager.sceneState = State.TransitionSetting;

                                        break;

                                }

                            }

                        break;
                    // Restores the reset button's pink halves, plays Button_Out and lowers every
                    // raised card. It then zeroes the hint position so the next hint press starts
                    // over.
                    case "btn_Reset":

                        btn_Reset_Sprite.FindChild("Left").GetComponent<tk2dSprite>().SetSprite("btn_bg_pink");
                        btn_Reset_Sprite.FindChild("Right").GetComponent<tk2dSprite>().SetSprite("btn_bg_pink");
                        btn_Reset_Sprite.GetComponent<Animation>().Play("Button_Out");

                        // Walks the player's card objects by index. Each one needs a child named
                        // Card carrying Cards, Animation and tk2dSprite components, otherwise
                        // GetComponent returns null and the access throws.
                        for (int i = 0; i < own_DeckTransform_List.Count; i++)
                        {

                            // Only raised cards are touched; lowered cards keep their state and
                            // colour on this pass.
                            if (own_DeckTransform_List[i].FindChild("Card").GetComponent<Cards>().selfState == State.Up)
                            {

                                // State is set before the animation plays, so the card already
                                // counts as Down while Card_Down is still running.
                                own_DeckTransform_List[i].FindChild("Card").GetComponent<Cards>().selfState = State.Down;

                                own_DeckTransform_List[i].FindChild("Card").GetComponent<Animation>().Play("Card_Down");

                                // The selection lists are emptied each time a raised card is
                                // found. After the loop nothing is selected, however many cards
                                // were up.
                                currentSelections.Clear();
                                currentTransforms.Clear();

                                // HandsCheck runs again with the now empty selection passed as
                                // both arguments, so whatever it derives from the selection is
                                // recomputed for no cards.
                                HandsCheck(currentSelections, currentSelections);

                                // currentTransforms was cleared just above, so this branch runs.
                                // Every card and each of its child sprites goes back to full
                                // white, undoing the grey used to dim cards outside a hint.
                                if (currentTransforms.Count <= 0)
                                {
                                    foreach (Transform card in own_DeckTransform_List)
                                    {
                                        card.FindChild("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                        // Each child of the Card object is assumed to have a
                                        // tk2dSprite; a child without one would throw here.
                                        foreach (Transform card_child in card.FindChild("Card"))
                                        {
                                            card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                        }
                                        
                                    }

                                }


                            }

                        }

                        // smart_Index 0 and smart_Counter "0" match none of the cycling cases. The
                        // next hint button or Tip press therefore takes its default branch and
                        // builds fresh candidates from the current hand.
                        smart_Index = 0;

                        smart_Counter = "0";

                        break;
                    // A pass is honoured only on the player's turn, when handOrder is South, and
                    // only when someone else made the last play. The two nested switches ignore
                    // every other combination without any feedback.
                    case "btn_Pass":

                        switch (handOrder)
                        {
                            case HandOrder.South:

                                // When currentUpperHandOrder is South, the player made the last
                                // play and cannot pass. The click does nothing at all, not even
                                // the button animation.
                                switch (currentUpperHandOrder)
                                {
                                    case HandOrder.South:

                                        break;
                                    default:

                                        // The green halves are restored and the button's running
                                        // animation is stopped before the table hand is checked.
                                        btn_Pass_Sprite.FindChild("Left").GetComponent<tk2dSprite>().SetSprite("btn_bg_green");
                                        btn_Pass_Sprite.FindChild("Right").GetComponent<tk2dSprite>().SetSprite("btn_bg_green");
                                        btn_Pass_Sprite.GetComponent<Animation>().Stop();

                                        // Hint state is reset so a later hint press rebuilds its
                                        // candidates instead of cycling an old list.
                                        smart_Index = 0;

                                        smart_Counter = "0";
                                        

                                        // x holds the table's hand kind, where 0 and 100 both mean
                                        // there is no hand to beat. Trace: with a pair on the
                                        // table, x is 2 and the pass goes through; with x at 100
                                        // after a cleared table, the else branch only plays
                                        // Button_Out.
                                        if (currentTableHands.x != 100 && currentTableHands.x != 0)
                                        {
                                            // The player's table area is reset before the Pass
                                            // animation plays on it, so the animation starts from
                                            // an empty slot.
                                            Reset(playerTableTransforms);

                                            playerTableTransforms.GetComponent<Animation>().Play("Pass");

                                            // The middle buttons slide out because the turn is
                                            // leaving the player.
                                            middleButtonsAnim.Play("Middle_Out");

                                            switch (currentUpperHandOrder)
                                            {
                                                case HandOrder.South:

                                                    currentTableHands = new Vector4(100f, 0f, 0f, 0f);

                                                    break;
                                            }

                                            // The turn moves to East; playOrder copies this value
                                            // at the end of the case.
                                            handOrder = HandOrder.East;

                                            // ButtonReset is called with 0 after handOrder has
                                            // already been set to East.
                                            ButtonReset(0);

                                            // Raised cards are lowered with the same steps as the
                                            // Reset button, so no selection carries over into the
                                            // next turn.
                                            for (int i = 0; i < own_DeckTransform_List.Count; i++)
                                            {

                                                if (own_DeckTransform_List[i].FindChild("Card").GetComponent<Cards>().selfState == State.Up)
                                                {

                                                    own_DeckTransform_List[i].FindChild("Card").GetComponent<Cards>().selfState = State.Down;

                                                    own_DeckTransform_List[i].FindChild("Card").GetComponent<Animation>().Play("Card_Down");

                                                    currentSelections.Clear();
                                                    currentTransforms.Clear();

                                                    HandsCheck(currentSelections, currentSelections);

                                                    if (currentTransforms.Count <= 0)
                                                    {
                                                        foreach (Transform card in own_DeckTransform_List)
                                                        {
                                                            card.FindChild("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                            foreach (Transform card_child in card.FindChild("Card"))
                                                            {
                                                                card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                            }

                                                        }

                                                    }


                                                }

                                            }

                                            // If the no-hand notice is up, isNoHand is cleared and
                                            // NoHand_Out plays, so the notice does not stay on
                                            // screen after the pass.
                                            if (isNoHand == true)
                                            {

                                                isNoHand = false;

                                                noHand_Transform.FindChild("noCards_").GetComponent<Animation>().Play("NoHand_Out");

                                            }

                                        }
                                        else
                                        {

                                            // On an empty or cleared table (x of 0 or 100) the
                                            // pass is refused. Only Button_Out plays, handOrder
                                            // stays South and the hint state is still reset.
                                            btn_Pass_Sprite.GetComponent<Animation>().Play("Button_Out");

                                        }

                                        // playOrder copies handOrder whichever branch ran: East
                                        // after an accepted pass, still South after a refused one.
                                        playOrder = handOrder;

                                        break;
                                }

                                break;
                        }

                        break;
                    // Plays the raised cards on the player's turn when canPlayHands allows it. The
                    // cards move out of both hand lists onto the table, the hand is re-sorted and
                    // re-scored, and the turn passes to East.
                    case "btn_Play":

                        switch (handOrder)
                        {
                            case HandOrder.South:

                                // canPlayHands gates the whole play and is cleared below once the
                                // cards are out, so a second click in the same turn does nothing.
                                if (canPlayHands == true)
                                {

                                    btn_Play_Sprite.FindChild("Left").GetComponent<tk2dSprite>().SetSprite("btn_bg_green");
                                    btn_Play_Sprite.FindChild("Right").GetComponent<tk2dSprite>().SetSprite("btn_bg_green");

                                    btn_Play_Sprite.GetComponent<Animation>().Stop();

                                    // The selection's hand value becomes the table hand. Its x,
                                    // the hand kind, decides the sorting below and is what later
                                    // hint builds read.
                                    currentTableHands = currentHands;

                                    // ResultCheck runs while the played cards are still in
                                    // own_Deck_List, before the removal loop below takes them out.
                                    ResultCheck(currentSelections, own_Deck_List, handOrder);

                                    // These collect, in matching order, the z value and the
                                    // transform of each played card found in the hand.
                                    List<float> selectionZ_List = new List<float>();
                                    List<Transform> selectionTransform_List = new List<Transform>();

                                    // Kind 5 is a full house. Its transforms are ordered one of
                                    // two ways depending on whether the three matching cards have
                                    // the lowest x.
                                    if (currentTableHands.x == 5)
                                    {

                                            // Sorting by x puts equal values next to each other,
                                            // which the test below relies on.
                                            currentSelections.Sort(delegate(Vector3 a, Vector3 b)
                                            {
                                                return a.x.CompareTo(b.x);
                                            });

                                            // Trace: x values 3,3,3,9,9 sort to the same order;
                                            // the first three match and 3 < 9, so the transforms
                                            // are sorted by descending local x. With 4,4,9,9,9 the
                                            // test fails and they are sorted ascending.
                                            if ((currentSelections[0].x == currentSelections[1].x &&
                                                currentSelections[0].x == currentSelections[2].x &&
                                                currentSelections[0].x < currentSelections[3].x))
                                            {
                                                // Descending local x reverses the on-screen
                                                // left-to-right order of the selected cards before
                                                // they are placed.
                                                currentTransforms.Sort(delegate(Transform a, Transform b)
                                                {
                                                    return b.localPosition.x.CompareTo(a.localPosition.x);
                                                });
                                            }
                                            else
                                            {
                                                // Ascending local x keeps the selected cards in
                                                // on-screen left-to-right order.
                                                currentTransforms.Sort(delegate(Transform a, Transform b)
                                                {
                                                    return a.localPosition.x.CompareTo(b.localPosition.x);
                                                });
                                            }

                                    }
                                    else
                                    {

                                        // Every other kind is placed in on-screen left-to-right
                                        // order.
                                        currentTransforms.Sort(delegate(Transform a, Transform b)
                                        {
                                            return a.localPosition.x.CompareTo(b.localPosition.x);
                                        });

                                        // For kind 8, a flush, currentFlush is also copied to
                                        // currentTableFlush along with the table hand.
                                        if (currentTableHands.x == 8)
                                        {
                                            currentTableFlush = currentFlush;
                                        }

                                    }


                                    // The body ends by clearing currentTransforms, so the loop
                                    // stops after the pass that moves the cards; with nothing
                                    // selected it is skipped entirely.
                                    while (currentTransforms.Count > 0)//將玩家選擇的卡牌打出到桌面
                                    {

                                        // Each selected transform is matched by reference against
                                        // the hand's transforms to find its index.
                                        for (int s = 0; s < currentTransforms.Count; s++)
					                    {

                                            for (int h = 0; h < own_DeckTransform_List.Count; h++)
                                            {

                                                if (own_DeckTransform_List[h] == currentTransforms[s])//取得玩家選擇卡牌實際位置
                                                {

                                                    // The value at index h is taken for the transform at
                                                    // index h, so own_Deck_List and
                                                    // own_DeckTransform_List must line up by index. z is
                                                    // kept as the card's identity for the next step.
                                                    selectionZ_List.Add(own_Deck_List[h].z);

                                                    selectionTransform_List.Add(own_DeckTransform_List[h]);

                                                }

                                            }
					
					                    }

                                        List<Vector3> selectionXYZ_List = new List<Vector3>();//玩家選擇的卡牌數值集合

                                        // Values are found again by z, so each card's z must be
                                        // unique in the hand. Two cards sharing a z would both be
                                        // pulled out for one selected card.
                                        foreach (float z in selectionZ_List)
                                        {

                                            for (int i = 0; i < own_Deck_List.Count; i++)
                                            {
                                                if (own_Deck_List[i].z == z)//取得玩家選擇卡牌數值集合
                                                {
                                                    selectionXYZ_List.Add(own_Deck_List[i]);

                                                    // Each value leaves the hand as soon as it is
                                                    // copied, so own_Deck_List shrinks here while the
                                                    // transform list shrinks in the next loop.
                                                    own_Deck_List.Remove(own_Deck_List[i]);
                                                }
                                            }

                                        }

                                        // A transform leaves the hand only if it is still present,
                                        // so a transform collected twice is removed once.
                                        foreach (Transform selectionTransform in selectionTransform_List)
                                        {

                                            if (own_DeckTransform_List.Contains(selectionTransform))
                                            {
                                                own_DeckTransform_List.Remove(selectionTransform);
                                            }

                                        }

                                        // CardPlacement receives the sorted transforms, the
                                        // matching values and the player's table area, after the
                                        // cards have already left both hand lists.
                                        CardPlacement(currentTransforms, selectionXYZ_List, playerTableTransforms);

                                        // Clearing both selection lists ends the while loop and
                                        // leaves nothing selected for the steps below.
                                        currentTransforms.Clear();
                                        currentSelections.Clear();
                                        
                                    }

                                    // Both hand lists are re-sorted after the removal, the
                                    // transforms by screen x and the values by x, so the two lists
                                    // can be indexed together again before SortPlayerCards runs.
                                    own_DeckTransform_List.Sort(delegate(Transform a, Transform b)
                                    {
                                        return a.localPosition.x.CompareTo(b.localPosition.x);
                                    });
                                    
                                    own_Deck_List.Sort(delegate(Vector3 a, Vector3 b)
                                    {
                                        return a.x.CompareTo(b.x);
                                    });
                                
                                    // SortPlayerCards runs on the reduced hand before HandsCheck
                                    // scores it.
                                    SortPlayerCards();

                                    // Called with the remaining hand rather than the selection,
                                    // after both lists have been sorted.
                                    HandsCheck(own_Deck_List, currentSelections);//重新偵測手排組合

                                    canPlayHands = false;//打出手牌完，不得於打出直到手牌被摸下

                                    // South now holds the table, so a Pass click is ignored until
                                    // another seat plays over it.
                                    currentUpperHandOrder = HandOrder.South;

                                    // The turn goes to East, the same result as an accepted pass.
                                    handOrder = HandOrder.East;

                                    // Every remaining card returns to full white, so dimming from
                                    // a hint does not last into the next turn.
                                    foreach (Transform card in own_DeckTransform_List)
                                    {
                                        card.FindChild("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                        foreach (Transform card_child in card.FindChild("Card"))
                                        {
                                            card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                        }
                                    }
                                    
                                    // Counter "0" makes the next hint press rebuild from the
                                    // smaller hand instead of cycling groups that may hold cards
                                    // already played.
                                    smart_Counter = "0";
                                    smart_Index = 0;

                                    // The middle buttons slide out and ButtonReset(0) runs, as on
                                    // an accepted pass.
                                    middleButtonsAnim.Play("Middle_Out");

                                    ButtonReset(0);

                                    // With exactly one card left, LastOneCheck is called with
                                    // lastOne_Player.
                                    if (own_Deck_List.Count > 0 && own_Deck_List.Count == 1)//如果玩家剩下一張牌，判斷哪位角色有大牌跟著打出
                                    {
                                        LastOneCheck(lastOne_Player);
                                    }

                                    // Any card still raised is lowered and the selections are
                                    // emptied again, with the same steps as the Reset button.
                                    for (int i = 0; i < own_DeckTransform_List.Count; i++)
                                    {
                                        if (own_DeckTransform_List[i].FindChild("Card").GetComponent<Cards>().selfState == State.Up)
                                        {
                                            own_DeckTransform_List[i].FindChild("Card").GetComponent<Cards>().selfState = State.Down;

                                            own_DeckTransform_List[i].FindChild("Card").GetComponent<Animation>().Play("Card_Down");

                                            currentSelections.Clear();
                                            currentTransforms.Clear();

                                            HandsCheck(currentSelections, currentSelections);

                                            if (currentTransforms.Count <= 0)
                                            {
                                                foreach (Transform card in own_DeckTransform_List)
                                                {
                                                    card.FindChild("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                    foreach (Transform card_child in card.FindChild("Card"))
                                                    {
                                                        card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                    }

                                                }

                                            }


                                        }

                                    }

                                    // playOrder follows handOrder, which is now East.
                                    playOrder = handOrder;

                                }

                                break;
                        }
                        break;
                    // The hint button. When isNoHand is false, it raises the next playable group.
                    // When isNoHand is true on the player's turn with a hand on the table, it acts
                    // as a pass.
                    case "btn_Tip":

                        // The button feedback plays on every click, before either branch decides
                        // what to do.
                        btn_Tip_Sprite.FindChild("Left").GetComponent<tk2dSprite>().SetSprite("btn_bg_green");
                        btn_Tip_Sprite.FindChild("Right").GetComponent<tk2dSprite>().SetSprite("btn_bg_green");
                        btn_Tip_Sprite.GetComponent<Animation>().Play("Button_Out");

                        if (isNoHand == false)
                        {

                            // Counter "10" means a tip list is already built, so the click moves
                            // to the next entry. Any other value, including "0" and the codes set
                            // by the single-kind hint buttons, rebuilds the list.
                            switch (smart_Counter)//提示排組
                            {
                                default://提示所有可打的排組

                                    // The candidate list starts empty before the build.
                                    smartTransform_List.Clear();

                                    if (smartTransform_List.Count <= 0)
                                    {
                                        // A new tipTransform_List drops the tips of any earlier
                                        // build, so entries never pile up across builds.
                                        tipTransform_List = new List<List<Transform>>();

                                        // The kinds offered depend on the table hand read from
                                        // currentTableHands.x. A kind code with no case leaves
                                        // tipTransform_List empty and nothing is highlighted.
                                        switch ((int)currentTableHands.x)
                                        {
                                            // With nothing on the table, every kind the hand holds
                                            // is offered.
                                            case 0://目前桌面上沒有手牌

                                                // smart_Index starts at -1 so that the increment
                                                // after the build selects entry 0 on this first
                                                // press.
                                                smart_Index = -1;
                                                smartTransform_List.Clear();

                                                // HandsCheck runs once with the previous counter
                                                // before any kind is requested; the btn_ count
                                                // fields tested next are read after this call.
                                                HandsCheck(own_Deck_List, currentSelections);

                                                // Each kind uses the same steps: clear the candidate
                                                // list, set smart_Counter to the kind code, run
                                                // HandsCheck, and append whatever
                                                // smartTransform_List then holds. The code must be
                                                // set before the call, or the wrong kind is
                                                // collected.
                                                if (btn_straightCounts > 0)
                                                {

                                                    smartTransform_List.Clear();

                                                    // Kind code 4 is straights, the same code the
                                                    // btn_Straight case uses.
                                                    smart_Counter = "4";

                                                    HandsCheck(own_Deck_List, currentSelections);

                                                    if (smartTransform_List.Count > 0)
                                                    {
                                                        // AddRange copies the group references into
                                                        // tipTransform_List, so clearing smartTransform_List
                                                        // afterwards removes only that list's own
                                                        // references.
                                                        tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                                    }

                                                    smartTransform_List.Clear();

                                                }

                                                // Code 8, flushes, gated here by btn_flushCounts.
                                                if (btn_flushCounts > 0)
                                                {

                                                    smartTransform_List.Clear();

                                                    smart_Counter = "8";

                                                    HandsCheck(own_Deck_List, currentSelections);

                                                    if (smartTransform_List.Count > 0)
                                                    {
                                                        tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                                    }

                                                    smartTransform_List.Clear();

                                                }

                                                // Code 5, full houses, gated by btn_fullHouseCounts.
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

                                                // Code 3, three of a kind, gated by btn_toakCounts.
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

                                                // Code 2, pairs, gated by btn_pairCounts.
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

                                                // Singles, code 1, are requested with no count
                                                // check, unlike every other kind in this case.
                                                smart_Counter = "1";

                                                HandsCheck(own_Deck_List, currentSelections);

                                                if (smartTransform_List.Count > 0)
                                                {
                                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                                }

                                                smartTransform_List.Clear();

                                                // Four of a kind and straight flushes are appended
                                                // after the singles, so they come last in the cycle.
                                                // Trace: one straight, two pairs and five singles
                                                // give entries 0 for the straight, 1 and 2 for the
                                                // pairs and 3 to 7 for the singles, then any four of
                                                // a kind.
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

                                                if (btn_straightflushCounts > 0)
                                                {

                                                    smartTransform_List.Clear();

                                                    // Code 7, straight flushes, gated by
                                                    // btn_straightflushCounts.
                                                    smart_Counter = "7";

                                                    HandsCheck(own_Deck_List, currentSelections);

                                                    if (smartTransform_List.Count > 0)
                                                    {
                                                        tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                                    }

                                                    smartTransform_List.Clear();

                                                }

                                                break;
                                            // A single on the table is answered only with singles,
                                            // so code 1 is the only kind requested.
                                            case 1://目前桌面上的手排為單張

                                                smart_Index = -1;
                                                smartTransform_List.Clear();

                                                // As in every case, HandsCheck runs first with the
                                                // old counter and then again once the kind code is
                                                // set.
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
                                            // A pair on the table is answered only with pairs,
                                            // code 2.
                                            case 2://目前桌面上的手排為對子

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
                                            // Three of a kind on the table is answered only with
                                            // code 3.
                                            case 3://目前桌面上的手排為三條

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
                                            // Over a straight, straights come first, followed by
                                            // flush, full house, four of a kind and straight
                                            // flush, each when its count is above zero.
                                            case 4://目前桌面上的手排為順子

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

                                                // Here flushes are gated on currentFlushCounts, and
                                                // four of a kind and straight flushes on their
                                                // current counts, while full houses use
                                                // btn_fullHouseCounts.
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

                                                // Code 6, four of a kind, gated on
                                                // currentFoAKCounts.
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

                                                // Code 7, straight flushes, gated on
                                                // currentStraightFlushCounts.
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


                                                break;
                                            // Over a flush, flushes and full houses are requested
                                            // with no count check; four of a kind and straight
                                            // flushes only when their current counts are positive.
                                            case 8://目前桌面上的手排為同花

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

                                                // Full houses, code 5, come second in the cycle
                                                // after flushes.
                                                smart_Counter = "5";

                                                HandsCheck(own_Deck_List, currentSelections);

                                                if (smartTransform_List.Count > 0)
                                                {
                                                    tipTransform_List.AddRange(new List<List<Transform>>(smartTransform_List));
                                                }

                                                smartTransform_List.Clear();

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

                                                break;
                                            // Over a full house come full houses, then four of a
                                            // kind and straight flushes when their counts allow.
                                            case 5://目前桌面上的手排為葫蘆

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

                                                break;
                                            // Over four of a kind come four of a kind, then
                                            // straight flushes when counted.
                                            case 6://目前桌面上的手排為鐵支

                                                smart_Index = -1;
                                                smartTransform_List.Clear();

                                                HandsCheck(own_Deck_List, currentSelections);

                                                smart_Counter = "6";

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

                                                break;
                                            // Only straight flushes, code 7, are offered over a
                                            // straight flush.
                                            case 7://目前桌面上的手排為同花順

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
                                            // Kind 100, a cleared table, offers the same kinds in
                                            // the same order as an empty table. Unlike the
                                            // empty-table case, it gates flushes on
                                            // currentFlushCounts and does not clear the candidate
                                            // list before each kind, relying on the clear after
                                            // the previous kind.
                                            case 100://目前桌面上桌排被清除

                                                smart_Index = -1;
                                                smartTransform_List.Clear();

                                                HandsCheck(own_Deck_List, currentSelections);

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

                                                break;
                                        }

                                        // Counter "10" marks the list as built, so the next Tip
                                        // press takes the cycling case instead of rebuilding.
                                        smart_Counter = "10";//重計提示集合

                                        smartTransform_List.Clear();

                                        // HandsCheck runs with counter "10" and an emptied
                                        // candidate list before the selection is cleared.
                                        HandsCheck(own_Deck_List, currentSelections);

                                        // The selection is rebuilt below from the chosen tip, so
                                        // it starts empty.
                                        currentSelections.Clear();
                                        currentTransforms.Clear();

                                        // With no tips at all, nothing is highlighted on this
                                        // first press and every card keeps its state and colour.
                                        if (tipTransform_List.Count > 0)
                                        {

                                            // Trace: smart_Index is -1 after the build and the
                                            // increment gives 0, the first tip. With three tips,
                                            // later presses in the "10" case give 1, then 2, then
                                            // 3, which is past the last index 2, so it wraps to 0.
                                            smart_Index++;

                                            if (smart_Index > tipTransform_List.Count - 1)
                                            {
                                                smart_Index = 0;
                                            }

                                            // Every hand card is visited. Cards in the chosen tip
                                            // are raised and selected; all others are lowered if
                                            // needed and dimmed.
                                            for (int i = 0; i < own_DeckTransform_List.Count; i++)
                                            {

                                                // Membership is tested by transform reference, so a
                                                // tip matches only card objects still in the hand.
                                                if (tipTransform_List[smart_Index].Contains(own_DeckTransform_List[i]))
                                                {

                                                    switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                    {
                                                        // A lowered card in the tip is raised, shown at full
                                                        // colour and added to both selection lists at its
                                                        // own index.
                                                        case State.Down:

                                                            own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Up;

                                                            own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Up");

                                                            own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                            foreach (Transform card_child in own_DeckTransform_List[i].Find("Card"))
                                                            {
                                                                card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                            }

                                                            currentSelections.Add(own_Deck_List[i]);
                                                            currentTransforms.Add(own_DeckTransform_List[i]);

                                                            // HandsCheck runs again after each card is added,
                                                            // with the growing selection as both arguments, so
                                                            // the last call sees the whole tip.
                                                            HandsCheck(currentSelections, currentSelections);

                                                            break;
                                                        // A card already raised stays up and is only added
                                                        // to the selection, so Card_Up does not replay.
                                                        case State.Up:

                                                            currentSelections.Add(own_Deck_List[i]);
                                                            currentTransforms.Add(own_DeckTransform_List[i]);

                                                            HandsCheck(currentSelections, currentSelections);

                                                            break;
                                                    }

                                                }
                                                else
                                                {

                                                    // For cards outside the tip, a raised one is lowered
                                                    // and dropped from the selection lists, while a
                                                    // lowered one keeps its state. Both end up greyed.
                                                    switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                    {
                                                        case State.Up:

                                                            if (currentSelections.Contains(own_Deck_List[i]))//清除先前選取紀錄
                                                            {
                                                                currentSelections.Remove(own_Deck_List[i]);
                                                            }
                                                            if (currentTransforms.Contains(own_DeckTransform_List[i]))
                                                            {
                                                                currentTransforms.Remove(own_DeckTransform_List[i]);
                                                            }

                                                            own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                            own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                            break;
                                                    }

                                                    // Setting red, green and blue to 0.5 with alpha 1
                                                    // draws the card at half brightness while it stays
                                                    // opaque; full white at 1 undoes it.
                                                    float colorz = .5f;

                                                    own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);

                                                    foreach (Transform card_child in own_DeckTransform_List[i].Find("Card"))
                                                    {
                                                        card_child.GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);
                                                    }

                                                }

                                            }

                                        }

                                        break;
                                    }

                                    break;
                                // Repeated presses walk the list built earlier without rebuilding
                                // it. Play, Pass and Reset all set the counter to "0", so the list
                                // is rebuilt after any of them.
                                case "10"://重複按下提示按鈕時

                                    smartTransform_List.Clear();

                                    // The same HandsCheck and clearing steps as at the end of a
                                    // build run before moving on to the next tip.
                                    HandsCheck(own_Deck_List, currentSelections);

                                    currentSelections.Clear();
                                    currentTransforms.Clear();

                                    if (tipTransform_List.Count > 0)
                                    {

                                        // Advances with wrap-around, as traced for the first
                                        // press; a list of one tip keeps showing entry 0.
                                        smart_Index++;

                                        if (smart_Index > tipTransform_List.Count - 1)
                                        {
                                            smart_Index = 0;
                                        }

                                        // Highlighting repeats the build branch's loop for the
                                        // newly chosen tip.
                                        for (int i = 0; i < own_DeckTransform_List.Count; i++)
                                        {

                                            // A card belongs to the tip only if its transform is
                                            // in the stored group, compared by reference.
                                            if (tipTransform_List[smart_Index].Contains(own_DeckTransform_List[i]))
                                            {

                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {
                                                    case State.Down:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Up;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Up");

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                        foreach (Transform card_child in own_DeckTransform_List[i].Find("Card"))
                                                        {
                                                            card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                        }

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                    case State.Up:

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                }

                                            }
                                            else
                                            {

                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {
                                                    // Any raised card outside the new tip is lowered, so
                                                    // only one tip is shown at a time.
                                                    case State.Up:

                                                        if (currentSelections.Contains(own_Deck_List[i]))
                                                        {
                                                            currentSelections.Remove(own_Deck_List[i]);
                                                        }
                                                        if (currentTransforms.Contains(own_DeckTransform_List[i]))
                                                        {
                                                            currentTransforms.Remove(own_DeckTransform_List[i]);
                                                        }

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                        break;
                                                }

                                                // Cards outside the tip are dimmed to half
                                                // brightness whether or not they were raised.
                                                float colorz = .5f;

                                                own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);

                                                foreach (Transform card_child in own_DeckTransform_List[i].Find("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);
                                                }

                                            }

                                        }

                                    }
                                    else
                                    {
                                        
                                        // With an empty tip list, every raised card is lowered and
                                        // all cards return to full white.
                                        foreach (Transform card in own_DeckTransform_List)
                                        {

                                            switch (card.Find("Card").GetComponent<Cards>().selfState)
                                            {
                                                case State.Up:

                                                    card.Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                    card.Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                    break;
                                            }

                                            card.Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                            foreach (Transform card_child in card.Find("Card"))
                                            {
                                                card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                            }

                                        }

                                    }

                                    break;
                            }

                        }
                        else if (handOrder == HandOrder.South && currentTableHands.x != 100 && currentTableHands.x != 0)
                        {

                            // Reached when isNoHand is set, it is the player's turn and a hand is
                            // on the table. The click passes like btn_Pass, but it does not check
                            // currentUpperHandOrder and does not reset the hint counter.
                            btn_Tip_Sprite.GetComponent<Animation>().Stop();

                            // Same order as a pass: reset the table area, play Pass, hide the
                            // middle buttons, then hand the turn to East.
                            Reset(playerTableTransforms);

                            playerTableTransforms.GetComponent<Animation>().Play("Pass");

                            middleButtonsAnim.Play("Middle_Out");

                            switch (currentUpperHandOrder)
                            {
                                case HandOrder.South:

                                    currentTableHands = new Vector4(100f, 0f, 0f, 0f);

                                    break;
                            }

                            // The turn moves to East, and playOrder copies it at the end.
                            handOrder = HandOrder.East;

                            ButtonReset(0);

                            // Raised cards are lowered with the same steps used by Reset and Pass.
                            for (int i = 0; i < own_DeckTransform_List.Count; i++)
                            {

                                if (own_DeckTransform_List[i].FindChild("Card").GetComponent<Cards>().selfState == State.Up)
                                {

                                    own_DeckTransform_List[i].FindChild("Card").GetComponent<Cards>().selfState = State.Down;

                                    own_DeckTransform_List[i].FindChild("Card").GetComponent<Animation>().Play("Card_Down");

                                    currentSelections.Clear();
                                    currentTransforms.Clear();

                                    HandsCheck(currentSelections, currentSelections);

                                    if (currentTransforms.Count <= 0)
                                    {
                                        foreach (Transform card in own_DeckTransform_List)
                                        {
                                            card.FindChild("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                            foreach (Transform card_child in card.FindChild("Card"))
                                            {
                                                card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                            }

                                        }

                                    }


                                }

                            }

                            // Besides hiding the notice, this path returns every card to full
                            // white; the hint buttons leave card colours alone while isNoHand is
                            // true.
                            if (isNoHand == true)
                            {

                                isNoHand = false;

                                noHand_Transform.FindChild("noCards_").GetComponent<Animation>().Play("NoHand_Out");

                                foreach (Transform card in own_DeckTransform_List)
                                {
                                    card.FindChild("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                    foreach (Transform card_child in card.FindChild("Card"))
                                    {
                                        card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                    }

                                }

                            }

                            // playOrder becomes East, as after btn_Pass.
                            playOrder = handOrder;

                        }

                        break;
                    // Shows pairs one at a time. The first press after any other hint builds the
                    // list and raises entry 0, and each further press raises the next pair. Before
                    // drawing finishes, only the button animation plays.
                    case "btn_Pair":

                        hit.transform.GetComponent<Animation>().Play("Button_Out");

                        // Button_Idle is queued to start once Button_Out ends.
                        hit.transform.GetComponent<Animation>().PlayQueued("Button_Idle");

                        if (hasFinishedDrawing == true)
                        {

                            // Counter "2" means the stored list holds pairs. Trace: after Pair
                            // then Toak the counter is "3", so the next Pair press takes the
                            // default branch and rebuilds the pairs from index 0.
                            switch (smart_Counter)
                            {

                                case "2":

                                    // If the stored list is empty, every card is lowered instead
                                    // of cycling.
                                    if (smartTransform_List.Count > 0)
                                    {

                                        // The selection is rebuilt from scratch for the next pair.
                                        currentSelections.Clear();
                                        currentTransforms.Clear();

                                        // Trace with two pairs stored: index 0 becomes 1, the
                                        // second pair. The next press gives 2, past the last index
                                        // 1, so it wraps back to 0.
                                        smart_Index++;

                                        if (smart_Index > smartTransform_List.Count - 1)
                                        {
                                            smart_Index = 0;
                                        }

                                        for (int i = 0; i < own_DeckTransform_List.Count; i++)
                                        {

                                            // Cards are matched to the group by transform
                                            // reference, then raised and selected by the same
                                            // index in both hand lists.
                                            if (smartTransform_List[smart_Index].Contains(own_DeckTransform_List[i]))
                                            {

                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {
                                                    case State.Down:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Up;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Up");

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                        foreach (Transform card_child in own_DeckTransform_List[i].Find("Card"))
                                                        {
                                                            card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                        }

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        // HandsCheck sees the selection grow one card at a
                                                        // time, and after the pair's last card it holds the
                                                        // whole pair.
                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                    case State.Up:

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                }

                                            }
                                            else
                                            {

                                                // Cards outside the pair are lowered if raised and
                                                // then greyed. Unlike Tip, they need no removal from
                                                // the selection, which was cleared above.
                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {

                                                    case State.Up:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                        break;

                                                }

                                                // Half brightness with full alpha marks cards that
                                                // are not part of the hint.
                                                float colorz = .5f;

                                                own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);

                                                foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);
                                                }

                                            }

                                        }


                                    }
                                    else
                                    {

                                        // With no pairs, every card is lowered, and colour is
                                        // restored only while isNoHand is false, so any grey
                                        // already on the cards is kept while isNoHand is true.
                                        foreach (Transform card in own_DeckTransform_List)
                                        {

                                            switch (card.Find("Card").GetComponent<Cards>().selfState)
                                            {
                                                case State.Up:

                                                    card.Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                    card.Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                    break;
                                            }

                                            if (isNoHand == false)
                                            {
                                                card.Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                foreach (Transform card_child in card.FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                }
                                            }

                                        }

                                    }

                                    break;
                                // The first press, or a press after a different hint, starts at
                                // the first pair, marks the counter as "2" and asks HandsCheck for
                                // pairs.
                                default:

                                    smart_Index = 0;

                                    smart_Counter = "2";

                                    // The candidate list is cleared before HandsCheck so that
                                    // groups from an earlier build cannot remain.
                                    smartTransform_List.Clear();

                                    HandsCheck(own_Deck_List, currentSelections);

                                    // The selection is cleared after HandsCheck and before the
                                    // first pair is raised.
                                    currentSelections.Clear();
                                    currentTransforms.Clear();

                                    // Index 0 is used without an increment here, so the first
                                    // press shows the first pair.
                                    if (smartTransform_List.Count > 0)//提示對子
                                    {

                                        for (int i = 0; i < own_DeckTransform_List.Count; i++)
                                        {

                                            // The same raise, select and dim loop as in the
                                            // cycling case, applied to entry 0.
                                            if (smartTransform_List[smart_Index].Contains(own_DeckTransform_List[i]))
                                            {

                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {
                                                    case State.Down:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Up;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Up");

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                        foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                        {
                                                            card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                        }

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                    case State.Up:

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                }

                                            }
                                            else
                                            {

                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {

                                                    case State.Up:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                        break;

                                                }

                                                float colorz = .5f;

                                                own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);

                                                foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);
                                                }

                                            }

                                        }


                                    }
                                    else
                                    {

                                        // No pairs found: the cards are lowered, and their colour
                                        // is kept while isNoHand is true.
                                        foreach (Transform card in own_DeckTransform_List)
                                        {

                                            switch (card.Find("Card").GetComponent<Cards>().selfState)
                                            {
                                                case State.Up:

                                                    card.Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                    card.Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                    break;
                                            }

                                            if (isNoHand == false)
                                            {
                                                
                                                card.Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                foreach (Transform card_child in card.FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                }
                                                
                                            }

                                        }

                                    }

                                    break;

                            }

                        }

                        break;
                    // Shows three-of-a-kind groups one at a time, using counter "3" and the same
                    // build-then-cycle steps as the pair button.
                    case "btn_Toak":

                        hit.transform.GetComponent<Animation>().Play("Button_Out");

                        // The idle clip is queued behind Button_Out, so the button settles back
                        // once the press animation ends.
                        hit.transform.GetComponent<Animation>().PlayQueued("Button_Idle");

                        // Before drawing finishes, the click only animates the button.
                        if (hasFinishedDrawing == true)
                        {

                            switch (smart_Counter)
                            {

                                // Counter "3" means the stored groups are triples, so this press
                                // moves to the next one.
                                case "3":

                                    // An empty stored list means the hand has no triple to show,
                                    // so the cards are lowered instead.
                                    if (smartTransform_List.Count > 0)
                                    {

                                        // Both selection lists are emptied so that only the next
                                        // triple ends up selected.
                                        currentSelections.Clear();
                                        currentTransforms.Clear();

                                        // Trace with a single triple stored: index 0 becomes 1,
                                        // which is past the last index 0, so it wraps and the same
                                        // triple stays raised.
                                        smart_Index++;

                                        if (smart_Index > smartTransform_List.Count - 1)
                                        {
                                            smart_Index = 0;
                                        }

                                        for (int i = 0; i < own_DeckTransform_List.Count; i++)
                                        {

                                            // Group membership is tested by transform reference
                                            // against the hand's card objects.
                                            if (smartTransform_List[smart_Index].Contains(own_DeckTransform_List[i]))
                                            {

                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {
                                                    // A lowered card in the triple is raised, brightened
                                                    // and added to both selection lists.
                                                    case State.Down:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Up;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Up");

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                        foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                        {
                                                            card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                        }

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        // HandsCheck re-evaluates the selection after each
                                                        // added card.
                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                    // An already raised card in the triple is only added
                                                    // to the selection.
                                                    case State.Up:

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                }

                                            }
                                            else
                                            {

                                                // A raised card outside the triple is lowered; every
                                                // card outside it is greyed.
                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {

                                                    case State.Up:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                        break;

                                                }

                                                float colorz = .5f;

                                                own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);

                                                foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);
                                                }

                                            }

                                        }


                                    }
                                    else
                                    {

                                        // With no triples, all cards come down, and colour returns
                                        // only while isNoHand is false.
                                        foreach (Transform card in own_DeckTransform_List)
                                        {

                                            switch (card.Find("Card").GetComponent<Cards>().selfState)
                                            {
                                                case State.Up:

                                                    card.Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                    card.Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                    break;
                                            }

                                            if (isNoHand == false)
                                            {
                                                
                                                card.Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                foreach (Transform card_child in card.FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                }
                                                
                                            }

                                        }

                                    }

                                    break;
                                // First press, or a press after another hint: mark counter "3",
                                // reset the index to 0 and rebuild the triples through HandsCheck.
                                default:

                                    smart_Index = 0;

                                    smart_Counter = "3";

                                    // Clearing before HandsCheck keeps groups from a previous kind
                                    // out of the triple list.
                                    smartTransform_List.Clear();

                                    HandsCheck(own_Deck_List, currentSelections);

                                    // The selection starts empty before the first triple is
                                    // raised.
                                    currentSelections.Clear();
                                    currentTransforms.Clear();

                                    // Entry 0 is shown directly on this first press.
                                    if (smartTransform_List.Count > 0)//提示三條
                                    {

                                        for (int i = 0; i < own_DeckTransform_List.Count; i++)
                                        {

                                            // Each hand card is checked against the first triple
                                            // by reference.
                                            if (smartTransform_List[smart_Index].Contains(own_DeckTransform_List[i]))
                                            {

                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {
                                                    // A lowered card in the triple goes up at full
                                                    // colour and is selected.
                                                    case State.Down:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Up;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Up");

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                        foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                        {
                                                            card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                        }

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                    // A card already up is only recorded in the
                                                    // selection.
                                                    case State.Up:

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                }

                                            }
                                            else
                                            {

                                                // Cards not in the triple are lowered if raised and
                                                // then greyed.
                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {

                                                    case State.Up:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                        break;

                                                }

                                                float colorz = .5f;

                                                own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);

                                                foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);
                                                }

                                            }

                                        }


                                    }
                                    else
                                    {

                                        // No triple: cards are lowered, and full colour returns
                                        // only while isNoHand is false.
                                        foreach (Transform card in own_DeckTransform_List)
                                        {

                                            switch (card.Find("Card").GetComponent<Cards>().selfState)
                                            {
                                                case State.Up:

                                                    card.Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                    card.Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                    break;
                                            }

                                            if (isNoHand == false)
                                            {
                                                
                                                card.Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                foreach (Transform card_child in card.FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                }

                                            }

                                        }

                                    }

                                    break;

                            }

                        }

                        break;
                    // Shows straights one at a time under counter "4", which is the same code the
                    // Tip build uses for straights.
                    case "btn_Straight":

                        hit.transform.GetComponent<Animation>().Play("Button_Out");

                        // Button_Idle is queued after Button_Out as on the other hint buttons.
                        hit.transform.GetComponent<Animation>().PlayQueued("Button_Idle");

                        // Nothing but the animation happens until drawing has finished.
                        if (hasFinishedDrawing == true)
                        {

                            switch (smart_Counter)
                            {

                                // Counter "4" means the stored list holds straights, so this press
                                // moves to the next one.
                                case "4":

                                    // With an empty stored list, the cards are lowered rather than
                                    // cycled.
                                    if (smartTransform_List.Count > 0)
                                    {

                                        // The previous straight's selection is dropped before the
                                        // next one is raised.
                                        currentSelections.Clear();
                                        currentTransforms.Clear();

                                        // Trace with four straights stored: presses give indices
                                        // 1, 2 and 3, then 4 is past the last index 3 and wraps to
                                        // 0.
                                        smart_Index++;

                                        if (smart_Index > smartTransform_List.Count - 1)
                                        {
                                            smart_Index = 0;
                                        }

                                        for (int i = 0; i < own_DeckTransform_List.Count; i++)
                                        {

                                            // A card is in the straight when its transform is one
                                            // of the group's references.
                                            if (smartTransform_List[smart_Index].Contains(own_DeckTransform_List[i]))
                                            {

                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {
                                                    // A lowered card in the straight is raised, shown at
                                                    // full colour and selected at the same index in both
                                                    // lists.
                                                    case State.Down:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Up;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Up");

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                        foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                        {
                                                            card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                        }

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        // HandsCheck runs after each card joins the
                                                        // selection, ending with all five cards selected.
                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;

                                                    // A raised card already in the straight stays up and
                                                    // is just selected.
                                                    case State.Up:

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;

                                                }

                                            }
                                            else
                                            {

                                                // Raised cards outside the straight are lowered; all
                                                // cards outside it are greyed.
                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {

                                                    case State.Up:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                        break;

                                                }

                                                // Half-grey, opaque tint for cards not in the hint.
                                                float colorz = .5f;

                                                own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);

                                                foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);
                                                }

                                            }

                                        }


                                    }
                                    else
                                    {

                                        // No straights: every card is lowered, with colour
                                        // restored only while isNoHand is false.
                                        foreach (Transform card in own_DeckTransform_List)
                                        {

                                            switch (card.Find("Card").GetComponent<Cards>().selfState)
                                            {
                                                case State.Up:

                                                    card.Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                    card.Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                    break;
                                            }

                                            if (isNoHand == false)
                                            {
                                                
                                                card.Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                foreach (Transform card_child in card.FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                }
                                                
                                            }

                                        }

                                    }

                                    break;
                                // First press, or a press after a different hint: set the counter
                                // to "4", start at index 0 and have HandsCheck rebuild the
                                // straights.
                                default:

                                    smart_Index = 0;

                                    smart_Counter = "4";

                                    // The candidate list is emptied before HandsCheck fills it for
                                    // straights.
                                    smartTransform_List.Clear();

                                    HandsCheck(own_Deck_List, currentSelections);

                                    // The selection is cleared after the rebuild so only the first
                                    // straight gets selected.
                                    currentSelections.Clear();
                                    currentTransforms.Clear();

                                    // The first straight, entry 0, is raised on this press without
                                    // advancing the index.
                                    if (smartTransform_List.Count > 0)//提示順子
                                    {

                                        for (int i = 0; i < own_DeckTransform_List.Count; i++)
                                        {

                                            // Hand cards are compared to the first straight by
                                            // reference.
                                            if (smartTransform_List[smart_Index].Contains(own_DeckTransform_List[i]))
                                            {

                                                // A card's current state decides whether it needs
                                                // Card_Up or is just added to the selection.
                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {
                                                    case State.Down:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Up;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Up");

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                        foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                        {
                                                            card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                        }

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                    case State.Up:

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                }

                                            }
                                            else
                                            {

                                                // Cards outside the first straight are lowered if up
                                                // and then greyed.
                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {

                                                    case State.Up:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                        break;

                                                }

                                                float colorz = .5f;

                                                own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);

                                                foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);
                                                }

                                            }

                                        }


                                    }
                                    else
                                    {

                                        // With no straights, all cards come down and colour is
                                        // kept while isNoHand is true.
                                        foreach (Transform card in own_DeckTransform_List)
                                        {

                                            switch (card.Find("Card").GetComponent<Cards>().selfState)
                                            {
                                                case State.Up:

                                                    card.Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                    card.Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                    break;
                                            }

                                            if (isNoHand == false)
                                            {
                                                
                                                card.Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                foreach (Transform card_child in card.FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                }
                                                
                                            }

                                        }

                                    }

                                    break;

                            }

                        }

                        break;
                    // Shows flushes one at a time under counter "8". Trace: after a Straight press
                    // the counter is "4", so a Flush press rebuilds the list from index 0.
                    case "btn_Flush":

                        hit.transform.GetComponent<Animation>().Play("Button_Out");

                        hit.transform.GetComponent<Animation>().PlayQueued("Button_Idle");

                        // Flush hints start only once drawing has finished.
                        if (hasFinishedDrawing == true)
                        {

                            switch (smart_Counter)
                            {

                                // Counter "8" means the stored list holds flushes, so this press
                                // moves to the next one.
                                case "8":

                                    // An empty list leads to every card being lowered.
                                    if (smartTransform_List.Count > 0)
                                    {

                                        currentSelections.Clear();
                                        currentTransforms.Clear();

                                        // Advances to the next flush and wraps to 0 after the last
                                        // one.
                                        smart_Index++;

                                        if (smart_Index > smartTransform_List.Count - 1)
                                        {
                                            smart_Index = 0;
                                        }

                                        for (int i = 0; i < own_DeckTransform_List.Count; i++)
                                        {

                                            // Each hand card is checked against the chosen flush
                                            // by reference.
                                            if (smartTransform_List[smart_Index].Contains(own_DeckTransform_List[i]))
                                            {

                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {
                                                    case State.Down:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Up;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Up");

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                        foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                        {
                                                            card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                        }

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        // HandsCheck is called with the growing selection as
                                                        // both arguments after each card.
                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                    // A card that is already up is only added to the
                                                    // selection.
                                                    case State.Up:

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                }

                                            }
                                            else
                                            {

                                                // Cards outside the flush are lowered if raised and
                                                // then greyed.
                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {

                                                    case State.Up:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                        break;

                                                }

                                                // The 0.5 tint keeps the cards opaque while
                                                // darkening them.
                                                float colorz = .5f;

                                                own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);

                                                foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);
                                                }

                                            }

                                        }


                                    }
                                    else
                                    {

                                        // No flush: cards come down, and colour is restored only
                                        // while isNoHand is false.
                                        foreach (Transform card in own_DeckTransform_List)
                                        {

                                            switch (card.Find("Card").GetComponent<Cards>().selfState)
                                            {
                                                case State.Up:

                                                    card.Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                    card.Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                    break;
                                            }

                                            if (isNoHand == false)
                                            {
                                                
                                                card.Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                foreach (Transform card_child in card.FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                }
                                                
                                            }

                                        }

                                    }
                                    break;
                                // First press, or a press after another hint: counter "8", index
                                // 0, and a fresh HandsCheck for flushes.
                                default:

                                    smart_Index = 0;

                                    smart_Counter = "8";

                                    smartTransform_List.Clear();

                                    // HandsCheck runs after the counter is set, so it is asked for
                                    // flushes rather than the previous kind.
                                    HandsCheck(own_Deck_List, currentSelections);

                                    currentSelections.Clear();
                                    currentTransforms.Clear();

                                    // The first flush is raised directly on this press.
                                    if (smartTransform_List.Count > 0)//提示同花
                                    {

                                        for (int i = 0; i < own_DeckTransform_List.Count; i++)
                                        {

                                            // Membership is tested by transform reference, as in
                                            // every hint loop.
                                            if (smartTransform_List[smart_Index].Contains(own_DeckTransform_List[i]))
                                            {

                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {
                                                    case State.Down:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Up;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Up");

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                        foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                        {
                                                            card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                        }

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                    // A raised card in the flush keeps its state and is
                                                    // added to the selection.
                                                    case State.Up:

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                }

                                            }
                                            else
                                            {

                                                // Any raised card outside the flush is lowered.
                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {

                                                    case State.Up:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                        break;

                                                }

                                                // Cards outside the flush are greyed whatever their
                                                // state.
                                                float colorz = .5f;

                                                own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);

                                                foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);
                                                }

                                            }

                                        }


                                    }
                                    else
                                    {

                                        // With no flushes, all cards are lowered, and their colour
                                        // is restored only while isNoHand is false.
                                        foreach (Transform card in own_DeckTransform_List)
                                        {

                                            switch (card.Find("Card").GetComponent<Cards>().selfState)
                                            {
                                                case State.Up:

                                                    card.Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                    card.Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                    break;
                                            }

                                            if (isNoHand == false)
                                            {
                                                
                                                card.Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                foreach (Transform card_child in card.FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                }
                                                
                                            }

                                        }

                                    }

                                    break;

                            }

                        }

                        break;
                    // Shows full houses one at a time under counter "5". Trace: after a Tip press
                    // the counter is "10", so a FullHouse press rebuilds rather than cycling.
                    case "btn_FullHouse":

                        hit.transform.GetComponent<Animation>().Play("Button_Out");

                        hit.transform.GetComponent<Animation>().PlayQueued("Button_Idle");

                        // The hint logic waits for drawing to finish.
                        if (hasFinishedDrawing == true)
                        {

                            switch (smart_Counter)
                            {

                                // Counter "5" means the stored list holds full houses, so this
                                // press moves to the next one.
                                case "5":

                                    // With an empty list there is nothing to cycle, so the cards
                                    // are lowered.
                                    if (smartTransform_List.Count > 0)
                                    {

                                        currentSelections.Clear();
                                        currentTransforms.Clear();

                                        // Trace with three full houses stored: indices run 1, 2,
                                        // then 3 wraps to 0.
                                        smart_Index++;

                                        if (smart_Index > smartTransform_List.Count - 1)
                                        {
                                            smart_Index = 0;
                                        }

                                        for (int i = 0; i < own_DeckTransform_List.Count; i++)
                                        {

                                            // Cards are matched to the chosen full house by
                                            // reference.
                                            if (smartTransform_List[smart_Index].Contains(own_DeckTransform_List[i]))
                                            {

                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {
                                                    case State.Down:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Up;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Up");

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                        foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                        {
                                                            card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                        }

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        // HandsCheck re-reads the selection after each card
                                                        // joins it.
                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                    // A card already up is added without replaying
                                                    // Card_Up.
                                                    case State.Up:

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                }

                                            }
                                            else
                                            {

                                                // Cards outside the full house are lowered if up and
                                                // then greyed.
                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {

                                                    case State.Up:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                        break;

                                                }

                                                // Opaque half-brightness tint for cards not in the
                                                // hint.
                                                float colorz = .5f;

                                                own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);

                                                foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);
                                                }

                                            }

                                        }


                                    }
                                    else
                                    {

                                        // No full house: cards come down, with colour restored
                                        // only when isNoHand is false.
                                        foreach (Transform card in own_DeckTransform_List)
                                        {

                                            switch (card.Find("Card").GetComponent<Cards>().selfState)
                                            {
                                                case State.Up:

                                                    card.Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                    card.Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                    break;
                                            }

                                            if (isNoHand == false)
                                            {
                                                
                                                card.Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                foreach (Transform card_child in card.FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                }
                                                
                                            }

                                        }

                                    }

                                    break;
                                // First press, or a press after another hint: counter "5", index
                                // 0, and the full houses rebuilt through HandsCheck.
                                default:

                                    smart_Index = 0;

                                    smart_Counter = "5";

                                    // The list is cleared before HandsCheck so only full houses
                                    // can be in it.
                                    smartTransform_List.Clear();

                                    HandsCheck(own_Deck_List, currentSelections);

                                    // The selection is emptied before the first full house is
                                    // raised.
                                    currentSelections.Clear();
                                    currentTransforms.Clear();

                                    // Entry 0 is shown without advancing the index.
                                    if (smartTransform_List.Count > 0)//提示葫蘆
                                    {

                                        for (int i = 0; i < own_DeckTransform_List.Count; i++)
                                        {

                                            // Each hand card is tested against the first full
                                            // house.
                                            if (smartTransform_List[smart_Index].Contains(own_DeckTransform_List[i]))
                                            {

                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {
                                                    case State.Down:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Up;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Up");

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                        foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                        {
                                                            card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                        }

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                    // Cards already up are only added to the selection.
                                                    case State.Up:

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                }

                                            }
                                            else
                                            {

                                                // A raised card outside the first full house is
                                                // lowered.
                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {

                                                    case State.Up:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                        break;

                                                }

                                                // All non-member cards are greyed.
                                                float colorz = .5f;

                                                own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);

                                                foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);
                                                }

                                            }

                                        }


                                    }
                                    else
                                    {

                                        // With no full house, cards are lowered, and colour is
                                        // kept while isNoHand is true.
                                        foreach (Transform card in own_DeckTransform_List)
                                        {

                                            switch (card.Find("Card").GetComponent<Cards>().selfState)
                                            {
                                                case State.Up:

                                                    card.Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                    card.Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                    break;
                                            }

                                            if (isNoHand == false)
                                            {
                                                
                                                card.Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                foreach (Transform card_child in card.FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                }
                                                
                                            }

                                        }

                                    }

                                    break;

                            }

                        }

                        break;
                    // Shows four-of-a-kind groups one at a time under counter "6". After a Play
                    // the counter is "0", so the first press afterwards always rebuilds from the
                    // smaller hand.
                    case "btn_Foak":

                        hit.transform.GetComponent<Animation>().Play("Button_Out");

                        hit.transform.GetComponent<Animation>().PlayQueued("Button_Idle");

                        // Only the button animation runs before drawing has finished.
                        if (hasFinishedDrawing == true)
                        {

                            switch (smart_Counter)
                            {

                                // Counter "6" means the stored groups are four of a kind, so this
                                // press moves to the next one.
                                case "6":

                                    // An empty list lowers the cards instead of cycling.
                                    if (smartTransform_List.Count > 0)
                                    {

                                        currentSelections.Clear();
                                        currentTransforms.Clear();

                                        // Moves to the next group and wraps to 0 after the last;
                                        // with one group it stays on that group.
                                        smart_Index++;

                                        if (smart_Index > smartTransform_List.Count - 1)
                                        {
                                            smart_Index = 0;
                                        }

                                        for (int i = 0; i < own_DeckTransform_List.Count; i++)
                                        {

                                            // Each hand card is checked against the chosen group
                                            // by reference.
                                            if (smartTransform_List[smart_Index].Contains(own_DeckTransform_List[i]))
                                            {

                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {
                                                    case State.Down:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Up;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Up");

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                        foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                        {
                                                            card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                        }

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        // HandsCheck runs after each card is selected.
                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                    // Already raised members are only added to the
                                                    // selection.
                                                    case State.Up:

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                }

                                            }
                                            else
                                            {

                                                // Raised cards outside the group are lowered.
                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {

                                                    case State.Up:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                        break;

                                                }

                                                // Non-member cards get the half-grey tint.
                                                float colorz = .5f;

                                                own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);

                                                foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);
                                                }

                                            }

                                        }


                                    }
                                    else
                                    {

                                        // No four of a kind: all cards come down, with colour
                                        // restored only while isNoHand is false.
                                        foreach (Transform card in own_DeckTransform_List)
                                        {

                                            switch (card.Find("Card").GetComponent<Cards>().selfState)
                                            {
                                                case State.Up:

                                                    card.Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                    card.Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                    break;
                                            }

                                            if (isNoHand == false)
                                            {
                                                
                                                card.Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                foreach (Transform card_child in card.FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                }
                                                
                                            }

                                        }

                                    }
                                    break;
                                // First press, or a press after another hint: counter "6", index
                                // 0, and a fresh HandsCheck.
                                default:

                                    smart_Index = 0;

                                    smart_Counter = "6";

                                    smartTransform_List.Clear();

                                    // HandsCheck is asked for four of a kind because the counter
                                    // was set just before the call.
                                    HandsCheck(own_Deck_List, currentSelections);

                                    currentSelections.Clear();
                                    currentTransforms.Clear();

                                    // The first group is raised directly.
                                    if (smartTransform_List.Count > 0)//提示鐵支
                                    {

                                        for (int i = 0; i < own_DeckTransform_List.Count; i++)
                                        {

                                            // Hand cards are compared to the first group by
                                            // reference.
                                            if (smartTransform_List[smart_Index].Contains(own_DeckTransform_List[i]))
                                            {

                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {
                                                    case State.Down:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Up;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Up");

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                        foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                        {
                                                            card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                        }

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                    // A raised member is just added to the selection.
                                                    case State.Up:

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                }

                                            }
                                            else
                                            {

                                                // A raised non-member is lowered.
                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {

                                                    case State.Up:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                        break;

                                                }

                                                // Non-members are greyed.
                                                float colorz = .5f;

                                                own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);

                                                foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);
                                                }

                                            }

                                        }


                                    }
                                    else
                                    {

                                        // With no group, cards are lowered, and their colour is
                                        // kept while isNoHand is true.
                                        foreach (Transform card in own_DeckTransform_List)
                                        {

                                            switch (card.Find("Card").GetComponent<Cards>().selfState)
                                            {
                                                case State.Up:

                                                    card.Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                    card.Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                    break;
                                            }

                                            if (isNoHand == false)
                                            {
                                                
                                                card.Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                foreach (Transform card_child in card.FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                }
                                                
                                            }

                                        }

                                    }

                                    break;

                            }

                        }

                        break;
                    // Shows straight flushes one at a time under counter "7". If the hand has
                    // none, every press just lowers the cards.
                    case "btn_StraightFlush":

                        hit.transform.GetComponent<Animation>().Play("Button_Out");

                        hit.transform.GetComponent<Animation>().PlayQueued("Button_Idle");

                        // Straight flush hints wait until drawing has finished.
                        if (hasFinishedDrawing == true)
                        {

                            switch (smart_Counter)
                            {

                                // Counter "7" means the stored list holds straight flushes, so
                                // this press moves to the next one.
                                case "7":

                                    // An empty list lowers every card.
                                    if (smartTransform_List.Count > 0)
                                    {

                                        currentSelections.Clear();
                                        currentTransforms.Clear();

                                        // Trace with two straight flushes stored: index 0 goes to
                                        // 1, then 2 wraps to 0.
                                        smart_Index++;

                                        if (smart_Index > smartTransform_List.Count - 1)
                                        {
                                            smart_Index = 0;
                                        }

                                        for (int i = 0; i < own_DeckTransform_List.Count; i++)
                                        {

                                            // Each hand card is matched to the chosen straight
                                            // flush by reference.
                                            if (smartTransform_List[smart_Index].Contains(own_DeckTransform_List[i]))
                                            {

                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {
                                                    case State.Down:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Up;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Up");

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                        foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                        {
                                                            card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                        }

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        // HandsCheck sees the selection after each added
                                                        // card.
                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                    // Cards already up are only added to the selection.
                                                    case State.Up:

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                }

                                            }
                                            else
                                            {

                                                // Raised cards outside the straight flush are
                                                // lowered.
                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {

                                                    case State.Up:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                        break;

                                                }

                                                // Cards outside it are greyed at half brightness.
                                                float colorz = .5f;

                                                own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);

                                                foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);
                                                }

                                            }

                                        }


                                    }
                                    else
                                    {

                                        // No straight flush: cards come down, with colour restored
                                        // only while isNoHand is false.
                                        foreach (Transform card in own_DeckTransform_List)
                                        {

                                            switch (card.Find("Card").GetComponent<Cards>().selfState)
                                            {
                                                case State.Up:

                                                    card.Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                    card.Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                    break;
                                            }

                                            if (isNoHand == false)
                                            {
                                                
                                                card.Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                foreach (Transform card_child in card.FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                }
                                                
                                            }

                                        }

                                    }

                                    break;
                                // First press, or a press after another hint: counter "7", index
                                // 0, and the straight flushes rebuilt through HandsCheck.
                                default:

                                    smart_Index = 0;

                                    smart_Counter = "7";

                                    smartTransform_List.Clear();

                                    // HandsCheck runs after the counter is set and the list is
                                    // cleared.
                                    HandsCheck(own_Deck_List, currentSelections);

                                    currentSelections.Clear();
                                    currentTransforms.Clear();

                                    // The first straight flush is raised on this press without
                                    // advancing the index.
                                    if (smartTransform_List.Count > 0)//提示同花順
                                    {

                                        for (int i = 0; i < own_DeckTransform_List.Count; i++)
                                        {

                                            // Membership is tested against the first group by
                                            // transform reference.
                                            if (smartTransform_List[smart_Index].Contains(own_DeckTransform_List[i]))
                                            {

                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {
                                                    case State.Down:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Up;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Up");

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                        foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                        {
                                                            card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                        }

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                    // An already raised member is only selected.
                                                    case State.Up:

                                                        currentSelections.Add(own_Deck_List[i]);
                                                        currentTransforms.Add(own_DeckTransform_List[i]);

                                                        HandsCheck(currentSelections, currentSelections);

                                                        break;
                                                }

                                            }
                                            else
                                            {

                                                // A raised non-member is lowered before all
                                                // non-members are greyed.
                                                switch (own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState)
                                                {

                                                    case State.Up:

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                        own_DeckTransform_List[i].Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                        break;

                                                }

                                                // The 0.5 tint darkens the cards outside the hint
                                                // while leaving them opaque.
                                                float colorz = .5f;

                                                own_DeckTransform_List[i].Find("Card").GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);

                                                foreach (Transform card_child in own_DeckTransform_List[i].FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(colorz, colorz, colorz, 1f);
                                                }

                                            }

                                        }


                                    }
                                    else
                                    {

                                        // With no straight flush, the cards are lowered, and
                                        // colour is kept while isNoHand is true.
                                        foreach (Transform card in own_DeckTransform_List)
                                        {

                                            switch (card.Find("Card").GetComponent<Cards>().selfState)
                                            {
                                                case State.Up:

                                                    card.Find("Card").GetComponent<Cards>().selfState = State.Down;

                                                    card.Find("Card").GetComponent<Animation>().Play("Card_Down");

                                                    break;
                                            }

                                            if (isNoHand == false)
                                            {
                                                
                                                card.Find("Card").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

                                                foreach (Transform card_child in card.FindChild("Card"))
                                                {
                                                    card_child.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                                }
                                                
                                            }

                                        }

                                    }

                                    break;

                            }

                        }

                        break;
                    // Hits whose names match no case, including card objects, end here after the
                    // click sound check above.
                    default:

                        break;


                }

            }

        }
    }
    #endregion

}
