/*
 * Turns single-finger touches into button presses, list scrolling and popup answers across the
 * game's scenes, reading and writing the static state held on GameManager. TouchDetection and
 * PopUpDetection both raycast from the main camera at the touch point and remember the collider
 * touched first in currentTouchSelection. They play press and release animations through
 * tempSelection and shouldPlayAnimation, and act only when the finger lifts over that same
 * collider. Dragging a Slide_Button collider in TouchDetection moves the active scene manager's
 * goal, and when no single touch is present the last drag delta decays to give scrolling inertia.
 * Actions are chosen by the hit object's name and the current scene. PopUpDetection routes
 * btn_pop_Yes and btn_pop_No by the popUpMessage_Type that earlier handlers passed to
 * popUp_Manager.Initialization, and shares fields such as selectedAvatarFrame with those handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Both detection methods share the selection fields below, and each clears them on release or when
/// a touch begins over empty space, so a press never carries over to the next touch.
/// </summary>
public class TouchManager : MonoBehaviour {

	/// <summary>
	/// Collider under the finger when the touch began, or the Slide_Button surface a drag moved
	/// onto. A release fires an action only if its raycast hits this same transform. Card-tagged
	/// and Card-named objects are filtered out before it is set at touch start.
	/// </summary>
	Transform currentTouchSelection;
	/// <summary>
	/// Transform whose press animation is showing. It is kept so the release visual can be played
	/// on it if the finger slides off into empty space, and it is cleared when that happens or the
	/// touch ends.
	/// </summary>
	Transform tempSelection;
	/// <summary>
	/// True once the press animation has been played for the current selection, so Button_In runs
	/// once per press instead of on every frame the finger stays on the button.
	/// </summary>
	bool shouldPlayAnimation;
	/// <summary>
	/// Plays the click effect effectClips[0] from game_Manager on accepted taps.
	/// </summary>
	public AudioSource button_AudioPlayer;
	/// <summary>
	/// Id of the avatar frame chosen with btn_purchase_buyframe. PopUpDetection reads it when the
	/// purchase is confirmed with popup type 2, so it must survive between the two taps.
	/// </summary>
	string selectedAvatarFrame;
	/// <summary>
	/// World-space finger position on the previous frame of a drag. It is reset on Began and
	/// Stationary frames and advanced on each Moved frame.
	/// </summary>
	Vector3 startPos;
	/// <summary>
	/// Per-frame drag movement in world units, current position minus previous. After release it
	/// becomes the inertia value that the no-touch branch decays toward zero.
	/// </summary>
	Vector3 touchDelta;
	/// <summary>
	/// Finger speed in screen pixels per second from the latest Moved frame. It is used once, at
	/// release, to scale touchDelta.x.
	/// </summary>
	float magnitude;

	/// <summary>
	/// Handles one finger outside popups: the press visual, drag scrolling, the release that
	/// triggers a button, and inertia while no single touch is present. Two or more fingers are
	/// treated like no finger, so only the decay branch at the end runs.
	/// </summary>
	public void TouchDetection () {
		if (Input.touchCount == 1) {
			// Began, Stationary and Moved all raycast so the press state follows the finger. Ended
			// and Canceled are handled by the separate release block further down.
			if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(0).phase == TouchPhase.Stationary || Input.GetTouch(0).phase == TouchPhase.Moved) {
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch (0).position);
				// The ray reaches 100 units from the camera. Colliders beyond that count as empty
				// space and take the else branch that cancels or resets the press.
				if (Physics.Raycast (ray, out hit, 100f)) {
					//-----First touch phase-----//
					if (Input.GetTouch (0).phase == TouchPhase.Began || Input.GetTouch (0).phase == TouchPhase.Stationary) {

						// The drag origin is reset on every Began or Stationary frame, so a finger
						// that pauses does not produce a jump when it starts moving again.
						startPos = Camera.main.ScreenToWorldPoint(Input.GetTouch (0).position);
						// Only the first collider touched is kept; later Stationary frames over
						// other objects do not replace it.
						if (currentTouchSelection == null) {
							if (hit.transform != null && hit.transform.tag != "Card" && hit.transform.name != "Card") {
								currentTouchSelection = hit.transform;
							}
						}

						// Touching a scroll surface resets the scene's goal to where the content
						// actually is. This halts any inertia the no-touch branch was still
						// adding.
						if (hit.transform != null) {
							switch (hit.transform.tag) {

							//-----Slide buttons-----//
							case "Slide_Button":
								switch (GameManager.currentScene) {

								//-----Titles-----//
								case CurrentScene.Titles:
									GameManager.titles_Manager.title_Anchor.localPosition = GameManager.titles_Manager.title_Anchor.localPosition;
									// Titles scrolls horizontally, so its goal is taken from the
									// anchor's world x.
									GameManager.titles_Manager.goal = GameManager.titles_Manager.title_Anchor.position.x;
									break;

								//-----Quest-----//
								case CurrentScene.Quest:
									// Quest keeps a separate anchor for each page, so the goal is
									// taken from whichever page is showing. Purchase below works
									// the same way.
									switch (GameManager.questAchievement_Manager.page) {
									case Page.Daily:
										GameManager.questAchievement_Manager.dailyQuest_Anchor.localPosition = GameManager.questAchievement_Manager.dailyQuest_Anchor.localPosition;
										GameManager.questAchievement_Manager.goal = GameManager.questAchievement_Manager.dailyQuest_Anchor.position.x;
										break;
									case Page.Achievement:
										GameManager.questAchievement_Manager.achievement_Anchor.localPosition = GameManager.questAchievement_Manager.achievement_Anchor.localPosition;
										GameManager.questAchievement_Manager.goal = GameManager.questAchievement_Manager.achievement_Anchor.position.x;
										break;
									}
									break;

								//-----Friend-----//
								case CurrentScene.Friend:
									GameManager.friend_Manager.friendList_Transform.localPosition = GameManager.friend_Manager.friendList_Transform.localPosition;
									GameManager.friend_Manager.goal = GameManager.friend_Manager.friendList_Transform.position.y;
									// Touching the friend list also hides the opponent info popup,
									// both by setting its scale to zero and by deactivating it.
									GameManager.friend_Manager.opponentInfo.localScale = Vector3.zero;
									GameManager.friend_Manager.opponentInfo.gameObject.SetActive (false);
									break;

								//-----Leaderboard-----//
								case CurrentScene.Leaderboard:
									// Leaderboard scrolls vertically; only its goal is reset here,
									// from the rank list's world y.
									GameManager.leaderboards_Manager.goal = GameManager.leaderboards_Manager.rankList_Transform.position.y;
									GameManager.leaderboards_Manager.opponentInfo.localScale = Vector3.zero;
									GameManager.leaderboards_Manager.opponentInfo.gameObject.SetActive (false);
									break;

								//-----Daily-----//
								case CurrentScene.Daily:
									// Daily's rules list (Page.All) scrolls vertically and its
									// coin and diamond pages scroll horizontally, matching the
									// axes used during the drag below.
									switch (GameManager.currentDailyPage) {
									case Page.All:
										GameManager.daily_Manager.rules_Transform.localPosition = GameManager.daily_Manager.rules_Transform.localPosition;
										GameManager.daily_Manager.goal = GameManager.daily_Manager.rules_Transform.position.y;
										break;
									case Page.Coin:
										GameManager.daily_Manager.coin_Anchor.localPosition = GameManager.daily_Manager.coin_Anchor.localPosition;
										GameManager.daily_Manager.goal = GameManager.daily_Manager.coin_Anchor.position.x;
										break;
									case Page.Diamond:
										GameManager.daily_Manager.diamond_Anchor.localPosition = GameManager.daily_Manager.diamond_Anchor.localPosition;
										GameManager.daily_Manager.goal = GameManager.daily_Manager.diamond_Anchor.position.x;
										break;
									}
									break;

								//-----Purchase-----//
								case CurrentScene.Purchase:
									switch (GameManager.purchase_Manager.page) {
									case Page.MainPurchase:
										GameManager.purchase_Manager.main_Anchor.localPosition = GameManager.purchase_Manager.main_Anchor.localPosition;
										GameManager.purchase_Manager.goal = GameManager.purchase_Manager.main_Anchor.position.x;
										break;
									case Page.Diamond:
										GameManager.purchase_Manager.diamond_Anchor.localPosition = GameManager.purchase_Manager.diamond_Anchor.localPosition;
										GameManager.purchase_Manager.goal = GameManager.purchase_Manager.diamond_Anchor.position.x;
										break;
									case Page.Coin:
										GameManager.purchase_Manager.coin_Anchor.localPosition = GameManager.purchase_Manager.coin_Anchor.localPosition;
										GameManager.purchase_Manager.goal = GameManager.purchase_Manager.coin_Anchor.position.x;
										break;
									case Page.Other:
										GameManager.purchase_Manager.other_Anchor.localPosition = GameManager.purchase_Manager.other_Anchor.localPosition;
										GameManager.purchase_Manager.goal = GameManager.purchase_Manager.other_Anchor.position.x;
										break;
									case Page.AvatarFrame:
										GameManager.purchase_Manager.avatarFrame_Anchor.localPosition = GameManager.purchase_Manager.avatarFrame_Anchor.localPosition;
										GameManager.purchase_Manager.goal = GameManager.purchase_Manager.avatarFrame_Anchor.localPosition.x;
										break;
									}
									break;

								//-----History-----//
								case CurrentScene.History:
									GameManager.history_Manager.historyList_Anchor.localPosition = GameManager.history_Manager.historyList_Anchor.localPosition;
									GameManager.history_Manager.goal = GameManager.history_Manager.historyList_Anchor.position.y;
									break;
								}
								break;
							}
						}
					}

					// During a drag, sliding onto a Slide_Button surface cancels any button
					// pressed at touch start. Its release clip plays, on the parent when the
					// parent owns an Animation with two or more clips, otherwise on the button
					// itself. The selection then moves to the surface, so lifting the finger later
					// cannot trigger that button.
					if (Input.GetTouch (0).phase == TouchPhase.Moved) {
						if (hit.transform != null && hit.transform.tag == "Slide_Button" && hit.transform.tag != "Card" && hit.transform.name != "Card") {
							if (currentTouchSelection != null && currentTouchSelection.name != "btn_Slide" && hit.transform.tag != "Card" && currentTouchSelection.parent.GetComponent<Animation>() != null && currentTouchSelection.parent.GetComponent<Animation> ().GetClipCount () >= 2) {
								currentTouchSelection.parent.GetComponent<Animation> ().Play ("Button_Out");
							} else if (currentTouchSelection != null && currentTouchSelection.name != "btn_Slide" && hit.transform.tag != "Card" && currentTouchSelection.GetComponent<Animation> () != null && currentTouchSelection.GetComponent<Animation> ().GetClipCount () >= 2) {
								currentTouchSelection.GetComponent<Animation> ().Play ("Button_Out");
							}
							currentTouchSelection = hit.transform;
						}

						// Only a selection that is a Slide_Button scrolls; a drag that stays on an
						// ordinary button changes nothing here.
						if (currentTouchSelection != null) {
							switch (currentTouchSelection.tag) {
							//-----Slide buttons-----//
							case "Slide_Button":
								Touch touch = Input.GetTouch (0);
								// Worked example: previous world x 1.20 and current 1.50 give
								// startPos minus current of -0.30. The sign flip below makes it
								// +0.30, so the goal moves with the finger by the same world
								// distance.
								touchDelta = startPos - Camera.main.ScreenToWorldPoint(touch.position);
								startPos = Camera.main.ScreenToWorldPoint(touch.position);
								// Pixels per second from Unity's per-frame deltaPosition; for
								// example, 15 px in a 0.016 s frame gives 937.5. Only the value
								// from the latest Moved frame is left for the release.
								magnitude = touch.deltaPosition.magnitude / Time.deltaTime;
								touchDelta.x *= -1; touchDelta.y *= -1;
								// Horizontal lists add the x delta, and vertical ones (Friend,
								// Leaderboard, History and the Daily rules page) add the y delta.
								switch (GameManager.currentScene) {
								//-----Titles-----//
								case CurrentScene.Titles:
									GameManager.titles_Manager.goal += touchDelta.x;
									if (currentTouchSelection.tag != "Slide_Button") {
										currentTouchSelection.GetComponent<Animation> ().Play ("Button_Out");
										currentTouchSelection = hit.transform;
									}
									break;

								//-----Quest-----//
								case CurrentScene.Quest:
									GameManager.questAchievement_Manager.goal += touchDelta.x;
									if (currentTouchSelection.tag != "Slide_Button") {
										currentTouchSelection.parent.GetComponent<Animation>().Play("Button_Out");
										currentTouchSelection = hit.transform;
									}
									break;

								//-----Friend-----//
								case CurrentScene.Friend:
									// Dragging the friend or leaderboard list keeps the opponent
									// popup hidden while scrolling.
									GameManager.friend_Manager.goal += touchDelta.y;
									GameManager.friend_Manager.opponentInfo.localScale = Vector3.zero;
									GameManager.friend_Manager.opponentInfo.gameObject.SetActive (false);
									break;

								//-----Leaderboard-----//
								case CurrentScene.Leaderboard:
									GameManager.leaderboards_Manager.goal += touchDelta.y;
									GameManager.leaderboards_Manager.opponentInfo.localScale = Vector3.zero;
									GameManager.leaderboards_Manager.opponentInfo.gameObject.SetActive (false);
									break;

								//-----Daily-----//
								case CurrentScene.Daily:
									switch (GameManager.currentDailyPage) {
									case Page.All:
										GameManager.daily_Manager.goal += touchDelta.y;
										break;
									default:
										GameManager.daily_Manager.goal += touchDelta.x;
										break;
									}
									break;

								//-----Purchase-----//
								case CurrentScene.Purchase:
									GameManager.purchase_Manager.goal += touchDelta.x;
									if (currentTouchSelection.tag != "Slide_Button") {
										currentTouchSelection.GetComponent<Animation> ().Play ("Button_Out");
										currentTouchSelection = hit.transform;
									}
									break;

								//-----History-----//
								case CurrentScene.History:
									GameManager.history_Manager.goal += touchDelta.y;
									break;
								}
								break;
							}
						}
					}

					//-----Touch animation-----//
					if (shouldPlayAnimation == false) {
						// Press feedback runs once, while the finger is over the same non-Card
						// collider it started on. tempSelection remembers that collider so the
						// slide-off branch can undo the visual.
						if (currentTouchSelection != null && currentTouchSelection.name != "Card" && currentTouchSelection.tag != "Card") {
							if (hit.transform != null) {
								if (currentTouchSelection == hit.transform) {
									tempSelection = currentTouchSelection;
									// Named buttons get special press visuals. Any other name
									// plays Button_In only if the object has an Animation with at
									// least two clips and is not the slide surface.
									switch (hit.transform.name) {
									default:
										if (hit.transform != null && hit.transform.name != "btn_Slide" && hit.transform.tag != "Card" && hit.transform.GetComponent<Animation> () != null && hit.transform.GetComponent<Animation> ().GetClipCount () >= 2) {
											hit.transform.GetComponent<Animation> ().Play ("Button_In");
										}
										break;
									case "btn_menu_Play":
										// The play button halts the menu manager while pressed;
										// the slide-off branch calls Idle to restore it.
										GameManager.menu_Manager.Stop ();
										hit.transform.GetComponent<Animation>().Play ("Button_In");
										break;
									case "btn_menuPersonal_Home":
										// The home button doubles as the settings button on the
										// Menu scene, so its pressed sprite depends on the scene.
										// tk2dSprite.SetSprite swaps the sprite by name.
										if (GameManager.currentScene != CurrentScene.Menu) {
											hit.transform.GetComponent<tk2dSprite> ().SetSprite ("btn_home_press");
										} else {
											hit.transform.GetComponent<tk2dSprite> ().SetSprite ("btn_setting_press");
										}
										break;
									case "btn_Level":
										// Level and reward buttons animate their parent row rather
										// than themselves.
										hit.transform.parent.GetComponent<Animation> ().Play ("Button_In");
										break;
									case "btn_GetReward":
										hit.transform.parent.GetComponent<Animation> ().Play ("Button_In");
										break;
									case "Chest_Open":
										// Animation.Play stops other clips on the same layer by
										// default. The press clip is therefore skipped while
										// Chest_Sparkle runs, so the sparkle is not cut off.
										if (!hit.transform.GetComponent<Animation> ().IsPlaying ("Chest_Sparkle")) {
											hit.transform.GetComponent<Animation> ().Play ("Button_In");
										}
										break;
									case "Chest_Open_VIP":
										if (!hit.transform.GetComponent<Animation> ().IsPlaying ("Chest_Sparkle")) {
											hit.transform.GetComponent<Animation> ().Play ("Button_In");
										}
										break;
									case "btn_UpgradeConfirm":
										// Stop clears whatever clip is running on the upgrade
										// button before the press clip starts.
										hit.transform.GetComponent<Animation> ().Stop ();
										hit.transform.GetComponent<Animation> ().Play ("Button_In");
										break;
									}
									// This is set even for names whose case plays nothing, so no
									// second press pass runs until the finger leaves to empty
									// space or the touch ends.
									shouldPlayAnimation = true;
								}
							}
						}
					}
				} else {
					// The raycast missed. A touch that begins over empty space clears the whole
					// press state, so its release can never trigger a button.
					if (Input.GetTouch (0).phase == TouchPhase.Began) {
						currentTouchSelection = null;
						tempSelection = null;
						shouldPlayAnimation = false;
					} else if (shouldPlayAnimation) {
						// The finger slid off a pressed button into empty space. The press visual
						// on tempSelection is undone by name, with a release clip, an idle sprite
						// or an idle animation.
						if (tempSelection != null) {
							switch (tempSelection.name) {
							default:
								if (tempSelection.name != "btn_Slide" && tempSelection.name != "Card" && tempSelection.tag != "Card" && tempSelection.GetComponent<Animation> () != null && tempSelection.GetComponent<Animation> ().GetClipCount () == 2) {
									tempSelection.GetComponent<Animation> ().Play ("Button_Out");
								}
								break;
							case "btn_menu_Play":
								GameManager.menu_Manager.Idle ();
								break;
							case "btn_menuPersonal_Home":
								tempSelection.GetComponent<tk2dSprite> ().SetSprite ("btn_home");
								break;
							case "btn_menuCurrency_Setting":
								tempSelection.GetComponent<tk2dSprite> ().SetSprite ("btn_setting");
								break;
							case "btn_Level":
								tempSelection.parent.GetComponent<Animation> ().Play ("Button_Out");
								break;
							case "btn_GetReward":
								tempSelection.parent.GetComponent<Animation> ().Play ("Button_Out");
								break;
							case "Chest_Close":
								// A closed chest goes back to its Chest_Idle loop; otherwise the
								// normal release clip plays. The state comes from chest_Manager.
								if (GameManager.chest_Manager.chestState == ChestState.Closed) {
									tempSelection.GetComponent<Animation> ().Play ("Chest_Idle");
								} else {
									tempSelection.GetComponent<Animation> ().Play ("Button_Out");
								}
								break;
							case "Chest_Open":
								if (!tempSelection.GetComponent<Animation> ().IsPlaying ("Chest_Sparkle")) {
									tempSelection.GetComponent<Animation> ().Play ("Button_Out");
								}
								break;
							case "Chest_Close_VIP":
								if (GameManager.chest_Manager.vipChestState == ChestState.Closed) {
									tempSelection.GetComponent<Animation> ().Play ("Chest_Idle");
								} else {
									tempSelection.GetComponent<Animation> ().Play ("Button_Out");
								}
								break;
							case "Chest_Open_VIP":
								if (!tempSelection.GetComponent<Animation> ().IsPlaying ("Chest_Sparkle")) {
									tempSelection.GetComponent<Animation> ().Play ("Button_Out");
								}
								break;
							case "btn_Upgrade_Confirm":
								tempSelection.GetComponent<Animation> ().Play ("Arrow_Active");
								break;
							}
						}
					}
					// Clearing these after any miss lets the press animation replay if the finger
					// slides back onto the same button, because currentTouchSelection is kept.
					tempSelection = null;
					shouldPlayAnimation = false;
				}
			}
				
			// Release block for the frame the finger lifts or the touch is cancelled. First the
			// last drag delta becomes momentum with the factor speed × frame time × 0.05. For
			// example, 1000 px/s on a 0.02 s frame gives 1000 × 0.02 × 0.05 = 1 and leaves
			// touchDelta.x unchanged, while 250 px/s gives 0.25 and quarters it. touchDelta.y is
			// not scaled.
			if (Input.touchCount == 1 && Input.GetTouch (0).phase == TouchPhase.Ended || Input.GetTouch (0).phase == TouchPhase.Canceled) {
				//-----Moving buttons-----//
				touchDelta.x *= magnitude * Time.deltaTime * 0.05f;
				shouldPlayAnimation = false;
				tempSelection = null;
				// A fresh raycast at the lift-off point decides whether the tap counts.
				Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch (0).position);
				RaycastHit hit;

				// The tap is accepted only when the release ray hits the exact transform stored at
				// touch start and neither end is a Card. Sliding to another button and lifting
				// there does nothing.
				if (Physics.Raycast (ray, out hit, 100f) && currentTouchSelection != null && hit.transform != null && currentTouchSelection.name != "Card" && currentTouchSelection.tag != "Card" && hit.transform.tag != "Card" && hit.transform.name != "Card" && currentTouchSelection == hit.transform) {
					// The click sound plays for accepted taps except on level buttons, which play
					// it inside their own case so it sounds once. Scroll surfaces and the two
					// masks are silent too.
					if (currentTouchSelection.name != "btn_Level" && currentTouchSelection.tag != "Slide_Button" && currentTouchSelection.name != "Mask_Top" && currentTouchSelection.name != "Mask_Bottom") {
						button_AudioPlayer.PlayOneShot (GameManager.game_Manager.effectClips [0]);
					}
					// Actions are dispatched by the hit object's name; names not listed here get
					// only the click sound.
					switch (hit.transform.name) {
					//-----------------------------------//
					//-----Game----------Scene-----------//
					//-----------------------------------//

					//-----Menu-----//
					case "btn_menu_PurchasePage":
						// The purchase button toggles. From another scene it opens the main
						// purchase page, from a purchase sub-page it returns to the main page, and
						// from the main page it goes back to Menu.
						if (GameManager.currentScene != CurrentScene.Purchase) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Purchase);
							GameManager.currentPurchasePage = Page.MainPurchase;
						} else if (GameManager.currentPurchasePage != Page.MainPurchase) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Purchase);
							GameManager.currentPurchasePage = Page.MainPurchase;
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					// Several buttons here and below route to the WIP scene, and tapping them
					// while in WIP goes back to Menu.
					case "btn_menu_TitlePage":
						if (GameManager.currentScene != CurrentScene.WIP) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.WIP);
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					case "btn_menu_QuestPage":
						if (GameManager.currentScene != CurrentScene.Quest) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Quest);
							GameManager.currentPage = Page.MainQuest;
						} else if (GameManager.currentPage != Page.MainQuest) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Quest);
							GameManager.currentPage = Page.MainQuest;
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					case "btn_menu_FriendsPage":
						if (GameManager.currentScene != CurrentScene.WIP) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.WIP);
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					case "btn_menu_LeaderboardsPage":
						// Inside Leaderboard, a tap returns to Menu from the list page but only
						// closes the details view through Info_Out when it is open. From elsewhere
						// it opens the list page.
						if (GameManager.currentScene == CurrentScene.Leaderboard) {
							if (GameManager.leaderboards_Manager.currentPage == "Leaderboard") {
								GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
							} else {
								GameManager.leaderboards_Manager.currentPage = "Leaderboard";
								GameManager.leaderboards_Manager.Info_Out ();
							}
						} else {
							GameManager.leaderboards_Manager.currentPage = "Leaderboard";
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Leaderboard);
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					case "btn_menu_ChestPage":
						if (GameManager.currentScene != CurrentScene.Chest) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Chest);
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					// No Button_Out plays here; this button's visual is driven by menu_Manager
					// Stop and Idle in the press handlers.
					case "btn_menu_Play":
						GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Level);
						break;
					case "btn_menu_More":
						// Before the offer wall opens, inMissionWall is set and universalRewards
						// is zeroed. game_Manager's GameObject and the method name
						// OnMissionWallBack are passed along with the call.
						GameManager.inMissionWall = true;
						GameManager.universalRewards = 0;
						ZendeNex.ShowOfferWall (GameManager.game_Manager.gameObject, "OnMissionWallBack");
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					case "btn_menu_Daily":
						GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Daily);
						GameManager.currentDailyPage = Page.MainDaily;
						break;

					//-----Menu_PersonalInformation-----//
					case "btn_menuPersonal_Home":
						// Home and settings share one button. Away from Menu it returns to Menu
						// and shows the settings sprite; on Menu it opens Setting and shows the
						// home sprite.
						if (GameManager.currentScene != CurrentScene.Menu) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
							hit.transform.GetComponent<tk2dSprite> ().SetSprite ("btn_setting");
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Setting);
							hit.transform.GetComponent<tk2dSprite> ().SetSprite ("btn_home");
						}
						break;
					case "btn_menuPersonal_Rename":
						if (GameManager.currentScene != CurrentScene.Rename) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Rename);
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					case "btn_menuPersonal_Title":
						if (GameManager.currentScene != CurrentScene.WIP) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.WIP);
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					case "btn_menuPersonal_Personal":
						if (GameManager.currentScene != CurrentScene.Personal) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Personal);
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						}
						break;
					case "btn_menuCurrency_Setting":
						if (GameManager.currentScene != CurrentScene.Setting) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Setting);
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						}
						hit.transform.GetComponent<tk2dSprite> ().SetSprite ("btn_setting");
						break;

					//-----Menu_Currency-----//
					case "btn_menuCurrency_Coin":
						// From outside Purchase or from its main page, the currency shortcuts
						// transition to Purchase with the chosen page. On another purchase
						// sub-page they switch pages in place through SwitchPage, without a scene
						// transition.
						if (GameManager.currentScene != CurrentScene.Purchase) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Purchase);
							GameManager.currentPurchasePage = Page.Coin;
						} else if (GameManager.currentPurchasePage == Page.MainPurchase) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Purchase);
							GameManager.currentPurchasePage = Page.Coin;
						} else {
							GameManager.currentPurchasePage = Page.Coin;
							GameManager.purchase_Manager.SwitchPage (GameManager.currentPurchasePage);
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					case "btn_menuCurrency_Diamond":
						if (GameManager.currentScene != CurrentScene.Purchase) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Purchase);
							GameManager.currentPurchasePage = Page.Diamond;
						} else if (GameManager.currentPurchasePage == Page.MainPurchase) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Purchase);
							GameManager.currentPurchasePage = Page.Diamond;
						} else {
							GameManager.currentPurchasePage = Page.Diamond;
							GameManager.purchase_Manager.SwitchPage (GameManager.currentPurchasePage);
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;

					//-----Level-----//
					case "btn_Level":
						// The level number is the parent object's name, so level rows must be
						// named with integers; int.Parse throws on anything else.
						GameManager.level_Manager.currentLevel = int.Parse (hit.transform.parent.name);
						hit.transform.parent.GetComponent<Animation> ().Play ("Button_Out");

						// The shared click sound skipped btn_Level above, so it plays here once.
						button_AudioPlayer.PlayOneShot (GameManager.game_Manager.effectClips [0]);

						// Below 5000 coins the level does not start and popup type 1 is shown. Yes
						// on it in the Level scene opens the Daily coin page.
						if (GameManager.gameSave.Currency < 5000) {
							GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_ERROR_COIN", GameManager.language_Type), new string[]{ "Close", "GoLook" }, 1);
						} else {
							// The tutorial flag in ObscuredPrefs defaults to true, so the first
							// level tap shows the tutorial prompt (type 5) and clears the flag;
							// later taps start the level directly. In PopUpDetection, Yes on type
							// 5 starts the level and No opens the Daily rules page with
							// enteredFromLevel set.
							var isTutorial = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool ("Tutorial", true);
							if (isTutorial == true) {
								GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_NOTICE_TUTORIAL", GameManager.language_Type), new string[]{ "No", "Yes" }, 5);
								CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool ("Tutorial", false);
							} else {
								GameManager.currentLevel = GameManager.level_Manager.currentLevel;
								GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Gameplay);
							}
						}
						break;

					//-----CoinUpgrade-----//
					case "btn_UpgradeConfirm":
						// The coin upgrade needs at least 1,000,000,000 coins and a CurrencyLevel
						// below 9. The notice and the error both use popup type 10, and Yes on
						// type 10 in the Titles scene calls UpgradeCoin.
						if (GameManager.gameSave.Currency >= 1000000000 && GameManager.gameSave.CurrencyLevel < 9) {
							GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_NOTICE_COINUPGRADE", GameManager.language_Type), new string[]{ "No", "Yes" }, 10);
						} else {
							GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_ERROR_COINUPGRADE", GameManager.language_Type), new string[]{ "Submit" }, 10);
						}
						break;

					// This exit and the btn_UpgradeTitle and btn_UpgradeCoin buttons all
					// transition to Titles; currentUpgradePage picks which view it shows.
					case "btn_CoinUpgrade_Exit":
						GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Titles);
						GameManager.currentUpgradePage = Page.MainUpgrade;
						break;

					//-----Titles-----//
					case "btn_UpgradeTitle":
						GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Titles);
						GameManager.currentUpgradePage = Page.Titles;
						break;

					case "btn_UpgradeCoin":
						GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Titles);
						GameManager.currentUpgradePage = Page.CoinUpgrade;
						break;

					case "btn_TitleUpgrade":
						// Title buttons carry the title number in their parent's name. Only the
						// next title can be bought, CurrentTitle + 1 compared as a string;
						// CurrentTitle 4 accepts only "5".
						GameManager.titles_Manager.currentTitle = hit.transform.parent.name;

						// Prices come from the Title text table. A coin price above 0 that the
						// player can pay gives confirm type 2. A coin price of 0 or less with a
						// payable diamond price above 0 gives type 3. Unpayable coin or diamond
						// prices above 0 give the coin error (type 1) or diamond error (type 0).
						// Example: 150000 coins against a 200000 price shows TEXT_ERROR_COIN. Any
						// other title, or both prices at 0 or less, shows nothing.
						if (GameManager.titles_Manager.currentTitle == ((int)GameManager.gameSave.CurrentTitle + 1).ToString () && GameManager.gameSave.Currency >= long.Parse (GameManager.TextString ("Title", "Title_" + GameManager.titles_Manager.currentTitle, "Coin")) && long.Parse (GameManager.TextString ("Title", "Title_" + GameManager.titles_Manager.currentTitle, "Coin")) > 0) {
							GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_NOTICE_COIN_UPGRADE", GameManager.language_Type), new string[]{ "No", "Yes" }, 2);
						} else if (GameManager.titles_Manager.currentTitle == ((int)GameManager.gameSave.CurrentTitle + 1).ToString () && long.Parse (GameManager.TextString ("Title", "Title_" + GameManager.titles_Manager.currentTitle, "Coin")) <= 0 && GameManager.gameSave.Diamond >= int.Parse (GameManager.TextString ("Title", "Title_" + GameManager.titles_Manager.currentTitle, "Diamond")) && int.Parse (GameManager.TextString ("Title", "Title_" + GameManager.titles_Manager.currentTitle, "Diamond")) > 0) {
							GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_NOTICE_DIAMOND_UPGRADE", GameManager.language_Type), new string[]{ "No", "Yes" }, 3);
						} else if (GameManager.titles_Manager.currentTitle == ((int)GameManager.gameSave.CurrentTitle + 1).ToString () && GameManager.gameSave.Currency < long.Parse (GameManager.TextString ("Title", "Title_" + GameManager.titles_Manager.currentTitle, "Coin")) && long.Parse (GameManager.TextString ("Title", "Title_" + GameManager.titles_Manager.currentTitle, "Coin")) > 0) {
							GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_ERROR_COIN", GameManager.language_Type), new string[]{ "No", "Yes" }, 1);
						} else if (GameManager.titles_Manager.currentTitle == ((int)GameManager.gameSave.CurrentTitle + 1).ToString () && int.Parse (GameManager.TextString ("Title", "Title_" + GameManager.titles_Manager.currentTitle, "Diamond")) > 0 && GameManager.gameSave.Diamond < int.Parse (GameManager.TextString ("Title", "Title_" + GameManager.titles_Manager.currentTitle, "Diamond"))) {
							GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_ERROR_DIAMOND", GameManager.language_Type), new string[]{ "No", "Yes" }, 0);
						}
						break;

					//---------------------------------//
					//-----Quest----Achievement-----//
					//---------------------------------//

					case "btn_DailyQuest":
						if (GameManager.currentScene != CurrentScene.WIP) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.WIP);
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						}
						break;
					case "btn_Achievement":
						if (GameManager.currentScene != CurrentScene.WIP) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.WIP);
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						}
						break;
					case "btn_SignIn":
						// isFromMenu is cleared before SignIn is opened from these buttons.
						if (GameManager.currentScene != CurrentScene.SignIn) {
							GameManager.signIn_Manager.isFromMenu = false;
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.SignIn);
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						}
						break;
					case "btn_GetReward":
						// Reward rows are named with their index. The amount credited is parsed
						// from the row's own Reward/Money label, so the label and the credit
						// match.
						if (int.Parse (hit.transform.parent.name) >= 1) {
							int currency = int.Parse (hit.transform.parent.FindChild ("Reward").FindChild ("Money").GetComponent<TextMesh> ().text);
							// Amounts of 500 or more are credited as coins and smaller ones as
							// diamonds: a label of 800 adds 800 coins, and a label of 50 adds 50
							// diamonds.
							if (currency >= 500) {
								GameManager.CoinUpdate (currency);
								GameManager.popUp_Manager.rewards = currency;
								GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_NOTICE_REWARD_COIN", GameManager.language_Type), new string[]{ "Submit" }, 0);
							} else {
								GameManager.DiamondUpdate (currency);
								GameManager.popUp_Manager.rewards = currency;
								GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_NOTICE_REWARD_DIAMOND", GameManager.language_Type), new string[]{ "Submit" }, 0);
							}
							// Claiming raises the matching reward level by one through LevelCheck.
							// The cap is 4 for daily rows 1 to 9 and 10 for achievement rows 1 to
							// 14, matched by parent name.
							switch (GameManager.questAchievement_Manager.page) {
							case Page.Daily:
								switch (hit.transform.parent.name) {
								case "1":
									GameManager.gameSave.Daily_Played_Level += LevelCheck(GameManager.gameSave.Daily_Played_Level,4);
									break;
								case "2":
									GameManager.gameSave.Daily_Win_Level += LevelCheck(GameManager.gameSave.Daily_Win_Level,4);
									break;
								case "3":
									GameManager.gameSave.Daily_Lost_Level += LevelCheck(GameManager.gameSave.Daily_Lost_Level,4);
									break;
								case "4":
									GameManager.gameSave.Daily_Add_Level += LevelCheck(GameManager.gameSave.Daily_Add_Level,4);
									break;
								case "5":
									GameManager.gameSave.Daily_Coin_Level += LevelCheck(GameManager.gameSave.Daily_Coin_Level,4);
									break;
								case "6":
									GameManager.gameSave.Daily_Diamond_Level += LevelCheck(GameManager.gameSave.Daily_Diamond_Level,4);
									break;
								case "7":
									GameManager.gameSave.Daily_SuccessfulInvite_Level += LevelCheck(GameManager.gameSave.Daily_SuccessfulInvite_Level,4);
									break;
								case "8":
									GameManager.gameSave.Daily_RequestInvite_Level += LevelCheck(GameManager.gameSave.Daily_RequestInvite_Level,4);
									break;
								case "9":
									GameManager.gameSave.Daily_Share_Level += LevelCheck(GameManager.gameSave.Daily_Share_Level,4);
									break;
								}
								break;
							case Page.Achievement:
								switch (hit.transform.parent.name) {
								case "1":
									GameManager.gameSave.Achievement_Played_Level += LevelCheck(GameManager.gameSave.Achievement_Played_Level,10);
									break;
								case "2":
									GameManager.gameSave.Achievement_Win_Level += LevelCheck(GameManager.gameSave.Achievement_Win_Level,10);
									break;
								case "3":
									GameManager.gameSave.Achievement_Lost_Level += LevelCheck(GameManager.gameSave.Achievement_Lost_Level,10);
									break;
								case "4":
									GameManager.gameSave.Achievement_Add_Level += LevelCheck(GameManager.gameSave.Achievement_Add_Level,10);
									break;
								case "5":
									GameManager.gameSave.Achievement_Coin_Level += LevelCheck(GameManager.gameSave.Achievement_Coin_Level,10);
									break;
								case "6":
									GameManager.gameSave.Achievement_Diamond_Level += LevelCheck(GameManager.gameSave.Achievement_Diamond_Level,10);
									break;
								case "7":
									GameManager.gameSave.Achievement_SuccessfulInvite_Level += LevelCheck(GameManager.gameSave.Achievement_SuccessfulInvite_Level,10);
									break;
								case "8":
									GameManager.gameSave.Achievement_RequestInvite_Level += LevelCheck(GameManager.gameSave.Achievement_RequestInvite_Level,10);
									break;
								case "9":
									GameManager.gameSave.Achievement_Share_Level += LevelCheck(GameManager.gameSave.Achievement_Share_Level,10);
									break;
								case "10":
									GameManager.gameSave.Achievement_LastIsTwo_Level += LevelCheck(GameManager.gameSave.Achievement_LastIsTwo_Level,10);
									break;
								case "11":
									GameManager.gameSave.Achievement_LastIsStraight_Level += LevelCheck(GameManager.gameSave.Achievement_LastIsStraight_Level,10);
									break;
								case "12":
									GameManager.gameSave.Achievement_LastIsFullHouse_Level += LevelCheck(GameManager.gameSave.Achievement_LastIsFullHouse_Level,10);
									break;
								case "13":
									GameManager.gameSave.Achievement_LastIsFoak_Level += LevelCheck (GameManager.gameSave.Achievement_LastIsFoak_Level, 10);
									break;
								case "14":
									GameManager.gameSave.Achievement_LastIsFlush_Level += LevelCheck (GameManager.gameSave.Achievement_LastIsFlush_Level, 10);
									break;
								}
								break;
							}
							// After crediting, the row plays Reward_Get, the quest lists and menu
							// icons refresh, and the save is written.
							hit.transform.parent.GetComponent<Animation> ().Play ("Reward_Get");
							GameManager.questAchievement_Manager.Reset ();
							GameManager.menu_Manager.UpdateIcons ();
							GameManager.SaveGame ();
						}
						break;

					//-------------------------------//
					//-----Friend-----//
					//-------------------------------//
					case "Input_Code":
						// The on-screen keyboard is opened for the invite code, and the previous
						// code text is emptied.
						GameManager.friend_Manager.keyboard = new TouchScreenKeyboard (string.Empty);
						GameManager.friend_Manager.inviteCode.text = string.Empty;
						GameManager.friend_Manager.opponentInfo.localScale = Vector3.zero;
						GameManager.friend_Manager.opponentInfo.gameObject.SetActive (false);
						break;
					case "Info":
						GameManager.friend_Manager.opponentInfo.localScale = Vector3.zero;
						GameManager.friend_Manager.opponentInfo.gameObject.SetActive (false);
						break;
					case "btn_Confirm":
						// Both branches send the typed code with the same callback name, and a
						// six-character code is also erased from the field first. The confirm
						// sprite is greyed to 0.5 before the request.
						if (GameManager.friend_Manager.inviteCode.text.Length == 6) {
							string temp = GameManager.friend_Manager.inviteCode.text;
							GameManager.friend_Manager.inviteCode.text = string.Empty;
							hit.transform.GetComponent<Animation> ().Play ("Button_Out");
							GameManager.friend_Manager.btn_Confirm_Sprite.color = new Color (0.5f, 0.5f, 0.5f, 1);
							ZendeNexGamble.GambleInvite (GameManager.game_Manager, GameManager.friend_Manager.gameObject, "OnSendInviteSuccess", temp);
						} else {
							string temp = GameManager.friend_Manager.inviteCode.text;
							hit.transform.GetComponent<Animation> ().Play ("Button_Out");
							GameManager.friend_Manager.btn_Confirm_Sprite.color = new Color (0.5f, 0.5f, 0.5f, 1);
							ZendeNexGamble.GambleInvite (GameManager.game_Manager, GameManager.friend_Manager.gameObject, "OnSendInviteSuccess", temp);
						}
						GameManager.friend_Manager.opponentInfo.localScale = Vector3.zero;
						GameManager.friend_Manager.opponentInfo.gameObject.SetActive (false);
						GameManager.friend_Manager.Reset ();
						break;
					case "btn_Share":
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						// The share text comes from the Others table. [invitecode] is replaced
						// with the player's own code, and literal backslash-n sequences become
						// real newlines.
						string share = GameManager.TextString ("Others", "Share_Body", GameManager.language_Type);
						share = share.Replace ("[invitecode]", GameManager.friend_Manager.ownInviteCode.text);
						share = share.Replace ("\\n", "\n");
						ZendeNex.Share (GameManager.TextString ("Others", "Share_Title", GameManager.language_Type), GameManager.TextString ("Others", "Share_Title", GameManager.language_Type), share);

						// Sharing counts as an invite request for both the daily and the
						// achievement counter, and the save is written right away.
						GameManager.gameSave.Daily_RequestInvite++;
						GameManager.gameSave.Achievement_RequestInvite++;
						GameManager.menu_Manager.UpdateIcons ();
						GameManager.SaveGame ();

						GameManager.friend_Manager.opponentInfo.localScale = Vector3.zero;
						GameManager.friend_Manager.opponentInfo.gameObject.SetActive (false);
						break;
					case "btn_Retrieve":
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						// friend_Manager's GameObject and a callback method name are passed with
						// each retrieval request.
						ZendeNexGamble.ReceiveGambleInvite (GameManager.game_Manager, GameManager.friend_Manager.gameObject, "OnReceiveRewardSuccess");
						GameManager.friend_Manager.opponentInfo.localScale = Vector3.zero;
						GameManager.friend_Manager.opponentInfo.gameObject.SetActive (false);
						break;
					case "btn_RetrieveExtra":
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						ZendeNexGamble.ReceiveGambleExtraInvite (GameManager.game_Manager, GameManager.friend_Manager.gameObject, "OnReceiveExtraRewardSuccess");
						GameManager.friend_Manager.opponentInfo.localScale = Vector3.zero;
						GameManager.friend_Manager.opponentInfo.gameObject.SetActive (false);
						break;

					// Shows the info popup for a friend row. The parent name is a 1-based
					// position, so row 1 reads friend[0]. Level, name, frame, plays, wins and coin
					// are copied into friend_Manager fields for the details view that
					// btn_friend_Info opens later.
					case "btn_Opponent":
						GameManager.friend_Manager.opponentInfo.gameObject.SetActive (true);
						// The popup is placed relative to the row's parent, with both offsets
						// multiplied by GameManager.scale.
						GameManager.friend_Manager.opponentInfo.position = new Vector3 (hit.transform.parent.position.x + 2.54f * GameManager.scale, hit.transform.parent.position.y + 3.16f * GameManager.scale, 0f);
						int friendIndex = int.Parse (hit.transform.parent.name) - 1;
						GameManager.friend_Manager.friendIndex = friendIndex;
						Transform friendLevel = GameManager.friend_Manager.opponentInfo.FindChild ("Level");
						friendLevel.GetComponent<TextMesh> ().text = GameManager.friend_Manager.friend [friendIndex].titleLevel.ToString ();
						GameManager.friend_Manager.friendLevel = GameManager.friend_Manager.friend [friendIndex].titleLevel;
						Transform friendName = GameManager.friend_Manager.opponentInfo.FindChild ("Name");
						GameManager.friend_Manager.friendName = GameManager.friend_Manager.friend [friendIndex].name;
						friendName.GetComponent<TextMesh> ().text = GameManager.friend_Manager.friend [friendIndex].name;
						// Child TextMeshes under the label get the same string as the label
						// itself.
						foreach (Transform child in friendName) {
							child.GetComponent<TextMesh> ().text = GameManager.friend_Manager.friend [friendIndex].name;
						}
						GameManager.friend_Manager.friendAvatarFrame = GameManager.friend_Manager.friend[friendIndex].headFrame;
						long friendPlayed = GameManager.friend_Manager.friend [friendIndex].plays;
						GameManager.friend_Manager.friendPlayed = friendPlayed;
						long friendWin = GameManager.friend_Manager.friend [friendIndex].wins;
						GameManager.friend_Manager.friendWin = friendWin;
						// The win rate stays 0 when wins or plays is zero, which also avoids
						// dividing by zero. Example: 7 wins of 20 plays gives 35, shown as "35 %"
						// through the F0 format.
						float winRate = 0f;
						if (friendWin != 0 && friendPlayed != 0) {
							winRate = (float)friendWin / (float)friendPlayed * 100f;
						}
						GameManager.friend_Manager.opponentInfo.FindChild ("WinRate").FindChild ("Percentage").GetComponent<TextMesh> ().text = (winRate).ToString ("F0") + " %";
						Transform friendWinRate = GameManager.friend_Manager.opponentInfo.FindChild ("WinRate").FindChild ("Text");
						friendWinRate.GetComponent<TextMesh> ().text = GameManager.TextString ("Others", "WinRate", GameManager.language_Type);
						foreach (Transform child in friendWinRate) {
							child.GetComponent<TextMesh> ().text = GameManager.TextString ("Others", "WinRate", GameManager.language_Type);
						}
						Transform detailsButton = GameManager.friend_Manager.opponentInfo.FindChild ("btn_friend_Info").FindChild ("Details_");
						// The details sprite name is the object's name plus the language code, for
						// example Details_EN_US.
						detailsButton.GetComponent<tk2dSprite> ().SetSprite (detailsButton.name + GameManager.language_Type);
						GameManager.friend_Manager.friendCoin = GameManager.friend_Manager.friend [friendIndex].coin;

						// Profile pictures are cached in profilePics by friend name, and a match
						// builds a sprite from the cached texture with a centre pivot and 100
						// pixels per unit. If the last entry is reached without a match,
						// LoadProfile downloads the picture when a URL exists. Otherwise the
						// default texture is shown and cached under that name, so the next tap
						// finds it.
						if (GameManager.friend_Manager.profilePics.Count > 0) {
							bool isFetched = false;
							for (int i = 0; i < GameManager.friend_Manager.profilePics.Count; i++) {
								if (GameManager.friend_Manager.friend [friendIndex].name == GameManager.friend_Manager.profilePics [i].id) {
									Sprite sprite = Sprite.Create (GameManager.friend_Manager.profilePics [i].image, new Rect (0, 0, GameManager.friend_Manager.profilePics [i].image.width, GameManager.friend_Manager.profilePics [i].image.height), new Vector2 (0.5f, 0.5f), 100);
									GameManager.friend_Manager.opponentInfo.FindChild ("Profile").GetComponent<SpriteRenderer> ().sprite = sprite;
									isFetched = true;
								}
								if (i == GameManager.friend_Manager.profilePics.Count - 1 && !isFetched) {
									if (GameManager.friend_Manager.friend [friendIndex].imageURL != null) {
										// The coroutine is started on this component, so it runs
										// only while this MonoBehaviour's GameObject stays active.
										StartCoroutine (GameManager.friend_Manager.LoadProfile (GameManager.friend_Manager.friend [friendIndex].imageURL, GameManager.friend_Manager.opponentInfo.FindChild ("Profile").GetComponent<SpriteRenderer> (), GameManager.friend_Manager.friend[friendIndex].name));
									} else {
										Sprite sprite = Sprite.Create (GameManager.originalTexture, new Rect (0, 0, GameManager.originalTexture.width, GameManager.originalTexture.height), new Vector2 (0.5f, 0.5f), 100);
										GameManager.friend_Manager.opponentInfo.FindChild ("Profile").GetComponent<SpriteRenderer> ().sprite = sprite;
										GameManager.friend_Manager.profilePics.Add (new FriendProfilePics (GameManager.friend_Manager.friend [friendIndex].name, GameManager.originalTexture));
									}
								}
							}
						} else {
							// With an empty cache, the same choice between a download and the
							// default texture is made without searching.
							if (GameManager.friend_Manager.friend [friendIndex].imageURL != null) {
								StartCoroutine (GameManager.friend_Manager.LoadProfile (GameManager.friend_Manager.friend [friendIndex].imageURL, GameManager.friend_Manager.opponentInfo.FindChild ("Profile").GetComponent<SpriteRenderer> (), GameManager.friend_Manager.friend[friendIndex].name));
							} else {
								Sprite sprite = Sprite.Create (GameManager.originalTexture, new Rect (0, 0, GameManager.originalTexture.width, GameManager.originalTexture.height), new Vector2 (0.5f, 0.5f), 100);
								GameManager.friend_Manager.opponentInfo.FindChild ("Profile").GetComponent<SpriteRenderer> ().sprite = sprite;
								GameManager.friend_Manager.profilePics.Add (new FriendProfilePics (GameManager.friend_Manager.friend [friendIndex].name, GameManager.originalTexture));
							}
						}
						// The friend's avatar frame is applied to the profile renderer before
						// Info_In plays.
						GameManager.purchase_Manager.ChangeAvatarFrame (GameManager.friend_Manager.opponentInfo.FindChild ("Profile").GetComponent<SpriteRenderer> () as SpriteRenderer, GameManager.friend_Manager.friendAvatarFrame);
						GameManager.friend_Manager.opponentInfo.GetComponent<Animation> ().Play ("Info_In");
						break;
					case "btn_friend_Info":
						// The small popup is hidden and friend_Manager switches to its Info page,
						// using the fields stored by btn_Opponent.
						GameManager.friend_Manager.opponentInfo.localScale = Vector3.zero;
						GameManager.friend_Manager.opponentInfo.gameObject.SetActive (false);
						GameManager.friend_Manager.currentPage = "Info";
						GameManager.friend_Manager.FriendInfo ();
						GameManager.friend_Manager.Info_In ();
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					//-----Leaderboards-----//
					case "Leaderboard_Info":
						GameManager.leaderboards_Manager.opponentInfo.localScale = Vector3.zero;
						GameManager.leaderboards_Manager.opponentInfo.gameObject.SetActive (false);
						break;
					case "btn_Coin":
						// A tab rebuilds the list only when it differs from the active tab, so
						// tapping the active tab just hides the popup. The coin tab also refreshes
						// the player's own profile row.
						if(GameManager.leaderboards_Manager.tab != Tab.Coin) {
							GameManager.leaderboards_Manager.ResetList(Tab.Coin, ZendeNexGamble.RankingCoin.rankingDatas, ZendeNexGamble.RankingCoin);
							GameManager.leaderboards_Manager.UpdateProfile ();
						}
						GameManager.leaderboards_Manager.opponentInfo.localScale = Vector3.zero;
						GameManager.leaderboards_Manager.opponentInfo.gameObject.SetActive (false);
						break;
					case "btn_Diamond":
						if(GameManager.leaderboards_Manager.tab != Tab.Diamond)
							GameManager.leaderboards_Manager.ResetList(Tab.Diamond, ZendeNexGamble.RankingDiamond.rankingDatas, ZendeNexGamble.RankingDiamond);
						GameManager.leaderboards_Manager.opponentInfo.localScale = Vector3.zero;
						GameManager.leaderboards_Manager.opponentInfo.gameObject.SetActive (false);
						break;
					case "btn_Played":
						if(GameManager.leaderboards_Manager.tab != Tab.Played)
							GameManager.leaderboards_Manager.ResetList(Tab.Played, ZendeNexGamble.RankingPlay.rankingDatas, ZendeNexGamble.RankingPlay);
						GameManager.leaderboards_Manager.opponentInfo.localScale = Vector3.zero;
						GameManager.leaderboards_Manager.opponentInfo.gameObject.SetActive (false);
						break;
					case "btn_Won":
						if(GameManager.leaderboards_Manager.tab != Tab.Won)
							GameManager.leaderboards_Manager.ResetList(Tab.Won, ZendeNexGamble.RankingWin.rankingDatas, ZendeNexGamble.RankingWin);
						GameManager.leaderboards_Manager.opponentInfo.localScale = Vector3.zero;
						GameManager.leaderboards_Manager.opponentInfo.gameObject.SetActive (false);
						break;
					case "btn_Village":
						GameManager.leaderboards_Manager.opponentInfo.localScale = Vector3.zero;
						GameManager.leaderboards_Manager.opponentInfo.gameObject.SetActive (false);
						break;
					case "btn_Leaderboard_Opponent":
						// The ranking shown comes from the active tab. The opponent index is read
						// from the row's 1-based parent name, as in the friend list.
						ZendeNexGamble.Ranking selectedRanking = new ZendeNexGamble.Ranking();
						switch (GameManager.leaderboards_Manager.tab)
						{
						case Tab.Coin:
							selectedRanking = ZendeNexGamble.RankingCoin;
							break;
						case Tab.Diamond:
							selectedRanking = ZendeNexGamble.RankingDiamond;
							break;
						case Tab.Played:
							selectedRanking = ZendeNexGamble.RankingPlay;
							break;
						case Tab.Won:
							selectedRanking = ZendeNexGamble.RankingWin;
							break;
						}
						GameManager.leaderboards_Manager.opponentInfo.gameObject.SetActive (true);
						GameManager.leaderboards_Manager.opponentInfo.position = new Vector3 (hit.transform.parent.position.x - 1.1f * GameManager.scale, hit.transform.parent.position.y + 1.69f * GameManager.scale, 0f);
						GameManager.leaderboards_Manager.opponentIndex = int.Parse (hit.transform.parent.name) - 1;
						int leaderboardIndex = GameManager.leaderboards_Manager.opponentIndex;
						Transform opponentLevel = GameManager.leaderboards_Manager.opponentInfo.FindChild ("Level");
						opponentLevel.GetComponent<TextMesh> ().text = selectedRanking.rankingDatas [leaderboardIndex].titleLevel.ToString ();
						GameManager.leaderboards_Manager.opponentLevel = selectedRanking.rankingDatas [leaderboardIndex].titleLevel;
						Transform opponentName = GameManager.leaderboards_Manager.opponentInfo.FindChild ("Name");
						GameManager.leaderboards_Manager.opponentName = selectedRanking.rankingDatas [leaderboardIndex].name;
						opponentName.GetComponent<TextMesh> ().text = selectedRanking.rankingDatas [leaderboardIndex].name;
						foreach (Transform child in opponentName) {
							child.GetComponent<TextMesh> ().text = selectedRanking.rankingDatas [leaderboardIndex].name;
						}
						GameManager.leaderboards_Manager.opponentAvatarFrame = selectedRanking.rankingDatas [leaderboardIndex].headFrame;
						long opponentPlayed = selectedRanking.rankingDatas [leaderboardIndex].playCount;
						GameManager.leaderboards_Manager.opponentPlayed = opponentPlayed;
						long opponentWin = selectedRanking.rankingDatas [leaderboardIndex].winCount;
						GameManager.leaderboards_Manager.opponentWin = opponentWin;
						float leaderboardWinRate = 0f;
						if (opponentWin != 0 && opponentPlayed != 0) {
							leaderboardWinRate = (float)opponentWin / (float)opponentPlayed * 100f;
						}
						GameManager.leaderboards_Manager.opponentInfo.FindChild ("WinRate").FindChild ("Percentage").GetComponent<TextMesh> ().text = (leaderboardWinRate).ToString ("F0") + " %";
						Transform opponentWinRate = GameManager.leaderboards_Manager.opponentInfo.FindChild ("WinRate").FindChild ("Text");
						opponentWinRate.GetComponent<TextMesh> ().text = GameManager.TextString ("Others", "WinRate", GameManager.language_Type);
						foreach (Transform child in opponentWinRate) {
							child.GetComponent<TextMesh> ().text = GameManager.TextString ("Others", "WinRate", GameManager.language_Type);
						}
						GameManager.leaderboards_Manager.opponentCoin = selectedRanking.rankingDatas [leaderboardIndex].coin;
						Transform detailSButton = GameManager.leaderboards_Manager.opponentInfo.FindChild ("btn_leaderboard_Info").FindChild ("Details_");
						detailSButton.GetComponent<tk2dSprite> ().SetSprite (detailSButton.name + GameManager.language_Type);
						// Leaderboard pictures are cached by uid instead of by name. They use the
						// same search, download and default-texture fallback as the friend list.
						if (GameManager.leaderboards_Manager.profilePics.Count > 0) {
							bool isFetched = false;
							for (int i = 0; i < GameManager.leaderboards_Manager.profilePics.Count; i++) {
								if (selectedRanking.rankingDatas [leaderboardIndex].uid == GameManager.leaderboards_Manager.profilePics [i].id) {
									Sprite sprite = Sprite.Create (GameManager.leaderboards_Manager.profilePics [i].image, new Rect (0, 0, GameManager.leaderboards_Manager.profilePics [i].image.width, GameManager.leaderboards_Manager.profilePics [i].image.height), new Vector2 (0.5f, 0.5f), 100);
									GameManager.leaderboards_Manager.opponentInfo.FindChild ("Profile").GetComponent<SpriteRenderer> ().sprite = sprite;
									isFetched = true;
								}
								if (i == GameManager.leaderboards_Manager.profilePics.Count - 1 && !isFetched) {
									if (selectedRanking.rankingDatas [leaderboardIndex].imageURL != null) {
										StartCoroutine (GameManager.leaderboards_Manager.LoadProfile (selectedRanking.rankingDatas [leaderboardIndex].imageURL, GameManager.leaderboards_Manager.opponentInfo.FindChild ("Profile").GetComponent<SpriteRenderer> (), selectedRanking.rankingDatas [leaderboardIndex].uid));
									} else {
										Sprite sprite = Sprite.Create (GameManager.originalTexture, new Rect (0, 0, GameManager.originalTexture.width, GameManager.originalTexture.height), new Vector2 (0.5f, 0.5f), 100);
										GameManager.leaderboards_Manager.opponentInfo.FindChild ("Profile").GetComponent<SpriteRenderer> ().sprite = sprite;
										GameManager.leaderboards_Manager.profilePics.Add (new ProfilePics (selectedRanking.rankingDatas [leaderboardIndex].uid, GameManager.originalTexture));
									}
								}
							}
						} else {
							if (selectedRanking.rankingDatas [leaderboardIndex].imageURL != null) {
								StartCoroutine (GameManager.leaderboards_Manager.LoadProfile (selectedRanking.rankingDatas [leaderboardIndex].imageURL, GameManager.leaderboards_Manager.opponentInfo.FindChild ("Profile").GetComponent<SpriteRenderer> (), selectedRanking.rankingDatas [leaderboardIndex].uid));
							} else {
								Sprite sprite = Sprite.Create (GameManager.originalTexture, new Rect (0, 0, GameManager.originalTexture.width, GameManager.originalTexture.height), new Vector2 (0.5f, 0.5f), 100);
								GameManager.leaderboards_Manager.opponentInfo.FindChild ("Profile").GetComponent<SpriteRenderer> ().sprite = sprite;
								GameManager.leaderboards_Manager.profilePics.Add (new ProfilePics (selectedRanking.rankingDatas [leaderboardIndex].uid, GameManager.originalTexture));
							}
						}
						GameManager.purchase_Manager.ChangeAvatarFrame (GameManager.leaderboards_Manager.opponentInfo.FindChild ("Profile").GetComponent<SpriteRenderer> () as SpriteRenderer, GameManager.leaderboards_Manager.opponentAvatarFrame);
						GameManager.leaderboards_Manager.opponentInfo.GetComponent<Animation> ().Play ("Info_In");
						break;
					// Opens the opponent details page from the fields stored by
					// btn_Leaderboard_Opponent and hides the small popup.
					case "btn_leaderboard_Info":
						GameManager.leaderboards_Manager.opponentInfo.localScale = Vector3.zero;
						GameManager.leaderboards_Manager.opponentInfo.gameObject.SetActive (false);
						GameManager.leaderboards_Manager.currentPage = "Info";
						GameManager.leaderboards_Manager.OpponentInfo ();
						GameManager.leaderboards_Manager.Info_In ();
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;

					// Returns from the details page to the list page.
					case "btn_Leaderboard_Exit":
						GameManager.leaderboards_Manager.currentPage = "Leaderboard";
						GameManager.leaderboards_Manager.Info_Out ();
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;

					//--------------------------//
					//-----Chest-----//
					//--------------------------//

					case "Chest_Close":
						// A ready chest opens only inside the Chest scene. Elsewhere a tap does
						// nothing.
						if (GameManager.currentScene == CurrentScene.Chest) {
							if (GameManager.chest_Manager.chestState == ChestState.CanOpen) {
								GameManager.chest_Manager.OpenChest ("normal");
							} else {
								hit.transform.GetComponent<Animation> ().Play ("Button_Out");
							}
						}
						break;

					// The opened chest buttons toggle between the Chest scene and Menu.
					case "Chest_Open":
						if (GameManager.currentScene != CurrentScene.Chest) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Chest);
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						}
						break;

					case "Chest_Close_VIP":
						// Inside Chest, a VIP player opens the VIP chest when its state is
						// CanOpen. A non-VIP tap starts the VIP subscription instead, passing
						// game_Manager's GameObject and onSubscribeItem.
						if (GameManager.currentScene == CurrentScene.Chest) {
							if (GameManager.isVIP) {
								if (GameManager.chest_Manager.vipChestState == ChestState.CanOpen) {
									GameManager.chest_Manager.OpenChest ("vip");
								} else {
									hit.transform.GetComponent<Animation> ().Play ("Button_Out");
								}
							} else {
								ZendeNex.SubscribeItem (GameManager.game_Manager.gameObject, "onSubscribeItem", "com.zendenexgame.funbig2.product.vip");
							}
						}
						break;

					case "Chest_Open_VIP":
						if (GameManager.currentScene != CurrentScene.Chest) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Chest);
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						}
						break;

					//--------------------------//
					//-----Daily-----//
					//--------------------------//

					case "btn_daily_All":
						// The Daily page buttons all enter the Daily scene, and currentDailyPage
						// picks the page.
						GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Daily);
						GameManager.currentDailyPage = Page.All;
						break;
					case "btn_daily_Coin":
						GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Daily);
						GameManager.currentDailyPage = Page.Coin;
						break;
					case "btn_daily_Diamond":
						GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Daily);
						GameManager.currentDailyPage = Page.Diamond;
						break;
					case "btn_Rules_Exit":
						// If the rules page was reached from the Level tutorial prompt (No on type
						// 5), leaving it starts the chosen level and clears the flag. Otherwise it
						// goes back to the Daily main page.
						if (GameManager.daily_Manager.enteredFromLevel) {
							GameManager.currentLevel = GameManager.level_Manager.currentLevel;
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Gameplay);
							GameManager.daily_Manager.enteredFromLevel = false;
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Daily);
							GameManager.currentDailyPage = Page.MainDaily;
						}
						break;
					case "btn_GoToPurchase":
						// Inside Purchase the diamond page is switched in place; from elsewhere a
						// transition opens it.
						if (GameManager.currentScene != CurrentScene.Purchase) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Purchase);
							GameManager.currentPurchasePage = Page.Diamond;
						} else {
							GameManager.currentPurchasePage = Page.Diamond;
							GameManager.purchase_Manager.SwitchPage (GameManager.currentPurchasePage);
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					case "btn_GoToMission":
						GameManager.inMissionWall = true;
						GameManager.universalRewards = 0;
						ZendeNex.ShowOfferWall (GameManager.game_Manager.gameObject, "OnMissionWallBack");
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					case "btn_GoToAchievement":
						if (GameManager.currentScene != CurrentScene.WIP) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.WIP);
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					case "btn_GoToFriend":
						if (GameManager.currentScene != CurrentScene.WIP) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.WIP);
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					case "btn_GoToExchange":
						// The exchange shortcut transitions only from outside Purchase; inside it
						// only the button animation plays.
						if (GameManager.currentScene != CurrentScene.Purchase) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Purchase);
							GameManager.currentPurchasePage = Page.Coin;
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					case "btn_GoToChest":
						if (GameManager.currentScene != CurrentScene.Chest) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Chest);
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					case "btn_GoToQuest":
						if (GameManager.currentScene != CurrentScene.WIP) {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.WIP);
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					case "btn_GoToSignIn":
						if (GameManager.currentScene != CurrentScene.SignIn) {
							GameManager.signIn_Manager.isFromMenu = false;
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.SignIn);
						} else {
							GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;

					//--------------------------//
					//-----SignIn-----//
					//--------------------------//

					case "btn_On":
						// Only the day whose number, taken from the parent name, equals signInDay
						// can be signed.
						if (GameManager.signInDay == int.Parse(hit.transform.parent.name))
						{
							GameManager.signIn_Manager.SignIn();
						}
						break;
					case "btn_SignIn_Exit":
						GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;

					//--------------------------//
					//------Purchase------//
					//--------------------------//

					case "btn_Buy":
						// Purchases need a network, and without one a notice popup is shown. The
						// parent name selects the store item. Slot 1 buys its item for VIP players
						// and starts the VIP subscription for others, slots 2 to 5 buy fixed
						// items, and slot 6 opens the offer wall.
						if (ZendeNex.HasNetwork ()) {
							switch (hit.transform.parent.name)	// product ID;
							{
							case "1": 
								if (GameManager.isVIP) {
									ZendeNex.PurchaseItem (GameManager.game_Manager.gameObject, "onPurchaseItem", "com.zendenexgame.funbig2.product.gem.pile");
								} else {
									ZendeNex.SubscribeItem (GameManager.game_Manager.gameObject, "onSubscribeItem", "com.zendenexgame.funbig2.product.vip");	// subscribe
								}
								break;
							case "2":
								ZendeNex.PurchaseItem (GameManager.game_Manager.gameObject, "onPurchaseItem", "com.zendenexgame.funbig2.product.gem.pouch");
								break;
							case "3": 
								ZendeNex.PurchaseItem (GameManager.game_Manager.gameObject, "onPurchaseItem", "com.zendenexgame.funbig2.product.gem.bag");
								break;
							case "4": 
								ZendeNex.PurchaseItem (GameManager.game_Manager.gameObject, "onPurchaseItem", "com.zendenexgame.funbig2.product.gem.box");
								break;
							case "5": 
								ZendeNex.PurchaseItem (GameManager.game_Manager.gameObject, "onPurchaseItem", "com.zendenexgame.funbig2.product.gem.crate");
								break;
							case "6": 
								GameManager.inMissionWall = true;
								GameManager.universalRewards = 0;
								ZendeNex.ShowOfferWall (GameManager.game_Manager.gameObject, "OnMissionWallBack");
								break;
							}
						} else
						{
							GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_NOTICE_PURCHASEFAILED", GameManager.language_Type), new string[] {"Submit"}, 0);
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					
					case "btn_Exchange":
						// On the coin page, the row's 1-based parent name indexes gemPrice and
						// coinExchange; row 2 uses gemPrice[1] and coinExchange[1]. exchangeIndex
						// and the popup amounts are stored for the type 1 confirmation, which
						// credits the coins and deducts the diamonds in PopUpDetection.
						if (GameManager.purchase_Manager.page == Page.Coin) {
							GameManager.purchase_Manager.currentIndex = hit.transform.parent.name;
							int tempInt = int.Parse (hit.transform.parent.name);
							tempInt -= 1;
							GameManager.purchase_Manager.exchangeIndex = tempInt;
							if (GameManager.gameSave.Diamond >= GameManager.purchase_Manager.gemPrice[tempInt]) {
								GameManager.popUp_Manager.rewards = (int)GameManager.purchase_Manager.gemPrice[tempInt];
								GameManager.popUp_Manager.currency = GameManager.purchase_Manager.coinExchange[tempInt];
								GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_NOTICE_EXCHANGE", GameManager.language_Type), new string[]{ "No", "Yes" }, 1);
							} else {
								GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_ERROR_DIAMOND", GameManager.language_Type), new string[]{ "No", "Yes" }, 0);
							}
						} else if (GameManager.purchase_Manager.page == Page.Other) {
							// On the other-items page, each item's diamond price is checked here.
							// The Purchase type 1 branch of PopUpDetection charges it again by the
							// same currentIndex, so the two price lists must match: 10, 350, 1000,
							// 350, 1000, 100.
							GameManager.purchase_Manager.currentIndex = hit.transform.parent.name;
							switch (GameManager.purchase_Manager.currentIndex) {
							case "Item_1":
								ItemCheck (10);
								break;
							case "Item_2":
								ItemCheck (350);
								break;
							case "Item_3":
								ItemCheck (1000);
								break;
							case "Item_4":
								ItemCheck (350);
								break;
							case "Item_5":
								ItemCheck (1000);
								break;
							case "Item_6":
								ItemCheck (100);
								break;
							}
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;

					case "btn_purchase_Diamond":
						// The purchase tab buttons go through a scene transition even when already
						// inside Purchase, with currentPurchasePage set to the chosen tab.
						GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Purchase);
						GameManager.currentPurchasePage = Page.Diamond;
						break;
					case "btn_purchase_Coin":
						GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Purchase);
						GameManager.currentPurchasePage = Page.Coin;
						break;
					case "btn_purchase_Other":
						GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Purchase);
						GameManager.currentPurchasePage = Page.Other;
						break;
					case "btn_purchase_Frame":
						// The avatar frame page starts the loading animation before the
						// transition.
						GameManager.game_Manager.LoadingAnimation (true);
						GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Purchase);
						GameManager.currentPurchasePage = Page.AvatarFrame;
						break;

					case "btn_purchase_buyframe":
						string price = hit.transform.parent.FindChild ("Price").FindChild ("Price").GetComponent<TextMesh> ().text;
						price = price.Replace (",", string.Empty);
						// The frame id is the parent name. Its price is taken from the matching
						// gameSave.avatarFrames entry, or 0 if none matches, and stored in
						// popUp_Manager.rewards for the confirmation.
						selectedAvatarFrame = hit.transform.parent.name;
						double priceInt = 0;
						for (int i = 0; i < GameManager.gameSave.avatarFrames.Length; i++) {
							if (selectedAvatarFrame == GameManager.gameSave.avatarFrames [i].id) {
								priceInt = GameManager.gameSave.avatarFrames [i].price;
							}
						}
						GameManager.popUp_Manager.rewards = priceInt;

						for (int i = 0; i < GameManager.gameSave.avatarFrames.Length; i++) {
							if (GameManager.gameSave.avatarFrames [i].id == selectedAvatarFrame) {
								// An owned frame is equipped, saved and followed by
								// popUp_Manager.Transition. An unowned frame the player can pay
								// for asks for confirmation with type 2, which deducts rewards and
								// unlocks it; otherwise the diamond error with type 0 is shown.
								if (GameManager.gameSave.avatarFrames [i].unlocked) {
									GameManager.gameSave.CurrentAvatarFrame = selectedAvatarFrame;
									GameManager.purchase_Manager.ChangeAvatarFrame (GameManager.game_Manager.profileSprite, GameManager.gameSave.CurrentAvatarFrame);
									GameManager.purchase_Manager.AvatarFrameReset ();
									GameManager.SaveGame ();
									GameManager.popUp_Manager.Transition ();
								} else if (GameManager.gameSave.Diamond >= priceInt) {
									GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_NOTICE_DIAMOND_AVATARFRAME", GameManager.language_Type), new string[]{ "No", "Yes" }, 2);
								} else {
									GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_ERROR_DIAMOND", GameManager.language_Type), new string[]{ "No", "Yes" }, 0);
								}
							}
						}
						// This button is animated only if it has an Animation component.
						if(hit.transform.GetComponent<Animation>() != null){
							hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						}
						break;

					//--------------------------//
					//------Settings------//
					//--------------------------//

					case "btn_Music":
						// Volume cycles 0 → 0.25 → 0.5 → 1 → 0. The comparisons are exact, so any
						// other stored value, such as 0.75, is left unchanged by a tap.
						if (GameManager.musicVolume == 0.00f) {
							GameManager.musicVolume = 0.25f;
						} else if (GameManager.musicVolume == 0.25f) {
							GameManager.musicVolume = 0.50f;
						} else if (GameManager.musicVolume == 0.50f) {
							GameManager.musicVolume = 1.00f;
						} else if (GameManager.musicVolume == 1.00f) {
							GameManager.musicVolume = 0.00f;
						}
						// The new volume goes to each music AudioSource, to ObscuredPrefs under
						// MusicVolume, and to gambleBehavior when it exists.
						GameManager.setting_Manager.Reset ();
						for (int player = 0; player < GameManager.game_Manager.music_AudioPlayers.Length; player++) {
							GameManager.game_Manager.music_AudioPlayers [player].volume = GameManager.musicVolume;
						}
						CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetFloat ("MusicVolume", GameManager.musicVolume);	
						if (GameManager.gambleBehavior != null) {
							GameManager.gambleBehavior.SetMusicVolume (GameManager.musicVolume);
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					case "btn_Effect":
						// Effect volume uses the same cycle and is stored under EffectVolume.
						if (GameManager.effectVolume == 0.00f) {
							GameManager.effectVolume = 0.25f;
						} else if (GameManager.effectVolume == 0.25f) {
							GameManager.effectVolume = 0.50f;
						} else if (GameManager.effectVolume == 0.50f) {
							GameManager.effectVolume = 1.00f;
						} else if (GameManager.effectVolume == 1.00f) {
							GameManager.effectVolume = 0.00f;
						}
						GameManager.setting_Manager.Reset ();
						for (int clip = 0; clip < GameManager.game_Manager.effect_AudioPlayers.Length; clip++) {
							GameManager.game_Manager.effect_AudioPlayers [clip].volume = GameManager.effectVolume;
						}
						CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetFloat ("EffectVolume", GameManager.effectVolume);
						if (GameManager.gambleBehavior != null) {
							GameManager.gambleBehavior.SetSFXVolume (GameManager.effectVolume);
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;

					case "btn_Speed":
						// Game speed cycles 1 → 2 → 0 → 1, and any other value resets to 1. The
						// value is saved and applied to gambleBehavior and the gameplay manager.
						if (GameManager.gameSave.GameSpeed == 1) {
							GameManager.gameSave.GameSpeed = 2;
						} else if (GameManager.gameSave.GameSpeed == 2) {
							GameManager.gameSave.GameSpeed = 0;
						} else if (GameManager.gameSave.GameSpeed == 0) {
							GameManager.gameSave.GameSpeed = 1;
						} else {
							GameManager.gameSave.GameSpeed = 1;
						}
						GameManager.setting_Manager.Reset ();
						GameManager.SaveGame ();
						if (GameManager.gambleBehavior != null) {
							GameManager.gambleBehavior.SetSpeed (GameManager.gameSave.GameSpeed);
						}
						GameManager.gamePlay_Manager.SetSpeed ();
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					case "btn_History":
						// History cannot be opened during Gameplay; elsewhere it toggles between
						// History and Menu.
						switch (GameManager.currentScene) {
						case CurrentScene.Gameplay:
							break;
						default:
							if (GameManager.currentScene != CurrentScene.History) {
								GameManager.SceneTransition (GameManager.currentScene, CurrentScene.History);
							} else {
								GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
							}
							break;
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;

					case "btn_Support":
						// The support call receives the player name and the coin and diamond
						// totals, formatted with thousands separators (N0).
						ZendeNex.Support(GameManager.gameSave.PlayerName, GameManager.gameSave.Currency.ToString("N0"), GameManager.gameSave.Diamond.ToString("N0"));
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;

					case "btn_Home":
						// Outside Gameplay the quit prompt offers Return, LeaveGame and GoLook.
						// Inside Gameplay a leave prompt of type 10 is shown: its No only runs the
						// popup transition, and its Yes leaves gameplay.
						if(GameManager.currentScene != CurrentScene.Gameplay)
						{
							GameManager.popUp_Manager.Initialization(GameManager.TextString("Message", "TEXT_NOTICE_QUIT", GameManager.language_Type), new string[]{ "Return", "LeaveGame", "GoLook"},0);
						} else
						{
							GameManager.popUp_Manager.Initialization(GameManager.TextString("Message", "TEXT_GAMEPLAY_LEAVE", GameManager.language_Type), new string[]{ "No", "Yes"},10);
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;

					case "btn_Exit":
						// Outside Gameplay this toggles between Setting and Menu. During Gameplay
						// it hides the gameplay mask and sets sceneState to TransitionSetting.
						if(GameManager.currentScene != CurrentScene.Gameplay)
						{
							if(GameManager.currentScene != CurrentScene.Setting)
							{
								GameManager.SceneTransition(GameManager.currentScene, CurrentScene.Setting);
							} else
							{
								GameManager.SceneTransition(GameManager.currentScene, CurrentScene.Menu);
							}
						} else
						{
							GameManager.gamePlay_Manager.mask_Obj.SetActive(false);
							GameManager.sceneState = State.TransitionSetting;
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;

					case "btn_ZH_TW":
						// The language switches only when it differs. Menu and gameplay texts are
						// refreshed, the code is stored under Language, and gambleBehavior is told
						// when present.
						if(GameManager.language_Type != "ZH_TW")
						{
							GameManager.language_Type = "ZH_TW";
							GameManager.setting_Manager.Reset();
							GameManager.menu_Manager.LanguageSetting();
							CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("Language", GameManager.language_Type);
							if(GameManager.gambleBehavior != null)
							{
								GameManager.gambleBehavior.SetLanguage(GameManager.language_Type);
							}
							GameManager.gamePlay_Manager.LanguageSetting();
						}
						break;

					case "btn_EN_US":
						if(GameManager.language_Type != "EN_US")
						{
							GameManager.language_Type = "EN_US";
							GameManager.setting_Manager.Reset();
							GameManager.menu_Manager.LanguageSetting();
							CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("Language", GameManager.language_Type);
							if(GameManager.gambleBehavior != null)
							{
								GameManager.gambleBehavior.SetLanguage(GameManager.language_Type);
							}
							GameManager.gamePlay_Manager.LanguageSetting();
						}
						break;

					//--------------------------//
					//-----PersonalRename-----//
					//------------------------//

					case "btn_RenameConfirm":
						// Name length is measured in UTF-8 bytes and must be 3 to 15. Two ASCII
						// letters (2 bytes) fail, five CJK characters (15 bytes) pass, and six (18
						// bytes) fail.
						byte[] nameBytes = System.Text.Encoding.UTF8.GetBytes(GameManager.rename_Manager.nameText.text);
						if(nameBytes.Length >= 3 && nameBytes.Length <= 15)
						{
							// These types drive the Rename branch of btn_pop_Yes. The first change
							// is free (type 1) and later ones cost 250 diamonds (type 2); too few
							// diamonds gives type 4, whose Yes opens the Daily diamond page. The
							// same name gives type 6, and a bad length gives type 0 and empties
							// the field.
							if(GameManager.rename_Manager.nameText.text != GameManager.gameSave.PlayerName)
							{
								if(GameManager.gameSave.NameChanged)
								{
									if(GameManager.gameSave.Diamond >= 250)
									{
										GameManager.popUp_Manager.Initialization(GameManager.TextString("Message", "TEXT_NOTICE_NAMECHANGE", GameManager.language_Type), new string[]{"No", "Yes"},2);
									} else
									{
										GameManager.popUp_Manager.Initialization(GameManager.TextString("Message", "TEXT_ERROR_DIAMOND", GameManager.language_Type), new string[]{"Close", "GoLook"},4);
									}
								} else
								{
									GameManager.popUp_Manager.Initialization(GameManager.TextString("Message", "TEXT_NOTICE_FREENAMECHANGE", GameManager.language_Type), new string[]{"No", "Yes"},1);
								}
							} else
							{
								GameManager.popUp_Manager.Initialization(GameManager.TextString("Message", "TEXT_ERROR_NAMECHANGESAME", GameManager.language_Type), new string[]{"Submit"},6);
							}
						} else
						{
							GameManager.popUp_Manager.Initialization(GameManager.TextString("Message", "TEXT_ERROR_NAMECHANGE", GameManager.language_Type), new string[]{"Submit"},0);
							GameManager.rename_Manager.nameText.text = string.Empty;
						}
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;

					// Leaves rename by setting destinationScene and sceneState directly rather
					// than through SceneTransition.
					case "btn_RenameExit":
						GameManager.destinationScene = CurrentScene.Menu;
						GameManager.sceneState = State.Transition;
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;

					case "InputField":
						// The system keyboard for the name field is opened and stored on
						// rename_Manager.
						GameManager.rename_Manager.keyboard = new TouchScreenKeyboard (string.Empty);
						break;

					case "btn_avatarFrame":
						GameManager.game_Manager.LoadingAnimation (true);
						GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Purchase);
						GameManager.currentPurchasePage = Page.AvatarFrame;
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;

					case "btn_Personal_Exit":
						GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Menu);
						break;

					//--------------------------//
					//-----WIP------//
					//--------------------------//

					case "btn_WIP_Exit":
						GameManager.SceneTransition(GameManager.currentScene, CurrentScene.Menu);
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;

					//--------------------------//
					//-----GameOver-----//
					//--------------------------//

					case "btn_Next":
						// The gem object is moved to (0, -10, 1) and hidden before sceneState
						// switches to Reset, then the save is written.
						GameManager.gameOver_Manager.gem_Obj.transform.localPosition = new Vector3 (0, -10, 1);
						GameManager.gameOver_Manager.gem_Obj.SetActive (false);
						GameManager.sceneState = State.Reset;
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						GameManager.SaveGame ();
						break;

					case "btn_Sure":
						// Sets the same mission wall flags as the offer wall buttons, then
						// confirms the lobby popup with OnMissionWallBack as the callback name.
						GameManager.inMissionWall = true;
						GameManager.universalRewards = 0;
						ZendeNex.ConfirmLobbyPopupMessage (GameManager.game_Manager.gameObject, "OnMissionWallBack");	// close popup
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;

					case "btn_End":
						hit.transform.GetComponent<Animation> ().Play ("Button_Out");
						// Plays GameOver_End_Out and GameOver_In, then moves sceneState to
						// Calculating.
						GameManager.gameOver_Manager.gameOverEnd_Anim.Play ("GameOver_End_Out");
						GameManager.gameOver_Manager.anim_GameOver.Play ("GameOver_In");
						GameManager.sceneState = State.Calculating;
						break;

					case "btn_ScreenShot":
						// The share counters rise at once, while the capture waits inside the
						// coroutine for the end of the frame.
						StartCoroutine (ShareScreenShot ());
						GameManager.gameSave.Daily_Share++;
						GameManager.gameSave.Achievement_Share++;
						break;
					}
				}
				// Each release clears the selection, accepted or not, so the next touch starts a
				// fresh press.
				currentTouchSelection = null;
			}
		} else {
			// With no single touch, the last drag delta keeps scrolling and decays toward zero.
			// With a Lerp factor of deltaTime × 10 (about 0.167 at 60 fps), each frame keeps about
			// 83%. A release delta of 0.30 then adds 0.25, 0.21 and so on, about 1.5 world units
			// in total.
			switch (GameManager.currentScene) {
			case CurrentScene.Quest:
				touchDelta.x = Mathf.Lerp (touchDelta.x, 0f, Time.deltaTime * 10f);
				GameManager.questAchievement_Manager.goal += touchDelta.x;
				break;
			case CurrentScene.Daily:
				touchDelta.x = Mathf.Lerp (touchDelta.x, 0f, Time.deltaTime * 10f);
				GameManager.daily_Manager.goal += touchDelta.x;
				break;
			case CurrentScene.Titles:
				touchDelta.x = Mathf.Lerp (touchDelta.x, 0f, Time.deltaTime * 10f);
				GameManager.titles_Manager.goal += touchDelta.x;
				break;
			case CurrentScene.Purchase:
				touchDelta.x = Mathf.Lerp (touchDelta.x, 0f, Time.deltaTime * 10f);
				// The avatar frame page does not coast.
				if (GameManager.purchase_Manager.page != Page.AvatarFrame) {
					GameManager.purchase_Manager.goal += touchDelta.x;
				}
				break;
			case CurrentScene.Leaderboard:
				// Vertical lists decay touchDelta.y, which the release did not scale, so they
				// coast from the last frame's raw movement.
				touchDelta.y = Mathf.Lerp (touchDelta.y, 0f, Time.deltaTime * 10f);
				GameManager.leaderboards_Manager.goal += touchDelta.y;
				break;
			case CurrentScene.Friend:
				touchDelta.y = Mathf.Lerp (touchDelta.y, 0f, Time.deltaTime * 10f);
				GameManager.friend_Manager.goal += touchDelta.y;
				break;
			case CurrentScene.History:
				touchDelta.y = Mathf.Lerp (touchDelta.y, 0f, Time.deltaTime * 10f);
				GameManager.history_Manager.goal += touchDelta.y;
				break;
			}
		}
	}

	/// <summary>
	/// Counterpart of TouchDetection for the popup buttons. It uses the same press, slide-off and
	/// release-over-the-same-collider rules on the shared fields. Presses start only on Began,
	/// there is no drag scrolling, and taps are routed by popUpMessage_Type and the current scene.
	/// </summary>
	public void PopUpDetection () {
		if (Input.touchCount == 1) {
			if (Input.GetTouch (0).phase == TouchPhase.Began || Input.GetTouch (0).phase == TouchPhase.Moved) {
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch (0).position);

				if (Physics.Raycast (ray, out hit, 100f)) {
					//-----Touch Detection-----//
					if (Input.GetTouch (0).phase == TouchPhase.Began) {
						// Only Began selects here, while TouchDetection also accepts Stationary.
						if (currentTouchSelection == null) {
							if (hit.transform != null && hit.transform.tag != "Card" && hit.transform.name != "Card") {
								currentTouchSelection = hit.transform;
							}
						}
					}

					// Press feedback plays Button_In on any non-Card collider, other than the
					// slide surface, whose Animation has two or more clips.
					if (shouldPlayAnimation == false) {
						if (currentTouchSelection != null && hit.transform != null && hit.transform.tag != "Card" && hit.transform.name != "Card" && currentTouchSelection == hit.transform) {
							tempSelection = currentTouchSelection;
							switch (hit.transform.name) {
							default:
								if (hit.transform.name != "btn_Slide" && hit.transform.name != "Card" && hit.transform.tag != "Card" && hit.transform.GetComponent<Animation> () != null && hit.transform.GetComponent<Animation> ().GetClipCount () >= 2) {
									hit.transform.GetComponent<Animation> ().Play ("Button_In");
								}
								break;
							}

							shouldPlayAnimation = true;
						}
					}
				} else {
					// On a missed ray, a touch starting in empty space clears the press state.
					// Clearing the flags also lets the press replay if the finger returns to the
					// button.
					if (Input.GetTouch (0).phase == TouchPhase.Began) {
						currentTouchSelection = null;
						tempSelection = null;
						shouldPlayAnimation = false;
					} else if (shouldPlayAnimation) {
						if (tempSelection != null) {
							switch (tempSelection.name) {
							default:
								if (tempSelection.name != "btn_Slide" && tempSelection.transform.name != "Card" && tempSelection.tag != "Card" && tempSelection.GetComponent<Animation> () != null && tempSelection.GetComponent<Animation> ().GetClipCount () >= 2) {
									tempSelection.GetComponent<Animation> ().Play ("Button_In");
								}
								break;
							}
						}
					}
					tempSelection = null;
					shouldPlayAnimation = false;
				}
			}

			// A release is accepted only when the lift-off ray hits the same non-Card transform
			// stored at touch start, and each accepted popup tap plays the click sound.
			if (Input.GetTouch (0).phase == TouchPhase.Ended || Input.GetTouch (0).phase == TouchPhase.Canceled) {
				shouldPlayAnimation = false;
				tempSelection = null;
				Ray temp = Camera.main.ScreenPointToRay (Input.GetTouch (0).position);
				RaycastHit temp2;

				if (Physics.Raycast (temp, out temp2, 100f) && currentTouchSelection != null && temp2.transform != null && currentTouchSelection.name != "Card" && currentTouchSelection.tag != "Card" && temp2.transform.tag != "Card" && temp2.transform.name != "Card" && currentTouchSelection == temp2.transform) {
					button_AudioPlayer.PlayOneShot (GameManager.game_Manager.effectClips [0]);
					switch (temp2.transform.name) {
					//---------------------//
					//-------Popups--------//
					//---------------------//

					case "btn_pop_Yes":
						// Yes answers depend on the scene and on the type passed to Initialization
						// when the popup was raised.
						switch (GameManager.currentScene) {
						//-----Level-----//
						case CurrentScene.Level:
							// In the Level scene, type 5 is the tutorial prompt from btn_Level and
							// starts the level. Any other type, such as 1 from the coin check,
							// opens the Daily coin page.
							switch (GameManager.popUp_Manager.popUpMessage_Type) {
							default:
								GameManager.popUp_Manager.Transition ();
							GameManager.SceneTransition(GameManager.currentScene, CurrentScene.Daily);
							GameManager.currentDailyPage = Page.Coin;
								break;
							case 5:
								GameManager.popUp_Manager.Transition ();
								GameManager.currentLevel = GameManager.level_Manager.currentLevel;
								GameManager.SceneTransition (GameManager.currentScene, CurrentScene.Gameplay);
								break;
							}
							break;
						//-----Titles-----//
						case CurrentScene.Titles:
							switch (GameManager.popUp_Manager.popUpMessage_Type) {
							default:
								GameManager.popUp_Manager.Transition ();
							GameManager.SceneTransition(GameManager.currentScene, CurrentScene.Daily);
							GameManager.currentDailyPage = Page.Coin;
								break;
							// Types 2 and 3 come from btn_TitleUpgrade. Both subtract the coin and
							// the diamond price read from the Title table, set CurrentTitle to the
							// bought title and refresh the UI. The diamond display is updated only
							// when the diamond price is above 0.
							case 2:
								GameManager.gameSave.Currency -= long.Parse (GameManager.TextString ("Title", "Title_" + GameManager.titles_Manager.currentTitle, "Coin"));
								GameManager.gameSave.Diamond -= int.Parse (GameManager.TextString ("Title", "Title_" + GameManager.titles_Manager.currentTitle, "Diamond"));
								GameManager.gameSave.CurrentTitle = int.Parse (GameManager.titles_Manager.currentTitle);
								GameManager.titles_Manager.Reset ();
								if (int.Parse (GameManager.TextString ("Title", "Title_" + GameManager.titles_Manager.currentTitle, "Diamond")) > 0) {
									GameManager.menu_Manager.UpdateCurrency (true, true);
								} else {
									GameManager.menu_Manager.UpdateCurrency (true, false);
								}
								GameManager.menu_Manager.UpdateText ();
								GameManager.popUp_Manager.Transition ();
								GameManager.SaveGame ();
								break;
							case 3:
								GameManager.gameSave.Currency -= long.Parse (GameManager.TextString ("Title", "Title_" + GameManager.titles_Manager.currentTitle, "Coin"));
								GameManager.gameSave.Diamond -= int.Parse (GameManager.TextString ("Title", "Title_" + GameManager.titles_Manager.currentTitle, "Diamond"));
								GameManager.gameSave.CurrentTitle = int.Parse (GameManager.titles_Manager.currentTitle);
								GameManager.titles_Manager.Reset ();
								if (int.Parse (GameManager.TextString ("Title", "Title_" + GameManager.titles_Manager.currentTitle, "Diamond")) > 0) {
									GameManager.menu_Manager.UpdateCurrency (true, true);
								} else {
									GameManager.menu_Manager.UpdateCurrency (true, false);
								}
								GameManager.menu_Manager.UpdateText ();
								GameManager.popUp_Manager.Transition ();
								GameManager.SaveGame ();
								break;
							// Type 10 comes from btn_UpgradeConfirm and runs the coin upgrade.
							case 10:
								GameManager.titles_Manager.UpgradeCoin ();
								GameManager.popUp_Manager.Transition ();
								break;
							case 11:
								GameManager.popUp_Manager.Transition ();
								break;
							}
							break;
						//-----GamePlay-----//
						case CurrentScene.Gameplay:
							// In Gameplay, Yes leaves the match for any type and resets the added
							// bet; type 20 first confirms the lobby popup.
							switch (GameManager.popUp_Manager.popUpMessage_Type) {
							case 20:
								ZendeNex.ConfirmLobbyPopupMessage (GameManager.game_Manager.gameObject, "OnMissionWallBack");	// close popup
								GameManager.gameOver_Manager.hasAddedBet = false;
								GameManager.gamePlay_Manager.currentBetCounts = 0;
								GameManager.sceneState = State.LeavingGamePlay;
								GameManager.popUp_Manager.Transition ();
								break;
							default:
								GameManager.gameOver_Manager.hasAddedBet = false;
								GameManager.gamePlay_Manager.currentBetCounts = 0;
								GameManager.sceneState = State.LeavingGamePlay;
								GameManager.popUp_Manager.Transition ();
								break;
							}
							break;
						//-----GameOver-----//
						case CurrentScene.GameOver:
							// Types 1, 9 and 10 move to the next level through the Level scene
							// with ClosingUp. Types 3, 5 and 6 add a bet, count it in the daily
							// and achievement Add counters, save and restart gameplay. Type 7
							// restarts without a bet, 8 also runs ColorCheck, and 20 confirms the
							// lobby popup and heads to Menu.
							switch (GameManager.popUp_Manager.popUpMessage_Type) {
							case 1:
								GameManager.gameOver_Manager.hasAddedBet = false;
								GameManager.gamePlay_Manager.currentBetCounts = 0;
								GameManager.currentLevel++;
								GameManager.destinationScene = CurrentScene.Gameplay;
								GameManager.currentScene = CurrentScene.Level;
								GameManager.sceneState = State.ClosingUp;
								GameManager.popUp_Manager.Transition ();
								break;
							case 3:
								GameManager.gameOver_Manager.hasAddedBet = true;
								GameManager.gamePlay_Manager.currentBetCounts++;
								GameManager.gameSave.Daily_Add++;
								GameManager.gameSave.Achievement_Add++;
								GameManager.SaveGame ();
								GameManager.currentScene = CurrentScene.Gameplay;
								GameManager.sceneState = State.Initialization;
								GameManager.popUp_Manager.Transition ();
								break;
							case 5:
								GameManager.gameOver_Manager.hasAddedBet = true;
								GameManager.gamePlay_Manager.currentBetCounts++;
								GameManager.gameSave.Daily_Add++;
								GameManager.gameSave.Achievement_Add++;
								GameManager.SaveGame ();
								GameManager.currentScene = CurrentScene.Gameplay;
								GameManager.sceneState = State.Initialization;
								GameManager.popUp_Manager.Transition ();
								break;
							case 6:
								GameManager.gameOver_Manager.hasAddedBet = true;
								GameManager.gamePlay_Manager.currentBetCounts++;
								GameManager.gameSave.Daily_Add++;
								GameManager.gameSave.Achievement_Add++;
								GameManager.SaveGame ();
								GameManager.currentScene = CurrentScene.Gameplay;
								GameManager.sceneState = State.Initialization;
								GameManager.popUp_Manager.Transition ();
								break;
							case 7:
								GameManager.gameOver_Manager.hasAddedBet = false;
								GameManager.gamePlay_Manager.currentBetCounts = 0;
								GameManager.currentScene = CurrentScene.Gameplay;
								GameManager.sceneState = State.Initialization;
								GameManager.popUp_Manager.Transition ();
								break;
							case 8:
								GameManager.gameOver_Manager.hasAddedBet = false;
								GameManager.gamePlay_Manager.currentBetCounts = 0;
								GameManager.gamePlay_Manager.ColorCheck ();
								GameManager.currentScene = CurrentScene.Gameplay;
								GameManager.sceneState = State.Initialization;
								GameManager.popUp_Manager.Transition ();
								break;
							case 9:
								GameManager.gameOver_Manager.hasAddedBet = false;
								GameManager.gamePlay_Manager.currentBetCounts = 0;
								GameManager.currentLevel++;
								GameManager.destinationScene = CurrentScene.Gameplay;
								GameManager.currentScene = CurrentScene.Level;
								GameManager.sceneState = State.ClosingUp;
								GameManager.popUp_Manager.Transition ();
								break;
							case 10:
								GameManager.gameOver_Manager.hasAddedBet = false;
								GameManager.gamePlay_Manager.currentBetCounts = 0;
								GameManager.currentLevel++;
								GameManager.destinationScene = CurrentScene.Gameplay;
								GameManager.currentScene = CurrentScene.Level;
								GameManager.sceneState = State.ClosingUp;
								GameManager.popUp_Manager.Transition ();
								break;
							case 20:
								ZendeNex.ConfirmLobbyPopupMessage (GameManager.game_Manager.gameObject, "OnMissionWallBack");	// close popup
								GameManager.gameOver_Manager.hasAddedBet = false;
								GameManager.gamePlay_Manager.currentBetCounts = 0;
								GameManager.sceneState = State.Transition;
								GameManager.destinationScene = CurrentScene.Menu;
								GameManager.popUp_Manager.Transition ();
								break;
							}
							break;
						//-----Purchase-----//
						case CurrentScene.Purchase:
							switch (GameManager.popUp_Manager.popUpMessage_Type) {
							// Type 0, the diamond shortfall, sends the player to the Daily diamond
							// page.
							case 0:
								GameManager.popUp_Manager.Transition ();
							GameManager.SceneTransition(GameManager.currentScene, CurrentScene.Daily);
							GameManager.currentDailyPage = Page.Diamond;
								break;
							case 1:
								// Type 1 completes either a coin exchange, using the exchangeIndex
								// stored by btn_Exchange, or an item purchase chosen by
								// currentIndex.
								if (GameManager.purchase_Manager.page == Page.Coin) {
									int tempInt = GameManager.purchase_Manager.exchangeIndex;
									GameManager.CoinUpdate ((double)GameManager.purchase_Manager.coinExchange [tempInt]);
									GameManager.gameSave.Diamond -= GameManager.purchase_Manager.gemPrice [tempInt];
									GameManager.ReportProgress (Achievement.Coins, GameManager.purchase_Manager.coinExchange[tempInt]);
									GameManager.menu_Manager.UpdateCurrency (true, true);
									GameManager.popUp_Manager.Transition ();
									GameManager.SaveGame ();
									GameManager.purchase_Manager.CoinExchangeCheck ();
								} else if (GameManager.purchase_Manager.page == Page.Other) {
									switch (GameManager.purchase_Manager.currentIndex) {
									case "Item_1":
										// Timed items store an expiry timestamp. A value of 0
										// means none, so the duration starts from now; otherwise
										// it is added to the stored expiry. For example, ad
										// removal ending in 3 days plus Item_4's 7 days ends in 10
										// days. The runtime copy on GameManager is refreshed from
										// the saved value.
										if (GameManager.gameSave.expDoubleTime == 0) {
											GameManager.gameSave.expDoubleTime = GameManager.GetTimestamp (System.DateTime.Now.AddDays (1));
										} else {
											GameManager.gameSave.expDoubleTime = GameManager.GetTimestamp (GameManager.ReturnTimestamp (GameManager.gameSave.expDoubleTime).AddDays (1));
										}
										GameManager.expDoubleTime = GameManager.ReturnTimestamp (GameManager.gameSave.expDoubleTime);
										GameManager.gameSave.Diamond -= 10;
										GameManager.menu_Manager.UpdateCurrency (false, true);
										GameManager.popUp_Manager.Transition ();
										GameManager.SaveGame ();
										break;
									case "Item_2":
										if (GameManager.gameSave.removeCommision == 0) {
											GameManager.gameSave.removeCommision = GameManager.GetTimestamp (System.DateTime.Now.AddDays (7));
										} else {
											GameManager.gameSave.removeCommision = GameManager.GetTimestamp (GameManager.ReturnTimestamp (GameManager.gameSave.removeCommision).AddDays (7));
										}
										GameManager.removeCommision = GameManager.ReturnTimestamp (GameManager.gameSave.removeCommision);
										GameManager.gameSave.Diamond -= 350;
										GameManager.menu_Manager.UpdateCurrency (false, true);
										GameManager.popUp_Manager.Transition ();
										GameManager.SaveGame ();
										break;
									case "Item_3":
										if (GameManager.gameSave.removeCommision == 0) {
											GameManager.gameSave.removeCommision = GameManager.GetTimestamp (System.DateTime.Now.AddDays (30));
										} else {
											GameManager.gameSave.removeCommision = GameManager.GetTimestamp (GameManager.ReturnTimestamp (GameManager.gameSave.removeCommision).AddDays (30));
										}
										GameManager.removeCommision = GameManager.ReturnTimestamp (GameManager.gameSave.removeCommision);
										GameManager.gameSave.Diamond -= 1000;
										GameManager.menu_Manager.UpdateCurrency (false, true);
										GameManager.popUp_Manager.Transition ();
										GameManager.SaveGame ();
										break;
									case "Item_4":
										if (GameManager.gameSave.removeAds == 0) {
											GameManager.gameSave.removeAds = GameManager.GetTimestamp (System.DateTime.Now.AddDays (7));
										} else {
											GameManager.gameSave.removeAds = GameManager.GetTimestamp (GameManager.ReturnTimestamp (GameManager.gameSave.removeAds).AddDays (7));
										}
										GameManager.removeAds = GameManager.ReturnTimestamp (GameManager.gameSave.removeAds);
										GameManager.gameSave.Diamond -= 350;
										GameManager.menu_Manager.UpdateCurrency (false, true);
										GameManager.popUp_Manager.Transition ();
										GameManager.SaveGame ();
										break;
									case "Item_5":
										if (GameManager.gameSave.removeAds == 0) {
											GameManager.gameSave.removeAds = GameManager.GetTimestamp (System.DateTime.Now.AddDays (30));
										} else {
											GameManager.gameSave.removeAds = GameManager.GetTimestamp (GameManager.ReturnTimestamp (GameManager.gameSave.removeAds).AddDays (30));
										}
										GameManager.removeAds = GameManager.ReturnTimestamp (GameManager.gameSave.removeAds);
										GameManager.gameSave.Diamond -= 1000;
										GameManager.menu_Manager.UpdateCurrency (false, true);
										GameManager.popUp_Manager.Transition ();
										GameManager.SaveGame ();
										break;
									case "Item_6":
										GameManager.gameSave.forceBet += 10;
										GameManager.gameSave.Diamond -= 100;
										GameManager.menu_Manager.UpdateCurrency (false, true);
										GameManager.popUp_Manager.Transition ();
										GameManager.SaveGame ();
										break;
									}
								}
								break;
							// Type 2 buys the frame chosen by btn_purchase_buyframe. rewards holds
							// its price, and the frame is unlocked, added to avatarList and
							// equipped.
							case 2:
								GameManager.gameSave.Diamond -= (int)GameManager.popUp_Manager.rewards;
								GameManager.menu_Manager.UpdateCurrency (false, true);
								GameManager.gameSave.CurrentAvatarFrame = selectedAvatarFrame;
								for (int i = 0; i < GameManager.gameSave.avatarFrames.Length; i++) {
									if (GameManager.gameSave.avatarFrames [i].id == selectedAvatarFrame) {
										GameManager.gameSave.avatarFrames [i].unlocked = true;
										GameManager.gameSave.avatarList.Add(selectedAvatarFrame);
									}
								}
								GameManager.purchase_Manager.ChangeAvatarFrame (GameManager.game_Manager.profileSprite, GameManager.gameSave.CurrentAvatarFrame);
								GameManager.purchase_Manager.AvatarFrameReset ();
								GameManager.SaveGame ();
								GameManager.popUp_Manager.Transition ();
								break;
							}
							break;
						//-----Menu-----//
						case CurrentScene.Menu:
							// In Menu, types 30 to 32 run PurchaseCheck, type 20 confirms the
							// lobby popup and waits for animation, and any other type opens the
							// offer wall. The popup transition follows in every case.
							switch (GameManager.popUp_Manager.popUpMessage_Type) {
							case 30:
								GameManager.game_Manager.PurchaseCheck();
								break;
							case 31:
								GameManager.game_Manager.PurchaseCheck();
								break;
							case 32:
								GameManager.game_Manager.PurchaseCheck();
								break;
							case 20:
								GameManager.sceneState = State.WaitingForAnimation;
								GameManager.wentToMissionWall = true;
								GameManager.inMissionWall = true;
								GameManager.universalRewards = 0;
								ZendeNex.ConfirmLobbyPopupMessage (GameManager.game_Manager.gameObject, "OnMissionWallBack");	// close popup
								break;
							default:
								GameManager.inMissionWall = true;
								GameManager.universalRewards = 0;
								ZendeNex.ShowOfferWall (GameManager.game_Manager.gameObject, "OnMissionWallBack");
								break;
							}
							GameManager.popUp_Manager.Transition ();
							break;
						//-----Setting-----//
						case CurrentScene.Setting:
							// In Setting, any Yes opens the offer wall.
							GameManager.inMissionWall = true;
							GameManager.universalRewards = 0;
							ZendeNex.ShowOfferWall (GameManager.game_Manager.gameObject, "OnMissionWallBack");
							GameManager.popUp_Manager.Transition ();
							break;
						//-----Rename-----//
						case CurrentScene.Rename:
							// In Rename, type 4 opens the Daily diamond page. Other types upload
							// the typed name, with RenameSuccess and RenameFailed as callback
							// names on rename_Manager, after disabling this button's collider so
							// further raycasts cannot hit it.
							switch (GameManager.popUp_Manager.popUpMessage_Type) {
							default:
								GameManager.popUp_Manager.Transition ();
								temp2.transform.GetComponent<Animation> ().Play ("Button_Out");
								temp2.transform.GetComponent<BoxCollider> ().enabled = false;
								ZendeNex.UploadUserName (GameManager.rename_Manager.nameText.text, GameManager.rename_Manager.gameObject, "RenameSuccess", "RenameFailed");	// upload username
								break;
							case 4:
								GameManager.popUp_Manager.Transition ();
							GameManager.SceneTransition(GameManager.currentScene, CurrentScene.Daily);
							GameManager.currentDailyPage = Page.Diamond;
								break;
							}
							break;
						default:
							// Scenes not listed forward the answer to the registered listener by
							// SendMessage, 1 for Yes here and 0 for No below, without requiring a
							// receiver.
							if(GameManager.game_Manager.popUpMessageListner != null)
							{
								GameManager.game_Manager.popUpMessageListner.SendMessage(GameManager.game_Manager.popUpMessageCallBack, 1, SendMessageOptions.DontRequireReceiver);
							}
							break;
						}
						temp2.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					case "btn_pop_Leave":
						// The save is written before the quit call.
						GameManager.SaveGame ();
						Application.Quit ();
						temp2.transform.GetComponent<Animation> ().Play ("Button_Out");
						break;
					case "btn_pop_No":
						// No sends 0 to the listener in any scene but Chest, then applies handling
						// for the current scene.
						if(GameManager.game_Manager.popUpMessageListner != null && GameManager.currentScene != CurrentScene.Chest)
						{
							GameManager.game_Manager.popUpMessageListner.SendMessage(GameManager.game_Manager.popUpMessageCallBack, 0, SendMessageOptions.DontRequireReceiver);
						}
						switch (GameManager.currentScene) {
						case CurrentScene.Gameplay:
							if(GameManager.gambleBehavior != null)
							{
								// In Gameplay, type 10 (the leave prompt) only runs the popup
								// transition, and other types go to gambleBehavior as button 0.
								// Nothing happens without gambleBehavior.
								switch (GameManager.popUp_Manager.popUpMessage_Type) {
								default:
									GameManager.gambleBehavior.PopUpButtonPressed(0);
									break;
								case 10:
									GameManager.popUp_Manager.Transition ();
									break;
								}
							}
							break;
						case CurrentScene.Init:
							// In Init, types 15 and 16 continue the title and level checks of
							// version_Control, and 17 enters the menu.
							switch (GameManager.popUp_Manager.popUpMessage_Type) {
							case 15:
								GameManager.version_Control.TitleCheck ();
								break;
							case 16:
								GameManager.version_Control.LevelCheck ();
								break;
							case 17:
								GameManager.sceneState = State.EnteringMenu;
								break;
							}
							break;
						case CurrentScene.Menu:
							// In Menu, a No while waiting for a callback or idle moves sceneState
							// to WaitingForAnimation.
							if (GameManager.sceneState == State.WaitingForCallBack || GameManager.sceneState == State.None) {
								GameManager.sceneState = State.WaitingForAnimation;
							}
							break;
						case CurrentScene.SignIn:
							switch (GameManager.popUp_Manager.popUpMessage_Type) {
							case 0:
								GameManager.currentScene = CurrentScene.Quest;
								GameManager.currentPage = Page.MainQuest;
								GameManager.sceneState = State.Initialization;
								break;
							}
							break;
						case CurrentScene.Friend:
							switch (GameManager.popUp_Manager.popUpMessage_Type) {
							case 0:
								GameManager.currentScene = CurrentScene.Menu;
								GameManager.sceneState = State.Initialization;
								break;
							}
							break;
						case CurrentScene.Leaderboard:
							switch (GameManager.popUp_Manager.popUpMessage_Type) {
							case 0:
								GameManager.currentScene = CurrentScene.Menu;
								GameManager.sceneState = State.Initialization;
								break;
							}
							break;
						case CurrentScene.Chest:
							switch (GameManager.popUp_Manager.popUpMessage_Type) {
							case 0:
								GameManager.SceneTransition(GameManager.currentScene, CurrentScene.Menu);
								break;
							}
							break;
						case CurrentScene.Purchase:
							GameManager.purchase_Manager.RewardUpdate ();
							break;
						// In Level, No on the tutorial prompt (type 5) opens the Daily rules page
						// with enteredFromLevel set, so btn_Rules_Exit later starts the level.
						case CurrentScene.Level:
							switch (GameManager.popUp_Manager.popUpMessage_Type) {
							case 5:
								GameManager.popUp_Manager.Transition ();
							GameManager.SceneTransition(GameManager.currentScene, CurrentScene.Daily);
							GameManager.daily_Manager.enteredFromLevel = true;
							GameManager.currentDailyPage = Page.All;
								break;
							}
							break;
						case CurrentScene.GameOver:
							// In GameOver, some No answers end the round, while others raise a
							// follow-up popup with a new type: type 1 leads to type 8 and type 6
							// to type 7.
							switch (GameManager.popUp_Manager.popUpMessage_Type) {
							case 0:
								GameManager.gameOver_Manager.hasAddedBet = false;
								GameManager.gamePlay_Manager.currentBetCounts = 0;
								GameManager.currentLevel++;
								GameManager.destinationScene = CurrentScene.Gameplay;
								GameManager.currentScene = CurrentScene.Level;
								GameManager.sceneState = State.Transition;
								break;
							case 1:
								GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_GAMEPLAY_AGAINBANKCRUPT", GameManager.language_Type), new string[]{ "No", "Yes" }, 8);
								break;
							case 2:
								// The currentLevel < 280 test comes first, so
								// levelInfo[currentLevel] is read only below 280. With enough
								// coins for that level's condition the TOOMUCH prompt appears;
								// otherwise a restart prompt is shown.
								if (GameManager.currentLevel < 280 && GameManager.gameSave.Currency >= GameManager.levelInfo [GameManager.currentLevel].condition) {
									GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_GAMEPLAY_TOOMUCH", GameManager.language_Type), new string[]{ "No", "Yes" }, 1);
								} else {
									GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_GAMEPLAY_AGAINBANKCRUPT", GameManager.language_Type), new string[]{ "No", "Yes" }, 8);
								}
								break;
							case 3:
								if (GameManager.currentLevel < 280 && GameManager.gameSave.Currency >= GameManager.levelInfo [GameManager.currentLevel].condition) {
									GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_GAMEPLAY_TOOMUCH", GameManager.language_Type), new string[]{ "No", "Yes" }, 10);
								} else {
									GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_GAMEPLAY_AGAINNOW", GameManager.language_Type), new string[]{ "No", "Yes" }, 7);
								}
								break;
							case 6:
								GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_GAMEPLAY_AGAINNOW", GameManager.language_Type), new string[]{ "No", "Yes" }, 7);
								break;
							case 10:
								// Type 10 compares each CPU's coins with the condition of
								// levelInfo[currentLevel - 1]. If any is below it, a notice of
								// type 15 follows, whose No then offers type 8.
								if (GameManager.gamePlay_Manager.cpu_1_Currency < GameManager.levelInfo [GameManager.currentLevel - 1].condition || GameManager.gamePlay_Manager.cpu_2_Currency < GameManager.levelInfo [GameManager.currentLevel - 1].condition || GameManager.gamePlay_Manager.cpu_3_Currency < GameManager.levelInfo [GameManager.currentLevel - 1].condition) {
									GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_GAMEPLAY_CPUBANKCRUPT", GameManager.language_Type), new string[]{ "Submit" }, 15);
								} else {
									GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_GAMEPLAY_AGAINNOW", GameManager.language_Type), new string[]{ "No", "Yes" }, 7);
								}
								break;
							case 11:
								// Type 11 opens the offer wall and marks hasMissionWalled. It then
								// heads to the Daily coin page below 5000 coins, or to Menu
								// otherwise, and saves.
								GameManager.inMissionWall = true;
								GameManager.universalRewards = 0;
								ZendeNex.ShowOfferWall (GameManager.game_Manager.gameObject, "OnMissionWallBack");
								GameManager.gameSave.hasMissionWalled = true;
								if (GameManager.gameSave.Currency < 5000) {
									GameManager.gameOver_Manager.hasAddedBet = false;
									GameManager.gamePlay_Manager.currentBetCounts = 0;
									GameManager.sceneState = State.Transition;
									GameManager.destinationScene = CurrentScene.Daily;
									GameManager.currentDailyPage = Page.Coin;
									GameManager.gameOver_Manager.hasAddedBet = false;
								} else {
									GameManager.gameOver_Manager.hasAddedBet = false;
									GameManager.gamePlay_Manager.currentBetCounts = 0;
									GameManager.sceneState = State.Transition;
									GameManager.destinationScene = CurrentScene.Menu;
									GameManager.gameOver_Manager.hasAddedBet = false;
								}
								GameManager.SaveGame ();
								break;
							case 12:
								GameManager.gameOver_Manager.hasAddedBet = false;
								GameManager.gamePlay_Manager.currentBetCounts = 0;
								GameManager.sceneState = State.Transition;
								GameManager.destinationScene = CurrentScene.Daily;
								GameManager.currentDailyPage = Page.Coin;
								GameManager.gameOver_Manager.hasAddedBet = false;
								GameManager.gamePlay_Manager.currentBetCounts = 0;
								break;
							case 15:
								GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_GAMEPLAY_AGAINBANKCRUPT", GameManager.language_Type), new string[]{ "No", "Yes" }, 8);
								break;
							case 30:
								break;
							default:
								// The default case makes the same 5000-coin split as type 11,
								// without the offer wall.
								if (GameManager.gameSave.Currency < 5000) {
									GameManager.gameOver_Manager.hasAddedBet = false;
									GameManager.gamePlay_Manager.currentBetCounts = 0;
									GameManager.sceneState = State.Transition;
									GameManager.destinationScene = CurrentScene.Daily;
									GameManager.currentDailyPage = Page.Coin;
									GameManager.gameOver_Manager.hasAddedBet = false;
								} else {
									GameManager.gameOver_Manager.hasAddedBet = false;
									GameManager.gamePlay_Manager.currentBetCounts = 0;
									GameManager.sceneState = State.Transition;
									GameManager.destinationScene = CurrentScene.Menu;
									GameManager.gameOver_Manager.hasAddedBet = false;
								}
								break;
							}
							break;
						}
						// The transition runs after every scene branch, including those that just
						// raised a follow-up popup with Initialization.
						GameManager.popUp_Manager.Transition ();
						if(temp2.transform.GetComponent<Animation>() != null)
						{
							temp2.transform.GetComponent<Animation>().Play ("Button_Out");
						}
						break;
					}
				}
				currentTouchSelection = null;
			}
		}
	}

	/// <summary>
	/// Waits until the frame has been drawn, then captures the screen and shares it with the
	/// result text.
	/// </summary>
	private IEnumerator ShareScreenShot () {
		yield return new WaitForEndOfFrame ();
		// ReadPixels copies the drawn screen into a texture sized to the screen.
		Texture2D screen = new Texture2D (Screen.width, Screen.height);
		screen.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
		screen.Apply ();
		// The win or lose body comes from the Others table. [Name] is emptied because the player
		// name is prepended to the body, [Coin] gets the formatted game over score, and literal
		// backslash-n sequences become newlines.
		if (GameManager.gamePlay_Manager.didPlayerWin) {
			string win = GameManager.TextString ("Others", "ScreenShare_Body_Win", GameManager.language_Type);
			win = win.Replace ("[Name]", string.Empty);
			win = win.Replace ("[Coin]", GameManager.CurrencyType(GameManager.gameOver_Manager.score_Player_GameOver));
			win = win.Replace ("\\n", "\n");
			// The first argument is the game title from the table, wrapped in 《 》 brackets.
			ZendeNex.Share ("《" + GameManager.TextString ("Others", "Game", GameManager.language_Type) + "》", GameManager.TextString ("Others", "ScreenShare_Subject", GameManager.language_Type), GameManager.gameSave.PlayerName + win, screen);
		} else {
			string lose = GameManager.TextString ("Others", "ScreenShare_Body_Lose", GameManager.language_Type);
			lose = lose.Replace ("[Name]", string.Empty);
			lose = lose.Replace ("[Coin]", GameManager.CurrencyType (GameManager.gameOver_Manager.score_Player_GameOver));
			lose = lose.Replace ("\\n", "\n");
			ZendeNex.Share ("《"+ GameManager.TextString ("Others", "Game", GameManager.language_Type) +"》", GameManager.TextString ("Others", "ScreenShare_Subject", GameManager.language_Type), GameManager.gameSave.PlayerName + lose, screen);
		}
		// A Texture2D holds native memory that garbage collection does not free, so the capture is
		// destroyed here.
		Destroy (screen);
	}

	public void EditorDetection () {

	}

	private void SendEmail (string email, string subject, string body) {
		Application.OpenURL ("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}

	private string MyEscapeURL (string url) {
		return WWW.EscapeURL (url).Replace ("+", "#20");
	}

	/// <summary>
	/// Returns the step to add to a reward level: 1 while value is below restriction, otherwise 0,
	/// so the level stops at restriction. A daily level of 3 with cap 4 becomes 4, and at 4 it
	/// stays 4.
	/// </summary>
	private int LevelCheck(int value, int restriction)
	{
		if(value < restriction)
		{
			return 1;
		} else
		{
			return 0;
		}
	}

	/// <summary>
	/// When the diamonds cover the price, it is stored in rewards and the confirmation is raised
	/// with type 1. Otherwise the diamond error is raised with type 0, whose Yes in Purchase opens
	/// the Daily diamond page.
	/// </summary>
	private void ItemCheck(int value)
	{
		if (GameManager.gameSave.Diamond >= value) {
			GameManager.popUp_Manager.rewards = value;
			GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_NOTICE_ITEMS", GameManager.language_Type), new string[]{ "No", "Yes" }, 1);
		} else {
			GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_ERROR_DIAMOND", GameManager.language_Type), new string[]{ "No", "Yes" }, 0);
		}
	}
}
