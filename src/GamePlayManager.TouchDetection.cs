/*
 * Turns the first finger on screen into card selection and button actions for the South seat, and,
 * when no finger is down, keeps the Play button's look in step with canPlayHands. While a touch
 * begins or rests, a raycast records the touched transform in currentTouchSelection. A card
 * toggles between raised and lowered once each time the finger enters it, latched by its canEnter
 * flag, and a button shows its pressed look once per touch, latched by shouldPlayAnimation. When
 * the touch ends, a second raycast runs the button's action only if the finger lifts over the same
 * transform it went down on. The actions edit shared hand state: own_Deck_List and
 * own_DeckTransform_List, which the code indexes in step; the raised cards in currentSelections
 * and currentTransforms; and the turn fields handOrder, currentUpperHandOrder and playOrder.
 * HandsCheck is called after each change, and Tip and the pattern buttons share smart_Counter and
 * smart_Index to step through candidate hands on repeated taps.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class GamePlayManager : MonoBehaviour
{
	/// <summary>
	/// Only touch 0 is read, so any extra fingers are ignored. The body has three parts. The
	/// Began/Stationary block tracks the target, toggles cards and shows press visuals. The
	/// Ended/Canceled block runs the button actions. The no-touch branch at the bottom refreshes
	/// the Play button. Every effect lands on fields of this class or on scene objects, so how
	/// often this is called decides how often the no-touch refresh repeats.
	/// </summary>
	public void TouchDetection() {
		// With no touch at all, the else branch at the very end runs instead, so the Play button
		// refresh happens only in frames with no finger down and never overwrites a press look
		// while a finger is down.
		if (Input.touchCount > 0) {
			// Moved frames are not handled in this block. A sliding finger changes target only in
			// frames where Unity reports it as Stationary, so the card under a resting finger is
			// picked up, not every card swept past at speed.
			if (Input.GetTouch (0).phase == TouchPhase.Began || Input.GetTouch (0).phase == TouchPhase.Stationary) {
				RaycastHit hit;
				// The ray starts at the touch point and the cast below is limited to 100 units, so
				// colliders farther than that from the camera are never hit and count as touching
				// nothing.
				Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch(0).position);

				// A hit runs target tracking, the card toggle and the press visuals in that order.
				// A miss goes to the else branch, which clears the target on a fresh touch.
				if (Physics.Raycast (ray, out hit, 100.0f)) {
					// The target is set only on the first frame of a touch and only if none is
					// held, so it records where the finger went down. The release block later
					// compares the lift point against it, and the stationary branch below may
					// replace it while sliding over cards.
					if (Input.GetTouch (0).phase == TouchPhase.Began && currentTouchSelection == null)
						if (hit.transform != null) {
							// Any collider counts as a target, button or card. The tag test below
							// only decides whether the pick sound plays.
							currentTouchSelection = hit.transform;
							// The pick sound for cards is skipped while isNoHand is set. The
							// toggle block below uses the same test, so in that state a card touch
							// does nothing audible or visible.
							if (currentTouchSelection.tag == "Card" && isNoHand == false)
								button_AudioPlayer.PlayOneShot (gameManager.effectClips [1]);
						}
					
					// Sliding support. When the resting finger is over a different card than the
					// current target, the old card's canEnter is set back to true and the new card
					// becomes the target, so the toggle block below fires for it in this same
					// frame. Example: touching card A toggles A, resting on B toggles B and
					// re-arms A, and sliding back to rest on A toggles A again.
					if (Input.GetTouch (0).phase == TouchPhase.Stationary) {
						if (currentTouchSelection != null) {
							if (hit.transform != null) {
								// Both the old target and the new hit must be cards. Resting on a
								// button after starting on a card, or the other way round, leaves
								// the target unchanged.
								if (currentTouchSelection.tag == "Card" && hit.transform.tag == "Card" && isNoHand == false) {
									if (currentTouchSelection != hit.transform) {
										currentTouchSelection.GetComponent<Cards> ().canEnter = true;
										currentTouchSelection = hit.transform;
										// tempTouchSelection follows the target, so the release
										// visuals in the miss branch point at the latest card
										// rather than the first one touched.
										tempTouchSelection = currentTouchSelection;
										button_AudioPlayer.PlayOneShot (gameManager.effectClips [1]);
									}
								}
							}
						}
					}

					// Card toggle. The switch has only a Card case, so buttons and any other tag
					// pass through untouched and are handled by the press block below.
					if (hit.transform != null) {
						switch(hit.transform.tag) {
						case "Card":
							// canEnter is the per-card latch. It is cleared after each toggle and
							// set again only when the finger moves to another card, when a new
							// touch starts over nothing, or on release. A finger held still on one
							// card therefore toggles it once instead of once per frame.
							if (hit.transform.GetComponent<Cards> ().canEnter == true && isNoHand == false) {
								switch (hit.transform.GetComponent<Cards> ().selfState) {
								// Raised card being lowered. Its selection entry is found by
								// scanning own_DeckTransform_List for an entry at the same world x
								// as the hit card. This relies on each card child sitting at its
								// entry's x; the same index i then picks the card value from
								// own_Deck_List. Two entries at one x would both match.
								case State.Up:
									hit.transform.GetComponent<Cards> ().selfState = State.Down;
									hit.transform.GetComponent<Animation>().Play ("Card_Down");

									for (int i = 0; i < own_DeckTransform_List.Count; i++) {
										if (own_DeckTransform_List [i].position.x == hit.transform.position.x) {
											// List.Remove drops the first equal entry from each
											// selection list. An entry that is not present leaves
											// the list unchanged, so lowering a card the lists
											// never held does not throw.
											currentSelections.Remove (own_Deck_List [i]);
											currentTransforms.Remove (own_DeckTransform_List [i]);

											// HandsCheck re-evaluates what the remaining raised
											// cards form. It is given currentSelections for both
											// arguments, the form this code uses whenever only the
											// selection changed.
											HandsCheck (currentSelections, currentSelections);

											// With nothing left raised, the whole hand returns to
											// full colour. Otherwise only this card is dimmed to
											// half brightness, because the other unraised cards
											// were already dimmed when the first card went up.
											if (currentTransforms.Count <= 0) {
												foreach (Transform tempTransform in own_DeckTransform_List) {
													tempTransform.FindChild ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);

													foreach (Transform childTransform in tempTransform.FindChild ("Card")) {
														childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
													}
												}
											} else {
												// Colour is set on the hit card's sprite and on each
												// of its direct children. The code expects every
												// child to carry a tk2dSprite.
												hit.transform.transform.GetComponent<tk2dSprite> ().color = new Color (0.5f, 0.5f, 0.5f, 1);
												foreach (Transform childTransform in hit.transform) {
													childTransform.GetComponent<tk2dSprite> ().color = new Color (0.5f, 0.5f, 0.5f, 1);
												}
											}
										}
									}
									break;
								// Lowered card being raised. The card is shown at full colour
								// first. Then it is added to both selection lists, and every hand
								// card not among currentTransforms is dimmed, so the raised set
								// stands out against the rest.
								case State.Down:
									hit.transform.GetComponent<Cards> ().selfState = State.Up;
									hit.transform.GetComponent<Animation>().Play ("Card_Up");

									hit.transform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
									foreach (Transform childTransform in hit.transform) {
										childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
									}

									// The dim test runs for every index, including indices before
									// the match is reached. The hit card is added before its own
									// test at the same index, so it stays bright. Example: in a
									// hand of five with none raised, tapping the third card adds
									// it at i = 2 and dims the other four.
									for (int i = 0; i < own_DeckTransform_List.Count; i++) {
										if (own_DeckTransform_List [i].position.x == hit.transform.position.x) {
											currentSelections.Add (own_Deck_List [i]);
											currentTransforms.Add (own_DeckTransform_List [i]);

											HandsCheck (currentSelections, currentSelections);
										}

										if (!currentTransforms.Contains (own_DeckTransform_List [i])) {
											own_DeckTransform_List [i].FindChild ("Card").GetComponent<tk2dSprite> ().color = new Color (0.5f, 0.5f, 0.5f, 1f);

											foreach (Transform childTransform in own_DeckTransform_List[i].FindChild("Card")) {
												childTransform.GetComponent<tk2dSprite> ().color = new Color (0.5f, 0.5f, 0.5f, 1);
											}
										}
									}
									break;
								}
								// The latch is cleared whichever branch ran, and also when
								// selfState is neither Up nor Down.
								hit.transform.GetComponent<Cards> ().canEnter = false;
							}
							break;
						}
					}
					
					// Press visuals run once per touch. shouldPlayAnimation stays false until the
					// first frame the finger rests on the transform it went down on, and is set
					// true after the switch, so the Button_In animations are not restarted every
					// frame. It is cleared on release or when a new touch begins over nothing.
					if (shouldPlayAnimation == false && currentTouchSelection != null)
						if (hit.transform != null)
							if (currentTouchSelection == hit.transform) {
								// Stored so that the miss branch knows which button to restore if
								// the finger leaves it.
								tempTouchSelection = currentTouchSelection;
								// Buttons are told apart by object name, not tag. A name not
								// listed falls through and still sets shouldPlayAnimation, so it
								// gets no press look for the rest of the touch.
								switch (hit.transform.name) {
								case "btn_Pass":
									// Pass reacts only on South's turn. If South put the top hand
									// on the table, the button is shown black; otherwise it gets
									// the green pressed look. The release handler uses the same
									// currentUpperHandOrder test to decide whether the pass goes
									// through.
									if (handOrder == HandOrder.South)
										if (currentUpperHandOrder == HandOrder.South) {
											btn_Pass_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_black");
											btn_Pass_Sprite.FindChild ("Right").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_black");
											btn_Pass_Sprite.GetComponent<Animation> ().Play("Button_In");
										} else {
											btn_Pass_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_green_press");
											btn_Pass_Sprite.FindChild ("Right").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_green_press");
											btn_Pass_Sprite.GetComponent<Animation> ().Play("Button_In");
										}
									break;
								// Reset has no turn test, so it shows its pink pressed look at any
								// time.
								case "btn_Reset":
									btn_Reset_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_pink_press");
									btn_Reset_Sprite.FindChild ("Right").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_pink_press");
									btn_Reset_Sprite.GetComponent<Animation>().Play ("Button_In");
									break;
								// Tip also has no turn test here. Whether it tips or passes is
								// decided on release by isNoHand.
								case "btn_Tip":
									btn_Tip_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_green_press");
									btn_Tip_Sprite.FindChild ("Right").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_green_press");
									btn_Tip_Sprite.GetComponent<Animation>().Play ("Button_In");
									break;
								// On South's turn, Play shows green pressed when canPlayHands is
								// set and black otherwise. On release the play happens only in the
								// green case.
								case "btn_Play":
									if (handOrder == HandOrder.South)
										if (canPlayHands) {
											btn_Play_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_green_press");
											btn_Play_Sprite.FindChild ("Right").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_green_press");
											btn_Play_Sprite.GetComponent<Animation>().Play ("Button_In");
										} else {
											btn_Play_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_black");
											btn_Play_Sprite.FindChild ("Right").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_black");
											btn_Play_Sprite.GetComponent<Animation>().Play("Button_In");
										}
									break;
								// Each pattern button stops its running animation before swapping
								// its Frame child to spriteName + "Press", so Button_In starts
								// from its beginning rather than blending into the idle loop.
								case "btn_Pair":
									hit.transform.GetComponent<Animation>().Stop ();
									hit.transform.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName + "Press");
									hit.transform.GetComponent<Animation>().Play("Button_In");
									break;
								case "btn_Toak":
									hit.transform.GetComponent<Animation>().Stop ();
									hit.transform.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName + "Press");
									hit.transform.GetComponent<Animation>().Play("Button_In");
									break;
								case "btn_Straight":
									hit.transform.GetComponent<Animation>().Stop ();
									hit.transform.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName + "Press");
									hit.transform.GetComponent<Animation>().Play("Button_In");
									break;
								case "btn_Flush":
									hit.transform.GetComponent<Animation>().Stop ();
									hit.transform.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName+ "Press");
									hit.transform.GetComponent<Animation>().Play("Button_In");
									break;
								case "btn_FullHouse":
									hit.transform.GetComponent<Animation>().Stop ();
									hit.transform.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName + "Press");
									hit.transform.GetComponent<Animation>().Play("Button_In");
									break;
								case "btn_Foak":
									hit.transform.GetComponent<Animation>().Stop ();
									hit.transform.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName + "Press");
									hit.transform.GetComponent<Animation>().Play("Button_In");
									break;
								case "btn_StraightFlush":
									hit.transform.GetComponent<Animation>().Stop ();
									hit.transform.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName + "Press");
									hit.transform.GetComponent<Animation>().Play("Button_In");
									break;
								// The settings button swaps its own sprite instead of a Left/Right
								// pair. The normal sprite comes back on release.
								case "btn_Setting":
									hit.transform.GetComponent<tk2dSprite> ().SetSprite ("btn_setting_press");
									break;
								// Quick has no press look but still sets shouldPlayAnimation, so
								// the latch behaves the same for every button.
								case "btn_Quick":
									break;
								}
								shouldPlayAnimation = true;
							}
				} else {
					// Miss on the first frame of a touch. The previous target, if it was a card,
					// is re-armed, and all touch state is cleared, so the new touch starts with no
					// target and nothing pressed.
					if (Input.GetTouch (0).phase == TouchPhase.Began) {
						if (currentTouchSelection != null) {
							if (currentTouchSelection.tag == "Card" && isNoHand == false) {
								currentTouchSelection.GetComponent<Cards> ().canEnter = true;
							}
						}
						currentTouchSelection = null;
						tempTouchSelection = null;
						shouldPlayAnimation = false;
					} else if (shouldPlayAnimation == true && tempTouchSelection != null && hit.transform != null) {
						switch (tempTouchSelection.name) {
						case "btn_Quick":
							break;
						case "btn_Setting":
							hit.transform.GetComponent<tk2dSprite> ().SetSprite ("btn_setting");
							break;
						case "btn_Reset":
							// The pressed sprite is swapped back only if it is still showing, so a
							// sprite already restored by other code is left alone.
							if (btn_Reset_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().CurrentSprite.name == "btn_bg_pink_press") {
								btn_Reset_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_pink");
								btn_Reset_Sprite.FindChild ("Right").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_pink");
								btn_Reset_Sprite.GetComponent<Animation>().Play ("Button_Out");
							}
							break;
						// Pass is restored to black when South holds the top hand. Otherwise it
						// goes back to green, but only if the green pressed sprite is still
						// showing.
						case "btn_Pass":
							if (handOrder == HandOrder.South)
								if (currentUpperHandOrder == HandOrder.South) {
									btn_Pass_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_black");
									btn_Pass_Sprite.FindChild ("Right").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_black");
									btn_Pass_Sprite.GetComponent<Animation> ().Play("Button_Out");
								} else if (btn_Pass_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().CurrentSprite.name == "btn_bg_green_press") {
									btn_Pass_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_green");
									btn_Pass_Sprite.FindChild ("Right").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_green");
									btn_Pass_Sprite.GetComponent<Animation> ().Play("Button_Out");
								}
							break;
						case "btn_Play":
							if (canPlayHands) {
								if (btn_Play_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().CurrentSprite.name == "btn_bg_green_press") {
									btn_Play_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_green");
									btn_Play_Sprite.FindChild ("Right").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_green");
									btn_Play_Sprite.GetComponent<Animation>().Play ("Button_Out");
								}
							} else {
								btn_Play_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_black");
								btn_Play_Sprite.FindChild ("Right").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_black");
								btn_Play_Sprite.GetComponent<Animation>().Play ("Button_Out");
							}
							break;
						case "btn_Tip":
							if (btn_Tip_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().CurrentSprite.name == "btn_bg_green_press") {
								btn_Tip_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_green");
								btn_Tip_Sprite.FindChild ("Right").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_green");
								btn_Tip_Sprite.GetComponent<Animation>().Play ("Button_Out");
							}
							break;
						// Pattern buttons play Button_Out and then queue Button_Idle, so the idle
						// loop starts once the out animation ends.
						case "btn_Pair":
							tempTouchSelection.GetComponent<Animation> ().Play ("Button_Out");
							tempTouchSelection.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName + "Frame");
							tempTouchSelection.GetComponent<Animation> ().PlayQueued ("Button_Idle");
							break;
						case "btn_Toak":
							tempTouchSelection.GetComponent<Animation> ().Play ("Button_Out");
							tempTouchSelection.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName + "Frame");
							tempTouchSelection.GetComponent<Animation> ().PlayQueued ("Button_Idle");
							break;
						case "btn_Straight":
							tempTouchSelection.GetComponent<Animation> ().Play ("Button_Out");
							tempTouchSelection.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName + "Frame");
							tempTouchSelection.GetComponent<Animation> ().PlayQueued ("Button_Idle");
							break;
						case "btn_Flush":
							tempTouchSelection.GetComponent<Animation> ().Play ("Button_Out");
							tempTouchSelection.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName + "Frame");
							tempTouchSelection.GetComponent<Animation> ().PlayQueued ("Button_Idle");
							break;
						case "btn_FullHouse":
							tempTouchSelection.GetComponent<Animation> ().Play ("Button_Out");
							tempTouchSelection.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName + "Frame");
							tempTouchSelection.GetComponent<Animation> ().PlayQueued ("Button_Idle");
							break;
						case "btn_Foak":
							tempTouchSelection.GetComponent<Animation> ().Play ("Button_Out");
							tempTouchSelection.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName + "Frame");
							tempTouchSelection.GetComponent<Animation> ().PlayQueued ("Button_Idle");
							break;
						case "btn_StraightFlush":
							tempTouchSelection.GetComponent<Animation> ().Play ("Button_Out");
							tempTouchSelection.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName + "Frame");
							tempTouchSelection.GetComponent<Animation> ().PlayQueued ("Button_Idle");
							break;
						}
					}
					// Both miss sub-cases end with no pressed button and no temporary target, so
					// the next rest over a button shows its press again.
					tempTouchSelection = null;
					shouldPlayAnimation = false;
				}
			}

			// Release is tested separately from the Began/Stationary block, so an Ended or
			// Canceled frame reaches here even though no press logic ran in it.
			if (Input.GetTouch (0).phase == TouchPhase.Ended ||
				Input.GetTouch (0).phase == TouchPhase.Canceled) {
				// The button sound plays for any non-card target that was pressed, even when the
				// finger lifts elsewhere and no action follows. Card touches already sounded when
				// they were picked.
				if (currentTouchSelection != null)
					if (currentTouchSelection.tag != "Card" && isNoHand == false) {
						button_AudioPlayer.PlayOneShot (gameManager.effectClips [0]);
					}
				// Both flags are cleared before any action, so the next touch starts with press
				// visuals enabled whatever the action does.
				shouldPlayAnimation = false;
				tempTouchSelection = null;
				// A second raycast, at the lift point, decides whether the release counts as a
				// click.
				Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch(0).position);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit, 100.0f)) {
					if (currentTouchSelection != null)
					if (hit.transform != null) {
							// An action runs only if the finger lifts over the exact transform it
							// went down on. Lifting anywhere else cancels the press silently,
							// apart from the sound above.
							if (currentTouchSelection == hit.transform) {
								switch (hit.transform.name) {
								case "btn_Quick":
									// Flips the stored HideBar flag. True becomes false, with the
									// bar shown and the label "On"; false becomes true, with the
									// bar hidden and the label "Off". ObscuredPrefs keeps the
									// value under that key, so the choice carries into later reads
									// of HideBar.
									switch (ObscuredPrefs.GetBool("HideBar")) {
									case true:
										ObscuredPrefs.SetBool("HideBar", false);
										bottom_Transform.GetComponent<Animation> ().Play ("Buttons_Show");
										hideText.text = "On";
										break;
									case false:
										ObscuredPrefs.SetBool("HideBar", true);
										bottom_Transform.GetComponent<Animation> ().Play ("Buttons_Hide");
										hideText.text = "Off";
										break;
									}
									break;
								case "btn_Setting":
									// The sprite is restored first, so it comes back even when the
									// guards below refuse to open settings.
									hit.transform.GetComponent<tk2dSprite> ().SetSprite ("btn_setting");
									// Settings open only after drawing has finished and while all
									// four hands still hold at least one card. From Playing,
									// mask_Obj is shown and the state moves to
									// InitializingSetting; from any other state it moves to
									// TransitionSetting.
									if (hasFinishedDrawing == true)
									if (cpu_1_Deck_List.Count > 0 && cpu_2_Deck_List.Count > 0 && cpu_3_Deck_List.Count > 0 && own_Deck_List.Count > 0)
									switch (GameManager.sceneState) {
									case State.Playing:
										mask_Obj.SetActive (true);
										GameManager.sceneState = State.InitializingSetting;
										break;
									default:
										GameManager.sceneState = State.TransitionSetting;
										break;
									}
									break;
								// Reset restores its button and then lowers every raised card,
								// returning the hand to no selection.
								case "btn_Reset":
									btn_Reset_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_pink");
									btn_Reset_Sprite.FindChild ("Right").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_pink");
									btn_Reset_Sprite.GetComponent<Animation>().Play ("Button_Out");

									// The selection lists are cleared and HandsCheck is rerun for
									// each raised card found. Repeating this is harmless, and once
									// the lists are empty the whole hand is set back to full
									// colour.
									for (int i = 0; i < own_DeckTransform_List.Count; i++) {
										if (own_DeckTransform_List [i].FindChild ("Card").GetComponent<Cards> ().selfState ==
											State.Up) {
											own_DeckTransform_List [i].FindChild ("Card").GetComponent<Cards> ().selfState = State.Down;
											own_DeckTransform_List [i].FindChild ("Card").GetComponent<Animation>().Play ("Card_Down");
											currentSelections.Clear ();
											currentTransforms.Clear ();
											HandsCheck (currentSelections, currentSelections);

											if (currentTransforms.Count <= 0) {
												foreach (Transform tempTransform in own_DeckTransform_List) {
													tempTransform.FindChild ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);

													foreach (Transform childTransform in tempTransform.FindChild("Card")) {
														childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
													}
												}
											}
										}
									}

									// smart_Counter "0" matches neither "10" nor any pattern code,
									// so the next Tip or pattern tap takes its default branch and
									// rebuilds its candidates from scratch.
									smart_Index = 0;
									smart_Counter = "0";
									break;
								// Passing needs South on turn and needs South not to own the top
								// hand. If South owns it, nothing runs, not even playOrder's
								// update.
								case "btn_Pass":
									if (handOrder == HandOrder.South)
										if (currentUpperHandOrder != HandOrder.South) {
											btn_Pass_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_green");
											btn_Pass_Sprite.FindChild ("Right").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_green");
											btn_Pass_Sprite.GetComponent<Animation> ().Stop ();
											smart_Index = 0;
											smart_Counter = "0";

											// A pass moves the turn only while a hand sits on the
											// table. With currentTableHands.x at 100 or 0, the
											// press just plays Button_Out and the turn stays with
											// South.
											if (currentTableHands.x != 100 && currentTableHands.x != 0) {
												// Reset on playerTableTransforms and the Pass
												// animation act on South's table area. Middle_Out is
												// played on the middle button row, as after a play.
												Reset (playerTableTransforms);
												playerTableTransforms.GetComponent<Animation> ().Play ("Pass");
												middleButtonsAnim.Play ("Middle_Out");

												// If the hand on top came from East, the table
												// type is set to 100. The next player to act sees a
												// free lead.
												switch (currentUpperHandOrder) {
												case HandOrder.East:
													currentTableHands = new Vector4 (100, 0, 0, 0);
													break;
												}

												// The turn goes to East whether or not the table
												// type changed. ButtonReset(0) then runs, as it does
												// after playing.
												handOrder = HandOrder.East;
												ButtonReset (0);

												// Cards raised before passing are lowered and the
												// selection is cleared, so they do not carry into
												// South's next turn.
												for (int i = 0; i < own_DeckTransform_List.Count; i++) {
													if (own_DeckTransform_List [i].FindChild ("Card").GetComponent<Cards> ().selfState ==
													State.Up) {
														own_DeckTransform_List [i].FindChild ("Card").GetComponent<Cards> ().selfState = State.Down;
														own_DeckTransform_List [i].FindChild ("Card").GetComponent<Animation> ().Play ("Card_Down");
														currentSelections.Clear ();
														currentTransforms.Clear ();
														HandsCheck (currentSelections, currentSelections);

														if (currentTransforms.Count <= 0) {
															foreach (Transform tempTransform in own_DeckTransform_List) {
																tempTransform.FindChild ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);

																foreach (Transform childTransform in tempTransform.FindChild("Card")) {
																	childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
																}
															}
														}
													}
												}

												// Passing ends the no-hand state. The noCards_
												// object plays NoHand_Out and every card returns to
												// full colour, since that state leaves them dimmed.
												if (isNoHand == true) {
													isNoHand = false;
													noHand_Transform.FindChild ("noCards_").GetComponent<Animation> ().Play ("NoHand_Out");
													foreach (Transform tempTransform in own_DeckTransform_List) {
														tempTransform.FindChild ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);

														foreach (Transform childTransform in tempTransform.FindChild("Card")) {
															childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														}
													}
												}
											} else {
												btn_Pass_Sprite.GetComponent<Animation>().Play("Button_Out");
											}
				
											// playOrder is copied from handOrder after either
											// branch. In the branch with no pass it is copied
											// unchanged.
											playOrder = handOrder;
										}
									break;
								// Playing needs South on turn and canPlayHands. Without both, the
								// release does nothing and the black look stays.
								case "btn_Play":
									if (handOrder == HandOrder.South)
										if (canPlayHands) {
											btn_Play_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_green");
											btn_Play_Sprite.FindChild ("Right").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_green");
											btn_Play_Sprite.GetComponent<Animation>().Stop ();

											// The selected hand becomes the table hand before
											// ResultCheck runs, so ResultCheck and everything
											// after it see the new table type in
											// currentTableHands.x.
											currentTableHands = currentHands;
											ResultCheck (currentSelections, own_Deck_List, handOrder);
											List<float> tempZList = new List<float> ();
											List<Transform> tempTransformList = new List<Transform> ();

											// Placement order for type 5. The selection values are
											// sorted by x. If the first three share an x lower
											// than the fourth, the transforms are laid out by
											// descending local x; otherwise ascending. Example: x
											// values 3,3,3,9,9 give descending, while 3,3,9,9,9
											// fail because the first and third differ, giving
											// ascending. Indices 0 to 3 are read, so at least four
											// cards must be selected here.
											if (currentTableHands.x == 5) {
												currentSelections.Sort (delegate(Vector3 a, Vector3 b) {
													return a.x.CompareTo (b.x);
												});

												if (currentSelections [0].x == currentSelections [1].x && 
													currentSelections [0].x == currentSelections [2].x && 
													currentSelections [0].x < currentSelections [3].x) {
													currentTransforms.Sort (delegate(Transform a, Transform b) {
														return b.localPosition.x.CompareTo (a.localPosition.x);
													});
												} else {
													currentTransforms.Sort (delegate(Transform a, Transform b) {
														return a.localPosition.x.CompareTo (b.localPosition.x);
													});
												}
											} else {
												// Every other type lays cards out by ascending local
												// x. Type 8 also copies currentFlush into
												// currentTableFlush.
												currentTransforms.Sort (delegate(Transform a, Transform b) {
													return a.localPosition.x.CompareTo (b.localPosition.x);
												});

												if (currentTableHands.x == 8)
													currentTableFlush = currentFlush;
											}

											// Both selection lists are cleared at the end of the
											// body, so the loop runs once when anything is
											// selected and not at all otherwise.
											while (currentTransforms.Count > 0) {
												// Each selected transform is matched to its index in
												// own_DeckTransform_List, and that index gives the
												// card's z from own_Deck_List. The z value is what
												// the next step uses to find the card values to
												// remove.
												for (int i = 0; i < currentTransforms.Count; i++)
													for (int j = 0; j < own_DeckTransform_List.Count; j++) {
														if(own_DeckTransform_List[j] == currentTransforms[i]) {
															tempZList.Add (own_Deck_List [j].z);
															tempTransformList.Add (own_DeckTransform_List [j]);
														}
													}

												// Every own_Deck_List entry whose z equals a played
												// card's z moves into removedDeckList. The order
												// follows the played transforms, which CardPlacement
												// receives alongside it.
												List<Vector3> removedDeckList = new List<Vector3> ();
												foreach (float m in tempZList) {
													for (int j = 0; j < own_Deck_List.Count; j++) {
														if(own_Deck_List[j].z == m) {
															removedDeckList.Add (own_Deck_List [j]);
															own_Deck_List.Remove (own_Deck_List [j]);
														}
													}
												}

												// The played transforms leave the hand list only
												// after their values were read, because the index
												// lookup above needs both hand lists still aligned.
												foreach (Transform x in tempTransformList) {
													if (own_DeckTransform_List.Contains (x)) {
														own_DeckTransform_List.Remove (x);
													}
												}

												// CardPlacement gets the sorted transforms, their
												// values and the table target. The selection lists
												// are cleared only after it returns, which also ends
												// the loop.
												CardPlacement (currentTransforms, removedDeckList, playerTableTransforms);
												currentTransforms.Clear ();
												currentSelections.Clear ();
											}
											// Both hand lists are re-sorted, transforms by local x
											// and values by x. They stay index-aligned only while
											// the values' x order matches the cards' left-to-right
											// layout.
											own_DeckTransform_List.Sort (delegate(Transform a, Transform b) {
												return a.localPosition.x.CompareTo (b.localPosition.x);
											});
											own_Deck_List.Sort (delegate(Vector3 a, Vector3 b) {
												return a.x.CompareTo (b.x);
											});
											SortPlayerCards ();
											// HandsCheck over the whole remaining hand refreshes
											// its results before the turn moves. Then canPlayHands
											// is cleared, South becomes owner of the top hand, and
											// the turn passes to East.
											HandsCheck (own_Deck_List, currentSelections);
											canPlayHands = false;
											currentUpperHandOrder = HandOrder.South;
											handOrder = HandOrder.East;

											// The played hand no longer needs contrast, so every
											// remaining card goes back to full colour.
											foreach (Transform tempTransform in own_DeckTransform_List) {
												tempTransform.FindChild ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);

												foreach (Transform childTransform in tempTransform.FindChild("Card")) {
													childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
												}
											}

											// Stepping state restarts after a play, so candidate
											// lists built for the old hand are not stepped through
											// again.
											smart_Counter = "0";
											smart_Index = 0;
											middleButtonsAnim.Play ("Middle_Out");
											ButtonReset (0);

											// The test amounts to exactly one card left, which
											// calls LastOneCheck with lastOne_Player.
											if (own_Deck_List.Count > 0 && own_Deck_List.Count == 1) {
												LastOneCheck (lastOne_Player);
											}

											// Any card still raised is lowered and the selection
											// cleared again, so the next turn starts with nothing
											// raised.
											for (int i = 0; i < own_DeckTransform_List.Count; i++) {
												if (own_DeckTransform_List [i].FindChild ("Card").GetComponent<Cards> ().selfState ==
													State.Up) {
													own_DeckTransform_List [i].FindChild ("Card").GetComponent<Cards> ().selfState = State.Down;
													own_DeckTransform_List [i].FindChild ("Card").GetComponent<Animation> ().Play ("Card_Down");
													currentSelections.Clear ();
													currentTransforms.Clear ();
													HandsCheck (currentSelections, currentSelections);

													if (currentTransforms.Count <= 0) {
														foreach (Transform tempTransform in own_DeckTransform_List) {
															tempTransform.FindChild ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);

															foreach (Transform childTransform in tempTransform.FindChild("Card")) {
																childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															}
														}
													}
												}
											}

											// playOrder takes the new turn, East.
											playOrder = handOrder;
										}
										break;
								// Tip restores its green sprite, then steps through suggested
								// hands or, while isNoHand is set, passes instead.
								case "btn_Tip":
									btn_Tip_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_green");
									btn_Tip_Sprite.FindChild ("Right").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_green");
									btn_Tip_Sprite.GetComponent<Animation>().Play ("Button_Out");

									if (isNoHand == false) {
										// smart_Counter "10" means a tip list was already built.
										// Any other value, including a pattern button's code or
										// "0", rebuilds it.
										switch(smart_Counter) {
										default:
											// smartTransform_List is cleared just before its Count
											// test, so the build always runs when this branch is
											// taken.
											smartTransform_List.Clear ();
											if (smartTransform_List.Count <= 0) {
												// tipTransform_List gets a fresh list on every
												// rebuild. Each AddRange copies the outer list, so
												// the Clear on smartTransform_List after it leaves
												// the collected groups in tipTransform_List.
												tipTransform_List = new List<List<Transform>> ();

												// The table type picks which patterns may be
												// offered. For each one, smart_Counter is set to the
												// code its button also uses ("2" Pair, "3" Toak, "4"
												// Straight, "8" Flush, "5" FullHouse, "6" Foak, "7"
												// StraightFlush, and "1", which no button uses),
												// HandsCheck fills smartTransform_List, and the
												// groups are appended. Tips therefore come out in
												// call order, and a type not listed leaves the tip
												// list empty.
												switch ((int)currentTableHands.x) {
												// Type 0 offers each pattern the first HandsCheck
												// counted, in the order 4, 8, 5, 3, 2, then 1
												// always, then 6 and 7.
												case 0:
													// Set to -1 so the increment after the build lands
													// on the first tip. Every case below does the same.
													smart_Index = -1;
													smartTransform_List.Clear ();
													// This call runs with smart_Counter still at its
													// previous value. The counts tested below are read
													// right after it.
													HandsCheck (own_Deck_List, currentSelections);

													if (btn_straightCounts > 0) {
														smartTransform_List.Clear ();
														smart_Counter = "4";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}

													if (btn_flushCounts > 0) {
														smartTransform_List.Clear ();
														smart_Counter = "8";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}

													if (btn_fullHouseCounts > 0) {
														smartTransform_List.Clear ();
														smart_Counter = "5";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}

													if (btn_toakCounts > 0) {
														smartTransform_List.Clear ();
														smart_Counter = "3";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}

													if (btn_pairCounts > 0) {
														smartTransform_List.Clear ();
														smart_Counter = "2";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}

													smart_Counter = "1";
													HandsCheck (own_Deck_List, currentSelections);
													if (smartTransform_List.Count > 0)
														tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

													smartTransform_List.Clear ();

													if (btn_foakCounts > 0) {
														smartTransform_List.Clear ();
														smart_Counter = "6";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}

													if (btn_straightflushCounts > 0) {
														smartTransform_List.Clear ();
														smart_Counter = "7";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}
													break;
												// Type 1 offers code 1 only.
												case 1:
													smart_Index = -1;
													smartTransform_List.Clear ();
													HandsCheck (own_Deck_List, currentSelections);

													smartTransform_List.Clear ();
													smart_Counter = "1";
													HandsCheck (own_Deck_List, currentSelections);
													if (smartTransform_List.Count > 0)
														tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

													smartTransform_List.Clear ();
													break;
												// Type 2 offers code 2 only.
												case 2:
													smart_Index = -1;
													smartTransform_List.Clear ();
													HandsCheck (own_Deck_List, currentSelections);
													smart_Counter = "2";
													HandsCheck (own_Deck_List, currentSelections);
													if (smartTransform_List.Count > 0)
														tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

													smartTransform_List.Clear ();
													break;
												// Type 3 offers code 3 only.
												case 3:
													smart_Index = -1;
													smartTransform_List.Clear ();
													HandsCheck (own_Deck_List, currentSelections);
													smart_Counter = "3";
													HandsCheck (own_Deck_List, currentSelections);
													if (smartTransform_List.Count > 0)
														tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

													smartTransform_List.Clear ();
													break;
												// Type 4 offers 4, then 8, 5, 6 and 7 when their
												// counts are above zero. Here 8, 6 and 7 are gated
												// by the current* counts and 5 by
												// btn_fullHouseCounts.
												case 4:
													smart_Index = -1;
													smartTransform_List.Clear ();
													HandsCheck (own_Deck_List, currentSelections);
													smart_Counter = "4";
													HandsCheck (own_Deck_List, currentSelections);
													if (smartTransform_List.Count > 0)
														tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));
													smartTransform_List.Clear ();

													if (currentFlushCounts > 0) {
														smart_Counter = "8";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}

													if (btn_fullHouseCounts > 0) {
														smart_Counter = "5";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}

													if (currentFoAKCounts > 0) {
														smart_Counter = "6";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}

													if (currentStraightFlushCounts > 0) {
														smart_Counter = "7";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}
													break;
												// Type 8 offers 8 and 5 without a count test, then 6
												// and 7 when counted.
												case 8:
													smart_Index = -1;
													smartTransform_List.Clear ();
													HandsCheck (own_Deck_List, currentSelections);
													smart_Counter = "8";
													HandsCheck (own_Deck_List, currentSelections);
													if (smartTransform_List.Count > 0)
														tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

													smartTransform_List.Clear ();

													smart_Counter = "5";
													HandsCheck (own_Deck_List, currentSelections);
													if (smartTransform_List.Count > 0)
														tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

													smartTransform_List.Clear ();

													if (currentFoAKCounts > 0) {
														smart_Counter = "6";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}

													if (currentStraightFlushCounts > 0) {
														smart_Counter = "7";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}
													break;
												// Type 5 offers 5, then 6 and 7 when counted.
												case 5:
													smart_Index = -1;
													smartTransform_List.Clear ();
													HandsCheck (own_Deck_List, currentSelections);
													smart_Counter = "5";
													HandsCheck (own_Deck_List, currentSelections);
													if (smartTransform_List.Count > 0)
														tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));
													smartTransform_List.Clear ();

													if (currentFoAKCounts > 0) {
														smart_Counter = "6";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}

													if (currentStraightFlushCounts > 0) {
														smart_Counter = "7";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}
													break;
												// Type 6 offers 6, then 7 when counted.
												case 6:
													smart_Index = -1;
													smartTransform_List.Clear ();
													HandsCheck (own_Deck_List, currentSelections);
													smart_Counter = "6";
													HandsCheck (own_Deck_List, currentSelections);
													if (smartTransform_List.Count > 0)
														tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));
													smartTransform_List.Clear ();

													if (currentStraightFlushCounts > 0) {
														smart_Counter = "7";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}
													break;
												// Type 7 offers code 7 only.
												case 7:
													smart_Index = -1;
													smartTransform_List.Clear ();
													HandsCheck (own_Deck_List, currentSelections);
													smart_Counter = "7";
													HandsCheck (own_Deck_List, currentSelections);
													if (smartTransform_List.Count > 0)
														tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));
													smartTransform_List.Clear ();
													break;
												// Type 100 offers the same order as type 0, with the
												// flush gated by currentFlushCounts instead of
												// btn_flushCounts.
												case 100:
													smart_Index = -1;
													smartTransform_List.Clear ();
													HandsCheck (own_Deck_List, currentSelections);

													if (btn_straightCounts > 0) {
														smart_Counter = "4";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}

													if (currentFlushCounts > 0) {
														smart_Counter = "8";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}

													if (btn_fullHouseCounts > 0) {
														smart_Counter = "5";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}

													if (btn_toakCounts > 0) {
														smart_Counter = "3";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}

													if (btn_pairCounts > 0) {
														smart_Counter = "2";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}

													smart_Counter = "1";
													HandsCheck (own_Deck_List, currentSelections);
													if (smartTransform_List.Count > 0)
														tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

													smartTransform_List.Clear ();

													if (currentFoAKCounts > 0) {
														smart_Counter = "6";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}

													if (currentStraightFlushCounts > 0) {
														smart_Counter = "7";
														HandsCheck (own_Deck_List, currentSelections);
														if (smartTransform_List.Count > 0)
															tipTransform_List.AddRange (new List<List<Transform>>(smartTransform_List));

														smartTransform_List.Clear ();
													}
													break;
												}

												// After the build, smart_Counter becomes "10" so the
												// next Tip tap takes the stepping case. HandsCheck
												// is rerun with that code, and the selection is
												// emptied before the chosen tip is raised.
												smart_Counter = "10";
												smartTransform_List.Clear ();
												HandsCheck (own_Deck_List, currentSelections);
												currentSelections.Clear ();
												currentTransforms.Clear ();
								
												// smart_Index wraps to 0 past the last tip. Example
												// with 3 tips: a fresh build steps from -1 to 0, and
												// later taps go 1, 2, then 3 wraps to 0.
												if (tipTransform_List.Count > 0) {
													smart_Index++;
													if(smart_Index > tipTransform_List.Count-1)
														smart_Index = 0;

													// Cards in the chosen tip are raised, or kept
													// raised, at full colour and added to the selection
													// with a HandsCheck after each. Every other card is
													// lowered and dimmed to 0.5.
													for(int i = 0; i < own_DeckTransform_List.Count; i ++) {
														if (tipTransform_List [smart_Index].Contains (own_DeckTransform_List [i])) {
															switch (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState) {
															case State.Down:
																own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Up;
																own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Up");
																own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
																foreach (Transform tempTransform in own_DeckTransform_List[i].Find("Card")) {
																	tempTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
																}
																currentSelections.Add (own_Deck_List [i]);
																currentTransforms.Add (own_DeckTransform_List [i]);
																HandsCheck (currentSelections, currentSelections);
																break;
															case State.Up:
																currentSelections.Add (own_Deck_List [i]);
																currentTransforms.Add (own_DeckTransform_List [i]);
																HandsCheck (currentSelections, currentSelections);
																break;
															}
														} else {
															if (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
																if (currentSelections.Contains (own_Deck_List [i])) {
																	currentSelections.Remove (own_Deck_List [i]);
																}
																if (currentTransforms.Contains (own_DeckTransform_List [i])) {
																	currentTransforms.Remove (own_DeckTransform_List [i]);
																}
																own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Down;
																own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
															}
															float tempZ = 0.5f;
															own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
															foreach (Transform tempTransform in own_DeckTransform_List[i].Find("Card")) {
																tempTransform.GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
															}
														}
													}
												}
											}
											break;
										// Later Tip taps advance to the next tip by the same
										// steps. With no tips at all, every card is lowered and
										// set back to full colour.
										case "10":
											smartTransform_List.Clear ();
											HandsCheck (own_Deck_List, currentSelections);
											currentSelections.Clear ();
											currentTransforms.Clear ();

											if (tipTransform_List.Count > 0) {
												smart_Index++;
												if(smart_Index > tipTransform_List.Count-1)
													smart_Index = 0;

												for(int i = 0; i < own_DeckTransform_List.Count; i ++) {
													if (tipTransform_List [smart_Index].Contains (own_DeckTransform_List [i])) {
														switch (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState) {
														case State.Down:
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Up;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Up");
															own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															foreach (Transform tempTransform in own_DeckTransform_List[i].Find("Card")) {
																tempTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															}
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														case State.Up:
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														}
													} else {
														if (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
															if (currentSelections.Contains (own_Deck_List [i])) {
																currentSelections.Remove (own_Deck_List [i]);
															}
															if (currentTransforms.Contains (own_DeckTransform_List [i])) {
																currentTransforms.Remove (own_DeckTransform_List [i]);
															}
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Down;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
														}
														float tempZ = 0.5f;
														own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														foreach (Transform tempTransform in own_DeckTransform_List[i].Find("Card")) {
															tempTransform.GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														}
													}
												}
											} else {
												foreach (Transform tempTransform in own_DeckTransform_List) {
													if (tempTransform.Find ("Card").GetComponent<Cards> ().selfState == State.Up) {

														tempTransform.Find ("Card").GetComponent<Cards> ().selfState = State.Down;
														tempTransform.Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
													} 
													tempTransform.Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
													foreach (Transform childTransform in tempTransform.Find("Card")) {
														childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
													}
												}
											}
											break;
										}
									} else {
										// While isNoHand is set, Tip passes instead of tipping,
										// using the same table test as Pass: a hand must be on the
										// table and South on turn.
										if (handOrder == HandOrder.South && currentTableHands.x != 100 && currentTableHands.x != 0) {
											btn_Tip_Sprite.GetComponent<Animation>().Stop ();
											Reset (playerTableTransforms);
											playerTableTransforms.GetComponent<Animation> ().Play ("Pass");
											middleButtonsAnim.Play ("Middle_Out");

											switch (currentUpperHandOrder) {
											case HandOrder.East:
												currentTableHands = new Vector4 (100, 0, 0, 0);
												break;
											}

											// As with Pass, the turn goes to East after the table
											// type is updated, and ButtonReset(0) follows.
											handOrder = HandOrder.East;
											ButtonReset (0);

											for (int i = 0; i < own_DeckTransform_List.Count; i++) {
												if (own_DeckTransform_List [i].FindChild ("Card").GetComponent<Cards> ().selfState ==
													State.Up) {
													own_DeckTransform_List [i].FindChild ("Card").GetComponent<Cards> ().selfState = State.Down;
													own_DeckTransform_List [i].FindChild ("Card").GetComponent<Animation> ().Play ("Card_Down");
													currentSelections.Clear ();
													currentTransforms.Clear ();
													HandsCheck (currentSelections, currentSelections);

													if (currentTransforms.Count <= 0) {
														foreach (Transform tempTransform in own_DeckTransform_List) {
															tempTransform.FindChild ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);

															foreach (Transform childTransform in tempTransform.FindChild("Card")) {
																childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															}
														}
													}
												}
											}

											if (isNoHand == true) {
												isNoHand = false;
												noHand_Transform.FindChild ("noCards_").GetComponent<Animation> ().Play ("NoHand_Out");
												foreach (Transform tempTransform in own_DeckTransform_List) {
													tempTransform.FindChild ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);

													foreach (Transform childTransform in tempTransform.FindChild("Card")) {
														childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
													}
												}
											}

											// playOrder follows the turn change.
											playOrder = handOrder;
										}
									}
									break;
								// Pattern buttons share one scheme. A first tap, while
								// smart_Counter holds another code, sets this button's code,
								// rebuilds smartTransform_List through HandsCheck and raises
								// candidate 0. Each further tap raises the next candidate,
								// wrapping to 0. Nothing happens before drawing has finished. Pair
								// uses code "2".
								case "btn_Pair":
									hit.transform.GetComponent<Animation> ().Play ("Button_Out");
									hit.transform.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName + "Frame");
									hit.transform.GetComponent<Animation> ().PlayQueued ("Button_Idle");

									if (hasFinishedDrawing)
										switch (smart_Counter) {
										// Repeat tap. The selection is emptied before the next
										// group is raised, so cards left out need no removal from
										// the lists below.
										case "2":
											if (smartTransform_List.Count > 0) {
												currentSelections.Clear ();
												currentTransforms.Clear ();
												smart_Index++;
												// Example: with two pair candidates, successive taps
												// raise groups 0, 1, 0 and so on.
												if(smart_Index > smartTransform_List.Count-1)
													smart_Index = 0;

												for(int i = 0; i < own_DeckTransform_List.Count; i ++) {
													if (smartTransform_List [smart_Index].Contains (own_DeckTransform_List [i])) {
														switch (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState) {
														case State.Down:
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Up;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Up");
															own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															foreach (Transform tempTransform in own_DeckTransform_List[i].Find("Card")) {
																tempTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															}
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														case State.Up:
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														}
													} else {
														// Cards outside the group are lowered and dimmed to
														// 0.5, so only the suggestion stands out.
														if (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Down;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
														}
														float tempZ = 0.5f;
														own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
															tempTransform.GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														}
													}
												}
											} else {
												// No candidates: every card is lowered and set to
												// full colour, unless isNoHand is set.
												foreach (Transform tempTransform in own_DeckTransform_List) {
													if (tempTransform.Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
														tempTransform.Find ("Card").GetComponent<Cards> ().selfState = State.Down;
														tempTransform.Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
													} 
													if (isNoHand == false) {
														tempTransform.Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														foreach (Transform childTransform in tempTransform.FindChild("Card")) {
															childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														}
													}
												}
											}
											break;
										// First tap, or a tap after Tip or after another pattern
										// button: index 0, code "2", and a fresh candidate list
										// from HandsCheck.
										default:
											smart_Index = 0;
											smart_Counter = "2";
											smartTransform_List.Clear ();
											HandsCheck (own_Deck_List, currentSelections);
											currentSelections.Clear ();
											currentTransforms.Clear ();

											if (smartTransform_List.Count > 0) {
												for(int i = 0; i < own_DeckTransform_List.Count; i ++) {
													if (smartTransform_List [smart_Index].Contains (own_DeckTransform_List [i])) {
														switch (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState) {
														case State.Down:
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Up;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Up");
															own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
																tempTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															}
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														case State.Up:
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														}
													} else {
														if (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Down;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
														}
														float tempZ = 0.5f;
														own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
															tempTransform.GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														}
													}
												}
											} else {
												foreach (Transform tempTransform in own_DeckTransform_List) {
													if (tempTransform.Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
														tempTransform.Find ("Card").GetComponent<Cards> ().selfState = State.Down;
														tempTransform.Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
													} 
													if (isNoHand == false) {
														tempTransform.Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														foreach (Transform childTransform in tempTransform.FindChild("Card")) {
															childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														}
													}
												}
											}
											break;
										}
									break;
								// Same scheme as btn_Pair, with code "3".
								case "btn_Toak":
									hit.transform.GetComponent<Animation> ().Play ("Button_Out");
									hit.transform.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName + "Frame");
									hit.transform.GetComponent<Animation> ().PlayQueued ("Button_Idle");

									if (hasFinishedDrawing)
										switch (smart_Counter) {
										case "3":
											if (smartTransform_List.Count > 0) {
												currentSelections.Clear ();
												currentTransforms.Clear ();
												// With the same code still stored, this steps to the
												// next three-card group and wraps at the end of the
												// list.
												smart_Index++;
												if(smart_Index > smartTransform_List.Count-1)
													smart_Index = 0;

												for(int i = 0; i < own_DeckTransform_List.Count; i ++) {
													if (smartTransform_List [smart_Index].Contains (own_DeckTransform_List [i])) {
														switch (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState) {
														case State.Down:
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Up;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Up");
															own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color =
																new Color (1f, 1f, 1f, 1f);
															foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
																tempTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															}
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														case State.Up:
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														}
													} else {
														if (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Down;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
														}
														float tempZ = 0.5f;
														own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
															tempTransform.GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														}
													}
												}
											} else {
												foreach (Transform tempTransform in own_DeckTransform_List) {
													if (tempTransform.Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
														tempTransform.Find ("Card").GetComponent<Cards> ().selfState = State.Down;
														tempTransform.Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
													} 
													if (isNoHand == false) {
														tempTransform.Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														foreach (Transform childTransform in tempTransform.FindChild("Card")) {
															childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														}
													}
												}
											}
											break;
										// A tap coming from any other code rebuilds the list with
										// code "3" and starts at its first group.
										default:
											smart_Index = 0;
											smart_Counter = "3";
											smartTransform_List.Clear ();
											HandsCheck (own_Deck_List, currentSelections);
											currentSelections.Clear ();
											currentTransforms.Clear ();

											if (smartTransform_List.Count > 0) {
												for(int i = 0; i < own_DeckTransform_List.Count; i ++) {
													if (smartTransform_List [smart_Index].Contains (own_DeckTransform_List [i])) {
														switch (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState) {
														case State.Down:
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Up;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Up");
															own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color =
																new Color (1f, 1f, 1f, 1f);
															foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
																tempTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															}
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														case State.Up:
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														}
													} else {
														if (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Down;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
														}
														float tempZ = 0.5f;
														own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
															tempTransform.GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														}
													}
												}
											} else {
												foreach (Transform tempTransform in own_DeckTransform_List) {
													if (tempTransform.Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
														tempTransform.Find ("Card").GetComponent<Cards> ().selfState = State.Down;
														tempTransform.Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
													} 
													if (isNoHand == false) {
														tempTransform.Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														foreach (Transform childTransform in tempTransform.FindChild("Card")) {
															childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														}
													}
												}
											}
											break;
										}
									break;
								// Same scheme as btn_Pair, with code "4".
								case "btn_Straight":
									hit.transform.GetComponent<Animation> ().Play ("Button_Out");
									hit.transform.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName + "Frame");
									hit.transform.GetComponent<Animation> ().PlayQueued ("Button_Idle");

									if (hasFinishedDrawing)
										switch (smart_Counter) {
										case "4":
											if (smartTransform_List.Count > 0) {
												currentSelections.Clear ();
												currentTransforms.Clear ();
												// Steps to the next straight candidate; past the
												// last it returns to candidate 0.
												smart_Index++;
												if(smart_Index > smartTransform_List.Count-1)
													smart_Index = 0;

												for(int i = 0; i < own_DeckTransform_List.Count; i ++) {
													if (smartTransform_List [smart_Index].Contains (own_DeckTransform_List [i])) {
														switch (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState) {
														case State.Down:
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Up;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Up");
															own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
																tempTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															}
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														case State.Up:
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														}
													} else {
														if (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Down;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
														}
														float tempZ = 0.5f;
														own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
															tempTransform.GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														}
													}
												}
											} else {
												foreach (Transform tempTransform in own_DeckTransform_List) {
													if (tempTransform.Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
														tempTransform.Find ("Card").GetComponent<Cards> ().selfState = State.Down;
														tempTransform.Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
													}
													if (isNoHand == false) {
														tempTransform.Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														foreach (Transform childTransform in tempTransform.FindChild("Card")) {
															childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														}
													}
												}
											}
											break;
										// A tap coming from another code rebuilds with "4", so
										// switching from Tip or another pattern always starts at
										// the first straight.
										default:
											smart_Index = 0;
											smart_Counter = "4";
											smartTransform_List.Clear ();
											HandsCheck (own_Deck_List, currentSelections);
											currentSelections.Clear ();
											currentTransforms.Clear ();

											if (smartTransform_List.Count > 0) {
												for(int i = 0; i < own_DeckTransform_List.Count; i ++) {
													if (smartTransform_List [smart_Index].Contains (own_DeckTransform_List [i])) {
														switch (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState) {
														case State.Down:
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Up;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Up");
															own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
																tempTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															}
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														case State.Up:
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														}
													} else {
														if (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Down;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
														}
														float tempZ = 0.5f;
														own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
															tempTransform.GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														}
													}
												}
											} else {
												foreach (Transform tempTransform in own_DeckTransform_List) {
													if (tempTransform.Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
														tempTransform.Find ("Card").GetComponent<Cards> ().selfState = State.Down;
														tempTransform.Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
													} 
													if (isNoHand == false) {
														tempTransform.Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														foreach (Transform childTransform in tempTransform.FindChild("Card")) {
															childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														}
													}
												}
											}
											break;
										}
									break;
								// Same scheme as btn_Pair, with code "8".
								case "btn_Flush":
									hit.transform.GetComponent<Animation> ().Play ("Button_Out");
									hit.transform.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName + "Frame");
									hit.transform.GetComponent<Animation> ().PlayQueued ("Button_Idle");

									if (hasFinishedDrawing)
										switch (smart_Counter) {
										case "8":
											if (smartTransform_List.Count > 0) {
												currentSelections.Clear ();
												currentTransforms.Clear ();
												// Steps to the next flush candidate, wrapping to 0
												// after the last.
												smart_Index++;
												if(smart_Index > smartTransform_List.Count-1)
													smart_Index = 0;

												for(int i = 0; i < own_DeckTransform_List.Count; i ++) {
													if (smartTransform_List [smart_Index].Contains (own_DeckTransform_List [i])) {
														switch (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState) {
														case State.Down:
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Up;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Up");
															own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
																tempTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															}
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														case State.Up:
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														}
													} else {
														if (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Down;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
														}
														float tempZ = 0.5f;
														own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
															tempTransform.GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														}
													}
												}
											} else {
												foreach (Transform tempTransform in own_DeckTransform_List) {
													if (tempTransform.Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
														tempTransform.Find ("Card").GetComponent<Cards> ().selfState = State.Down;
														tempTransform.Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
													}
													if (isNoHand == false) {
														tempTransform.Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														foreach (Transform childTransform in tempTransform.FindChild("Card")) {
															childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														}
													}
												}
											}
											break;
										// A tap coming from another code rebuilds with "8" and
										// raises the first candidate.
										default:
											smart_Index = 0;
											smart_Counter = "8";
											smartTransform_List.Clear ();
											HandsCheck (own_Deck_List, currentSelections);
											currentSelections.Clear ();
											currentTransforms.Clear ();

											if (smartTransform_List.Count > 0) {
												for(int i = 0; i < own_DeckTransform_List.Count; i ++) {
													if (smartTransform_List [smart_Index].Contains (own_DeckTransform_List [i])) {
														switch (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState) {
														case State.Down:
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Up;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Up");
															own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
																tempTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															}
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														case State.Up:
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														}
													} else {
														if (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Down;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
														}
														float tempZ = 0.5f;
														own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
															tempTransform.GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														}
													}
												}
											} else {
												foreach (Transform tempTransform in own_DeckTransform_List) {
													if (tempTransform.Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
														tempTransform.Find ("Card").GetComponent<Cards> ().selfState = State.Down;
														tempTransform.Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
													} 
													if (isNoHand == false) {
														tempTransform.Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														foreach (Transform childTransform in tempTransform.FindChild("Card")) {
															childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														}
													}
												}
											}
											break;
										}
									break;
								// Same scheme as btn_Pair, with code "5".
								case "btn_FullHouse":
									hit.transform.GetComponent<Animation> ().Play ("Button_Out");
									hit.transform.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName + "Frame");
									hit.transform.GetComponent<Animation> ().PlayQueued ("Button_Idle");

									if (hasFinishedDrawing)
										switch (smart_Counter) {
										case "5":
											if (smartTransform_List.Count > 0) {
												currentSelections.Clear ();
												currentTransforms.Clear ();
												// Steps to the next full house candidate, wrapping
												// to 0 after the last.
												smart_Index++;
												if(smart_Index > smartTransform_List.Count-1)
													smart_Index = 0;

												for(int i = 0; i < own_DeckTransform_List.Count; i ++) {
													if (smartTransform_List [smart_Index].Contains (own_DeckTransform_List [i])) {
														switch (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState) {
														case State.Down:
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Up;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Up");
															own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f,
																1f, 1f);
															foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
																tempTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															}
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														case State.Up:
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														}
													} else {
														if (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Down;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
														}
														float tempZ = 0.5f;
														own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
															tempTransform.GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														}
													}
												}
											} else {
												foreach (Transform tempTransform in own_DeckTransform_List) {
													if (tempTransform.Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
														tempTransform.Find ("Card").GetComponent<Cards> ().selfState = State.Down;
														tempTransform.Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
													}
													if (isNoHand == false) {
														tempTransform.Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														foreach (Transform childTransform in tempTransform.FindChild("Card")) {
															childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														}
													}
												}
											}
											break;
										// A tap coming from another code rebuilds with "5" and
										// raises the first candidate.
										default:
											smart_Index = 0;
											smart_Counter = "5";
											smartTransform_List.Clear ();
											HandsCheck (own_Deck_List, currentSelections);
											currentSelections.Clear ();
											currentTransforms.Clear ();

											if (smartTransform_List.Count > 0) {
												for(int i = 0; i < own_DeckTransform_List.Count; i ++) {
													if (smartTransform_List [smart_Index].Contains (own_DeckTransform_List [i])) {
														switch (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState) {
														case State.Down:
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Up;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Up");
															own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color =
																new Color (1f, 1f, 1f, 1f);
															foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
																tempTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															}
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														case State.Up:
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														}
													} else {
														if (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Down;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
														}
														float tempZ = 0.5f;
														own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
															tempTransform.GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														}
													}
												}
											} else {
												foreach (Transform tempTransform in own_DeckTransform_List) {
													if (tempTransform.Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
														tempTransform.Find ("Card").GetComponent<Cards> ().selfState = State.Down;
														tempTransform.Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
													} 
													if (isNoHand == false) {
														tempTransform.Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														foreach (Transform childTransform in tempTransform.FindChild("Card")) {
															childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														}
													}
												}
											}
											break;
										}
									break;
								// Same scheme as btn_Pair, with code "6".
								case "btn_Foak":
									hit.transform.GetComponent<Animation> ().Play ("Button_Out");
									hit.transform.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName + "Frame");
									hit.transform.GetComponent<Animation> ().PlayQueued ("Button_Idle");

									if (hasFinishedDrawing)
										switch (smart_Counter) {
										case "6":
											if (smartTransform_List.Count > 0) {
												currentSelections.Clear ();
												currentTransforms.Clear ();
												// Steps to the next candidate for code "6", wrapping
												// to 0 after the last.
												smart_Index++;
												if(smart_Index > smartTransform_List.Count-1)
													smart_Index = 0;

												for(int i = 0; i < own_DeckTransform_List.Count; i ++) {
													if (smartTransform_List [smart_Index].Contains (own_DeckTransform_List [i])) {
														switch (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState) {
														case State.Down:
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Up;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Up");
															own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f,
																1f, 1f);
															foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
																tempTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															}
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														case State.Up:
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														}
													} else {
														if (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Down;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
														}
														float tempZ = 0.5f;
														own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
															tempTransform.GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														}
													}
												}
											} else {
												foreach (Transform tempTransform in own_DeckTransform_List) {
													if (tempTransform.Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
														tempTransform.Find ("Card").GetComponent<Cards> ().selfState = State.Down;
														tempTransform.Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
													}
													if (isNoHand == false) {
														tempTransform.Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														foreach (Transform childTransform in tempTransform.FindChild("Card")) {
															childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														}
													}
												}
											}
											break;
										// A tap coming from another code rebuilds with "6" and
										// raises the first candidate.
										default:
											smart_Index = 0;
											smart_Counter = "6";
											smartTransform_List.Clear ();
											HandsCheck (own_Deck_List, currentSelections);
											currentSelections.Clear ();
											currentTransforms.Clear ();

											if (smartTransform_List.Count > 0) {
												for(int i = 0; i < own_DeckTransform_List.Count; i ++) {
													if (smartTransform_List [smart_Index].Contains (own_DeckTransform_List [i])) {
														switch (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState) {
														case State.Down:
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Up;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Up");
															own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color =
																new Color (1f, 1f, 1f, 1f);
															foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
																tempTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															}
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														case State.Up:
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														}
													} else {
														if (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Down;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
														}
														float tempZ = 0.5f;
														own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
															tempTransform.GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														}
													}
												}
											} else {
												foreach (Transform tempTransform in own_DeckTransform_List) {
													if (tempTransform.Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
														tempTransform.Find ("Card").GetComponent<Cards> ().selfState = State.Down;
														tempTransform.Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
													} 
													if (isNoHand == false) {
														tempTransform.Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														foreach (Transform childTransform in tempTransform.FindChild("Card")) {
															childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														}
													}
												}
											}
											break;
										}
									break;
								// Same scheme as btn_Pair, with code "7".
								case "btn_StraightFlush":
									hit.transform.GetComponent<Animation> ().Play ("Button_Out");
									hit.transform.FindChild ("Frame").GetComponent<tk2dSprite> ().SetSprite (spriteName + "Frame");
									hit.transform.GetComponent<Animation> ().PlayQueued ("Button_Idle");

									if (hasFinishedDrawing)
										switch (smart_Counter) {
										case "7":
											if (smartTransform_List.Count > 0) {
												currentSelections.Clear ();
												currentTransforms.Clear ();
												// Steps to the next straight flush candidate,
												// wrapping to 0 after the last.
												smart_Index++;
												if(smart_Index > smartTransform_List.Count-1)
													smart_Index = 0;

												for(int i = 0; i < own_DeckTransform_List.Count; i ++) {
													if (smartTransform_List [smart_Index].Contains (own_DeckTransform_List [i])) {
														switch (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState) {
														case State.Down:
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Up;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Up");
															own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f,
																1f, 1f);
															foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
																tempTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															}
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														case State.Up:
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														}
													} else {
														if (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Down;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
														}
														float tempZ = 0.5f;
														own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
															tempTransform.GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														}
													}
												}
											} else {
												foreach (Transform tempTransform in own_DeckTransform_List) {
													if (tempTransform.Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
														tempTransform.Find ("Card").GetComponent<Cards> ().selfState = State.Down;
														tempTransform.Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
													}
													if (isNoHand == false) {
														tempTransform.Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														foreach (Transform childTransform in tempTransform.FindChild("Card")) {
															childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														}
													}
												}
											}
											break;
										// A tap coming from another code rebuilds with "7". With
										// no candidates, the hand is lowered and undimmed, as for
										// the other buttons.
										default:
											smart_Index = 0;
											smart_Counter = "7";
											smartTransform_List.Clear ();
											HandsCheck (own_Deck_List, currentSelections);
											currentSelections.Clear ();
											currentTransforms.Clear ();

											if (smartTransform_List.Count > 0) {
												for(int i = 0; i < own_DeckTransform_List.Count; i ++) {
													if (smartTransform_List [smart_Index].Contains (own_DeckTransform_List [i])) {
														switch (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState) {
														case State.Down:
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Up;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Up");
															own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color =
																new Color (1f, 1f, 1f, 1f);
															foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
																tempTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
															}
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														case State.Up:
															currentSelections.Add (own_Deck_List [i]);
															currentTransforms.Add (own_DeckTransform_List [i]);
															HandsCheck (currentSelections, currentSelections);
															break;
														}
													} else {
														if (own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
															own_DeckTransform_List [i].Find ("Card").GetComponent<Cards> ().selfState = State.Down;
															own_DeckTransform_List [i].Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
														}
														float tempZ = 0.5f;
														own_DeckTransform_List [i].Find ("Card").GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														foreach (Transform tempTransform in own_DeckTransform_List[i].FindChild("Card")) {
															tempTransform.GetComponent<tk2dSprite> ().color = new Color (tempZ, tempZ, tempZ, 1f);
														}
													}
												}
											} else {
												foreach (Transform tempTransform in own_DeckTransform_List) {
													if (tempTransform.Find ("Card").GetComponent<Cards> ().selfState == State.Up) {
														tempTransform.Find ("Card").GetComponent<Cards> ().selfState = State.Down;
														tempTransform.Find ("Card").GetComponent<Animation> ().Play ("Card_Down");
													} 
													if (isNoHand == false) {
														tempTransform.Find ("Card").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														foreach (Transform childTransform in tempTransform.FindChild("Card")) {
															childTransform.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
														}
													}
												}
											}
											break;
										}
									break;
								}
							}
					}
				}

				// On release, the target card is always re-armed and the target is dropped, so
				// the next touch starts clean, also where the finger lifts over nothing. Any
				// in-place toggle has already happened on Began.
				if (currentTouchSelection != null) {
					if (currentTouchSelection.tag == "Card") {
						currentTouchSelection.GetComponent<Cards> ().canEnter = true;
					}
				}
				// Cleared on every release, whether or not an action ran, so the next Began can
				// record a new target.
				currentTouchSelection = null;
			}
		} else {
			// No finger down. The Play button's Left and Right halves and its label follow
			// canPlayHands in every such frame: black with the btn_word_card2_ label when playing
			// is not allowed, green with btn_word_card_ otherwise, each label suffixed with
			// GameManager.language_Type.
			if (canPlayHands == false) {
				btn_Play_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_black");
				btn_Play_Sprite.FindChild ("Right").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_black");
				btn_Play_Sprite.FindChild ("btn_word_card_").GetComponent<tk2dSprite> ().SetSprite ("btn_word_card2_"+GameManager.language_Type);
			} else {
				btn_Play_Sprite.FindChild ("Left").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_green");
				btn_Play_Sprite.FindChild ("Right").GetComponent<tk2dSprite> ().SetSprite ("btn_bg_green");
				btn_Play_Sprite.FindChild ("btn_word_card_").GetComponent<tk2dSprite> ().SetSprite ("btn_word_card_"+GameManager.language_Type);
			}
		}
	}
}
