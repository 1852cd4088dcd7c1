/*
 * Builds and drives a scrolling list of daily-quest and achievement cards. Start spawns one pooled
 * card per entry of the "Quest" and "Achievement" text tables and names each card by its 1-based
 * position. That name later serves as the key for level thresholds and text. Initialization opens
 * a page, and PageInit calls Reset, which reads progress counters from GameManager.gameSave,
 * corrects stored levels, redraws every card and totals claimable rewards into
 * GameManager.rewardCounts. While a list page is open, each call of UpdateInformation moves that
 * page's anchor toward the public goal value and fades cards near the edges through ChangeAlpha.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class QuestAchievementManager : MonoBehaviour {
	public GameObject 	questAchievement_Obj;	//매인 창
	public Animation 	questAchievement_Anim;	//퀘스트,업적 애니메이션

	/// <summary>
	/// Parent of the daily cards; Motion scrolls the list by changing this transform's x position.
	/// </summary>
	public Transform 	dailyQuest_Anchor;		//퀘스트 정보가 저장될 객체
	public Transform	achievement_Anchor;		//업적 정보가 저장될 객체

	/// <summary>
	/// Each element is the first child of a pooled card, named by its 1-based position; Start fills
	/// both arrays.
	/// </summary>
	public Transform[]	dailyQuest_Transforms;				//퀘스트 리스트
	public Transform[]	achievement_Transforms;				//업적 리스트
	/// <summary>
	/// Horizontal distance used as the fade length in ChangeAlpha and as the per-card step in
	/// Motion's thresholds; Start multiplies it by GameManager.scale, so it is 5 at scale 1.
	/// </summary>
	private float		minBoundary = 5f;			//최소 움직임을 결정짓는 bound
	/// <summary>
	/// Start overwrites this with 1.5 times the scaled minBoundary, so the initial 7.5 only matches
	/// at scale 1; it is the anchor x at which the right-hand card of the first pair reaches zero
	/// alpha.
	/// </summary>
	private float		alphaBoundary = 7.5f;		//최소 투명을 결정지을 테두리
	/// <summary>
	/// Not scaled: Motion lets goal overshoot either end of the list by this many units before
	/// clamping.
	/// </summary>
	private float		boundaryMargin = 3f;		//여유 공간 margin
	/// <summary>
	/// Scaled in Start; Motion only refreshes the fade of card pair i while the anchor x is at or
	/// left of checkBoundary minus i*minBoundary, so at scale 1 pair 0 needs x&lt;=12, pair 2 needs
	/// x&lt;=2 and pair 3 needs x&lt;=-3.
	/// </summary>
	private float		checkBoundary = 12f;		//체크 테두리

	/// <summary>
	/// Target x for the open page's anchor. Within this class it is only zeroed, clamped and
	/// snapped; any other code that writes it steers the scroll through Motion.
	/// </summary>
	public float 		goal;		//드래그중일때 결정될 움직임
	private static Dictionary<string, int> 		dailyQuest_Played_Level = new Dictionary<string, int>();
	private static Dictionary<string, int> 		dailyQuest_Win_Level = new Dictionary<string, int>();
	private static Dictionary<string, int> 		dailyQuest_Loss_Level = new Dictionary<string, int>();
	private static Dictionary<string, int> 		dailyQuest_Add_Level = new Dictionary<string, int>();

	public Page	page;				//퀘스트 페이지, 업적 페이지

	public int questLevel;				//퀘스트 레벨
	/// <summary>
	/// UpdateQuestInfo and UpdateAchievementInfo increment the first two during Reset. Reset adds
	/// all three into GameManager.rewardCounts and then clears only the quest and achievement
	/// counts, so tempSignInCounts keeps whatever value was set from outside.
	/// </summary>
	public int	tempAchievementCounts, tempQuestCounts, tempSignInCounts;		//보상이 있는 퀘스트 개수, 퀘스트 개수, 출석부 개수

	public tk2dSprite		iconSprite;			//퀘스트, 업적 아이콘

	public tk2dSprite[]		localization_Sprites;		//현지화될 스프라이트들

	public Transform[]		resolution_Transforms;		//해상도에 따라 변화되는 녀석들...

	public Transform		quest_Icon, achievement_Icon, signIn_Icon;		//아이콘 위에 달린 번쩍이는 개수들...

	/// <summary>
	/// Runs before any page opens, so the card arrays exist before Initialization or Reset index
	/// them.
	/// </summary>
	void Start () {
		for(int i = 0; i < resolution_Transforms.Length; i++){
			// Only transforms named "Icon" get false as SceneResolution's second argument; all
			// others get true.
			if(resolution_Transforms[i].name != "Icon"){
				GameManager.SceneResolution(resolution_Transforms[i], true);
			}else{
				GameManager.SceneResolution(resolution_Transforms[i], false);
			}

		}

		// Only these two are scaled; boundaryMargin stays in unscaled units.
		minBoundary *= GameManager.scale;
		checkBoundary *= GameManager.scale;
		// Example: at scale 2, minBoundary becomes 10 and alphaBoundary becomes 15.
		alphaBoundary = minBoundary + (minBoundary/2);


		// Array lengths come from the text tables: one card per "Quest" parent entry, and one
		// fewer than the "Achievement" parent count.
		dailyQuest_Transforms = new Transform[GameManager.TextStringParentCount("Quest")];
		achievement_Transforms = new Transform[GameManager.TextStringParentCount("Achievement")-1];

		// Cards sit 5 local units apart starting at x = -5: the first at -5, the second at 0, the
		// third at 5, and so on.
		int tempIndex = -5;
		for(int i = 0; i < dailyQuest_Transforms.Length;i++){
			Spawner(dailyQuest_Anchor, dailyQuest_Transforms, i, tempIndex);
			tempIndex += 5;
		}
		tempIndex = -5;
		for(int i = 0; i < achievement_Transforms.Length;i++){
			Spawner(achievement_Anchor, achievement_Transforms, i, tempIndex);
			tempIndex += 5;
		}
	}

	/// <summary>
	/// Opens one of three pages. MainQuest hides the card window, while Daily and Achievement go
	/// through PageInit, which also runs Reset.
	/// </summary>
	public void Initialization(Page inPage){
		LanguageSetting();

		// Both anchors and goal return to zero, so a page opens scrolled to its first card.
		dailyQuest_Anchor.localPosition = new Vector3(0,0,0);
		achievement_Anchor.localPosition = new Vector3(0,0,0);

		goal = 0;
		switch(inPage){
			//매인
		case Page.MainQuest:
			// On the main page both card lists and the window itself are hidden, and only the
			// MainQuest_In clip plays.
			questAchievement_Obj.SetActive(false);
			page = Page.MainQuest;

			dailyQuest_Anchor.gameObject.SetActive(false);
			achievement_Anchor.gameObject.SetActive(false);

			questAchievement_Anim.Play("MainQuest_In");

			//아이콘
			GameManager.menu_Manager.icon_Obj.SetActive(true);
			iconSprite.gameObject.SetActive(false);
			break;
			
			//퀘스트
		case Page.Daily:
			page = Page.Daily;
			PageInit(dailyQuest_Anchor, true, false, "mission");
			break;
			
			//업적
		case Page.Achievement:
			page = Page.Achievement;			
			PageInit(achievement_Anchor, false, true, "achievement");
			break;
		}
	}

	/// <summary>
	/// anchor is the list to show, the two flags set which anchor is active, and name is the sprite
	/// shown in iconSprite. Any inactive direct children of anchor are turned back on before Reset
	/// recomputes their content and alpha.
	/// </summary>
	private void PageInit(Transform anchor, bool daily, bool achievement, string name){
		questAchievement_Obj.SetActive(true);

		dailyQuest_Anchor.gameObject.SetActive(daily);
		achievement_Anchor.gameObject.SetActive(achievement);

		//전환 후 꺼진 녀석이 있다면 켜주자...
		foreach(Transform tempTransform in anchor){
			if(!tempTransform.gameObject.activeSelf){
				tempTransform.gameObject.SetActive(true);
			}
		}

		// Reset reads the anchor's position for its starting fades, so it runs after
		// Initialization has moved both anchors back to zero.
		Reset();

		questAchievement_Anim.Play("QuestAchievement_In");

		GameManager.menu_Manager.icon_Obj.SetActive(false);
		iconSprite.gameObject.SetActive(true);
		iconSprite.SetSprite(name);
	}

	/// <summary>
	/// Takes a card from the "CardSpawner" pool's "Quest" prefab under anchor, places it at local x
	/// = index, and names both the pooled object and its first child i+1. Reset, Motion and the
	/// Update methods work on the stored child, not the pooled root. The child's name becomes the
	/// key in text lookups such as "Quest_3" and selects the save counter in Reset.
	/// </summary>
	private void Spawner(Transform anchor, Transform[] temp, int i, int index){
		Transform tempSpawn = PoolManager.Pools["CardSpawner"].Spawn("Quest", anchor);
		tempSpawn.localPosition = new Vector3(index, 0, 0);
		tempSpawn.localScale = new Vector3(1, 1, 1);
		tempSpawn.name = (i+1).ToString();
		tempSpawn.GetChild(0).name = (i+1).ToString();
		temp[i] = tempSpawn.GetChild(0);
	}

	//페이지 전환
	public void Transition(){
		// Picks the outgoing clip that matches the open page; page itself is not changed here.
		if(page == Page.MainQuest){
			questAchievement_Anim.Play("MainQuest_Out");
		}else{
			questAchievement_Anim.Play("QuestAchievement_Out");
		}
		iconSprite.gameObject.SetActive(false);
		GameManager.menu_Manager.icon_Obj.SetActive(true);
	}

	//매인 로비로 되돌아간다.
	public void Close(){



		// Returns page, both anchors and goal to their starting values, and runs Reset so the
		// counters and rewardCounts are current before the window is hidden.
		page = Page.MainQuest;

		dailyQuest_Anchor.localPosition = new Vector3(0,0,0);
		achievement_Anchor.localPosition = new Vector3(0,0,0);
		goal = 0;
		Reset();

		questAchievement_Obj.SetActive(false);
		iconSprite.gameObject.SetActive(false);
		GameManager.menu_Manager.icon_Obj.SetActive(true);

		//퀘스트 출석부 전환 중일때는 접근 불가능...

		questAchievement_Anim.transform.FindChild("Main").gameObject.SetActive(false);

	}

	//퀘스트 매인이 아닌 퀘스트, 업적이 전환중일때 True...
	public bool IsPlaying(){
		// True while any clip on questAchievement_Anim is playing, whichever page it belongs to.
		return questAchievement_Anim.isPlaying;
	}

	//다국어화
	private void LanguageSetting(){
		// Each sprite's object name is the prefix of its sprite name, so the object name plus
		// GameManager.language_Type must name an existing sprite in its collection.
		for(int i = 0; i < localization_Sprites.Length; i++){
			string tempName = localization_Sprites[i].transform.name;
			localization_Sprites[i].SetSprite(tempName + GameManager.language_Type);
		}
	}

	/// <summary>
	/// Does nothing on the MainQuest page; on the other two pages it runs Motion on that page's
	/// anchor and card array.
	/// </summary>
	public void UpdateInformation(){
		switch(page){
			//퀘스트
		case Page.Daily:
			Motion(dailyQuest_Anchor, dailyQuest_Transforms);
			break;
			
			//업적
		case Page.Achievement:
			Motion(achievement_Anchor, achievement_Transforms);
			break;
		}
	}

	//페이지 전환에 따른 애니메이션
	private void Motion(Transform main, Transform[] list){
		// Left scroll limit. With 9 cards at scale 1 it is -5*(9-3) = -30, and goal is then
		// clamped to [-33, 3] using boundaryMargin.
		float tempBoundary = ((-5 * (list.Length-3)) * GameManager.scale);

		goal = Mathf.Clamp(goal, tempBoundary - boundaryMargin, boundaryMargin);

		// While a finger is down, the anchor follows goal exactly, overshoot included. With no
		// touch, goal is snapped back inside [tempBoundary, 0] and the anchor eases toward it.
		if(Input.touchCount > 0){
			main.position = new Vector3(goal, main.position.y, main.position.z);
		}else{
			if((goal < tempBoundary) || (goal > 0)){
				if(goal < tempBoundary){
					goal = tempBoundary;
				}else if(goal > 0){
					goal = 0;
				}
			
				// Each call moves the anchor by a fraction Time.deltaTime*10 of the remaining
				// distance; at 60 frames per second that is about one sixth of the gap.
				main.position = Vector3.Lerp(main.position, new Vector3(goal, main.position.y, main.position.z), Time.deltaTime * 10);
			}else{
				main.position = Vector3.Lerp(main.position, new Vector3(goal, main.position.y, main.position.z), Time.deltaTime * 10);
			}
		}

		// Only the first Length-2 cards are handled, and each fades together with the card two
		// places to its right, so list[i+2] stays inside the array.
		for(int i = 0; i < list.Length; i++){
			if(i < list.Length-2){
				if(main.position.x <= checkBoundary - (i*minBoundary)){
					ChangeAlpha(main, list[i], list[i+2], -1f*(i*minBoundary), alphaBoundary - (i*minBoundary));
				}
			}
		}
	}

	//재설정
	public void Reset(){
		// Rebuilds every card from GameManager.gameSave. A card's position i+1 selects which
		// counter and stored level it reads, and cards beyond the listed cases keep exp 0 and
		// level 0.
		LanguageSetting();
		for(int i = 0; i < dailyQuest_Transforms.Length; i++){
			// Sets the starting fade for each card pair from the anchor's current x; index 7 and
			// the last two cards get no fade here.
			if(i < dailyQuest_Transforms.Length-2 && i != 7){
				ChangeAlpha(dailyQuest_Anchor, dailyQuest_Transforms[i], dailyQuest_Transforms[i+2], -1f*(i*minBoundary), alphaBoundary - (i*minBoundary));
			}
			double tempExp = 0;
			int tempLevel = 0;
			switch(i+1){
			case 1:
				// The same pattern repeats in each case: if QuestLimitCheck lowers or replaces the
				// stored level, the corrected level is written back and the game is saved;
				// otherwise nothing is saved.
				tempExp = (int) GameManager.gameSave.Daily_Played;
				tempLevel = (int)GameManager.gameSave.Daily_Played_Level;
				if(tempLevel != QuestLimitCheck(dailyQuest_Transforms[i], tempExp, tempLevel)){
					tempLevel = QuestLimitCheck(dailyQuest_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Daily_Played_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 2:
				tempExp = (int) GameManager.gameSave.Daily_Win;
				tempLevel = (int)GameManager.gameSave.Daily_Win_Level;
				if(tempLevel != QuestLimitCheck(dailyQuest_Transforms[i], tempExp, tempLevel)){
					tempLevel = QuestLimitCheck(dailyQuest_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Daily_Win_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 3:
				tempExp = (int) GameManager.gameSave.Daily_Lost;
				tempLevel = (int)GameManager.gameSave.Daily_Lost_Level;
				if(tempLevel != QuestLimitCheck(dailyQuest_Transforms[i], tempExp, tempLevel)){
					tempLevel = QuestLimitCheck(dailyQuest_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Daily_Lost_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 4:				
				tempExp = (int) GameManager.gameSave.Daily_Add;
				tempLevel = (int)GameManager.gameSave.Daily_Add_Level;
				if(tempLevel != QuestLimitCheck(dailyQuest_Transforms[i], tempExp, tempLevel)){
					tempLevel = QuestLimitCheck(dailyQuest_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Daily_Add_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 5:
				tempExp = (double) GameManager.gameSave.Daily_Coin;
				tempLevel = (int)GameManager.gameSave.Daily_Coin_Level;
				if(tempLevel != QuestLimitCheck(dailyQuest_Transforms[i], tempExp, tempLevel)){
					tempLevel = QuestLimitCheck(dailyQuest_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Daily_Coin_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 6:
				tempExp = (int) GameManager.gameSave.Daily_Diamond;
				tempLevel = (int)GameManager.gameSave.Daily_Diamond_Level;
				if(tempLevel != QuestLimitCheck(dailyQuest_Transforms[i], tempExp, tempLevel)){
					tempLevel = QuestLimitCheck(dailyQuest_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Daily_Diamond_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 7:
				tempExp = (int) GameManager.gameSave.Daily_SuccessfulInvite;
				tempLevel = (int)GameManager.gameSave.Daily_SuccessfulInvite_Level;
				if(tempLevel != QuestLimitCheck(dailyQuest_Transforms[i], tempExp, tempLevel)){
					tempLevel = QuestLimitCheck(dailyQuest_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Daily_SuccessfulInvite_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 8:
				tempExp = (int) GameManager.gameSave.Daily_RequestInvite;
				tempLevel = (int)GameManager.gameSave.Daily_RequestInvite_Level;
				if(tempLevel != QuestLimitCheck(dailyQuest_Transforms[i], tempExp, tempLevel)){
					tempLevel = QuestLimitCheck(dailyQuest_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Daily_RequestInvite_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 9:
				tempExp = (int) GameManager.gameSave.Daily_Share;
				tempLevel = (int)GameManager.gameSave.Daily_Share_Level;
				if(tempLevel != QuestLimitCheck(dailyQuest_Transforms[i], tempExp, tempLevel)){
					tempLevel = QuestLimitCheck(dailyQuest_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Daily_Share_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			}
			
			// Passes the corrected stored level; UpdateQuestInfo recomputes the reached level
			// itself and decides whether a reward is waiting.
			UpdateQuestInfo(dailyQuest_Transforms[i], tempExp, tempLevel);
		}
		
		for(int i = 0; i < achievement_Transforms.Length; i++){
			// Achievement cards past index 12, and the last two cards, get no starting fade.
			if(i < achievement_Transforms.Length-2 && i <= 12){
				ChangeAlpha(achievement_Anchor, achievement_Transforms[i], achievement_Transforms[i+2], -1f*(i*minBoundary), alphaBoundary - (i*minBoundary));
			}

			double tempExp = 0;
			int tempLevel = 0;
			
			switch(i+1){
			case 1:
				tempExp = (int) GameManager.gameSave.Achievement_Played;
				tempLevel = (int) GameManager.gameSave.Achievement_Played_Level;
				if(tempLevel != AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel)){
					tempLevel = AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Achievement_Played_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 2:
				tempExp = (int) GameManager.gameSave.Achievement_Win;
				tempLevel = (int) GameManager.gameSave.Achievement_Win_Level;
				if(tempLevel != AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel)){
					tempLevel = AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Achievement_Win_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 3:
				tempExp = (int) GameManager.gameSave.Achievement_Lost;
				tempLevel = (int) GameManager.gameSave.Achievement_Lost_Level;
				if(tempLevel != AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel)){
					tempLevel = AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Achievement_Lost_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 4:				
				tempExp = (int) GameManager.gameSave.Achievement_Add;
				tempLevel = (int) GameManager.gameSave.Achievement_Add_Level;
				if(tempLevel != AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel)){
					tempLevel = AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Achievement_Add_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 5:
				// Achievement_Coin is raised to Currency whenever Currency is higher, so after
				// this step it is never below the current balance.
				if(GameManager.gameSave.Achievement_Coin < GameManager.gameSave.Currency){
					GameManager.gameSave.Achievement_Coin = GameManager.gameSave.Currency;
				}

				tempExp = (double) GameManager.gameSave.Achievement_Coin;
				tempLevel = (int) GameManager.gameSave.Achievement_Coin_Level;
				if(tempLevel != AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel)){
					tempLevel = AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Achievement_Coin_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 6:
				tempExp = (int) GameManager.gameSave.Achievement_Diamond;
				tempLevel = (int) GameManager.gameSave.Achievement_Diamond_Level;
				if(tempLevel != AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel)){
					tempLevel = AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Achievement_Diamond_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 7:
				tempExp = (int) GameManager.gameSave.Achievement_SuccessfulInvite;
				tempLevel = (int) GameManager.gameSave.Achievement_SuccessfulInvite_Level;
				if(tempLevel != AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel)){
					tempLevel = AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Achievement_SuccessfulInvite_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 8:
				tempExp = (int) GameManager.gameSave.Achievement_RequestInvite;
				tempLevel = (int) GameManager.gameSave.Achievement_RequestInvite_Level;
				if(tempLevel != AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel)){
					tempLevel = AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Achievement_RequestInvite_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 9:
				tempExp = (int) GameManager.gameSave.Achievement_Share;
				tempLevel = (int) GameManager.gameSave.Achievement_Share_Level;
				if(tempLevel != AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel)){
					tempLevel = AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Achievement_Share_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 10:
				tempExp = (int) GameManager.gameSave.Achievement_LastIsTwo;
				tempLevel = (int) GameManager.gameSave.Achievement_LastIsTwo_Level;
				if(tempLevel != AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel)){
					tempLevel = AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Achievement_LastIsTwo_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 11:
				tempExp = (int) GameManager.gameSave.Achievement_LastIsStraight;
				tempLevel = (int) GameManager.gameSave.Achievement_LastIsStraight_Level;
				if(tempLevel != AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel)){
					tempLevel = AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Achievement_LastIsStraight_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 12:
				tempExp = (int) GameManager.gameSave.Achievement_LastIsFullHouse;
				tempLevel = (int) GameManager.gameSave.Achievement_LastIsFullHouse_Level;
				if(tempLevel != AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel)){
					tempLevel = AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Achievement_LastIsFullHouse_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 13:
				tempExp = (int) GameManager.gameSave.Achievement_LastIsFoak;
				tempLevel = (int) GameManager.gameSave.Achievement_LastIsFoak_Level;
				if(tempLevel != AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel)){
					tempLevel = AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Achievement_LastIsFoak_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;

			case 14:
				tempExp = (int) GameManager.gameSave.Achievement_LastIsFlush;
				tempLevel = (int) GameManager.gameSave.Achievement_LastIsFlush_Level;
				if(tempLevel != AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel)){
					tempLevel = AchievementLimitCheck(achievement_Transforms[i], tempExp, tempLevel);
					GameManager.gameSave.Achievement_LastIsFlush_Level = tempLevel;
					GameManager.SaveGame();
				}
				break;
			case 15:
				// Card 15 always shows level 0 with no progress.
				tempExp = 0;
				tempLevel = 0;
				break;
			}
						
			UpdateAchievementInfo(achievement_Transforms[i], tempExp, tempLevel);
		}

		//보상 가능 퀘를 카운트...
		GameManager.rewardCounts = 0;
		// Must follow both loops, because the Update methods add to the counters during them.
		// Clearing the counters afterwards keeps the next Reset from counting the same rewards
		// twice.
		GameManager.rewardCounts += tempQuestCounts + tempAchievementCounts + tempSignInCounts;

		// The sign-in badge shows "!" instead of a number whenever tempSignInCounts is above zero.
		CheckIcons(signIn_Icon, tempSignInCounts, true);

		tempQuestCounts = 0;
		tempAchievementCounts = 0;
	}

	/// <summary>
	/// Shows the badge when count is positive and hides it for zero or below. The "Number" child's
	/// TextMesh gets "!" when exclaimation is true, otherwise the count.
	/// </summary>
	private void CheckIcons(Transform tempTransform, int count, bool exclaimation){
		if(count > 0){
			tempTransform.gameObject.SetActive(true);
			if(exclaimation){
				tempTransform.FindChild("Number").GetComponent<TextMesh>().text = "!";
			}else{
				tempTransform.FindChild("Number").GetComponent<TextMesh>().text = count.ToString();
			}
		}else{
			tempTransform.gameObject.SetActive(false);
		}
	}

	//퀘스트 제한
	private int QuestLimitCheck(Transform root, double exp, int savedLevel){
		// Finds the highest i from 1 to 4 whose "Level_i" threshold in the Quest table is at or
		// below exp. The loop does not stop early, so a later matching level wins. Example:
		// thresholds 1, 3, 5, 10 and exp 4 give tempLevel 2; exp below every threshold leaves 0.
		int tempLevel = 0;
		for(int i = 1 ; i < 5; i++) {
			// long.Parse throws if the table cell is not an integer.
			if(exp >= long.Parse(GameManager.TextString("Quest", "Quest_" + root.name, "Level_" + i.ToString()))){
				tempLevel = i;
			}
		}

		// Stored levels from 0 to 4 are only lowered, never raised: with tempLevel 2, stored 3
		// becomes 2 and stored 1 stays 1. A stored value above 4 is replaced by tempLevel. A
		// negative stored value passes through unchanged.
		if(savedLevel <= 4){
			if(savedLevel > tempLevel){
				savedLevel = tempLevel;
			}
		}else{
			savedLevel = tempLevel;
		}

		return savedLevel;
		
	}

	//업적 제한
	private int AchievementLimitCheck(Transform root, double exp, int savedLevel){
		// Same rule as QuestLimitCheck, over ten levels from the Achievement table: stored levels
		// above 10 are replaced, and lower ones are capped at the reached level.
		int tempLevel = 0;
		for(int i = 1 ; i < 11; i++) {
			if(exp >= long.Parse(GameManager.TextString("Achievement", "Achievement_" + root.name, "Level_" + i.ToString()))){
				tempLevel = i;
			}
		}

		if(savedLevel <= 10){
			if(savedLevel > tempLevel){
				savedLevel = tempLevel;
			}
		}else{
			savedLevel = tempLevel;
		}

		return savedLevel;
	}

	//퀘스트 데이터
	private void UpdateQuestInfo(Transform root, double exp, int savedLevel){
		// Repeats the limit check, then compares the two levels. A reached level above the stored
		// level means a reward is waiting, so the card is drawn at the stored level with the claim
		// flag set. Example: reached 3 and stored 1 draws level 1 as claimable.
		int tempLevel = 0;
		bool limit = false;
		
		for(int i = 1 ; i < 5; i++) {
			if(exp >= long.Parse(GameManager.TextString("Quest", "Quest_" + root.name, "Level_" + i.ToString()))){
				tempLevel = i;
			}
		}

		if(savedLevel <= 4){
			if(savedLevel > tempLevel){
				savedLevel = tempLevel;
			}
		}else{
			savedLevel = tempLevel;
		}

		//추가된 게있는지 확인
		if((tempLevel - savedLevel) > 0){
			// One is added here for each quest with a reward still to collect.
			tempQuestCounts++;
			limit = true;
			tempLevel = savedLevel;
		}

		// Levels 0 to 2 show a coin reward, and levels 3 and 4 show a diamond reward; level 4 uses
		// the crown sprite instead of the star.
		switch(tempLevel){
		case 0:
			ChangeQuestAll(root, "Quest_Star", "Quest_Progress", "s_coin_1", "500", -0.54f, exp, tempLevel, limit, root.name);
			break;
		case 1:
			ChangeQuestAll(root, "Quest_Star", "Quest_Progress", "s_coin_1", "1000", -0.65f, exp, tempLevel, limit, root.name);
			break;
		case 2:
			ChangeQuestAll(root, "Quest_Star", "Quest_Progress", "s_coin_1", "2000", -0.65f, exp, tempLevel, limit, root.name);
			break;
		case 3:
			ChangeQuestAll(root, "Quest_Star", "Quest_Progress", "icon_s_diamond", "2", -0.42f, exp, tempLevel, limit, root.name);
			break;
		case 4:
			ChangeQuestAll(root, "Quest_Crown", "Quest_Progress", "icon_s_diamond", "2", -0.42f, exp, tempLevel, limit, root.name);
			break;
		}
	}

	/// <summary>
	/// Walks the direct children of one card and updates each by name or tag. This covers the
	/// "Completed" stamp, the "Star"-tagged stars and crown, the "Exp" bar, the "Reward" block, and
	/// the localized "Title" and "Content" text.
	/// </summary>
	private void ChangeQuestAll(Transform main, string starSpriteName, string expSpriteName, string coinSpriteName, string rewardText, float xOffset, double exp, int currentLevel, bool canGetRward, string index){
		foreach(Transform child in main){
			if(child.name == "Completed"){
				// Only level 4, the last quest level, shows the localized clear stamp.
				if(currentLevel == 4){
					child.gameObject.SetActive(true);
					child.GetComponent<tk2dSprite>().SetSprite("img_clear_" + GameManager.language_Type);
				}else{
					child.gameObject.SetActive(false);
				}
			}

			switch(child.tag){
			case "Star":
				// Star fill follows the level: 0 shows empty stars, 1 fills Star_1, 2 fills every
				// star but Star_3, and 3 fills all. At 4 the stars are hidden and a filled crown
				// is shown; below 4 the crown stays hidden.
				switch(currentLevel){
				case 0:
					if(child.name == "Crown"){
						child.gameObject.SetActive(false);
					}else{
						ChangeStar(child, starSpriteName, true, false);
					}
					break;
				case 1:
					if(child.name == "Crown"){
						child.gameObject.SetActive(false);
					}else if(child.name == "Star_1"){
						ChangeStar(child, starSpriteName, true, true);
					}else{
						ChangeStar(child, starSpriteName, true, false);
					}
					break;
				case 2:
					if(child.name == "Crown"){
						child.gameObject.SetActive(false);
					}else if(child.name == "Star_3"){
						ChangeStar(child, starSpriteName, true, false);
					}else{
						ChangeStar(child, starSpriteName, true, true);
					}
					break;
				case 3:
					if(canGetRward){
						if(child.name == "Crown"){
							child.gameObject.SetActive(false);
						}else{
							ChangeStar(child, starSpriteName, true, true);
						}
					}else{
						if(child.name == "Crown"){
							ChangeStar(child, starSpriteName, false, false);
						}else{
							ChangeStar(child, starSpriteName, true, true);
						}
					}
					break;
				case 4:
					if(child.name == "Crown"){
						ChangeStar(child, starSpriteName, true, true);
					}else{
						ChangeStar(child, starSpriteName, false, false);
					}
					break;
				}
				break;

			case "Exp":
				// The bar measures progress toward the next level's threshold; at level 2, for
				// example, the target is "Level_3". Level 4 has no next level, so the bar uses
				// level 4's own threshold.
				if(currentLevel < 4){
					ChangeExp(child, expSpriteName, canGetRward, exp, long.Parse(GameManager.TextString("Quest", "Quest_" + main.name, "Level_" + (1+currentLevel).ToString())));
				}else{
					ChangeExp(child, expSpriteName, canGetRward, exp, long.Parse(GameManager.TextString("Quest", "Quest_" + main.name, "Level_" + currentLevel.ToString())));
				}
				break;

			case "Reward":
				// The reward text, icon sprite and icon x offset come straight from
				// UpdateQuestInfo's level case.
				child.FindChild("Money").GetComponent<TextMesh>().text = rewardText;
				child.FindChild("Coin").GetComponent<tk2dSprite>().SetSprite(coinSpriteName);
				child.FindChild("Coin").localPosition = new Vector3(xOffset, -0.93f, 0);
				break;
			}

			switch(child.name){
			case "Title":
				child.GetComponent<TextMesh>().text = GameManager.TextString("Quest", "Quest_" + index, "Name_" + GameManager.language_Type);
				// Table text stores line breaks as a backslash followed by n; these become real
				// newlines and are then copied to the Outline child so both text layers match.
				child.GetComponent<TextMesh>().text = child.GetComponent<TextMesh>().text.Replace("\\n", "\n");
				child.FindChild("Outline").GetComponent<TextMesh>().text = child.GetComponent<TextMesh>().text;
				break;
				
			case "Content":
				child.GetComponent<TextMesh>().text = GameManager.TextString("Quest", "Quest_" + index, "Content_" + GameManager.language_Type);
				child.GetComponent<TextMesh>().text = child.GetComponent<TextMesh>().text.Replace("\\n", "\n");
				child.FindChild("Outline").GetComponent<TextMesh>().text = child.GetComponent<TextMesh>().text;
				break;
			}
		}
	}

	//업적 데이터
	private void UpdateAchievementInfo(Transform root, double exp, int savedLevel){
		// Same flow as UpdateQuestInfo over ten levels; the level case sets the star colour tier
		// and the diamond amount shown.
		int tempLevel = 0;
		bool limit = false;
		
		for(int i = 1 ; i < 11; i++) {
			if(exp >= long.Parse(GameManager.TextString("Achievement", "Achievement_" + root.name, "Level_" + i.ToString()))){
				tempLevel = i;
			}
		}

		if(savedLevel <= 10){
			if(savedLevel > tempLevel){
				savedLevel = tempLevel;
			}
		}else{
			savedLevel = tempLevel;
		}

		//추가된 게있는지 확인
		if((tempLevel - savedLevel) > 0){
			tempAchievementCounts++;
			limit = true;
			tempLevel = savedLevel;
		}
		
		switch(tempLevel){
		case 0:
			ChangeAchievementAll(root, "Quest_Star", "Quest_Progress", "icon_s_diamond", "1", -0.42f, exp, tempLevel, limit, root.name);
			break;
		case 1:
			ChangeAchievementAll(root, "Quest_Star", "Quest_Progress", "icon_s_diamond", "2", -0.42f, exp, tempLevel, limit, root.name);
			break;
		case 2:
			ChangeAchievementAll(root, "Quest_Star", "Quest_Progress", "icon_s_diamond", "3", -0.42f, exp, tempLevel, limit, root.name);
			break;
		case 3:
			ChangeAchievementAll(root, "Quest_Star", "Quest_Progress", "icon_s_diamond", "4", -0.42f, exp, tempLevel, limit, root.name);
			break;
		case 4:
			ChangeAchievementAll(root, "Quest_Star_Green", "Quest_Progress", "icon_s_diamond", "5", -0.42f, exp, tempLevel, limit, root.name);
			break;
		case 5:
			ChangeAchievementAll(root, "Quest_Star_Green", "Quest_Progress", "icon_s_diamond", "15", -0.45f, exp, tempLevel, limit, root.name);
			break;
		case 6:
			ChangeAchievementAll(root, "Quest_Star_Green", "Quest_Progress", "icon_s_diamond", "25", -0.45f, exp, tempLevel, limit, root.name);
			break;
		case 7:
			ChangeAchievementAll(root, "Quest_Star_Blue", "Quest_Progress", "icon_s_diamond", "50", -0.45f, exp, tempLevel, limit, root.name);
			break;
		case 8:
			ChangeAchievementAll(root, "Quest_Star_Blue", "Quest_Progress", "icon_s_diamond", "75", -0.45f, exp, tempLevel, limit, root.name);
			break;
		case 9:
			ChangeAchievementAll(root, "Quest_Star_Blue", "Quest_Progress", "icon_s_diamond", "100", -0.54f, exp, tempLevel, limit, root.name);
			break;
		case 10:
			ChangeAchievementAll(root, "Quest_Crown", "Quest_Progress", "icon_s_diamond", "100", -0.54f, exp, tempLevel, limit, root.name);
			break;
		}
	}

	/// <summary>
	/// Mirrors ChangeQuestAll for ten levels. The star pattern repeats every three levels, and
	/// UpdateAchievementInfo chooses the star colour.
	/// </summary>
	private void ChangeAchievementAll(Transform main, string starSpriteName, string expSpriteName, string coinSpriteName, string rewardText, float xOffset, double exp, int currentLevel, bool canGetReward, string index){
		foreach(Transform child in main){	
			if(child.name == "Completed"){
				// The clear stamp appears only at level 10.
				if(currentLevel == 10){
					child.gameObject.SetActive(true);
					child.GetComponent<tk2dSprite>().SetSprite("img_clear_" + GameManager.language_Type);
				}else{
					child.gameObject.SetActive(false);
				}
			}


			switch(child.tag){
			case "Star":
				// Level 0 shows empty stars; 1, 4 and 7 fill Star_1; 2, 5 and 8 fill all but
				// Star_3; 3 and 6 fill all; 10 shows a filled crown with the stars hidden. At 9
				// with a reward waiting, all stars are filled; without one, the crown is shown
				// empty and the stars are hidden.
				if(currentLevel == 0){
					if(child.name == "Crown"){
						child.gameObject.SetActive(false);
					}else{
						ChangeStar(child, starSpriteName, true, false);
					}
				}
				if(currentLevel == 3 || currentLevel == 6){
					if(canGetReward){
						if(child.name == "Crown"){
							child.gameObject.SetActive(false);
						}else{
							ChangeStar(child, starSpriteName, true, true);
						}
					}else{
						if(child.name == "Crown"){
							child.gameObject.SetActive(false);
						}else{
							ChangeStar(child, starSpriteName, true, true);
						}
					}
				}
				if(currentLevel == 1 || currentLevel == 4 || currentLevel == 7){
					if(child.name == "Crown"){
						child.gameObject.SetActive(false);
					}else if(child.name == "Star_1"){
						ChangeStar(child, starSpriteName, true, true);
					}else{
						ChangeStar(child, starSpriteName, true, false);
					}
				}
				if(currentLevel == 2 || currentLevel == 5 || currentLevel == 8){
					if(child.name == "Crown"){
						child.gameObject.SetActive(false);
					}else if(child.name == "Star_3"){
						ChangeStar(child, starSpriteName, true, false);
					}else{
						ChangeStar(child, starSpriteName, true, true);
					}
				}
				if(currentLevel == 9){
					if(canGetReward){
						if(child.name == "Crown"){
							child.gameObject.SetActive(false);
						}else{
							ChangeStar(child, starSpriteName, true, true);
						}
					}else{
						if(child.name == "Crown"){
							ChangeStar(child, starSpriteName, true, false);
						}else{
							ChangeStar(child, starSpriteName, false, false);
						}
					}
				}
				if(currentLevel == 10){
					if(child.name == "Crown"){
						ChangeStar(child, starSpriteName, true, true);
					}else{
						ChangeStar(child, starSpriteName, false, false);
					}
				}
				break;

			case "Exp":
				if(currentLevel < 10){
					// The bar target is the next level's threshold, or level 10's own threshold
					// once level 10 is reached.
					ChangeExp(child, expSpriteName, canGetReward, exp, long.Parse(GameManager.TextString("Achievement", "Achievement_" + main.name, "Level_" + (1+currentLevel).ToString())));
				}else{
					ChangeExp(child, expSpriteName, canGetReward, exp, long.Parse(GameManager.TextString("Achievement", "Achievement_" + main.name, "Level_" + currentLevel.ToString())));
				}
				break;

			case "Reward":
				child.FindChild("Money").GetComponent<TextMesh>().text = rewardText;
				child.FindChild("Coin").GetComponent<tk2dSprite>().SetSprite(coinSpriteName);
				child.FindChild("Coin").localPosition = new Vector3(xOffset, -0.93f, 0);
				break;
			}

			switch(child.name){
			case "Title":
				child.GetComponent<TextMesh>().text = GameManager.TextString("Achievement", "Achievement_" + index, "Name_" + GameManager.language_Type);
				child.GetComponent<TextMesh>().text = child.GetComponent<TextMesh>().text.Replace("\\n", "\n");
				child.FindChild("Outline").GetComponent<TextMesh>().text = child.GetComponent<TextMesh>().text;
				break;
				
			case "Content":
				child.GetComponent<TextMesh>().text = GameManager.TextString("Achievement", "Achievement_" + index, "Content_" + GameManager.language_Type);
				child.GetComponent<TextMesh>().text = child.GetComponent<TextMesh>().text.Replace("\\n", "\n");
				child.FindChild("Outline").GetComponent<TextMesh>().text = child.GetComponent<TextMesh>().text;
				break;
			}
		}
	}

	/// <summary>
	/// Each star object must have a child with exactly its own name, and that child carries the
	/// fill sprite. parentActive toggles the star object, and childActive toggles its fill.
	/// </summary>
	private void ChangeStar(Transform main, string spriteName, bool parentActive, bool childActive){
		main.gameObject.SetActive(parentActive);
		main.FindChild(main.name).GetComponent<tk2dSprite>().SetSprite(spriteName);
		main.FindChild(main.name).gameObject.SetActive(childActive);
	}

	/// <summary>
	/// currentExp is capped at destExp so the bar and the label never pass the target. The clip
	/// rectangle starts at -(1 - progress) with width 1, so its visible part equals the progress: 3
	/// of 10 gives a rect from -0.7 to 0.3, showing 0.3 of the bar.
	/// </summary>
	private void ChangeExp(Transform main, string spriteName, bool hasComplete, double currentExp, double destExp){		
		if(currentExp > destExp){
			currentExp = destExp;
		}

		main.GetComponent<tk2dClippedSprite>().SetSprite(spriteName);
		main.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(-1f*(1 - ((float)currentExp/(float)destExp)), 0, 1, 1);

		string current = string.Empty;
		current = GameManager.CurrencyType(currentExp);
		
		string dest = string.Empty;
		dest = GameManager.CurrencyType(destExp);

		// Both numbers go through GameManager.CurrencyType before being joined as "current/dest".
		main.FindChild("Number").GetComponent<TextMesh>().text = current + "/" + dest;

		// hasComplete is the claim flag. When it is false, the number is shown and the sibling
		// btn_GetReward collider is disabled. When it is true, the localized progress words and
		// receive label are shown instead and the button is enabled.
		if(!hasComplete){
			main.FindChild("Number").gameObject.SetActive(true);
			main.FindChild("Quest_Progress_Words_").gameObject.SetActive(false);

			main.parent.FindChild("Quest_Receive_").gameObject.SetActive(false);
			main.parent.FindChild("btn_GetReward").GetComponent<BoxCollider>().enabled = false;
		}else{
			string imgName = string.Empty;

			main.FindChild("Number").gameObject.SetActive(false);
			main.FindChild("Quest_Progress_Words_").gameObject.SetActive(true);

			imgName = main.FindChild("Quest_Progress_Words_").name;
			main.FindChild("Quest_Progress_Words_").GetComponent<tk2dSprite>().SetSprite(imgName + GameManager.language_Type);

			main.parent.FindChild("Quest_Receive_").gameObject.SetActive(true);

			imgName = main.parent.FindChild("Quest_Receive_").name;
			main.parent.FindChild("Quest_Receive_").GetComponent<tk2dSprite>().SetSprite(imgName + GameManager.language_Type);

			main.parent.FindChild("btn_GetReward").GetComponent<BoxCollider>().enabled = true;
		}
	}

	/// <summary>
	/// Alpha changes linearly over minBoundary units of anchor travel. The left card is 1 at x =
	/// leftPoint and 0 at leftPoint - minBoundary; the right card is 0 at x = rightPoint and 1 at
	/// rightPoint - minBoundary. Values are not clamped, so at scale 1 with i = 1 (leftPoint -5,
	/// rightPoint 2.5) and x = 0, left gets 2 and right gets 0.5.
	/// </summary>
	public void ChangeAlpha(Transform root, Transform left, Transform right, float leftPoint, float rightPoint){
		tk2dSprite tempLeft = left.GetComponent<tk2dSprite>();
		tempLeft.color = new Color(tempLeft.color.r, tempLeft.color.g, tempLeft.color.b, (1 * (1f - ((leftPoint - root.position.x)/minBoundary))));
		
		tk2dSprite tempRight = right.GetComponent<tk2dSprite>();
		tempRight.color = new Color(tempRight.color.r, tempRight.color.g, tempRight.color.b, (1 * ((rightPoint - root.position.x)/minBoundary)));

		// Every descendant of a card gets the same alpha as the card, so its text and sub-sprites
		// fade with it.
		ChildAlpha(left, 1 * (1f - ((leftPoint - root.position.x)/minBoundary)));
		ChildAlpha(right, 1 * ((rightPoint - root.position.x)/minBoundary));
	}
	
	/// <summary>
	/// Recurses through all descendants, not only direct children. Plain sprites, clipped sprites
	/// and TextMesh take alpha as given, while sliced sprites are clamped to the range 0 to 0.76.
	/// </summary>
	private void ChildAlpha(Transform root, float alpha){
		foreach(Transform child in root){
			if(child.GetComponent<tk2dSprite>() != null){
				tk2dSprite tempSprite = child.GetComponent<tk2dSprite>();
				tempSprite.color = new Color(tempSprite.color.r, tempSprite.color.g, tempSprite.color.b, alpha);
			}
			
			if(child.GetComponent<tk2dSlicedSprite>() != null){
				tk2dSlicedSprite tempSlice = child.GetComponent<tk2dSlicedSprite>();
				tempSlice.color = new Color(tempSlice.color.r, tempSlice.color.g, tempSlice.color.b, Mathf.Clamp(alpha, 0, 0.76f));
			}
			
			if(child.GetComponent<tk2dClippedSprite>() != null){
				tk2dClippedSprite tempClip = child.GetComponent<tk2dClippedSprite>();
				tempClip.color = new Color(tempClip.color.r, tempClip.color.g, tempClip.color.b, alpha);
			}
			
			if(child.GetComponent<TextMesh>() != null){
				TextMesh tempMesh = child.GetComponent<TextMesh>();
				tempMesh.color = new Color(tempMesh.color.r, tempMesh.color.g, tempMesh.color.b, (255f/255f) * alpha);
			}
			
			ChildAlpha(child, alpha);
		}
	}
	
}
