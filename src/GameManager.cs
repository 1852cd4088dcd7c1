/*
 * Runs the game's menus and boot sequence from one MonoBehaviour. Awake copies the
 * inspector-assigned screen managers into static fields and loads the localized text table. After
 * that, each Update drives a two-level state machine keyed by currentScene and sceneState. A
 * screen change sets destinationScene and puts sceneState at Transition; the active screen's
 * ClosingUp step then hands over to the next screen's Initialization step. Platform requests name
 * private methods here as string callbacks, and those callbacks move sceneState on when results
 * arrive, while the static helpers all read and write the shared gameSave that SaveGame,
 * ToHashtable and LoadSave persist.
 */
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Collections.Generic;
using System.Globalization;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

using Debug = UnityEngine.Debug;

/// <summary>
/// Implements ZendeNexGamble.IBehavior so the instance itself can be passed as the behavior
/// argument of the ZendeNexGamble queries issued from the state machine.
/// </summary>
public class GameManager : MonoBehaviour, ZendeNexGamble.IBehavior{

	/// <summary>
	/// Cleared by OnLoginSuccess, and written as false to ObscuredPrefs under FirstBootUp, the
	/// first time a login succeeds while this is set.
	/// </summary>
	public static bool firstBootUp = false;
	/// <summary>
	/// Becomes true only when boot reaches the EnteringMenu step. OnApplicationFocus ignores focus
	/// changes until then, so no notifications are cancelled or scheduled during startup.
	/// </summary>
	private bool bootupComplete = false;

	/// <summary>
	/// The one shared save object. GameInitialization replaces it with a fresh GameSave and
	/// LoadSave then fills it, so static getters called before Awake find it null.
	/// </summary>
	public static GameSave 		gameSave;
	/// <summary>
	/// Hashtable decoded from the Data/InGameText resource. TextString walks it as parent, child
	/// and grandchild tables, and the grandchild key is usually language_Type.
	/// </summary>
	public static Hashtable 	saveTable;
	public static string 		language_Type;
	/// <summary>
	/// Has 280 slots that stay null until GetLevelInfo fills them during EnteringMenu. CurrentLevel
	/// and the game-over checks index into it and need it filled first.
	/// </summary>
	public static LevelInfo[] levelInfo = new LevelInfo[280];

	public static Page currentDailyPage;
	public static Page currentPage;
	public static Page currentPurchasePage;
	public static Page currentUpgradePage;

	/// <summary>
	/// One-based level number: levelInfo[currentLevel - 1] is its own entry and
	/// levelInfo[currentLevel] is the next level's entry.
	/// </summary>
	public static int currentLevel;

	public static long signInDay;
	public static int rewardCounts	= 0;

	/// <summary>
	/// Decoded form of gameSave.gameHistory. It is rebuilt in the LoadingHistory step and after
	/// each ReportHistory, and GetWinRate sorts it in place.
	/// </summary>
	public static List<Hashtable> historyData;
	public float timer;

	//Achievements
	#region
	const string Achievement_1 	= "ACHIEVEMENT_ID_1";
	const string Achievement_2	= "ACHIEVEMENT_ID_2";
	const string Achievement_3	= "ACHIEVEMENT_ID_3";
	const string Achievement_4	= "ACHIEVEMENT_ID_4";
	const string Achievement_5	= "ACHIEVEMENT_ID_5";
	const string Achievement_6	= "ACHIEVEMENT_ID_6";
	const string Achievement_7	= "ACHIEVEMENT_ID_7";
	const string Achievement_8	= "ACHIEVEMENT_ID_8";

	/// <summary>
	/// Leaderboard id sent with every score report made by SetCurrency.
	/// </summary>
	const string leaderboard	= "LEADERBOARD_ID";
	#endregion

	//Game Info
	#region
	public static int cpu_Counts 									= 6;
	public static GameObject root_Obj 								= null;
	public static GameObject gameManager_Obj 						= null;
	/// <summary>
	/// The array length is taken from cpu_Counts once, when the class is first initialized. Later
	/// assignments to cpu_Counts, such as the one in GetCPUInfo, do not resize it.
	/// </summary>
	public static CPUProfile[] cpuProfile 							= new CPUProfile[cpu_Counts];
	public static MenuManager 				menu_Manager 					= null;
	public static SignInManager 			signIn_Manager 					= null;
	public static QuestAchievementManager 	questAchievement_Manager 		= null;
	public static DailyManager 				daily_Manager 					= null;
	public static LeaderboardsManager		leaderboards_Manager 			= null;
	public static TitlesManager				titles_Manager 					= null;
	public static LevelManager 				level_Manager 					= null;
	public static HistoryManager 			history_Manager 				= null;
	public static ChestManager				chest_Manager 					= null;
	public static FriendManager 			friend_Manager 					= null;
	public static RenameManager 			rename_Manager 					= null;
	public static SettingManager 			setting_Manager 				= null;
	public static PopUpMessage 				popUp_Manager 					= null;
	public static PurchaseManager 			purchase_Manager 				= null;
	public static PersonalInfoManager 		personalInfo_Manager 			= null;
	public static TouchManager 				touch_Manager 					= null;
	/// <summary>
	/// Static handle to the running instance, used by PurchaseCheck to name the object that
	/// receives onPurchaseItem.
	/// </summary>
	public static GameManager 				game_Manager 					= null;
	public static WIP 						wip_Manager 					= null;
	public static VersionControl			version_Control		 			= null;
	public static GameOverManager			gameOver_Manager 				= null;
	public static GamePlayManager 			gamePlay_Manager 				= null;

	private const string defaultName		= "Player";

	public static List<string> cpuNameString_1;
	public static List<string> cpuNameString_2;
	public static List<string> cpuNameString_3;
	public static List<string> cpuNameString_4;
	public static List<string> realNameString;

	/// <summary>
	/// A new empty list is created each time the menu enters its Initialization state.
	/// </summary>
	public static List<string> preventDulplicateName;

	public static bool isSettingActive			= false;
	public static bool hasPlayed				= false;
	public static bool wentToMissionWall		= false;
	public static bool isSignedInToday			= false;
	/// <summary>
	/// Set to true just before each QueryRandomUser call. While it is true, PopupMessage forwards
	/// to its listener at once instead of showing a popup.
	/// </summary>
	public static bool isQuering				= false;
	public static bool isVIP					= false;
	public static int cpuCounters = 0;
	/// <summary>
	/// GenerateCPUName decrements cpuTotal once for each CPU it builds from the name lists, that
	/// is, outside the real-user case.
	/// </summary>
	public static int cpuTotal = 0;

	public static CurrentScene currentScene 	= CurrentScene.Init;
	/// <summary>
	/// Boot starts at Init and Initialization. SceneControl reads both fields every frame, so any
	/// code that assigns them changes the next frame's step.
	/// </summary>
	public static State sceneState 				= State.Initialization;
	
	//Debugging
	#region
	private CurrentScene debugScene;
	/// <summary>
	/// DebugMode compares the current scene and state against these copies, so each change is
	/// logged only once.
	/// </summary>
	private State debugState;
	#endregion
	#endregion

	//Scene Control
	#region
	public static CurrentScene destinationScene;
	/// <summary>
	/// PopupMessage stores the scene that was active when the popup was requested.
	/// </summary>
	public static CurrentScene fromScene;
	/// <summary>
	/// Touch reads this flag. Most screens set it to false while they animate and back to true once
	/// they reach Listening.
	/// </summary>
	public static bool canTouch = true;
	#endregion

	//Game Manager
	#region
	public MenuManager					menuManager;
	/// <summary>
	/// These are the inspector-assigned instances. GameInitialization copies each one into the
	/// matching static field, and SceneControl uses both forms.
	/// </summary>
	public SignInManager 				signInManager;
	public QuestAchievementManager 		questAchievementManager;
	public DailyManager					dailyManager;
	public LeaderboardsManager 			leaderboardsManager;
	public TitlesManager 				titlesManager;
	public LevelManager 				levelManager;
	public PurchaseManager				purchaseManager;
	public HistoryManager 				historyManager;
	public ChestManager					chestManager;
	public SettingManager 				settingManager;
	public FriendManager 				friendManager;
	public RenameManager 				renameManager;
	public PopUpMessage					popUpMessageManager;
	public PersonalInfoManager 			personalInfoManager;
	public TouchManager 				touchManager;
	public WIP 							wipManager;
	public VersionControl				versionControl;
	public GameOverManager 				gameOverManager;
	public GamePlayManager 				gamePlayManager;
	#endregion

	//Sounds
	#region
	public static float musicVolume;
	/// <summary>
	/// FinalSetUp reads both volumes from ObscuredPrefs, with a default of 1, and applies them to
	/// every source in music_AudioPlayers and effect_AudioPlayers.
	/// </summary>
	public static float effectVolume;
	public AudioClip[]	effectClips;
	public AudioSource 	menu_AudioPlayer;
	public AudioSource[] music_AudioPlayers;
	public AudioSource[] effect_AudioPlayers;
	#endregion

	//Double Exp
	public static DateTime 	expDoubleTime;
	/// <summary>
	/// Local-time expiry moments. FinalSetUp rebuilds each one from its gameSave second count
	/// through ReturnTimestamp, but only when that count is positive.
	/// </summary>
	public static DateTime 	removeCommision;
	public static DateTime 	removeAds;
	public static DateTime	buyTime;
	public static DateTime	vipDateTime;

	/// <summary>
	/// Time left until each expiry. OtherPuchaseCheck recomputes these every frame, and
	/// GameInitialization starts them at zero.
	/// </summary>
	public static TimeSpan 	expDoubleTimeSpan;
	public static TimeSpan	removeCommisionSpan;
	public static TimeSpan	removeAdsSpan;
	public static TimeSpan	vipSpan;


	//Profile
	#region
	public SpriteRenderer profileSprite;
	/// <summary>
	/// selfTexture holds the platform user's image when LoadProfile finds one, otherwise
	/// originalTexture. originalTexture is the startup texture of profileSprite and is also the
	/// default CPU picture.
	/// </summary>
	public static Texture2D selfTexture										= null;
	public static Texture2D originalTexture 								= null;
	/// <summary>
	/// Set during the LoadingAvatarFrames boot step. GetPlayerProfile reads from it, so that method
	/// works only after boot has passed that step.
	/// </summary>
	public static Transform playerProfileTransform							= null;
	/// <summary>
	/// Set to UHD when Screen.width is 1500 or more, otherwise HD. Every resource name built by
	/// LoadTextures and LoadSprite ends with this suffix.
	/// </summary>
	private string textureType;
	#endregion

	//Materials (GUI)
	#region
	public Material[] menu_Materials;
	public Material[] chest_Materials;
	public Material[] coin_Materials;
	public Material[] history_Materials;
	public Material[] leaderboard_Materials;
	public Material[] levels_Materials;
	public Material[] personalInfo_Materials;
	public Material[] purchase_Materials;
	public Material[] qadaily_Materials;
	public Material[] setting_Materials;
	public Material[] signIn_Materials;

	public SpriteRenderer background;
	public Material backgroundMaterial;
	public Material[] cards_Materials;

	public tk2dSprite[] coinSprites;

	/// <summary>
	/// Awake copies these from purchase_Manager. ChangeAvatarFrame gives material 1 to the front
	/// frame and material 2 to the back frame of basic frames, and the special material to S
	/// frames.
	/// </summary>
	public static Material basicFrame_Material_1							= null;
	public static Material basicFrame_Material_2							= null;
	public static Material specialFrame_Materials							= null;
	#endregion

	//Loading Screen
	#region
	public Animation loading_Anim;
	#endregion

	//Resolution
	#region
	public Transform[] resolution_Transforms;
	#endregion

	//PopUp Message
	#region
	public static State loadingState;

	public GameObject 			mainCamera;
	public GameObject			effectCamera;
	/// <summary>
	/// Holds the last request given to PopupMessage: its text and button labels here, and the
	/// listener object and callback method name below.
	/// </summary>
	public static string 		popUpMessage;
	public static string[] 		popUpMessageButtonsCount;
	public GameObject 			popUpMessageListner;
	public string	  			popUpMessageCallBack;

	public string 				purchaseID;

	/// <summary>
	/// Indexed by the position of an item in the onQueryItems result, not by product.
	/// </summary>
	public TextMesh[] 			currencySign;
	public TextMesh 			pilePrice;
	public TextMesh 			pouchPrice;
	public TextMesh 			bagPrice;
	public TextMesh 			boxPrice;
	public TextMesh 			cratePrice;

	/// <summary>
	/// Store product ids. PurchaseCheck maps gameSave.lastPurchase 0 to 4 onto them in this order.
	/// </summary>
	public const string IAB_ITEM_PILE 								= "com.zendenexgame.funbig2.product.gem.pile";
	public const string IAB_ITEM_POUCH 								= "com.zendenexgame.funbig2.product.gem.pouch";
	public const string IAB_ITEM_BAG 								= "com.zendenexgame.funbig2.product.gem.bag";
	public const string IAB_ITEM_BOX 								= "com.zendenexgame.funbig2.product.gem.box";
	public const string IAB_ITEM_CRATE 								= "com.zendenexgame.funbig2.product.gem.crate";

	public const string IAB_SUBSCRIPTION 							= "com.zendenexgame.funbig2.product.vip";

	/// <summary>
	/// Base diamonds per product. ReturnIAB doubles the amount or multiplies it by 1.2 depending on
	/// gameSave.buyTime.
	/// </summary>
	public const int pile = 200;
	public const int pouch = 650;
	public const int bag = 3125;
	public const int box = 8140;
	public const int crate = 20375;

	#region Popup Message Button
	/// <summary>
	/// Label keys placed in the button arrays passed to popUp_Manager.Initialization.
	/// </summary>
	public const string BTN_TEXT_SUBMIT 							= "Submit";
	public const string BTN_TEXT_YES								= "Yes";
	public const string BTN_TEXT_NO								    = "No";
	public const string BTN_TEXT_RETRY							    = "Retry";
	public const string BTN_TEXT_CLOSE								= "Close";
	public const string BTN_TEXT_UPDATE								= "Update";
	public const string BTN_TEXT_NEXTTIME							= "NextTime";
	public const string BTN_TEXT_GOLOOK                             = "GoLook";
	public const string BTN_TEXT_RETURN						        = "Return";
	public const string BTN_TEXT_LEAVEGAME							= "LeaveGame";
	#endregion

	#region Message Client String
	/// <summary>
	/// First-level keys of saveTable, passed as the parent argument of TextString.
	/// </summary>
	public const string QUEST 			= "Quest";
	public const string MESSAGE 		= "Message";
	public const string CPU				= "CPU";
	public const string TITLELEVEL		= "TitleLevel";
	public const string DIAMOND			= "Diamond";
	public const string COIN			= "Coin";
	public const string LEVEL			= "Level";
	public const string ACHIEVEMENT		= "Achievement";
	public const string TITLE			= "Title";
	public const string NOTIFICATION	= "Notification";
	public const string SETTING			= "Setting";
	public const string OTHERS			= "Others";
	public const string DAILY			= "Daily";
	public const string SHOP			= "Shop";
	public const string BUTTONS			= "Buttons";
	public const string COINUPGRADE		= "CoinUpgrade";

	/// <summary>
	/// Keys under the MESSAGE parent. The third lookup key is the language, so a call reads
	/// TextString(MESSAGE, key, language_Type).
	/// </summary>
	public const string TEXT_NOTICE_QUIT			= "TEXT_NOTICE_QUIT";
	public const string TEXT_NOTICE_REWARD_DIAMOND	= "TEXT_NOTICE_REWARD_DIAMOND";
	public const string TEXT_NOTICE_PURCHASESUCCESS	= "TEXT_NOTICE_PURCHASESUCCESS";
	public const string TEXT_NOTICE_GEM				= "TEXT_NOTICE_GEM";
	public const string TEXT_NOTICE_NAMECHANGESUCCESS = "TEXT_NOTICE_NAMECHANGESUCCESS";
	public const string TEXT_NOTICE_NOVICE			= "TEXT_NOTICE_NOVICE";
	public const string TEXT_NOTICE_FIRSTNOVICE		= "TEXT_NOTICE_FIRSTNOVICE";
	public const string TEXT_NOTICE_UNLOCK			= "TEXT_NOTICE_UNLOCK";
	public const string TEXT_NOTICE_COIN_UPGRADE	= "TEXT_NOTICE_COIN_UPGRADE";
	public const string TEXT_NOTICE_DIAMOND_UPGRADE	= "TEXT_NOTICE_DIAMOND_UPGRADE";
	public const string TEXT_NOTICE_REWARD_COIN		= "TEXT_NOTICE_REWARD_COIN";
	public const string TEXT_NOTICE_EXCHANGE		= "TEXT_NOTICE_EXCHANGE";
	public const string TEXT_NOTICE_ITEMS			= "TEXT_NOTICE_ITEMS";		
	public const string TEXT_NOTICE_DIAMOND_AVATARFRAME	= "TEXT_NOTICE_DIAMOND_AVATARFRAME";
	public const string TEXT_NOTICE_COIN_AVATARFRAME	= "TEXT_NOTICE_COIN_AVATARFRAME";
	public const string TEXT_NOTICE_NAMECHANGE		    = "TEXT_NOTICE_NAMECHANGE";
	public const string TEXT_NOTICE_FREENAMECHANGE		= "TEXT_NOTICE_FREENAMECHANGE";
	public const string TEXT_NOTICE_PURCHASEFAILED		= "TEXT_NOTICE_PURCHASEFAILED";
	public const string TEXT_NOTICE_COINUPGRADE			= "TEXT_NOTICE_COINUPGRADE";
	public const string TEXT_NOTICE_COINUPGRADE_SUCCESS = "TEXT_NOTICE_COINUPGRADE_SUCCESS";
	public const string TEXT_NOTICE_TUTORIAL			= "TEXT_NOTICE_TUTORIAL";

	public const string TEXT_ERROR_FRIEND			= "TEXT_ERROR_FRIEND";
	public const string TEXT_ERROR_LEADERBOARD		= "TEXT_ERROR_LEADERBOARD";
	public const string TEXT_ERROR_SIGNIN			= "TEXT_ERROR_SIGNIN";
	public const string TEXT_ERROR_CHEST			= "TEXT_ERROR_CHEST";
	public const string TEXT_ERROR_NAMECHANGE		= "TEXT_ERROR_NAMECHANGE";
	public const string TEXT_ERROR_SAMENAME			= "TEXT_ERROR_SAMENAME";
	public const string TEXT_ERROR_NAMECHANGEFAILED	= "TEXT_ERROR_NAMECHANGEFAILED";
	public const string TEXT_ERROR_COIN_DIAMOND		= "TEXT_ERROR_COIN_DIAMOND";
	public const string TEXT_ERROR_DIAMOND			= "TEXT_ERROR_DIAMOND";
	public const string TEXT_ERROR_COIN				= "TEXT_ERROR_COIN";
	public const string TEXT_ERROR_NAMECHANGESAME	= "TEXT_ERROR_NAMECHANGESAME";
	public const string TEXT_ERROR_COINUPGRADE		= "TEXT_ERROR_COINUPGRADE";
	public const string TEXT_ERROR_LEVELCOIN		= "TEXT_ERROR_LEVELCOIN";
	public const string TEXT_ERROR_ERROR			= "TEXT_ERROR_ERROR";


	public const string TEXT_GAMEPLAY_NOTENOUGHMONEY	= "TEXT_GAMEPLAY_NOTENOUGHMONEY";
	public const string TEXT_GAMEPLAY_NOVICETOOMUCH		= "TEXT_GAMEPLAY_NOVICETOOMUCH";
	public const string TEXT_GAMEPLAY_CPUBANKCRUPT		= "TEXT_GAMEPLAY_CPUBANKCRUPT";
	public const string TEXT_GAMEPLAY_TOOMUCH			= "TEXT_GAMEPLAY_TOOMUCH";
	public const string TEXT_GAMEPLAY_ADD				= "TEXT_GAMEPLAY_ADD";
	public const string TEXT_GAMEPLAY_AGAIN				= "TEXT_GAMEPLAY_AGAIN";
	public const string TEXT_GAMEPLAY_AGAINBANKCRUPT	= "TEXT_GAMEPLAY_AGAINBANKCRUPT";
	public const string TEXT_GAMEPLAY_NOVICENOTENOUGH	= "TEXT_GAMEPLAY_NOVICENOTENOUGH";
	public const string TEXT_GAMEPLAY_CPUBANKCRUPTS		= "TEXT_GAMEPLAY_CPUBANKCRUPTS";
	public const string TEXT_GAMEPLAY_AGAINNOW			= "TEXT_GAMEPLAY_AGAINNOW";
	public const string TEXT_GAMEPLAY_AGAINADDNOW		= "TEXT_GAMEPLAY_AGAINADDNOW";
	public const string TEXT_GAMEPLAY_LEAVE				= "TEXT_GAMEPLAY_LEAVE";
	public const string TEXT_GAMEPLAY_AGAINADD			= "TEXT_GAMEPLAY_AGAINADD";

	public const string TEXT_RETURN_COINLEVEL 			= "TEXT_RETURN_COINLEVEL";
	public const string TEXT_RETURN_TITLE 				= "TEXT_RETURN_TITLE";
	public const string TEXT_RETURN_LEVEL 				= "TEXT_RETURN_LEVEL";

	/// <summary>
	/// Screen aspect ratio divided by 16:9 (1.7778). It is 1 on a 16:9 screen, 1.25 at 2400x1080
	/// and 0.75 at 1024x768.
	/// </summary>
	public static float scale;
	private string TEXT_MESSAGE_PATH						= "Data/InGameText";

	#endregion
	#endregion

	/// <summary>
	/// Set when a subscription attempt fails. The following onQuerySubscription then shows one
	/// result popup and clears the flag.
	/// </summary>
	private bool isFromSubscribe;
	public static IGambleBehavior gambleBehavior;
	public GameObject gamePlay_Obj;
	/// <summary>
	/// Running total of diamonds received through OnMissionWallBack since the last
	/// GameInitialization. It is handed to popUp_Manager.rewards for the reward popup.
	/// </summary>
	public static int universalRewards;
	public static bool inMissionWall;

	//Dynamic Caps
	public const double limit											= 1e300;

	//Gamble Info
	public static void InitSetting(IGambleBehavior gambleBehavior){
		// A null argument keeps whatever behavior an earlier call stored. The same rule applies in
		// GetCPUInfo and InitPopUpMessage.
		if(gambleBehavior != null){
			GameManager.gambleBehavior = gambleBehavior;
		}

		setting_Manager.Initialization();
	}
	
	public static void CloseSetting(){
		isSettingActive = false;
		setting_Manager.Close();
	}
	
	public static string GetUserName(){
		return gameSave.PlayerName;
	}
	
	public static int GetCoinLevel(){
		return (int)gameSave.CurrencyLevel;
	}

	/// <summary>
	/// Online, this fetches random real users and the reply comes to onRandomUserQuery. Offline,
	/// RandomUser(false) runs at once with an empty list. Both paths end with sceneState set to
	/// EnteringGamePlay.
	/// </summary>
	public static void GetCPUInfo(IGambleBehavior gambleBehavior, int counts){
		if(gambleBehavior != null){
			GameManager.gambleBehavior = gambleBehavior;
		}

		cpu_Counts = counts;

		if(ZendeNex.HasNetwork()){
			isQuering = true;
			ZendeNexGamble.QueryRandomUser(gameManager_Obj.GetComponent<GameManager>(), gameManager_Obj, "onRandomUserQuery", new int[]{-200, -500, -501});
		}
		else{
			RandomUser(false);
		}
	}

	/// <summary>
	/// Builds a CPUProfile for the player from the live profile object. The profile GameObject is
	/// an Instantiate copy, but the textures, colors and shared materials are read straight from
	/// the original renderers.
	/// </summary>
	public static CPUProfile GetPlayerProfile(){
		CPUProfile save = new CPUProfile{
			profile = Instantiate(playerProfileTransform.gameObject) as GameObject,
			name = gameSave.PlayerName,
			profileSprite = playerProfileTransform.GetComponent<SpriteRenderer>().sprite.texture,
			frameTextures = new Texture[]{
				playerProfileTransform.FindChild("front_Frame").GetComponent<SpriteRenderer>().sprite.texture,
				playerProfileTransform.FindChild("front_Frame").GetComponent<SpriteRenderer>().sprite.texture
			},
			frameColors = new Color[]{
				playerProfileTransform.FindChild("back_Frame").GetComponent<SpriteRenderer>().color,
				playerProfileTransform.FindChild("front_Frame").GetComponent<SpriteRenderer>().color
			},
			frameMaterials = new Material[]{
				playerProfileTransform.FindChild("back_Frame").GetComponent<SpriteRenderer>().sharedMaterial,
				playerProfileTransform.FindChild("front_Frame").GetComponent<SpriteRenderer>().sharedMaterial
			},
			level = (int)gameSave.CurrentTitleLevel
		};
		
		return save;
	}
	
	/// <summary>
	/// Rebuilds all 280 entries. Level n gets condition 20·10^(n-1) and initial 5000·10^(n-1), so
	/// level 1 is 20 and 5000, level 3 is 2000 and 500000, and level 280 reaches a condition of
	/// 2e280, under the 1e300 currency limit.
	/// </summary>
	public static LevelInfo[] GetLevelInfo(){
			
		for(int i = 0 ; i < levelInfo.Length; i ++){
			double inital = 5000;
			double condition = 0;
			
			condition = 20;
			
			levelInfo[i] = new LevelInfo(i + 1, condition * (Math.Pow(10, i)), inital * (Math.Pow(10, i)));
		}
		
		return levelInfo;
	}
	
	public static int GetCurrentLevel(){
		return currentLevel;
	}
	
	public static double GetCurrency(){
		return gameSave.Currency;
	}
	
	public static int GetDiamond(){
		return gameSave.Diamond;
	}
	
	/// <summary>
	/// Sets the balance as given, without the clamp in AddCurrency. It reports the balance to the
	/// leaderboard when the platform login is active and then pushes it through CurrencyUpdate.
	/// </summary>
	public static void SetCurrency(double currency){
		gameSave.Currency = currency;
		
		if(ZendeNex.IsLoginPlatform()){
			ZendeNex.ReportScore(gameSave.Currency, leaderboard);
		}
		
		CurrencyUpdate();
	}
	
	public static float GetCurrentTitleBonus(){
		// Reads the Effect entry of Title_<CurrentTitle> from the TITLE table. float.Parse throws
		// when that entry is missing or not a number in the current culture.
		return float.Parse(TextString(TITLE, "Title_" + gameSave.CurrentTitle.ToString(), "Effect"));
	}
	
	/// <summary>
	/// A loss is stored with a negated result, so a loss of 300 is recorded as -300.
	/// </summary>
	public static void ReportHistory(bool didWin, double result){
		if(didWin == false){
			result = result * -1;
		}
				
		DateTime date = System.DateTime.Now;
		long 	 timeStamp = GetTimestamp(date);
		GameHistory history = new GameHistory(timeStamp, didWin, result);
		
		
		Hashtable save = new Hashtable();
		save.Add("Date", 		history.Date);
		save.Add("DidWin", 		history.DidWin.ToString());
		save.Add("Result", 		history.Result);

		string jsonString = JSON.JsonEncode(save);
		
		// gameHistory works as a 50-slot ring. historyCounts stops at 50, and historyIndex is
		// one-based and wraps from 51 back to 1. For example, index 50 becomes 51, is reset to 1,
		// and the entry overwrites slot 0.
		gameSave.historyCounts ++;
		gameSave.historyIndex ++;
		
		if(gameSave.historyCounts > 50){
			gameSave.historyCounts = 50;
		}
		
		if(gameSave.historyIndex > 50){
			gameSave.historyIndex = 1;
		}
		
		gameSave.gameHistory[gameSave.historyIndex - 1]		= jsonString;
		
		// The decoded list is rebuilt from every non-null slot, so historyData always mirrors the
		// ring after a report. The lifetime win rate is then pushed out.
		historyData = new List<Hashtable>();
		
		for(int i = 0 ; i < gameSave.gameHistory.Length ; i ++){
			if(gameSave.gameHistory[i] != null){
				object temp = JSON.JsonDecode(gameSave.gameHistory[i]);
				Hashtable table = (Hashtable)temp;
				
				if(table != null){
					historyData.Add(table);
				}
			}
		}

		WinRateUpdate();
	}
	
	/// <summary>
	/// Returns 0 when there is no history or no win among the entries checked. It looks only at the
	/// 20 most recent games.
	/// </summary>
	public static float GetWinRate(){
		float winRate = 0.0f;
		
		if(historyData.Count > 0)
		{
			int historyCount = historyData.Count;
		
			if(historyCount > 20)
			{
				historyCount = 20;
			}
			
			long time = 0;
			float winCount		= 0.0f;
			
			for(int i = 0 ; i < historyData.Count ; i ++){
				// Entries with a missing or non-numeric Date get Date 0 so the sort below can
				// parse every entry. Those entries end up last, as the oldest.
				if(historyData[i] != null && (historyData[i]["Date"] == null || !long.TryParse(historyData[i]["Date"].ToString(), out time))){
					historyData[i]["Date"] = 0;
				}
			}
			
			// Sorts in descending timestamp order, so index 0 is the newest game.
			historyData.Sort(
				delegate(Hashtable  a, Hashtable b){
		     		return long.Parse(b["Date"].ToString()).CompareTo(long.Parse(a["Date"].ToString()));
		 		}
			);
			
			for(int i = 0 ; i < historyCount ; i ++){
				if(historyData[i]["DidWin"] != null && bool.Parse(historyData[i]["DidWin"].ToString()) == true){
					winCount ++;
				}
			}
			
			if(winCount > 0.0f){
				winRate = ( winCount / 20 ) * 100;
			}
		}
		
		return winRate;
	}

	public static void InitPopUpMessage(IGambleBehavior gambleBehavior, string message, string[] buttons){
		if(gambleBehavior != null){
			GameManager.gambleBehavior = gambleBehavior;
		}

		// Marks settings as active, which lets Touch keep calling TouchDetection while the scene
		// is Gameplay.
		isSettingActive = true;
		popUp_Manager.Initialization(message, buttons, 0);
	}
	
	public static void ClosePopUpMessage(){
		popUp_Manager.Transition();
	}

	public static void ReturnToLobby(){
		// hasPlayed is later sent with GetLobbyPopupMessage when the menu reaches its
		// Initialization state.
		isSettingActive = false;
		sceneState = State.Transition;
		hasPlayed = true;
	}
	
	public static float GetMusicVolume(){
		return musicVolume;
	}
	
	public static float GetSFXVolume(){
		return effectVolume;
	}
	
	public static int GetGameSpeed(){
		return gameSave.GameSpeed;
	}
	public static string GetLanguage(){
		return language_Type;
	}
	
	public static void ShowAd(){
		// Ads show only while removeAds is exactly 0. ReturnIAB sets it to -99 on any purchase,
		// and OtherPuchaseCheck sets it back to 0 only after a timed removal runs out.
		if(gameSave.removeAds == 0){
			ZendeNex.ShowAd();
		}
	}

	//Progress
	public static void ReportProgress(Achievement achievement, double value){	
		// Counters take value rounded to int. Convert.ToInt32 rounds halves to even, so 2.5
		// becomes 2, and values out of int range become 0 through ConvertInt. The Coins case keeps
		// the full double.
		int expConvert = 0;
		int tempValue = ConvertInt(value);
		
		switch(achievement){
		case Achievement.Played:
			gameSave.Daily_Played += tempValue;
			gameSave.Achievement_Played += tempValue;
			
			// Title experience stops at level 99. Each game gives 1 point, or 2 while a
			// double-experience period is stored in gameSave.expDoubleTime.
			if(gameSave.CurrentTitleLevel < 99){
				if(gameSave.expDoubleTime == 0){
					expConvert = 1;
				}
				else{
					expConvert = 2;
				}
				
				gameSave.CurrentTitleLevelExp = (gameSave.CurrentTitleLevelExp + expConvert);
				
				// The target is the EXP entry of the next title level in the TITLELEVEL table. At
				// most one level is gained per call, even if the experience passes several
				// targets.
				if(gameSave.CurrentTitleLevelExp >= int.Parse(TextString(TITLELEVEL, "TitleLevel_" + (gameSave.CurrentTitleLevel + 1).ToString(), "EXP"))){
					gameSave.CurrentTitleLevel ++;
				}
			}
			
			// Every threshold already reached (1, 10, 50, 100, 500, 1000, 5000 and 10000 games) is
			// reported again on each call, not only when it is first crossed.
			if(ZendeNex.IsLoginPlatform()){
				if(gameSave.Achievement_Played >= 1){
					ZendeNex.ReportProgress(Achievement_1);
				}
				if(gameSave.Achievement_Played >= 10){
					ZendeNex.ReportProgress(Achievement_2);
				}
				if(gameSave.Achievement_Played >= 50){
					ZendeNex.ReportProgress(Achievement_3);
				}
				if(gameSave.Achievement_Played >= 100){
					ZendeNex.ReportProgress(Achievement_4);
				}
				if(gameSave.Achievement_Played >= 500){
					ZendeNex.ReportProgress(Achievement_5);
				}
				if(gameSave.Achievement_Played >= 1000){
					ZendeNex.ReportProgress(Achievement_6);
				}
				if(gameSave.Achievement_Played >= 5000){
					ZendeNex.ReportProgress(Achievement_7);
				}
				if(gameSave.Achievement_Played >= 10000){
					ZendeNex.ReportProgress(Achievement_8);
				}
			}
			
			break;
		case Achievement.Wins:		
			gameSave.Daily_Win += tempValue;
			gameSave.Achievement_Win += tempValue;
			gameSave.CurrentTitleLevelExp = (gameSave.CurrentTitleLevelExp + expConvert);
			
			if(gameSave.CurrentTitleLevel < 99){
				gameSave.CurrentTitleLevelExp = (gameSave.CurrentTitleLevelExp + expConvert);
				
				if(gameSave.CurrentTitleLevelExp >= int.Parse(TextString(TITLELEVEL, "TitleLevel_" + (gameSave.CurrentTitleLevel + 1).ToString(), "EXP"))){
					gameSave.CurrentTitleLevel ++;
				}
			}
			break;
		case Achievement.Loses:
			gameSave.Daily_Lost += tempValue;
			gameSave.Achievement_Lost += tempValue;
			break;
		case Achievement.Raised:
			gameSave.Daily_Add += tempValue;
			gameSave.Achievement_Add += tempValue;
			break;
		case Achievement.Coins:
			gameSave.Daily_Coin += value;
			gameSave.Achievement_Coin += value;
			break;
		case Achievement.Shares:
			gameSave.Daily_Share += tempValue;
			gameSave.Achievement_Share += tempValue;
			break;
	
		// The hand-type counters below are lifetime only; they have no daily counterpart.
		case Achievement.LastIsTwo:
			gameSave.Achievement_LastIsTwo += tempValue;
			break;

		case Achievement.LastIsFoak:
			gameSave.Achievement_LastIsFoak += tempValue;
			break;

		case Achievement.LastIsFlush:
			gameSave.Achievement_LastIsFlush += tempValue;
			break;

		case Achievement.LastIsFullHouse:
			gameSave.Achievement_LastIsFullHouse += tempValue;
			break;

		case Achievement.LastIsStraight:
			gameSave.Achievement_LastIsStraight += tempValue;
			break;
		}
	}
	
	/// <summary>
	/// GameInitialization must run first because it fills purchase_Manager, which the frame
	/// materials are read from.
	/// </summary>
	private void Awake(){
		GameInitialization();

		basicFrame_Material_1 	= purchase_Manager.basicFrame_Material_1;
		basicFrame_Material_2 	= purchase_Manager.basicFrame_Material_2;
		specialFrame_Materials 	= purchase_Manager.specialFrame_Material;
	}

	private void OnGUI(){
		// Draws a 1x1 button at the screen's width and height, past the bottom-right corner of the
		// visible area, and ignores its result.
		GUI.Button(new Rect(Screen.width, Screen.height, 1, 1), string.Empty);
	}
	
	private void Update(){
		// Logs any scene or state change before the frame's input and state-machine work runs.
		DebugMode();
		CoreMethods();
	}

	/// <summary>
	/// Runs once from Awake. It must finish before any static helper runs, since those use the
	/// static manager fields, gameSave and saveTable set here.
	/// </summary>
	private void GameInitialization(){

		universalRewards = 0;
		inMissionWall = false;

		scale = (float)Screen.width/(float)Screen.height/1.77777777777778f;

		// Starts from a fresh GameSave. The LoadingSave boot step later overlays the stored values
		// onto it.
		gameSave 			= new GameSave();
		gameManager_Obj 	= this.gameObject;
		game_Manager 		= this;
		menu_Manager 		= menuManager;
		signIn_Manager		= signInManager;
		questAchievement_Manager = questAchievementManager;
		daily_Manager 		= dailyManager;
		leaderboards_Manager = leaderboardsManager;
		titles_Manager 		= titlesManager;
		level_Manager 		= levelManager;
		purchase_Manager 	= purchaseManager;
		history_Manager		= historyManager;
		chest_Manager		= chestManager;
		setting_Manager 	= settingManager;
		friend_Manager 		= friendManager;
		rename_Manager		= renameManager;
		popUp_Manager 		= popUpMessageManager;
		personalInfo_Manager = personalInfoManager;
		touch_Manager 		= touchManager;
		wip_Manager 		= wipManager;
		version_Control		= versionControl;
		gamePlay_Manager	= gamePlayManager;
		gameOver_Manager	= gameOverManager;
		
		removeAdsSpan = new TimeSpan(0);
		removeCommisionSpan = new TimeSpan(0);
		expDoubleTimeSpan = new TimeSpan(0);
		vipSpan = new TimeSpan(0);

		originalTexture 				= profileSprite.sprite.texture;
		loadingState 					= State.Idle;

		// The text table must exist as a TextAsset resource. TextString and every popup text
		// depend on saveTable being set here.
		TextAsset temp 					= (Resources.Load(TEXT_MESSAGE_PATH) as TextAsset);
		object j 						= JSON.JsonDecode(temp.text);
		saveTable 						= (Hashtable)j;

		int spriteScale = 0;
		
		// Screens at least 1500 pixels wide load the UHD assets with 100 pixels per unit; smaller
		// screens load HD assets with 50, so the sprites keep the same world size.
		if(Screen.width>=1500){
			textureType = "UHD";
			spriteScale =100;
		}
		else{
			textureType = "HD";
			spriteScale = 50;
		}

		LoadSprite(background, "bg_Hall_", spriteScale);

		// Passing false for sceneChange preloads these textures without touching sceneState, which
		// is still at its boot value.
		LoadBulkTextures(menu_Materials, "Menu", false, false, false);
		LoadBulkTextures(coin_Materials, COIN, false, false, false);
		LoadBulkTextures(setting_Materials, SETTING, false, false, false);
		
		if(Application.platform == RuntimePlatform.Android){
			// These are the same ids that OnApplicationFocus schedules when the app loses focus.
			ZendeNex.CancelNotification("3000");
			ZendeNex.CancelNotification("4000");
			ZendeNex.CancelNotification("4001");
		}

		SceneResolution(resolution_Transforms[0], false);
	}
	 
	/// <summary>
	/// Runs input first, then the purchase-timer checks, then the state machine.
	/// </summary>
	private void CoreMethods(){
		Touch();
		BackButton();
		OtherPuchaseCheck();
		
		// SceneControl is skipped while a popup is visible, so every scene's state is frozen until
		// the popup closes.
		if(popUp_Manager.popUpMessage_Obj.activeSelf == false){
			SceneControl();
		}
	}

	private void Touch(){
		// Normal touch handling is blocked while canTouch is false, while a popup is showing, or
		// while waiting for an upgrade, textures, a callback or sign-in. In those cases only popup
		// input is checked.
		if(canTouch == true && popUp_Manager.popUpMessage_Obj.activeSelf == false
			&& sceneState != State.WaitingForUpgrade && sceneState != State.TextureLoading
			&& sceneState != State.WaitingForCallBack && sceneState != State.WaitingForSignIn){
		
			switch(currentScene){
				// During Gameplay this handler takes input only while the settings overlay is
				// open. The game itself reads touches through gamePlay_Manager.TouchDetection in
				// the Playing state.
				case CurrentScene.Gameplay:
					if(isSettingActive == true){
						touchManager.TouchDetection();
					}
				break;
				
				default:
					touchManager.TouchDetection();
				break;
			}
		}
		else{
			touchManager.PopUpDetection();
		}
	}

	private void BackButton(){
		if(currentScene != CurrentScene.Init){
			
			OtherPuchaseCheck();

			if(Input.GetKeyDown(KeyCode.Escape)){

				// On the menu, Escape opens the quit popup, or closes it if it is already showing.
				if(currentScene == CurrentScene.Menu){
					if(popUp_Manager.popUpMessage_Obj.activeSelf == false){
						popUp_Manager.Initialization(TextString(MESSAGE, TEXT_NOTICE_QUIT, language_Type), new string[]{BTN_TEXT_RETURN, BTN_TEXT_LEAVEGAME, BTN_TEXT_GOLOOK}, 0);
					}
					else{
						popUp_Manager.Transition();
					}	
				}
				else if(destinationScene != CurrentScene.Gameplay && currentScene != CurrentScene.Gameplay && currentScene != CurrentScene.Menu){
					// Escape is ignored when either the current or the destination scene is
					// Gameplay.
					if(popUp_Manager.popUpMessage_Obj.activeSelf == false){

						switch(currentScene){

							case CurrentScene.Purchase:
								// Transitioning a scene to itself runs its ClosingUp and
								// Initialization steps again. The page is reset to the main one,
								// so a sub page goes back to the main page and the main page goes
								// back to the menu.
								if(currentPurchasePage != Page.MainPurchase){
									SceneTransition(currentScene, CurrentScene.Purchase);
									currentPurchasePage = Page.MainPurchase;
								}
								else{
									SceneTransition(currentScene, CurrentScene.Menu);
								}
								break;
							
							case CurrentScene.Quest:
								if(currentPage != Page.MainQuest){
									SceneTransition(currentScene, CurrentScene.Quest);
									currentPage = Page.MainQuest;
								}
								else{
									SceneTransition(currentScene, CurrentScene.Menu);
								}
								break;
							
							case CurrentScene.Daily:
								if(currentDailyPage != Page.MainDaily){
									SceneTransition(currentScene, CurrentScene.Daily);
									currentDailyPage = Page.MainDaily;
								}
								else{
									SceneTransition(currentScene, CurrentScene.Menu);
								}
								break;
							
							case CurrentScene.Leaderboard:
								// The leaderboard and friend screens keep their sub page as a
								// string on their manager. Info_Out leaves a detail view without
								// leaving the scene.
								if(leaderboardsManager.currentPage == "Leaderboard"){
									SceneTransition(currentScene, CurrentScene.Menu);
								}
								else{
								 	leaderboardsManager.currentPage = "Leaderboard";
							 		leaderboardsManager.Info_Out();
								}
								break;
							
							case CurrentScene.Titles:
								if(currentUpgradePage != Page.MainUpgrade){
									SceneTransition(currentScene, CurrentScene.Titles);
									currentUpgradePage = Page.MainUpgrade;
								}
								else{
									SceneTransition(currentScene, CurrentScene.Menu);
								}
								break;

							case CurrentScene.Friend:
								if(friendManager.currentPage == "Friend"){
									SceneTransition(currentScene, CurrentScene.Menu);
								}
								else{
								 	friendManager.currentPage = "Friend";
							 		friendManager.Info_Out();
								}
								break;
							default:
								SceneTransition(currentScene, CurrentScene.Menu);
								break;
						}
						
					}
					else{
						popUp_Manager.Transition();
					}	
				}	
			}
		}
	}

	/// <summary>
	/// Runs every frame outside Init. When a timed benefit's local expiry has passed, it clears the
	/// stored second count to 0, which also stops it being checked.
	/// </summary>
	private void OtherPuchaseCheck(){

		if(currentScene != CurrentScene.Init){
			if(gameSave.expDoubleTime > 0){
				expDoubleTimeSpan = expDoubleTime.Subtract(System.DateTime.Now);
				
				if(expDoubleTimeSpan.TotalSeconds <= 0){
					gameSave.expDoubleTime = 0;
				}
			}
			
			if(gameSave.removeCommision > 0){
				removeCommisionSpan = removeCommision.Subtract(System.DateTime.Now);
				
				if(removeCommisionSpan.TotalSeconds <= 0){
					gameSave.removeCommision = 0;
				}
			}
			
			// A positive removeAds is counted down only while buyTime is 99. Any other buyTime
			// value turns it into -99 here.
			if(gameSave.removeAds > 0){
				if(gameSave.buyTime != 99){
					gameSave.removeAds = -99;
				}
				else{
					removeAdsSpan = removeAds.Subtract(System.DateTime.Now);
				
					if(removeAdsSpan.TotalSeconds <= 0){
						gameSave.removeAds = 0;
					}
				}
			}
			
			// 99 and 0 are special buyTime values. Any other positive value is a one-day window
			// that resets to 0 when it runs out.
			if(gameSave.buyTime != 99 && gameSave.buyTime > 0){
				DateTime timeNow = System.DateTime.Now;
				TimeSpan buySpan = buyTime.Subtract(timeNow);
				
			
				if(buySpan.TotalSeconds <= 0){
					gameSave.buyTime = 0;
				}
			}

			// isVIP is set to true on every frame while an expiry is stored. When the expiry
			// passes, VIP is cleared and the store is queried again, and onQuerySubscription may
			// restore it.
			if(gameSave.vipExpirationDate > 0){
				isVIP = true;
				vipSpan = vipDateTime.Subtract(System.DateTime.Now);
				
				if(vipSpan.TotalSeconds <= 0){
					isVIP = false;
					gameSave.vipExpirationDate = 0;
					ZendeNex.QuerySubscription(this.gameObject, "onQuerySubscription", new string[]{IAB_SUBSCRIPTION});
				}
			}
		}
	}

	/// <summary>
	/// Starts Loading_Fast only if nothing is playing. Stops with Loading_Out only if something is
	/// playing, so repeated calls do not restart either clip.
	/// </summary>
	public void LoadingAnimation(bool shouldPlay){
		if(shouldPlay){
			if(loading_Anim.isPlaying == false){
				loading_Anim.Play("Loading_Fast");
			}
		}
		else{
			if(loading_Anim.isPlaying){
				loading_Anim.Play("Loading_Out");
			}
		}
	}

	/// <summary>
	/// Advances at most one step per frame for the current scene. Most steps either wait for an
	/// animation or callback, or assign the next state directly.
	/// </summary>
	private void SceneControl(){
		switch(currentScene){

			case CurrentScene.Init:
				switch (sceneState){

					// Boot begins here. Input is blocked, and the state waits until OnLoginSuccess
					// sets LoadingSave, or sets Initialization again to retry the login.
					case State.Initialization:
						
						canTouch = false;
						sceneState = State.WaitingForCallBack;
						LoadingAnimation(true);

						ZendeNexGamble.Login(this, this.gameObject, "OnLoginSuccess", null);
						
					break;
					
					case State.LoadingSave:
						// An absent, empty or "{}" save is skipped, so the fresh GameSave defaults
						// stay in place.
						if(ZendeNex.GetGameData() != null && ZendeNex.GetGameData() != string.Empty && ZendeNex.GetGameData() != "{}"){
							var jsonString = JSON.JsonDecode(ZendeNex.GetGameData());
							LoadSave(jsonString);
						}
						sceneState = State.QueryTreasure;
					break;
					
					// Online, the state waits for the Treasure callback, which sets GettingName
					// because the scene is not Chest. Offline, the treasure query is skipped.
					case State.QueryTreasure:
						if(ZendeNex.HasNetwork()){
							sceneState = State.WaitingForCallBack;
							ZendeNexGamble.QueryGambleTreasure(this, this.gameObject, "Treasure", new int[]{-200, -500, -501});
						}
						else{
							sceneState = State.GettingName;
						}
					break;

					case State.GettingName:
						// Naming runs only on first play. The platform user name comes first, then
						// ZendeNex.GetUserName(), then the default Player. IsFirstTime is cleared
						// and saved so this runs once.
						if(gameSave.IsFirstTime){
							if(ZendeNex.HasNetwork()){
								if(ZendeNex.GetPlatformUser() != null && !string.IsNullOrEmpty(ZendeNex.GetPlatformUser().name)){
						            var playerName = ZendeNex.GetPlatformUser().name;

						            // Drops characters from the end until the name fits in 15
						            // UTF-8 bytes. A name of eight 3-byte characters (24 bytes) is
						            // cut to five characters (15 bytes).
						            var byteCount = Encoding.UTF8.GetBytes(playerName);
						            while (byteCount.Length > 15)
						            {
						                    playerName = playerName.Remove(playerName.Length - 1);
						                    byteCount = Encoding.UTF8.GetBytes(playerName);
						            }
						            
						            gameSave.PlayerName = playerName;
						            ZendeNex.UploadUserName(gameSave.PlayerName, this.gameObject, string.Empty, string.Empty);
								}
								else if(ZendeNex.GetUserName() != null && ZendeNex.GetUserName() != string.Empty){
									gameSave.PlayerName = ZendeNex.GetUserName();
								}
								else{
									gameSave.PlayerName = defaultName;
								}
							}
							else if(ZendeNex.GetUserName() != null && ZendeNex.GetUserName() != string.Empty){
								gameSave.PlayerName = ZendeNex.GetUserName();
							}
							else{
								gameSave.PlayerName = defaultName;
							}

							gameSave.IsFirstTime = false;
							SaveGame();
						}

						sceneState = State.LoadingProfile;
					break;
					
					case State.LoadingProfile:

						if(ZendeNex.HasNetwork()){
							if(ZendeNex.GetPlatformUser() != null && ZendeNex.GetPlatformUser().image != null){
								// LoadProfile has no wait before its first yield, so the picture
								// is set within this call and the next step can follow on the next
								// frame.
								StartCoroutine(LoadProfile());
							}
							else{
								selfTexture = originalTexture;
							}
						}
						else{
							selfTexture = originalTexture;
						}

						sceneState = State.LoadingHistory;
					break;
					
					// Decodes each stored history slot into historyData for the history screen and
					// the win-rate calculations.
					case State.LoadingHistory:
						historyData = new List<Hashtable>();
				
						for(int i = 0 ; i < gameSave.gameHistory.Length ; i ++){
							if(gameSave.gameHistory[i] != null){
								object temp = JSON.JsonDecode(gameSave.gameHistory[i]);
								Hashtable table = (Hashtable)temp;

								historyData.Add(table);
							}
						}

						sceneState = State.LoadingAvatarFrames;
						break;
					
					case State.LoadingAvatarFrames:
						// The first 10 frames (S1 to S10) get level 0. The next 50 come in 10
						// groups of 5, and group i gets level i·10: 0 for 1_x, 10 for 2_x, up to
						// 90 for 10_x.
						for(int i = 0 ; i < 10 ; i ++){
							gameSave.avatarFrames[i].level = 0;
						}
						
						int counter = 10;
						
						for(int i = 0 ; i < 10 ; i ++){
							for(int j = 0 ; j < 5 ; j ++){
								gameSave.avatarFrames[counter].level = (i * 10 - 10) + 10;
								counter ++;
							}
						}
						
						// The current frame is drawn onto the player profile before the profile
						// transform is stored for GetPlayerProfile.
						purchase_Manager.ChangeAvatarFrame(profileSprite, gameSave.CurrentAvatarFrame);
						
						playerProfileTransform = profileSprite.transform;

						sceneState = State.FinalSetUp;
					break;
					
					case State.FinalSetUp:
					
						// Volumes and timed purchases are restored here. Each timestamp is
						// converted only when positive, so the 0, -99 and 99 values never become
						// dates.
						currentLevel 		= 1;
						
						musicVolume 		= CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetFloat("MusicVolume", 1);
						effectVolume 		= CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetFloat("EffectVolume", 1);
						
						for(int i = 0 ; i < music_AudioPlayers.Length ; i ++){
							music_AudioPlayers[i].volume = musicVolume;
						}
						
						for(int i = 0 ; i < effect_AudioPlayers.Length ; i ++){
							effect_AudioPlayers[i].volume = effectVolume;
						}
					
						if(gameSave.expDoubleTime > 0){
							expDoubleTime = ReturnTimestamp(gameSave.expDoubleTime);
						}
					
						if(gameSave.removeCommision > 0){
							removeCommision = ReturnTimestamp(gameSave.removeCommision);
						}
					
						if(gameSave.removeAds > 0){
							removeAds = ReturnTimestamp(gameSave.removeAds);
						}
						
						if(gameSave.buyTime != 99 && gameSave.buyTime > 0){
							buyTime = ReturnTimestamp(gameSave.buyTime);
						}
						
						if(gameSave.vipExpirationDate > 0){
							vipDateTime = ReturnTimestamp(gameSave.vipExpirationDate);
						}

						sceneState = State.QueryIAB;	
					break;
					
					case State.QueryIAB:
						// The state moves to VersionCheck before the item query. onQueryItems
						// fills the prices and then calls version_Control.VersionUpdate, and the
						// state does not change here after that.
						sceneState = State.VersionCheck;
						ZendeNex.QueryItems(this.gameObject, "onQueryItems", new string[]{IAB_ITEM_PILE, IAB_ITEM_POUCH
							, IAB_ITEM_BAG, IAB_ITEM_BOX, IAB_ITEM_CRATE});
					break;
					
					case State.EnteringMenu:

						CurrencyUpdate();
						WinRateUpdate();

						currentScene 			= CurrentScene.Menu;
						destinationScene 		= CurrentScene.Menu;

						sceneState 				= State.Reset;
						
						levelInfo	= GetLevelInfo();

						bootupComplete = true;
					break;
				}
			break;

			case CurrentScene.Menu:
				switch (sceneState){

					case State.Reset:

						// Starts the menu music and the menu's intro. WaitingForMenuAnimation then
						// calls MenuAnimation every frame until another step changes the state.
						LoadingAnimation(true);
						menu_AudioPlayer.Play();

						menu_Manager.Initialization();
						sceneState = State.WaitingForMenuAnimation;
					break;

					case State.WaitingForMenuAnimation:
						menu_Manager.MenuAnimation();
					break;

					case State.SignInCheck:
						LoadingAnimation(false);
						// Marks the sign-in screen as opened from the menu, which changes how
						// RequestSignInSuccess handles an already-signed-in day.
						signIn_Manager.isFromMenu = true;
						SceneTransition(currentScene, CurrentScene.SignIn);
					break;

					case State.QuerySignIn:
						// The reply goes to RequestSignInSuccess. Outside the SignIn scene it
						// refreshes the quest counts and sends the menu back to Initialization.
						// Offline, the state goes straight to Initialization.
						sceneState = State.WaitingForSignIn;

						if(ZendeNex.HasNetwork()){
							ZendeNexGamble.QueryGambleSignIn(this, this.gameObject, "RequestSignInSuccess", new int[]{-200, -500, -501});
						}
						else{
							sceneState = State.Initialization;
						}
					break;

					case State.Initialization:
						// Refreshes the menu and asks for a lobby message. OnMessageCallBack
						// either shows that message or, when there is none, sets
						// WaitingForAnimation.
						preventDulplicateName = new List<string>();

						sceneState = State.WaitingForCallBack;
						LoadingAnimation(false);
						menu_Manager.UpdateCurrency(false, false);
						menu_Manager.UpdateText();

						menu_Manager.ButtonIn();
						menu_Manager.UpdateIcons();

						ZendeNex.GetLobbyPopupMessage(this.gameObject, "OnMessageCallBack", hasPlayed);
					break;

					case State.WaitingForAnimation:

						// Fades the menu music toward musicVolume, covering about a third of the
						// remaining gap per second, until the menu animation ends and input is
						// enabled.
						menu_AudioPlayer.volume = Mathf.Lerp(menu_AudioPlayer.volume, musicVolume, Time.deltaTime * 3);
								
						if(!menu_Manager.IsPlaying(string.Empty)){
							canTouch = true;
							menu_Manager.Idle();
							sceneState = State.Listening;
						}
					break;
					
					case State.Transition:
						
						// Going to SignIn skips the button exit animation.
						if(destinationScene != CurrentScene.SignIn)
							menu_Manager.ButtonOut();

						sceneState = State.ClosingUp;
						break;
						
					case State.ClosingUp:

						// Gameplay is entered behind the menu mask. Any other destination switches
						// scenes as soon as the buttons have left.
						if(!(menu_Manager.IsPlaying("Menu_Button_Out"))){
							
							if(destinationScene == CurrentScene.Gameplay){
								menu_Manager.MaskIn();
								sceneState = State.EnteringGamePlay;
							}
							else{
								menu_Manager.menu_Anim.Stop();
								currentScene = destinationScene;	
								sceneState = State.Initialization;
							}
						}
					break;

					case State.EnteringGamePlay:
						// Fades the menu music out while the mask closes. Once the mask is fully
						// in, gameplay is activated and the state reset starts the Gameplay
						// scene's Initialization.
						menu_AudioPlayer.volume = Mathf.Lerp(menu_AudioPlayer.volume, 0, Time.deltaTime * 3);
								
						if(!menu_Manager.IsPlaying("Menu_Mask_In")){
							menu_Manager.menu_Anim.Stop();
							currentScene = destinationScene;	
							ActivateGamePlay();
							menu_Manager.MaskOut();
							menu_AudioPlayer.Stop();

							sceneState = State.Initialization;
						}
					break;
				}
			break;
		
			case CurrentScene.Personal:
				switch (sceneState){
					
					// The sub screens share one lifecycle. LoadBulkTextures with sceneChange true
					// leaves the state at LoadingComplete within this call, the manager animates
					// in, Listening handles the screen, Transition animates out, and ClosingUp
					// hands over to destinationScene.
					case State.Initialization:
					
						canTouch = false;
						LoadBulkTextures(personalInfo_Materials, "PersonalInfo", true, false, false);
						
						break;
						
					case State.LoadingComplete:
					
						personalInfo_Manager.Initialization();
						sceneState = State.WaitingForAnimation;
						break;
					
					case State.WaitingForAnimation:
						if(!personalInfoManager.IsPlaying()){
							canTouch = true;
							sceneState = State.Listening;
						}
						break;
					
					case State.Listening:
						// While the screen is listening, buffs are checked every frame so
						// remaining times stay current.
						personalInfo_Manager.BuffCheck();
						break;
					
					case State.Transition:
						personalInfo_Manager.Transition();
						sceneState = State.ClosingUp;
						canTouch = false;
						break;
					
					case State.ClosingUp:
						
						if(!personalInfo_Manager.IsPlaying()){
							sceneState = State.Initialization;
							currentScene = destinationScene;
							personalInfo_Manager.Close();
						}
						break;
				}
			break;
			
			case CurrentScene.Purchase:
				switch (sceneState){
					
					case State.Initialization:
					
						canTouch = false;
						LoadBulkTextures(purchase_Materials, "Purchase", true, false, false);
						
						break;
						
					case State.LoadingComplete:
					
						purchase_Manager.Initialization(currentPurchasePage);
						sceneState = State.WaitingForAnimation;
						break;
					
					case State.WaitingForAnimation:
						if(!purchase_Manager.IsPlaying()){
							canTouch = true;
							sceneState = State.Listening;
						}	
						break;
					
					case State.Listening:
						purchase_Manager.UpdateInformation();
						break;
					
					case State.Transition:
						purchase_Manager.Transition();
						sceneState = State.ClosingUp;
						canTouch = false;
						break;
					
					case State.ClosingUp:
						if(!purchase_Manager.IsPlaying()){
							sceneState = State.Initialization;
							currentScene = destinationScene;
							purchase_Manager.Close();
						}
						break;
				}
			break;
		
			case CurrentScene.Quest:
				switch (sceneState){
					
					case State.Initialization:
						canTouch = false;
						LoadBulkTextures(qadaily_Materials, "Q&A&Daily", true, false, false);
						
						break;
						
					case State.LoadingComplete:

						questAchievement_Manager.Initialization(currentPage);
						sceneState = State.WaitingForAnimation;
						break;
					
					case State.WaitingForAnimation:

						// The screen's information is refreshed during the intro animation as well
						// as while listening.
						questAchievement_Manager.UpdateInformation();
					
						if(!questAchievement_Manager.IsPlaying()){
							canTouch = true;
							sceneState = State.Listening;
						}
						break;
					
					case State.Listening:
						questAchievement_Manager.UpdateInformation();
						break;
						
					case State.Transition:
						questAchievement_Manager.Transition();
						sceneState = State.ClosingUp;
						canTouch = false;
						break;

					case State.ClosingUp:

					if(!questAchievement_Manager.IsPlaying()){
						sceneState = State.Initialization;
						currentScene = destinationScene;
						questAchievement_Manager.Close();
					}
					break;
				}
			break;
			
			case CurrentScene.Titles:
				switch (sceneState){
					
					case State.Initialization:
						canTouch = false;
						break;

					case State.LoadingComplete:
						titles_Manager.Initialization(currentUpgradePage);
						sceneState = State.WaitingForAnimation;
						break;
					
					case State.WaitingForAnimation:
						titles_Manager.UpdateInformation();
						
						if(!titles_Manager.IsPlaying()){
							canTouch = true;
							sceneState = State.Listening;
						}
						break;
					
					case State.Listening:
						titles_Manager.UpdateInformation();
						break;
					
					case State.WaitingForUpgrade:
						// Waits for the upgrade animation to finish, then shows the success popup
						// and returns to Listening. Touch stays blocked while the state is
						// WaitingForUpgrade.
						if(titles_Manager.upgrade_Anim.isPlaying == false){
							popUp_Manager.Initialization(TextString(MESSAGE, TEXT_NOTICE_COINUPGRADE_SUCCESS, language_Type), new string[]{BTN_TEXT_SUBMIT}, 11);
							sceneState = State.Listening;
						}
						break;

					case State.Transition:
						titles_Manager.Transition();
						sceneState = State.ClosingUp;
						canTouch = false;
						break;
					
					case State.ClosingUp:
						if(!titles_Manager.IsPlaying()){
							sceneState = State.Initialization;
							currentScene = destinationScene;
							titles_Manager.Close();
						}
						break;
				}
			break;
			
			case CurrentScene.WIP:
				switch (sceneState){
					
					// The WIP screen loads no textures and moves straight to its animation.
					case State.Initialization:
						canTouch = false;
						wip_Manager.Initialization();
						sceneState = State.WaitingForAnimation;
						break;
					
					case State.WaitingForAnimation:
						if(!wip_Manager.IsPlaying()){
							canTouch = true;
							sceneState = State.Listening;
						}
						break;

					case State.Transition:
						wip_Manager.Transition();
						sceneState = State.ClosingUp;
						canTouch = false;
						break;
					
					case State.ClosingUp:
						if(!wip_Manager.IsPlaying()){
							sceneState = State.Initialization;
							currentScene = destinationScene;
						}
						break;
				}
			break;
			
			case CurrentScene.Friend:
				switch (sceneState){
					
					case State.Initialization:

						break;
					
					case State.LoadingComplete:
						sceneState = State.QueryInvite;
					break;
					
					case State.QueryInvite:
						
						// Online, the reply goes to RequestFriendSuccess. Offline, the state stays
						// at QueryInvite behind an error popup.
						if(ZendeNex.HasNetwork()){
							LoadingAnimation(true);

							sceneState = State.WaitingForCallBack;
							ZendeNexGamble.QueryGambleInvite(this, this.gameObject, "RequestFriendSuccess", new int[]{-200, -500, -501});
						}
						else{
							LoadingAnimation(false);
							
							popUp_Manager.Initialization(TextString(MESSAGE, TEXT_ERROR_FRIEND, language_Type), new string[]{BTN_TEXT_SUBMIT}, 0);
						}
					break;
					
					case State.WaitingForAnimation:
						if(!friend_Manager.IsPlaying()){
							sceneState = State.Listening;
						}	
						break;
					
					case State.Listening:
						friend_Manager.UpdateInformation();
						break;

					case State.Transition:
						friend_Manager.Transition();
						sceneState = State.ClosingUp;
						break;
					
					case State.ClosingUp:
						if(!friend_Manager.IsPlaying()){
							sceneState = State.Initialization;
							currentScene = destinationScene;
							friend_Manager.Close();
						}
						break;
				}
			break;
			
			case CurrentScene.Leaderboard:
				switch (sceneState){
					
					case State.Initialization:
						
						canTouch = false;
						LoadingAnimation(true);

						// The leaderboard also loads the personal-info textures, using the second
						// material set turned on by the fourth argument.
						LoadBulkTextures(leaderboard_Materials, "Leaderboard", true, true, false, personalInfo_Materials, "PersonalInfo");
						break;
						
					case State.LoadingComplete:

						sceneState = State.QueryLeaderboards;
					break;
					
					case State.QueryLeaderboards:

						if(ZendeNex.HasNetwork()){
							LoadingAnimation(true);

							sceneState = State.WaitingForCallBack;
							ZendeNexGamble.QueryGambleRanking(this, this.gameObject, "RequestLeaderboardsSuccess", new int[]{-200, -500, -501});
						}
						else{
							LoadingAnimation(false);

							popUp_Manager.Initialization(TextString(MESSAGE, TEXT_ERROR_LEADERBOARD, language_Type), new string[]{BTN_TEXT_SUBMIT}, 0);
						}
					break;
					
					case State.WaitingForAnimation:

						if(!leaderboards_Manager.IsPlaying()){
							canTouch = true;
							sceneState = State.Listening;
						}
					break;

					case State.Listening:
						leaderboards_Manager.UpdateInformation();
						break;
						
					case State.Transition:
						leaderboards_Manager.Transition();
						sceneState = State.ClosingUp;
						canTouch = false;
						break;

					case State.ClosingUp:

					if(!leaderboards_Manager.IsPlaying()){
						sceneState = State.Initialization;
						currentScene = destinationScene;
						leaderboards_Manager.Close();
					}

					break;
				}
			break;
			
			case CurrentScene.Chest:
				switch (sceneState){
					
					case State.Initialization:
						canTouch = false;
						LoadBulkTextures(chest_Materials, "Chest", true, false, false);
						
						break;
						
					case State.LoadingComplete:
						sceneState = State.QueryTreasure;
						break;
						
					case State.QueryTreasure:

						// The reply goes to Treasure, which for the Chest scene starts the chest
						// screen's animation.
						if(ZendeNex.HasNetwork()){
							LoadingAnimation(true);

							sceneState = State.WaitingForCallBack;
							ZendeNexGamble.QueryGambleTreasure(this, this.gameObject, "Treasure", new int[]{-200, -500, -501});
						}
						else{
							LoadingAnimation(false);
							
							popUp_Manager.Initialization(TextString(MESSAGE, TEXT_ERROR_CHEST, language_Type), new string[]{BTN_TEXT_SUBMIT}, 0);
						}
					break;
					
					case State.WaitingForAnimation:
						if(!chestManager.isPlaying()){
							canTouch = true;
							sceneState = State.Listening;
						}
						
						break;

					case State.Listening:
						chestManager.Listening();
						break;

					case State.Transition:
						chestManager.Transition();
						sceneState = State.ClosingUp;
						canTouch = false;
						break;

					case State.ClosingUp:

					if(!chestManager.isPlaying()){
						sceneState = State.Initialization;
						currentScene = destinationScene;
						chestManager.Close();
					}

					break;
				}
			break;
			
			case CurrentScene.SignIn:
				switch (sceneState){
					
					case State.Initialization:
						canTouch = false;
						// Resets the timer that the AutoReturning step uses.
						timer = 0f;
						LoadBulkTextures(signIn_Materials, "SignIn", true, false, false);
						
						break;
						
					case State.LoadingComplete:

						LoadingAnimation(true);
						sceneState = State.QuerySignIn;
						break;

					case State.QuerySignIn:

						if(ZendeNex.HasNetwork()){
							sceneState = State.WaitingForCallBack;
							ZendeNexGamble.QueryGambleSignIn(this, this.gameObject, "RequestSignInSuccess", new int[]{-200, -500, -501});
						}
						else{
							LoadingAnimation(false);
							
							popUp_Manager.Initialization(TextString(MESSAGE, TEXT_ERROR_SIGNIN, language_Type), new string[]{BTN_TEXT_SUBMIT}, 0);
						}
					break;
					
					case State.WaitingForAnimation:

						if(!signInManager.isPlaying()){
							canTouch = true;
							sceneState = State.Listening;
						}
						
						break;
						
					case State.Transition:
						signInManager.Transition();
						sceneState = State.ClosingUp;
						canTouch = false;
						break;
						
					case State.ClosingUp:

						if(!signInManager.isPlaying()){
							sceneState = State.Initialization;
							currentScene = destinationScene;
							signInManager.Close();
						}

						break;

					case State.AutoReturning:

						// Three seconds after entering AutoReturning, the sign-in screen starts
						// its exit toward the menu.
						timer += Time.deltaTime;

						if(timer >= 3){
							destinationScene = CurrentScene.Menu;
							sceneState = State.Transition;
							timer = 0;
						}
					break;
				}
			break;

			case CurrentScene.Daily:
				switch (sceneState){
					
					case State.Initialization:
						
						canTouch = false;
						LoadBulkTextures(qadaily_Materials, "Q&A&Daily", true, false, false);
						
						break;

					case State.LoadingComplete:
						
						dailyManager.Initialization(currentDailyPage);
						dailyManager.UpdateInformation();
						sceneState = State.WaitingForAnimation;
						break;
					
					case State.WaitingForAnimation:
						if(!dailyManager.IsPlaying()){
							canTouch = true;
							sceneState = State.Listening;
						}	
						break;
					
					case State.Listening:
						dailyManager.UpdateInformation();
						break;
						
					case State.Transition:
						dailyManager.Transition();
						sceneState = State.ClosingUp;
						canTouch = false;
						break;
					
					case State.ClosingUp:
						if(!dailyManager.IsPlaying()){
							
							// Starting a game from this screen closes it behind the menu mask. The
							// random-user query, or its offline fallback through RandomUser, leads
							// to EnteringGamePlay.
							if(destinationScene == CurrentScene.Gameplay){
								menuManager.MaskIn();
								dailyManager.Close();
								canTouch = true;

								if(ZendeNex.HasNetwork()){
									sceneState = State.WaitingForCallBack;
									isQuering = true;
									ZendeNexGamble.QueryRandomUser(this, this.gameObject, "onRandomUserQuery", new int[]{-200, -500, -501});
								}
								else{
									sceneState = State.EnteringGamePlay;
								}
							}
							else{
								sceneState = State.Initialization;
								currentScene = destinationScene;
								dailyManager.Close();
							}
						}
						break;
					
					case State.EnteringGamePlay:

						// Fades the menu music out while the mask closes, then activates gameplay.
						// The GamePlayEntered step waits for the mask to open before switching the
						// scene.
						menu_AudioPlayer.volume = Mathf.Lerp(menu_AudioPlayer.volume, 0, Time.deltaTime * 3);
								
						if(!menuManager.IsPlaying("Menu_Mask_In")){
							menu_AudioPlayer.Stop();
							menuManager.MaskOut();
							ActivateGamePlay();
							sceneState = State.GamePlayEntered;
						}
					break;
					
					case State.GamePlayEntered:
						if(!menuManager.IsPlaying("Menu_Mask_Out")){
							sceneState = State.Initialization;
							currentScene = destinationScene;
						}
					break;
				}
			break;
			
			case CurrentScene.Setting:
				switch (sceneState){
					
					case State.Initialization:
						
						canTouch = false;
						LoadBulkTextures(setting_Materials, SETTING, true, false, false);
						
						break;
					
					case State.LoadingComplete:

						settingManager.Initialization();
						sceneState = State.WaitingForAnimation;
						break;
					
					case State.WaitingForAnimation:
						if(!settingManager.isPlaying()){
							canTouch = true;
							sceneState = State.Listening;
						}
						break;
												
					case State.Transition:
						settingManager.Transition();
						sceneState = State.ClosingUp;
						canTouch = false;
						break;
					
					case State.ClosingUp:
						if(!settingManager.isPlaying()){
							sceneState = State.Initialization;
							currentScene = destinationScene;
							settingManager.Close();
						}
						break;
				}
			break;
			
			case CurrentScene.Rename:
				switch (sceneState){
					
					case State.Initialization:
						
						canTouch = false;
						renameManager.Initialization();
						sceneState = State.WaitingForAnimation;
						break;
					
					case State.WaitingForAnimation:
						if(!renameManager.IsPlaying()){
							canTouch = true;
							sceneState = State.Listening;
						}
						break;

					case State.Listening:
						renameManager.UpdateInformation();
						break;

					case State.Transition:
						renameManager.Transition();
						sceneState = State.ClosingUp;
						canTouch = false;
						break;
					
					case State.ClosingUp:
						if(!renameManager.IsPlaying()){
							sceneState = State.Initialization;
							currentScene = destinationScene;
							renameManager.Close();
						}
						break;
				}
			break;
			
			case CurrentScene.Level:
				switch (sceneState){
					
					case State.Initialization:
						
						canTouch = false;
						LoadBulkTextures(levels_Materials, LEVEL, true, false, false);

						break;
					
					case State.LoadingComplete:
						
						levelManager.Initialization();
						sceneState = State.WaitingForAnimation;
						break;
					
					case State.WaitingForAnimation:
						if(!levelManager.IsPlaying()){
							canTouch = true;
							sceneState = State.Listening;
						}
						break;
					
					case State.Listening:
						break;
					
					case State.Transition:
						levelManager.Transition();
						sceneState = State.ClosingUp;
						canTouch = false;
						break;
					
					case State.ClosingUp:
						if(!levelManager.IsPlaying()){
							if(destinationScene == CurrentScene.Gameplay){
								menuManager.MaskIn();
								levelManager.Close();
								canTouch = true;

								if(ZendeNex.HasNetwork()){
									sceneState = State.WaitingForCallBack;
									isQuering = true;
									ZendeNexGamble.QueryRandomUser(this, this.gameObject, "onRandomUserQuery", new int[]{-200, -500, -501});
								}
								else{
									sceneState = State.EnteringGamePlay;
								}
							}
							else{
								sceneState = State.Initialization;
								currentScene = destinationScene;
								levelManager.Close();
							}
						}
						break;

					case State.EnteringGamePlay:

						menu_AudioPlayer.volume = Mathf.Lerp(menu_AudioPlayer.volume, 0, Time.deltaTime * 3);
								
						if(!menuManager.IsPlaying("Menu_Mask_In")){
							menu_AudioPlayer.Stop();
							menuManager.MaskOut();
							ActivateGamePlay();
							sceneState = State.GamePlayEntered;
						}
					break;

					case State.GamePlayEntered:
						if(!menuManager.IsPlaying("Menu_Mask_Out")){
							sceneState = State.Initialization;
							currentScene = destinationScene;
						}
					break;
				}
			break;
			
			case CurrentScene.Gameplay:
				switch (sceneState){
					
					case State.Initialization:
					
						if(!gamePlay_Manager.gameplay_AudioPlayer.isPlaying){
							gamePlay_Manager.gameplay_AudioPlayer.Play();
							gamePlay_Manager.gameplay_AudioPlayer.volume = musicVolume;
						}

						sceneState = State.WaitingForCallBack;
						
						StartCoroutine(gamePlayManager.DrawCards());

						break;
					
					case State.Playing:
						// Each frame runs the card logic, then reads gameplay touches.
						gamePlay_Manager.PlayCards();
						gamePlay_Manager.TouchDetection();
						break;
					
					// The settings overlay opens and closes over the game. CloseSetting returns to
					// Playing once the overlay's animation ends.
					case State.InitializingSetting:
						setting_Manager.Initialization();
						sceneState = State.WaitingForAnimation;
						break;
					
					case State.WaitingForAnimation:
						if(!setting_Manager.isPlaying()){
							sceneState = State.Listening;
						}
						break;
					
					case State.TransitionSetting:
						setting_Manager.Transition();
						sceneState = State.CloseSetting;
						break;
					
					case State.CloseSetting:
						if(!setting_Manager.isPlaying()){
							sceneState = State.Playing;
							setting_Manager.Close();
						}
						break;
					
					case State.LeavingGamePlay:
						// Leaving the game closes settings and brings in the menu mask.
						// EnteringMenu fades the game music and swaps the screens once both
						// animations are done.
						setting_Manager.Transition();
						menu_Manager.MaskIn();	
						sceneState = State.EnteringMenu;
						break;
						
					case State.EnteringMenu:

						gamePlay_Manager.gameplay_AudioPlayer.volume = Mathf.Lerp(gamePlay_Manager.gameplay_AudioPlayer.volume, 0, Time.deltaTime * 3);
						
						if(!menu_Manager.IsPlaying("Menu_Mask_In") && !setting_Manager.isPlaying()){
							menu_Manager.MaskOut();
							menu_AudioPlayer.Play();
							gamePlay_Manager.gameplay_AudioPlayer.Stop();
							
							DeactivateGamePlay();
							setting_Manager.Close();
							sceneState = State.ClosingUp;
						}
						break;
						
					case State.ClosingUp:
						if(!menu_Manager.IsPlaying("Menu_Mask_Out")){
							currentScene = CurrentScene.Menu;
							sceneState = State.Initialization;
						}
						break;
						
					case State.EnteringGameOver:
						// Waits for the gameplay animation to end before switching to the GameOver
						// scene.
						if(!gamePlay_Manager.isPlaying()){
							currentScene = CurrentScene.GameOver;
							sceneState = State.Initialization;
						}
						break;
				}
			break;

			case CurrentScene.GameOver:
				switch (sceneState){
					
					case State.Initialization:

						// Starts the game-over screen and its music. The ShowAd step crossfades
						// the music while the end animation plays.
						gameOver_Manager.Initialization();
						gameOver_Manager.gameOver_AudioPlayer.Play();
						sceneState = State.ShowAd;
						break;

					case State.ShowAd:
						gamePlay_Manager.gameplay_AudioPlayer.volume = Mathf.Lerp(gamePlay_Manager.gameplay_AudioPlayer.volume, 0, Time.deltaTime * 3);
						gameOver_Manager.gameOver_AudioPlayer.volume = Mathf.Lerp(gameOver_Manager.gameOver_AudioPlayer.volume, musicVolume, Time.deltaTime * 3);

						// After the end animation, the state waits for a response. An ad is shown
						// unless ads are removed (removeAds not 0).
						if(gameOver_Manager.gameOverEnd_Anim.IsPlaying("GameOver_End_In") == false){
							gameOver_Manager.CheckInGameAlert();

							sceneState = State.WaitingForResponse;
							gamePlay_Manager.gameplay_AudioPlayer.Stop();
							gameOver_Manager.GameOver();

							if(gameSave.removeAds == 0){
								ZendeNex.ShowAd();
							}
						}
						break;
					
					case State.Calculating:
						// Waits for the GameOver_In clip to finish, then asks the game-over
						// manager for the next value and waits for the calculation.
						if(gameOver_Manager.anim_GameOver.IsPlaying("GameOver_In") == false){

							sceneState = State.WaitingForCalculation;
							gameOverManager.NextValue();
						}		
						break;
					
					case State.Transition:
						// The return to the menu runs in three steps: the mask closes, the menu is
						// restored behind it and gameplay is deactivated, then the mask opens and
						// the scene changes.
						gameOver_Manager.Reset();
						gameOver_Manager.gameOver_AudioPlayer.Stop();
						menu_Manager.MaskIn();	
						menu_Manager.UpdateCurrency(false, false);
						sceneState = State.WaitingForAnimation;
						break;
						
					case State.WaitingForAnimation:

						gamePlay_Manager.gameplay_AudioPlayer.volume = Mathf.Lerp(gamePlay_Manager.gameplay_AudioPlayer.volume, 0, Time.deltaTime * 3);

						if(!menu_Manager.IsPlaying("Menu_Mask_In")){
							menu_Manager.MaskOut();
							menu_AudioPlayer.Play();
							gamePlay_Manager.gameplay_AudioPlayer.Stop();
							DeactivateGamePlay();
							sceneState = State.EnteringMenu;
						}

						break;
						
					case State.EnteringMenu:

						menu_AudioPlayer.volume = Mathf.Lerp(menu_AudioPlayer.volume, musicVolume, Time.deltaTime * 3);

						if(!menu_Manager.IsPlaying("Menu_Mask_Out")){
							menu_Manager.UpdateCurrency(false, false);
							currentScene = destinationScene;
							sceneState = State.Initialization;
						}

						break;
					
					case State.Reset:
						gameOver_Manager.Reset();
						sceneState = State.NextGame;
						break;
					
					case State.NextGame:
						// Picks the follow-up popup after a game. The number passed after the
						// buttons is a key read by popUp_Manager, and the state waits for the
						// player's answer.
						if(!gameOver_Manager.isPlaying()){

							sceneState = State.WaitingForResponse;
							
							// After a win, the offer depends on whether any of the three CPUs has
							// dropped below this level's entry condition.
							if(gamePlay_Manager.didPlayerWin){
								if(gamePlay_Manager.cpu_1_Currency < levelInfo[currentLevel - 1].condition
									|| gamePlayManager.cpu_2_Currency < levelInfo[currentLevel - 1].condition
									|| gamePlayManager.cpu_3_Currency < levelInfo[currentLevel - 1].condition){
								
									popUpMessageManager.Initialization(TextString(MESSAGE, TEXT_GAMEPLAY_CPUBANKCRUPT, language_Type), new string[]{BTN_TEXT_SUBMIT}, 2);
								}
								else{
									popUpMessageManager.Initialization(TextString(MESSAGE, TEXT_GAMEPLAY_ADD, language_Type), new string[]{BTN_TEXT_NO, BTN_TEXT_YES}, 3);
								}	
							}
							else{
								
								// After a loss, checks run in order. First, the player cannot
								// afford this level. Next, a CPU cannot afford it. Next, the
								// player can afford the next level (below level 280). Last, the
								// choice depends on forceBet.
								if(gameSave.Currency < levelInfo[currentLevel - 1].condition){
									popUpMessageManager.Initialization(TextString(MESSAGE, TEXT_GAMEPLAY_NOTENOUGHMONEY, language_Type), new string[]{BTN_TEXT_SUBMIT}, 4);
								}
								else if(gamePlay_Manager.cpu_1_Currency < levelInfo[currentLevel - 1].condition
									|| gamePlay_Manager.cpu_2_Currency < levelInfo[currentLevel - 1].condition
									|| gamePlay_Manager.cpu_3_Currency < levelInfo[currentLevel - 1].condition){
								
									popUpMessageManager.Initialization(TextString(MESSAGE, TEXT_GAMEPLAY_CPUBANKCRUPTS, language_Type), new string[]{BTN_TEXT_SUBMIT}, 2);
								}
								else if(currentLevel < 280 && gameSave.Currency >= levelInfo[currentLevel].condition){
									popUpMessageManager.Initialization(TextString(MESSAGE, TEXT_GAMEPLAY_TOOMUCH, language_Type), new string[]{BTN_TEXT_NO, BTN_TEXT_YES}, 10);
								}
								else if(gameSave.forceBet > 0){
									popUpMessageManager.Initialization(TextString(MESSAGE, TEXT_GAMEPLAY_AGAINADD, language_Type), new string[]{BTN_TEXT_NO, BTN_TEXT_YES}, 6);
								}
								else{
									popUpMessageManager.Initialization(TextString(MESSAGE, TEXT_GAMEPLAY_AGAIN, language_Type), new string[]{BTN_TEXT_NO, BTN_TEXT_YES}, 7);
								}	
							}

						}
						
						break;
				}
			break;
			
			case CurrentScene.History:
				switch (sceneState){
					
					case State.Initialization:
						canTouch = false;
						LoadBulkTextures(history_Materials, "History", true, false, false);
						
						break;
						
					case State.LoadingComplete:
						
						history_Manager.Initialization();
						sceneState = State.WaitingForAnimation;
						break;
					
					case State.WaitingForAnimation:
						if(!history_Manager.IsPlaying()){
							canTouch = true;
							sceneState = State.Listening;
						}
						break;
					
					case State.Listening:
						history_Manager.UpdateInformation();
						break;
					
					case State.Transition:
						history_Manager.Transition();
						sceneState = State.ClosingUp;
						canTouch = false;
						break;
					
					case State.ClosingUp:
						if(!history_Manager.IsPlaying()){
							sceneState = State.Initialization;
							currentScene = destinationScene;
							history_Manager.Close();
						}
						break;
				}
			break;
		}
	}

	/// <summary>
	/// Does nothing until boot has finished. Regaining focus clears the mission-wall flag and, on
	/// Android, cancels the scheduled notifications.
	/// </summary>
	void OnApplicationFocus(bool focusStatus){
		if(bootupComplete){
			if(focusStatus){
				if(inMissionWall){
					inMissionWall = false;
				}
				
				if(Application.platform == RuntimePlatform.Android){
					ZendeNex.CancelNotification("3000");
					ZendeNex.CancelNotification("4000");
					ZendeNex.CancelNotification("4001");
				}
			}
			else{
			
				if(Application.platform == RuntimePlatform.Android){
					// Schedules a chest notification after the remaining treasure cooldown, given
					// in seconds.
					if(ZendeNexGamble.TreasureCooldown > 0){
						ZendeNex.RegisterNotification("3000", "icon", 
							TextString(OTHERS, "Game", language_Type), 
							TextString(NOTIFICATION, "Chest", language_Type), 
							(int)ZendeNexGamble.TreasureCooldown, 0);
					}
				
					if(isSignedInToday == false){
						// The sign-in reminder is set for 19:00 today, and only if the player has
						// not signed in today and that time is still ahead.
						DateTime tempDate7 =	DateTime.Today.AddDays(0).AddHours(19);
						TimeSpan tempSpan7 = tempDate7.Subtract(System.DateTime.Now);
				
						if(tempSpan7.TotalSeconds > 0){
							ZendeNex.RegisterNotification("4000", "icon", 
								TextString(OTHERS, "Game", language_Type), 
								TextString(NOTIFICATION, "SignIn", language_Type), 
								(int)tempSpan7.TotalSeconds, 0);
						}
					}
				
					// DateTime.Today plus 43 hours is 19:00 tomorrow. This notification is also
					// given 86400, which is one day in seconds.
					DateTime tempDate	=	DateTime.Today.AddDays(0).AddHours(43);
					TimeSpan tempSpan = tempDate.Subtract(System.DateTime.Now);
				
					ZendeNex.RegisterNotification("4001", "icon", 
						TextString(OTHERS, "Game", language_Type), 
						TextString(NOTIFICATION, "SignIn", language_Type), 
						(int)tempSpan.TotalSeconds, (86400));
				}
			}
		}
	}

	public void ActivateGamePlay(){
		// Loads the card textures, then releases the textures of every sub screen through
		// DestroyTextures to free memory while playing.
		LoadBulkTextures(cards_Materials, "GamePlay", true, false, false);
		gamePlay_Obj.SetActive(true);
		gamePlay_Manager.ColorCheck();
		menu_Manager.menu_Obj.SetActive(false);
		DestroyTextures();
	}
	
	public void DeactivateGamePlay(){
		menu_Manager.menu_Obj.SetActive(true);
		gamePlay_Manager.Deactivate();
		// Card textures are only detached from their materials here. Their memory is freed when
		// DestroyTextures next calls Resources.UnloadUnusedAssets.
		DestroyBulkTextures(cards_Materials);
	}

	/// <summary>
	/// Scales the transform by the aspect ratio relative to 16:9. When changePosition is true, it
	/// also moves the transform for the current screen size.
	/// </summary>
	public static void SceneResolution(Transform tempTransform, bool changePosition){
		float scale = (float)Screen.width/(float)Screen.height/1.77777777777778f;
	
		if(changePosition == true){
			Vector3 temp;
	
			// Reads the screen position as if measured on a 1136 by 640 layout, converts it to
			// viewport fractions and maps it back to world space. An axis at 0 is placed at the
			// viewport center, 0.5.
			if(tempTransform.position.x != 0 && tempTransform.position.y != 0){
				temp = Camera.main.WorldToScreenPoint(tempTransform.position);
				temp = new Vector3(temp.x / 1136, temp.y / 640, 0);
			}
			else if(tempTransform.position.x == 0 && tempTransform.position.y != 0){
				temp = Camera.main.WorldToScreenPoint(tempTransform.position);
				temp = new Vector3(0.5f, temp.y / 640, 0);
			}
			else if(tempTransform.position.x != 0 && tempTransform.position.y == 0){
				temp = Camera.main.WorldToScreenPoint(tempTransform.position);
				temp = new Vector3(temp.x / 1136, 0.5f, 0);
			}
			else{
				temp = new Vector3(0.5f, 0.5f, 0);
			}
			
			
			temp = Camera.main.ViewportToWorldPoint(temp);
			tempTransform.position = new Vector3(temp.x, temp.y, tempTransform.position.z);
		}
		
		tempTransform.localScale = new Vector3(scale, scale, 1);
	}
	
	/// <summary>
	/// Applies SceneResolution with repositioning to every transform in the array.
	/// </summary>
	public static void ResolutionCheck(Transform[] tempTransforms){
	
		for(int i = 0 ; i < tempTransforms.Length ; i ++){
			SceneResolution(tempTransforms[i], true);
		}
	
	}

	public static void SceneTransition(CurrentScene fromScene, CurrentScene toScene){
		// Only requests the move. The current scene's Transition and ClosingUp steps run its exit
		// animation before currentScene changes.
		destinationScene = toScene;
		sceneState = State.Transition;
	}
	
	public static string TextString(string parent, string child, string grandChild){
		// An unknown parent makes the foreach throw on null. An unknown child or grandchild
		// returns null, because the empty key is looked up in an empty table.
		Hashtable tempTables 					= (Hashtable)saveTable[parent];
		Hashtable tempChilds 					= new Hashtable();
		string tempString						= string.Empty;
		
		foreach(string key in tempTables.Keys){
			if(key == child){
				tempChilds = (Hashtable)tempTables[key];
				
				foreach(string key_grandChild in tempChilds.Keys){
					if(key_grandChild == grandChild){
						tempString = key_grandChild;
						break;
					}
				}
			}
		}
		
		return (string)tempChilds[tempString];
	}

	/// <summary>
	/// Returns the number of children under a parent. It throws when the parent is absent.
	/// </summary>
	public static int TextStringParentCount(string parent){
		Hashtable tempTables 					= (Hashtable)saveTable[parent];
		int count								= tempTables.Count;

		return count;
	}

	/// <summary>
	/// Returns 0 when the child is missing.
	/// </summary>
	public static int TextStringCount(string parent, string child){
		Hashtable tempTables 					= (Hashtable)saveTable[parent];
		Hashtable tempChilds 					= new Hashtable();
		int count								= 0;

		foreach(string key in tempTables.Keys){
			if(key == child){
				tempChilds = (Hashtable)tempTables[key];
				count = tempChilds.Count;

				break;
			}
		}

		return count;
	}
	
	public static void SaveGame(){
		// Stores the full save through ZendeNex.SaveGameData, then uploads a summary of title
		// level, currency, diamonds, title, games played and won, avatar frame and currency level.
		string data = JSON.JsonEncode(ToHashtable(gameSave));
		ZendeNex.SaveGameData(data);
		
		ZendeNexGamble.UploadGambleData(null, null, string.Empty, null, 
			(int)gameSave.CurrentTitleLevel, gameSave.Currency, (int)gameSave.Diamond, (int)gameSave.CurrentTitle, (int)gameSave.Achievement_Played, (int)gameSave.Achievement_Win,
			gameSave.CurrentAvatarFrame, (int)gameSave.CurrencyLevel);
	}
	
	/// <summary>
	/// Seconds from the 1970 epoch to value. Both sides are in local time, so ReturnTimestamp turns
	/// the result back into the same local moment.
	/// </summary>
	public static long GetTimestamp(DateTime value){
		TimeSpan elapsedTime = value - new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime();
		return (long)elapsedTime.TotalSeconds;
	}
	
	public static DateTime ReturnTimestamp(long value){
		return new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(value).ToLocalTime();
	}
	
	/// <summary>
	/// Number of digits before the decimal point, minus one. For 1234567 the text 1234567.00 gives
	/// 7 digits, so the result is 6.
	/// </summary>
	public static int GetExponent(double n){
		return n.ToString("F", CultureInfo.InvariantCulture).Split('.')[0].Length - 1;
	}
	
	/// <summary>
	/// Divides by 10^e and keeps dsig decimals by truncating the text, padding with zeros. For
	/// example, 1234567 with e 6 and dsig 2 gives 1.23, and 3000000 gives 3.00.
	/// </summary>
	public static string FormatNumber(double n, int e, int dsig) {
		double scaledNum 	= n / Math.Pow(10, e);
		string[] nPieces 	= scaledNum.ToString(CultureInfo.InvariantCulture).Split('.');
		string final 		= long.Parse(nPieces[0]).ToString("N0");
		
		if (dsig > 0) // decimals
			final += "." + (nPieces.Length > 1? nPieces[1].Substring(0, Math.Min(dsig, nPieces[1].Length)): "0").PadRight(dsig, '0');
		
		return final;
	}
	
	public static string Format(double n) {
		int e 			 	= GetExponent(n);
		string abbreviation = string.Empty;
		
		// Exponents of 15 to 92 are rounded down to a multiple of 3 and shown as a doubled letter
		// starting at aa. For example, 2.5e16 gives e 15 and 25.00aa, and e 90 to 92 reach zz.
		// From 93 up the exponent is written out, as in 1.00ᴇ95.
		if (e >= 93)
			abbreviation 	= FormatNumber(n, e, 2) + "ᴇ" + e;
		else if (e >= 15) {
			e 				= ((int)Math.Floor(e / 3D) * 3);
			char letter 	= Convert.ToChar((int)Math.Floor((e - 15d) / 3)+97);
			abbreviation 	= FormatNumber(n, e, 2) + letter + letter;
		} else if (e >= 12)
			abbreviation 	= FormatNumber(n, 12, 2) + "T";
		else if (e >= 9)
			abbreviation 	= FormatNumber(n, 9, 2) + "B";
		else if (e >= 6)
			abbreviation 	= FormatNumber(n, 6, 2) + "M";
		else
			abbreviation 	= n.ToString("N0");
		
		return abbreviation;
	}
	
	/// <summary>
	/// Drops the sign. Zero prints as 0, and anything else goes through Format, so 12345 gives
	/// 12,345 and -1500000 gives 1.50M.
	/// </summary>
	public static string CurrencyType(double value){
		string temp = string.Empty;
		double tempValue = Math.Abs(value);
		
		if(tempValue != 0){
			temp = Format(tempValue);
		}
		else{
			temp = tempValue.ToString();
		}
		
		return temp;
	}
	
	public static string CurrencyType(double multiplier, double value, string sign){
		// For example, multiplier 2, value -1500000 and sign + give +3.00M.
		value *= multiplier;
		string temp = CurrencyType(value);
		
		return sign + temp;
	}

	public static string TextBreak(string value){
		// Turns the two-character sequence backslash n stored in the text table into a real line
		// break.
		return value.Replace("\\n", "\n");
	}
	
	/// <summary>
	/// Adds through AddCurrency, so the balance stays between 0 and the limit. The menu display is
	/// updated outside Gameplay, and with shouldSave the icons are refreshed and the game is saved.
	/// </summary>
	public static void CoinUpdate(double value, bool shouldSave = true){
		gameSave.Currency = AddCurrency(gameSave.Currency, value);
		CurrencyUpdate();
		
		if(currentScene != CurrentScene.Gameplay){
			menu_Manager.UpdateCurrency(true, false);
		}
		
		if(shouldSave){
			menu_Manager.UpdateIcons();
			SaveGame();
		}
	}
	
	public static void DiamondUpdate(int value, bool shouldSave = true){
		// Adds with no clamp. The menu display is updated outside Gameplay, and the game is saved
		// unless shouldSave is false.
		gameSave.Diamond =  gameSave.Diamond + value;
		
		if(currentScene != CurrentScene.Gameplay){
			menu_Manager.UpdateCurrency(false, true);
		}
		
		if(shouldSave){
			menu_Manager.UpdateIcons();
			SaveGame();
		}
	}
	
	/// <summary>
	/// Clamps the sum to 0 through 1e300. For example, 100 plus -150 gives 0, and 9e299 plus 2e299
	/// gives 1e300.
	/// </summary>
	public static double AddCurrency(double number, double value){
		double temp					= number;
		
		if(temp + value >= limit){
			temp 					= limit;
		}
		else if(temp + value < limit){
			temp 					= number + value;
		}
		
		if(temp <= 0){
			temp					= 0;
		}
		
		// Logs the change details only when the base number equals the current balance, that is,
		// when the player's own currency is being changed.
		if(number == gameSave.Currency){
			ZendeNex.DebugLog("Before = " + number);
			ZendeNex.DebugLog("Value = " + value);
			ZendeNex.DebugLog("After = " + temp);
			ZendeNex.DebugLog("CurrentScene = " + currentScene);
			ZendeNex.DebugLog("CurrentState = " + sceneState);
		}
		
		return temp;
	}
	
	public static void CurrencyUpdate(){
		ZendeNex.CurrencyUpdate(gameSave.Currency.ToString());
	}
	
	/// <summary>
	/// Lifetime wins as a percentage of games played, for example 3 of 12 gives 25. It is 0 until
	/// there is a win.
	/// </summary>
	public static void WinRateUpdate(){
		float win			= gameSave.Achievement_Win;
		float total			= gameSave.Achievement_Played;
		float winRate		= 0f;
		
		if(win > 0){
			winRate 		= (win/total) * 100;
		}
		
		ZendeNex.WinRateUpdate(winRate.ToString());
	}

	public void SetConnectingAnimation(bool isActive){
		
	}

	/// <summary>
	/// Stores the request. When a random-user query is running, the listener's callback is called
	/// at once with 0 instead of showing the popup. In both cases the loading animation is stopped.
	/// </summary>
	public void PopupMessage(string message, string[] buttons, GameObject listener, string callback){
		popUpMessage 						= message;
		popUpMessageListner 				= listener;
		popUpMessageCallBack				= callback;
		popUpMessageButtonsCount			= buttons;
		fromScene 							= currentScene;
		
		if(!isQuering){
			popUp_Manager.Initialization(message, buttons, -1);
		}
		else{
			if(popUpMessageListner != null){
				popUpMessageListner.SendMessage(popUpMessageCallBack, 0, SendMessageOptions.DontRequireReceiver); 
			}
		}
		
		LoadingAnimation(false);
	}
	
	/// <summary>
	/// Draws an avatar frame from its id onto the children of profileSprite. The id decides among
	/// three cases: null or empty, ids starting with S, and basic ids such as 3_2 or 10_4.
	/// </summary>
	public static void ChangeAvatarFrame(SpriteRenderer profileSprite, string id){
		if(string.IsNullOrEmpty(id)){
			// With no id, only front_Frame stays visible, using the sprite of a matching entry
			// (loaded from Frame_0 when that sprite is missing), a white color and the special
			// material.
			foreach(Transform child in profileSprite.transform){
				if(child.name == "front_Frame"){

					for (int i = 0; i < PurchaseManager.avatarFrameSprite.Length; i++) {
						if(id == PurchaseManager.avatarFrameSprite[i].id){
							if(PurchaseManager.avatarFrameSprite[i].sprite != null){
								child.GetComponent<SpriteRenderer>().sprite = PurchaseManager.avatarFrameSprite[i].sprite;
							}
							else{
								TextAsset tempPack = (TextAsset)Resources.Load("AvatarFrames/Frame_0");
								
								Texture2D temp = new Texture2D(0, 0, TextureFormat.ARGB32, false);
								temp.LoadImage(tempPack.bytes);
								temp.Apply(false, true);
								Sprite tempSprite = Sprite.Create(temp, new Rect(0, 0, temp.width, temp.height), new Vector2(0.5f, 0.5f), 100);
								
								child.GetComponent<SpriteRenderer>().sprite = tempSprite;
								PurchaseManager.avatarFrameSprite[i].sprite = tempSprite;
							}
						}
					}
					
					child.GetComponent<SpriteRenderer>().color = Color.white;
					child.GetComponent<SpriteRenderer>().material = specialFrame_Materials;
				}
				else{
					child.gameObject.SetActive(false);
				}
			}
		}
		else if(id[0] == 'S'){

			// Special frames show only front_Frame, with a white color and the special material. A
			// sprite loaded from resources is cached in avatarFrameSprite for later calls.
			foreach(Transform child in profileSprite.transform){
				
				if(child.name == "front_Frame"){

					for (int i = 0; i < PurchaseManager.avatarFrameSprite.Length; i++) {
						if(id == PurchaseManager.avatarFrameSprite[i].id){
							if(PurchaseManager.avatarFrameSprite[i].sprite != null){
								child.GetComponent<SpriteRenderer>().sprite = PurchaseManager.avatarFrameSprite[i].sprite;
							}
							else{
								TextAsset tempPack = null;

								// S10 loads SpecialFrame_10, while S3 loads SpecialFrame_3.
								if(id.Length >= 3){
									tempPack = (TextAsset)Resources.Load("AvatarFrames/SpecialFrame_" + id[1] + id[2]);
								}
								else{
									tempPack = (TextAsset)Resources.Load("AvatarFrames/SpecialFrame_" + id[1]);
								}
								
								Texture2D temp = new Texture2D(0, 0, TextureFormat.ARGB32, false);
								temp.LoadImage(tempPack.bytes);
								temp.Apply(false, true);
								Sprite tempSprite = Sprite.Create(temp, new Rect(0, 0, temp.width, temp.height), new Vector2(0.5f, 0.5f), 100);
								
								child.GetComponent<SpriteRenderer>().sprite = tempSprite;
								PurchaseManager.avatarFrameSprite[i].sprite = tempSprite;
							}
						}
					}
					
					child.GetComponent<SpriteRenderer>().color = Color.white;
					child.GetComponent<SpriteRenderer>().material = specialFrame_Materials;
				}
				else{
					child.gameObject.SetActive(false);
				}
			}
		}
		else{
			// Basic frames show both children. Both get the tier sprite, and each takes its color
			// from the color digit.
			Sprite tempSprite = new Sprite();

			string tempCompareString = id;

			// The tier part of the id: 3_2 becomes 3 and 10_4 becomes 10.
			if(tempCompareString.Length < 4){
				tempCompareString = tempCompareString.Remove(1);
			}
			else{
				tempCompareString = tempCompareString.Remove(2);
			}

			for (int i = 0; i < PurchaseManager.avatarFrameSprite.Length; i++) {
				if(tempCompareString == PurchaseManager.avatarFrameSprite[i].id){
					if(PurchaseManager.avatarFrameSprite[i].sprite != null){
						tempSprite = PurchaseManager.avatarFrameSprite[i].sprite;
					}
					else{
						TextAsset tempPack = null;

						// 10_4 loads Frame_10; any other id loads Frame_ plus its first character,
						// as in Frame_3 for 3_2.
						if(id.Length >= 4 && id[1] == '0'){
							tempPack = (TextAsset)Resources.Load("AvatarFrames/Frame_" + id[0] + id[1]);
						}
						else{
							tempPack = (TextAsset)Resources.Load("AvatarFrames/Frame_" + id[0]);
						}

						Texture2D temp = new Texture2D(0, 0, TextureFormat.ARGB32, false);
						temp.LoadImage(tempPack.bytes);
						temp.Apply(false, true);
						Sprite tempSpriteTwo = Sprite.Create(temp, new Rect(0, 0, temp.width, temp.height), new Vector2(0.5f, 0.5f), 100);
						tempSprite = tempSpriteTwo;
					}
				}
			}
			
			foreach(Transform child in profileSprite.transform){
				child.gameObject.SetActive(true);
				
				if(child.name == "front_Frame"){
					// The color digit is the character after the underscore: 2 in 3_2, and 4 in
					// 10_4. The digits 1 to 5 select silver, gold, blue, pink and red; entry 0 is
					// used for the front frame and entry 1 for the back.
					char color = id[2];

					if(id.Length >= 4 && id[1] == '0'){
						color = id[3];
					}

					child.GetComponent<SpriteRenderer>().sprite = tempSprite;
					child.GetComponent<SpriteRenderer>().material = basicFrame_Material_1;
					
					switch(color){
						case '1':
							child.GetComponent<SpriteRenderer>().color = PurchaseManager.silverColor[0];
							break;
						
						case '2':
							child.GetComponent<SpriteRenderer>().color = PurchaseManager.goldColor[0];
							break;
						
						case '3':
							child.GetComponent<SpriteRenderer>().color = PurchaseManager.blueColor[0];
							break;
						
						case '4':
							child.GetComponent<SpriteRenderer>().color = PurchaseManager.pinkColor[0];
							break;
						
						case '5':
							child.GetComponent<SpriteRenderer>().color = PurchaseManager.redColor[0];
							break;
					}
				}
				else{
					child.GetComponent<SpriteRenderer>().sprite = tempSprite;
					child.GetComponent<SpriteRenderer>().material = basicFrame_Material_2;
					
					char color = id[2];

					if(id.Length >= 4 && id[1] == '0'){
						color = id[3];
					}
					
					switch(color){

						case '1':
							child.GetComponent<SpriteRenderer>().color = PurchaseManager.silverColor[1];
							break;
						
						case '2':
							child.GetComponent<SpriteRenderer>().color = PurchaseManager.goldColor[1];
							break;
						
						case '3':
							child.GetComponent<SpriteRenderer>().color = PurchaseManager.blueColor[1];
							break;
						
						case '4':
							child.GetComponent<SpriteRenderer>().color = PurchaseManager.pinkColor[1];
							break;
						
						case '5':
							child.GetComponent<SpriteRenderer>().color = PurchaseManager.redColor[1];
							break;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// On failure the CPUs get an empty info list. In both cases the scene moves to
	/// EnteringGamePlay.
	/// </summary>
	public static void RandomUser(bool isSuccess){
		ZendeNexGamble.Friend[] cpuInfo = new ZendeNexGamble.Friend[]{};

		if(isSuccess){
			cpuInfo = ZendeNexGamble.GetRandomUsers;
		}

		GamePlayManager.cpu_Infos = cpuInfo;

		sceneState = State.EnteringGamePlay;
	}
	
	/// <summary>
	/// Fills cpuProfile[index] by drawing a random name from tempList and removing it, so later
	/// calls cannot repeat it. Nothing happens when the list is null or empty. listIndex 5 is the
	/// real-user list; any other value builds a generated CPU.
	/// </summary>
	public static void GenerateCPUName(int index, List<string> tempList, int listIndex, ZendeNexGamble.Friend[] cpu_Infos){
		if(tempList != null && tempList.Count > 0){
			int cpu_level = 1;

			switch (listIndex){
				case 5:
					int tempNumber 	= UnityEngine.Random.Range(0, tempList.Count);
					cpuProfile[index].name = tempList[tempNumber];

					// Destroys the previous picture's texture before a new image is requested for
					// this slot.
					if(cpuProfile[index].profile.transform.FindChild("Profile").GetComponent<SpriteRenderer>().material.mainTexture != null){
						UnityEngine.Object.Destroy(cpuProfile[index].profile.transform.FindChild("Profile").GetComponent<SpriteRenderer>().material.mainTexture);
					}
					
					for(int i = 0 ; i < cpu_Infos.Length; i++){
						
						if(cpuProfile[index].name == cpu_Infos[i].name){

							// Finds the real user with the chosen name, starts the picture
							// download, and applies that user's frame and title level.
							StaticCoroutine.DoCoroutine(cpu_Infos[i].imageURL, 
								cpuProfile[index].profile.transform.FindChild("Profile").GetComponent<SpriteRenderer>(), cpu_Infos[i].name);

							ChangeAvatarFrame(cpuProfile[index].profile.transform.FindChild("Profile").GetComponent<SpriteRenderer>(), cpu_Infos[i].headFrame);
							cpuProfile[index].profile.transform.FindChild(GameManager.LEVEL).GetComponent<TextMesh>().text = cpu_Infos[i].titleLevel.ToString();
							
							cpu_level = cpu_Infos[i].titleLevel;
						}	
					}
					
					tempList.Remove(cpuProfile[index].name);
					break;
				
				default:
					cpuTotal--;

					int tempNumber_1 	= UnityEngine.Random.Range(0, tempList.Count);
					cpuProfile[index].name = tempList[tempNumber_1];
					tempList.Remove(cpuProfile[index].name);
					
					Sprite tempSprite = Sprite.Create(originalTexture, new Rect(0, 0, originalTexture.width, originalTexture.height), new Vector2(0.5f, 0.5f), 100);
					cpuProfile[index].profile.transform.FindChild("Profile").GetComponent<SpriteRenderer>().sprite = tempSprite;

					int randomCalulated_1 	= 0;
					int tempValue_1 		= 0;
					
					// Generated levels fall in the player's title level minus 5 up to plus 4,
					// because Random.Range excludes its upper bound, with a floor of 1. For
					// example, level 12 gives 7 to 16, and level 3 gives 1 to 7.
					if((int)gameSave.CurrentTitleLevel > 5){
						randomCalulated_1 = (int)gameSave.CurrentTitleLevel - 5;
						tempValue_1 = (int)gameSave.CurrentTitleLevel + 5;
					}
					else{
						randomCalulated_1 = 1;
						tempValue_1 = (int)gameSave.CurrentTitleLevel + 5;
					}

					int tempCPULevel = UnityEngine.Random.Range(randomCalulated_1, tempValue_1);
					
					cpu_level = tempCPULevel;
					
					cpuProfile[index].profile.transform.FindChild(LEVEL).GetComponent<TextMesh>().text = tempCPULevel.ToString();
					// One chance in three picks a special frame from S1 to S10. Otherwise the tier
					// is level/10 + 1 with a color from 1 to 5, so level 27 can give 3_4.
					int avatarFrameIndex = UnityEngine.Random.Range(0, 3);
					string tempIndex = string.Empty;

					if(avatarFrameIndex == 0){
						tempIndex = "S" + UnityEngine.Random.Range(1,11).ToString();
					}
					else{
						string tempTemperatureCheck = ((tempCPULevel/10) + 1).ToString();
						tempIndex = tempTemperatureCheck + "_" + UnityEngine.Random.Range(1,6).ToString();
					}
					
					ChangeAvatarFrame(cpuProfile[index].profile.transform.FindChild("Profile").GetComponent<SpriteRenderer>(), tempIndex);
					break;
			}

			// The profile is hidden, and its current visuals are copied into the slot so gameplay
			// can redraw them from the cpuProfile fields.
			cpuProfile[index].profile.SetActive(false);

			Transform tempProfileTransform = cpuProfile[index].profile.transform.FindChild("Profile");

			cpuProfile[index].profileSprite = tempProfileTransform.GetComponent<SpriteRenderer>().sprite.texture;
			cpuProfile[index].frameTextures = new Texture[]{
				tempProfileTransform.FindChild("front_Frame").GetComponent<SpriteRenderer>().sprite.texture,
				tempProfileTransform.FindChild("front_Frame").GetComponent<SpriteRenderer>().sprite.texture
			};
			cpuProfile[index].frameColors = new Color[]{
				tempProfileTransform.FindChild("back_Frame").GetComponent<SpriteRenderer>().color,
				tempProfileTransform.FindChild("front_Frame").GetComponent<SpriteRenderer>().color
			};
			cpuProfile[index].frameMaterials = new Material[]{
				tempProfileTransform.FindChild("back_Frame").GetComponent<SpriteRenderer>().sharedMaterial,
				tempProfileTransform.FindChild("front_Frame").GetComponent<SpriteRenderer>().sharedMaterial
			};
			cpuProfile[index].level = cpu_level;
		
			// Stores the shortened list back into the static list it came from, so the next call
			// draws from the remaining names.
			switch(listIndex){
				
				case 1:
					cpuNameString_1 		= tempList;
					
					break;
				
				case 2:
					cpuNameString_2 		= tempList;
					
					break;
				
				case 3:
					cpuNameString_3 		= tempList;
					
					break;
				
				case 4:
					cpuNameString_4 		= tempList;
					
					break;
				
				case 5:
					realNameString			= tempList;
				
					break;
			}
		}
	}
	
	/// <summary>
	/// Overlays a decoded save table onto gameSave. An empty table changes nothing.
	/// </summary>
	public void LoadSave(object saveData){
		int count = 0;

		Hashtable tempTables = (Hashtable)saveData;
		
		if(tempTables.Count > 0){
			
			///Name
			gameSave.PlayerName 					= LoadString(tempTables["PlayerName"], defaultName);
			// Each field falls back to its current value when the key is missing or cannot be
			// converted. PlayerName alone falls back to the default name.
			gameSave.Currency 						= LoadDouble(tempTables["Currency"], gameSave.Currency);
			gameSave.Diamond 						= LoadInt(tempTables[DIAMOND], gameSave.Diamond);
			gameSave.CurrentTitle 					= LoadInt(tempTables["CurrentTitle"], gameSave.CurrentTitle);
			gameSave.CurrentTitleLevel 				= LoadInt(tempTables["CurrentTitleLevel"], gameSave.CurrentTitleLevel);
			gameSave.CurrentTitleLevelExp 			= LoadInt(tempTables["CurrentTitleLevelExp"], gameSave.CurrentTitleLevelExp);
			gameSave.CurrentAvatarFrame 			= LoadString(tempTables["CurrentAvatarFrame"], gameSave.CurrentAvatarFrame);
			gameSave.CurrencyLevel 					= LoadInt(tempTables["CurrencyLevel"], gameSave.CurrencyLevel);
			gameSave.lastPurchase					= LoadInt(tempTables["lastPurchase"], gameSave.lastPurchase);
			
			///Status
			gameSave.IsFirstTime 					= LoadBool(tempTables["IsFirstTime"], gameSave.IsFirstTime);
			gameSave.NameChanged 					= LoadBool(tempTables["NameChanged"], gameSave.NameChanged);
			
			///Daily Info
			gameSave.Daily_Played 					= LoadInt(tempTables["Daily_Played"], gameSave.Daily_Played); 
			gameSave.Daily_Win 						= LoadInt(tempTables["Daily_Win"], gameSave.Daily_Win); 
			gameSave.Daily_Lost 					= LoadInt(tempTables["Daily_Lost"], gameSave.Daily_Lost); 
			gameSave.Daily_Add	 					= LoadInt(tempTables["Daily_Add"], gameSave.Daily_Add); 
			gameSave.Daily_Coin	 					= LoadDouble(tempTables["Daily_Coin"], gameSave.Daily_Coin); 
			gameSave.Daily_Diamond 					= LoadInt(tempTables["Daily_Diamond"], gameSave.Daily_Diamond); 
			gameSave.Daily_SuccessfulInvite 		= LoadInt(tempTables["Daily_SuccessfulInvite"], gameSave.Daily_SuccessfulInvite); 
			gameSave.Daily_RequestInvite 			= LoadInt(tempTables["Daily_RequestInvite"], gameSave.Daily_RequestInvite); 
			gameSave.Daily_Share 					= LoadInt(tempTables["Daily_Share"], gameSave.Daily_Share); 
			
			gameSave.Daily_Played_Level 			= LoadInt(tempTables["Daily_Played_Level"], gameSave.Daily_Played_Level); 
			gameSave.Daily_Win_Level 				= LoadInt(tempTables["Daily_Win_Level"], gameSave.Daily_Win_Level); 
			gameSave.Daily_Lost_Level 				= LoadInt(tempTables["Daily_Lost_Level"], gameSave.Daily_Lost_Level); 
			gameSave.Daily_Add_Level 				= LoadInt(tempTables["Daily_Add_Level"], gameSave.Daily_Add_Level); 
			gameSave.Daily_Coin_Level 				= LoadInt(tempTables["Daily_Coin_Level"], gameSave.Daily_Coin_Level); 
			gameSave.Daily_Diamond_Level 			= LoadInt(tempTables["Daily_Diamond_Level"], gameSave.Daily_Diamond_Level); 
			gameSave.Daily_SuccessfulInvite_Level 	= LoadInt(tempTables["Daily_SuccessfulInvite_Level"], gameSave.Daily_SuccessfulInvite_Level); 
			gameSave.Daily_RequestInvite_Level 		= LoadInt(tempTables["Daily_RequestInvite_Level"], gameSave.Daily_RequestInvite_Level); 
			gameSave.Daily_Share_Level 				= LoadInt(tempTables["Daily_Share_Level"], gameSave.Daily_Share_Level); 

			///Achievement Info
			gameSave.Achievement_Played 			= LoadInt(tempTables["Achievement_Played"], gameSave.Achievement_Played); 
			gameSave.Achievement_Win 				= LoadInt(tempTables["Achievement_Win"], gameSave.Achievement_Win); 
			gameSave.Achievement_Lost 				= LoadInt(tempTables["Achievement_Lost"], gameSave.Achievement_Lost); 
			gameSave.Achievement_Add  				= LoadInt(tempTables["Achievement_Add"], gameSave.Achievement_Add); 
			gameSave.Achievement_Coin 				= LoadDouble(tempTables["Achievement_Coin"], gameSave.Achievement_Coin); 
			gameSave.Achievement_Diamond 			= LoadInt(tempTables["Achievement_Diamond"], gameSave.Achievement_Diamond); 
			gameSave.Achievement_SuccessfulInvite 	= LoadInt(tempTables["Achievement_SuccessfulInvite"], gameSave.Achievement_SuccessfulInvite); 
			gameSave.Achievement_RequestInvite 		= LoadInt(tempTables["Achievement_RequestInvite"], gameSave.Achievement_RequestInvite); 
			gameSave.Achievement_Share 				= LoadInt(tempTables["Achievement_Share"], gameSave.Achievement_Share); 
			
			gameSave.Achievement_Played_Level 		= LoadInt(tempTables["Achievement_Played_Level"], gameSave.Achievement_Played_Level); 
			gameSave.Achievement_Win_Level 			= LoadInt(tempTables["Achievement_Win_Level"], gameSave.Achievement_Win_Level); 
			gameSave.Achievement_Lost_Level 		= LoadInt(tempTables["Achievement_Lost_Level"], gameSave.Achievement_Lost_Level); 
			gameSave.Achievement_Add_Level 			= LoadInt(tempTables["Achievement_Add_Level"], gameSave.Achievement_Add_Level); 
			gameSave.Achievement_Coin_Level 		= LoadInt(tempTables["Achievement_Coin_Level"], gameSave.Achievement_Coin_Level); 
			gameSave.Achievement_Diamond_Level 		= LoadInt(tempTables["Achievement_Diamond_Level"], gameSave.Achievement_Diamond_Level); 
			gameSave.Achievement_SuccessfulInvite_Level = LoadInt(tempTables["Achievement_SuccessfulInvite_Level"], gameSave.Achievement_SuccessfulInvite_Level); 
			gameSave.Achievement_RequestInvite_Level = LoadInt(tempTables["Achievement_RequestInvite_Level"], gameSave.Achievement_RequestInvite_Level); 
			gameSave.Achievement_Share_Level 		= LoadInt(tempTables["Achievement_Share_Level"], gameSave.Achievement_Share_Level); 

			gameSave.Achievement_LastIsTwo			= LoadInt(tempTables["Achievement_LastIsTwo"], gameSave.Achievement_LastIsTwo);
			gameSave.Achievement_LastIsStraight		= LoadInt(tempTables["Achievement_LastIsStraight"], gameSave.Achievement_LastIsStraight);
			gameSave.Achievement_LastIsFullHouse	= LoadInt(tempTables["Achievement_LastIsFullHouse"], gameSave.Achievement_LastIsFullHouse);
			gameSave.Achievement_LastIsFoak			= LoadInt(tempTables["Achievement_LastIsFoak"], gameSave.Achievement_LastIsFoak);
			gameSave.Achievement_LastIsFlush		= LoadInt(tempTables["Achievement_LastIsFlush"], gameSave.Achievement_LastIsFlush);

			gameSave.Achievement_LastIsTwo_Level			= LoadInt(tempTables["Achievement_LastIsTwo_Level"], gameSave.Achievement_LastIsTwo_Level);
			gameSave.Achievement_LastIsStraight_Level		= LoadInt(tempTables["Achievement_LastIsStraight_Level"], gameSave.Achievement_LastIsStraight_Level);
			gameSave.Achievement_LastIsFullHouse_Level		= LoadInt(tempTables["Achievement_LastIsFullHouse_Level"], gameSave.Achievement_LastIsFullHouse_Level);
			gameSave.Achievement_LastIsFoak_Level			= LoadInt(tempTables["Achievement_LastIsFoak_Level"], gameSave.Achievement_LastIsFoak_Level);
			gameSave.Achievement_LastIsFlush_Level			= LoadInt(tempTables["Achievement_LastIsFlush_Level"], gameSave.Achievement_LastIsFlush_Level);
			
			///Settings
			gameSave.GameSpeed 						= LoadInt(tempTables["GameSpeed"], gameSave.GameSpeed);
			
			///Cooldown
			gameSave.Level_5_Unlocked 				= LoadBool(tempTables["Level_5_Unlocked"], gameSave.Level_5_Unlocked);
			gameSave.Level_6_Unlocked 				= LoadBool(tempTables["Level_6_Unlocked"], gameSave.Level_6_Unlocked);
			gameSave.Level_7_Unlocked 				= LoadBool(tempTables["Level_7_Unlocked"], gameSave.Level_7_Unlocked);
			gameSave.Level_8_Unlocked 				= LoadBool(tempTables["Level_8_Unlocked"], gameSave.Level_8_Unlocked);
			gameSave.Level_9_Unlocked 				= LoadBool(tempTables["Level_9_Unlocked"], gameSave.Level_9_Unlocked);
			gameSave.Level_10_Unlocked 				= LoadBool(tempTables["Level_10_Unlocked"], gameSave.Level_10_Unlocked);
			gameSave.dailyTime		 				= LoadLong(tempTables["dailyTime"], gameSave.dailyTime);
			gameSave.expDoubleTime	 				= LoadLong(tempTables["expDoubleTime"], gameSave.expDoubleTime);
			gameSave.removeCommision 				= LoadLong(tempTables["removeCommision"], gameSave.removeCommision);
			gameSave.removeAds		 				= LoadLong(tempTables["removeAds"], gameSave.removeAds);
			gameSave.vipExpirationDate				= LoadLong(tempTables["vipExpirationDate"], gameSave.vipExpirationDate);
			gameSave.forceBet		 				= LoadInt(tempTables["forceBet"], gameSave.forceBet);
			gameSave.buyTime		 				= LoadLong(tempTables["buyTime"], gameSave.buyTime);
			gameSave.hasMissionWalled				= LoadBool(tempTables["hasMissionWalled"], gameSave.hasMissionWalled);
			
			///Game History
			gameSave.historyCounts					= LoadInt(tempTables["historyCounts"], gameSave.historyCounts);
			gameSave.historyIndex					= LoadInt(tempTables["historyIndex"], gameSave.historyIndex);

			// Stored history can arrive as a Hashtable keyed by index text ("0", "1", and so on)
			// or as an ArrayList. Each non-null item fills the slot with the same index.
			if(tempTables["gameHistory"] != null){
				object o = tempTables["gameHistory"];
               	
               	if(o.GetType() == typeof(Hashtable)){
               		Hashtable table = (Hashtable)o;

               		for(int i = 0 ; i < table.Count ; i ++){
						if(table[i.ToString()] != null){
							gameSave.gameHistory[i] = table[i.ToString()].ToString();
						}
					}
               	}
               	else{
               		ArrayList list =(ArrayList)o;

					for(int i = 0 ; i < list.Count ; i ++){
						if(list[i] != null){
							gameSave.gameHistory[i] = list[i].ToString();
						}
					}
               	}
			}

			count = 0;

			///Avatar Frames
			if(tempTables["avatarFrames"] != null){
				// Rebuilds all 60 frames with their ids and levels, using the same rules as the
				// LoadingAvatarFrames step. Every stored entry must carry an unlocked value,
				// because these reads are not guarded like the Load helpers.
				object o = tempTables["avatarFrames"];
               	
               	if(o.GetType() == typeof(Hashtable)){
               		Hashtable table = (Hashtable)o;

					gameSave.avatarFrames = new AvatarFrame[60];
					
					for(int i = 0 ; i < 10 ; i ++){
						gameSave.avatarFrames[i] 		= new AvatarFrame();
						gameSave.avatarFrames[i].id 	= "S" + (i + 1).ToString();
	
						object obj = table[i.ToString()];
						Hashtable items = (Hashtable)obj;
						gameSave.avatarFrames[i].unlocked = bool.Parse(items["unlocked"].ToString());

						if(gameSave.avatarFrames[i].unlocked == true){
							gameSave.avatarList.Add(gameSave.avatarFrames[i].id);
						}	

						gameSave.avatarFrames[i].level = 0;
					}
					
					count = 10;
					
					for(int i = 0 ; i < 10 ; i ++){
						for(int j = 0 ; j < 5 ; j ++){
							gameSave.avatarFrames[count] 		= new AvatarFrame();
							gameSave.avatarFrames[count].id 	= (i + 1).ToString() + "_" + (j + 1).ToString();
	
							object obj = table[count.ToString()];
							Hashtable items = (Hashtable)obj;
							gameSave.avatarFrames[count].unlocked = bool.Parse(items["unlocked"].ToString());

							if(gameSave.avatarFrames[count].unlocked == true){
								gameSave.avatarList.Add(gameSave.avatarFrames[count].id);
							}
							
							gameSave.avatarFrames[count].level = (i * 10 - 10) + 10;

							count ++;
						}
					}
               	}
               	else{
               		ArrayList table = (ArrayList)o;
					gameSave.avatarFrames = new AvatarFrame[60];
					
					for(int i = 0 ; i < 10 ; i ++){
						gameSave.avatarFrames[i] 		= new AvatarFrame();
						gameSave.avatarFrames[i].id 	= "S" + (i + 1).ToString();
						
						
	
						object obj = table[i];
						Hashtable items = (Hashtable)obj;
						gameSave.avatarFrames[i].unlocked = bool.Parse(items["unlocked"].ToString());

						if(gameSave.avatarFrames[i].unlocked == true){
							gameSave.avatarList.Add(gameSave.avatarFrames[i].id);
						}
						

						gameSave.avatarFrames[i].level = 0;
					}
					
					count = 10;
					
					for(int i = 0 ; i < 10 ; i ++){
						for(int j = 0 ; j < 5 ; j ++){
							gameSave.avatarFrames[count] 		= new AvatarFrame();
							gameSave.avatarFrames[count].id 	= (i + 1).ToString() + "_" + (j + 1).ToString();
						
	
							object obj = table[count];
							Hashtable items = (Hashtable)obj;
							gameSave.avatarFrames[count].unlocked = bool.Parse(items["unlocked"].ToString());

							if(gameSave.avatarFrames[count].unlocked == true){
								gameSave.avatarList.Add(gameSave.avatarFrames[count].id);
							}
							
							gameSave.avatarFrames[count].level = (i * 10 - 10) + 10;

							count ++;
						}
					}
				}

			}
			
			// Adds the stored unlocked ids, skipping duplicates. This accepts the same two formats
			// as the history.
			if(tempTables["avatarList"] != null){
				object o = tempTables["avatarList"];

				if(o.GetType() == typeof(Hashtable)){
					Hashtable table = (Hashtable)o;

					for(int i = 0 ; i < table.Count ; i ++){
						if(table[i.ToString()] != null && gameSave.avatarList.Contains(table[i.ToString()].ToString()) == false){
							gameSave.avatarList.Add(table[i.ToString()].ToString());
						}
					}
				}
				else{
					ArrayList table = (ArrayList)o;

					for(int i = 0 ; i < table.Count ; i ++){
						if(table[i] != null && gameSave.avatarList.Contains(table[i].ToString()) == false){
							gameSave.avatarList.Add(table[i].ToString());
						}
					}
				}
				
			}

			// Unlocks every frame whose id is in avatarList. ToHashtable writes avatarList but no
			// avatarFrames key, so saves made by this class restore their unlocks through this
			// loop.
			for(int i = 0 ; i < gameSave.avatarFrames.Length ; i++){
				if(gameSave.avatarList.Contains(gameSave.avatarFrames[i].id)){
					gameSave.avatarFrames[i].unlocked = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Writes the save as a flat Hashtable for JSON. The numeric fields are cast to match what
	/// LoadSave reads back, and history and unlocked frames are written as ArrayLists.
	/// </summary>
	public static Hashtable ToHashtable(GameSave save){
		Hashtable saveTable 			= new Hashtable();
		
		///Name
		saveTable.Add("PlayerName", 			save.PlayerName);
		saveTable.Add("Currency", 				(double)save.Currency);
		saveTable.Add(DIAMOND,					(int)save.Diamond);
		saveTable.Add("CurrentTitle", 			(int)save.CurrentTitle);
		saveTable.Add("CurrentTitleLevel", 		(int)save.CurrentTitleLevel);
		saveTable.Add("CurrentTitleLevelExp", 	(int)save.CurrentTitleLevelExp);
		saveTable.Add("CurrentAvatarFrame", 	save.CurrentAvatarFrame);
		saveTable.Add("lastPurchase", 			save.lastPurchase);
		saveTable.Add("CurrencyLevel",			(int)save.CurrencyLevel);
		
		///Status
		saveTable.Add("IsFirstTime", 			save.IsFirstTime);
		saveTable.Add("NameChanged", 			save.NameChanged);
		
		///Daily Info
		saveTable.Add("Daily_Played", 			(int)save.Daily_Played); 
		saveTable.Add("Daily_Win", 				(int)save.Daily_Win); 
		saveTable.Add("Daily_Lost", 			(int)save.Daily_Lost); 
		saveTable.Add("Daily_Add",	 			(int)save.Daily_Add); 
		saveTable.Add("Daily_Coin",	 			(double)save.Daily_Coin); 
		saveTable.Add("Daily_Diamond", 			(int)save.Daily_Diamond); 
		saveTable.Add("Daily_SuccessfulInvite", (int)save.Daily_SuccessfulInvite); 
		saveTable.Add("Daily_RequestInvite", 	(int)save.Daily_RequestInvite); 
		saveTable.Add("Daily_Share", 			(int)save.Daily_Share); 

		saveTable.Add("Daily_Played_Level", 	(int)save.Daily_Played_Level); 
		saveTable.Add("Daily_Win_Level", 		(int)save.Daily_Win_Level); 
		saveTable.Add("Daily_Lost_Level", 		(int)save.Daily_Lost_Level); 
		saveTable.Add("Daily_Add_Level", 		(int)save.Daily_Add_Level); 
		saveTable.Add("Daily_Coin_Level", 		(int)save.Daily_Coin_Level); 
		saveTable.Add("Daily_Diamond_Level", 	(int)save.Daily_Diamond_Level); 
		saveTable.Add("Daily_SuccessfulInvite_Level", (int)save.Daily_SuccessfulInvite_Level); 
		saveTable.Add("Daily_RequestInvite_Level",	  (int)save.Daily_RequestInvite_Level); 
		saveTable.Add("Daily_Share_Level", 		(int)save.Daily_Share_Level); 

		///Achievement Info
		saveTable.Add("Achievement_Played", 	(int)save.Achievement_Played); 
		saveTable.Add("Achievement_Win", 		(int)save.Achievement_Win); 
		saveTable.Add("Achievement_Lost", 		(int)save.Achievement_Lost); 
		saveTable.Add("Achievement_Add",  		(int)save.Achievement_Add); 
		saveTable.Add("Achievement_Coin", 		(double)save.Achievement_Coin); 
		saveTable.Add("Achievement_Diamond", 	(int)save.Achievement_Diamond); 
		saveTable.Add("Achievement_SuccessfulInvite", (int)save.Achievement_SuccessfulInvite); 
		saveTable.Add("Achievement_RequestInvite", 	  (int)save.Achievement_RequestInvite); 
		saveTable.Add("Achievement_Share", 		(int)save.Achievement_Share);
		
		saveTable.Add("Achievement_Played_Level", 	(int)save.Achievement_Played_Level); 
		saveTable.Add("Achievement_Win_Level", 		(int)save.Achievement_Win_Level); 
		saveTable.Add("Achievement_Lost_Level", 	(int)save.Achievement_Lost_Level); 
		saveTable.Add("Achievement_Add_Level", 		(int)save.Achievement_Add_Level); 
		saveTable.Add("Achievement_Coin_Level", 	(int)save.Achievement_Coin_Level); 
		saveTable.Add("Achievement_Diamond_Level", 	(int)save.Achievement_Diamond_Level); 
		saveTable.Add("Achievement_SuccessfulInvite_Level", (int)save.Achievement_SuccessfulInvite_Level); 
		saveTable.Add("Achievement_RequestInvite_Level", 	 (int)save.Achievement_RequestInvite_Level); 
		saveTable.Add("Achievement_Share_Level", 		(int)save.Achievement_Share_Level);

		saveTable.Add("Achievement_LastIsTwo",			(int)save.Achievement_LastIsTwo);
		saveTable.Add("Achievement_LastIsStraight",		(int)save.Achievement_LastIsStraight);
		saveTable.Add("Achievement_LastIsFullHouse",	(int)save.Achievement_LastIsFullHouse);
		saveTable.Add("Achievement_LastIsFoak",			(int)save.Achievement_LastIsFoak);
		saveTable.Add("Achievement_LastIsFlush",		(int)save.Achievement_LastIsFlush);

		saveTable.Add("Achievement_LastIsTwo_Level",		(int)save.Achievement_LastIsTwo_Level);
		saveTable.Add("Achievement_LastIsStraight_Level",	(int)save.Achievement_LastIsStraight_Level);
		saveTable.Add("Achievement_LastIsFullHouse_Level",	(int)save.Achievement_LastIsFullHouse_Level);
		saveTable.Add("Achievement_LastIsFoak_Level",		(int)save.Achievement_LastIsFoak_Level);
		saveTable.Add("Achievement_LastIsFlush_Level",		(int)save.Achievement_LastIsFlush_Level);
		
		///Settings
		saveTable.Add("GameSpeed", 				save.GameSpeed);
		
		///Cooldown
		saveTable.Add("Level_5_Unlocked", 		save.Level_5_Unlocked);
		saveTable.Add("Level_6_Unlocked", 		save.Level_6_Unlocked);
		saveTable.Add("Level_7_Unlocked", 		save.Level_7_Unlocked);
		saveTable.Add("Level_8_Unlocked", 		save.Level_8_Unlocked);
		saveTable.Add("Level_9_Unlocked", 		save.Level_9_Unlocked);
		saveTable.Add("Level_10_Unlocked", 		save.Level_10_Unlocked);
		saveTable.Add("dailyTime",		 		save.dailyTime);
		saveTable.Add("expDoubleTime",			save.expDoubleTime);
		saveTable.Add("removeCommision",		save.removeCommision);
		saveTable.Add("removeAds",				save.removeAds);
		saveTable.Add("vipExpirationDate",		save.vipExpirationDate);
		saveTable.Add("forceBet",				(int)save.forceBet);
		saveTable.Add("buyTime",				save.buyTime);
		saveTable.Add("hasMissionWalled",		save.hasMissionWalled);
		
		///Game History
		saveTable.Add("historyCounts",			(int)save.historyCounts);
		saveTable.Add("historyIndex",			(int)save.historyIndex);
		
		// Null slots are kept, so the stored list keeps each entry's position in the ring.
		ArrayList tempList 				= new ArrayList();

		if(save.gameHistory != null){
			for(int i = 0 ; i < save.gameHistory.Length ; i ++){
				tempList.Add(save.gameHistory[i]);
			}
		}

		if(tempList != null){
			saveTable.Add("gameHistory", 		tempList);
		}
		
		ArrayList avatarList 			= new ArrayList();

		for(int i = 0 ; i < save.avatarList.Count ; i ++){
			avatarList.Add(save.avatarList[i]);
		}

		saveTable.Add("avatarList", 			avatarList);
		
		return saveTable;
	}
	
	/// <summary>
	/// Rounds to the nearest int with halves to even, so 3.5 gives 4 and 2.5 gives 2. Any value
	/// that cannot be converted, such as an out-of-range number or NaN, gives 0.
	/// </summary>
	public static int ConvertInt(double defaultVal){
		try{
			return Convert.ToInt32(defaultVal);
		}
		catch(Exception){
			return 0;
		}
	}

	/// <summary>
	/// The Load helpers share one rule: null gives the default, and any conversion exception also
	/// gives the default, so a bad entry never stops LoadSave.
	/// </summary>
	public static long LoadLong(object value, long defaultVal){
		try{
			if(value != null){
				return Convert.ToInt64(value);
			}
			else{
				return defaultVal;
			}
		}
		catch(Exception){
			return defaultVal;
		}
	}
	
	public static double LoadDouble(object value, double defaultVal){
		try{
			if(value != null){
				return Convert.ToDouble(value);
			}
			else{
				return defaultVal;
			}
		}
		catch(Exception){
			return defaultVal;
		}
	}
	
	private int LoadInt(object value, int defaultVal){
		try{
			if(value != null){
				return Convert.ToInt32(value);
			}
			else{
				return defaultVal;
			}
		}
		catch(Exception){
			return defaultVal;
		}
	}
	
	private float LoadFloat(object value, float defaultVal){
		try{
		
			if(value != null){
				return Convert.ToSingle(value);
			}
			else{
				return defaultVal;
			}
		}
		catch(Exception){
			return defaultVal;
		}
	}
	
	/// <summary>
	/// Convert.ToBoolean accepts true or false text in any letter case and treats a nonzero number
	/// as true. Other text such as "1" throws, and the default is returned.
	/// </summary>
	private bool LoadBool(object value, bool defaultVal){
		try{
			
			if(value != null){
				return Convert.ToBoolean(value);
			}
			else{
				return defaultVal;
			}
		}
		catch(Exception){
			return defaultVal;
		}
	}
	
	private string LoadString(object value, string defaultVal){
		try{
			if(value != null){
				return Convert.ToString(value);
			}
			else{
				return defaultVal;
			}
		}
		catch(Exception){
			return defaultVal;
		}
	}
	
	/// <summary>
	/// Empty or null text, and text that does not parse, both give the default.
	/// </summary>
	private bool StringToBool(string value, bool defaultVal){
		try{
			if(string.IsNullOrEmpty(value) == false){
				return Convert.ToBoolean(value);
			}
			else{
				return defaultVal;
			}
		}
		catch(Exception){
			return defaultVal;
		}
	}
	
	private int StringToInt(string value, int defaultVal){
		try{
			if(string.IsNullOrEmpty(value) == false){
				return Convert.ToInt32(value);
			}
			else{
				return defaultVal;
			}
		}
		catch(Exception){
			return defaultVal;
		}
	}

	/// <summary>
	/// Runs its work before the first yield. It uses the platform image after passing 129 by 129 to
	/// TextureScale.Bilinear, otherwise the default texture, and wraps the chosen texture in a
	/// centered sprite at 100 pixels per unit.
	/// </summary>
	public IEnumerator LoadProfile(){
		
		if(ZendeNex.GetPlatformUser() != null && ZendeNex.GetPlatformUser().image != null){
	 		selfTexture = ZendeNex.GetPlatformUser().image;
			TextureScale.Bilinear(selfTexture, 129, 129);
			Sprite TempSprite = Sprite.Create(selfTexture, new Rect(0, 0, selfTexture.width, selfTexture.height), new Vector2(0.5f, 0.5f), 100);
			profileSprite.sprite = TempSprite;
		}
		else{
			selfTexture = originalTexture;
			Sprite TempSprite = Sprite.Create(selfTexture, new Rect(0, 0, selfTexture.width, selfTexture.height), new Vector2(0.5f, 0.5f), 100);
			profileSprite.sprite = TempSprite;
		}
		
		yield return 0;
	}
	
	/// <summary>
	/// Loads only when the material has no texture, so calling it again is cheap. The name gets the
	/// quality suffix, as in Menu_1_HD. Apply with true as its second argument drops the CPU-side
	/// copy, leaving the texture unreadable.
	/// </summary>
	public void LoadTextures(Material mat, string textureName){
		if(mat.mainTexture == null){
			TextAsset tempPack = (TextAsset)Resources.Load(textureName + "_" + textureType);
			
			Texture2D temp = new Texture2D(0, 0, TextureFormat.ARGB32, false);
			temp.LoadImage(tempPack.bytes);
			temp.Apply(false, true);
			mat.mainTexture = temp;
		}
	}
	
	/// <summary>
	/// Material i takes the resource named after the base name and i+1. The second and third sets
	/// load only when more and more_2 are set. With sceneChange, sceneState moves through
	/// TextureLoading to LoadingComplete within this call.
	/// </summary>
	public void LoadBulkTextures(Material[] mats, string textureName, bool sceneChange, bool more, bool more_2, Material[] mats_2 = null
									, string textureName_2 = "", Material[] mats_3 = null, string textureName_3 = ""){
		
		if(sceneChange){
			sceneState = State.TextureLoading;
		}
		
		for(int i = 0 ; i < mats.Length ; i++){
			LoadTextures(mats[i], textureName + "_" + (i+1).ToString());
		}
		
		if(more){
			for(int i = 0 ; i < mats_2.Length ; i++){
				LoadTextures(mats_2[i], textureName_2 + "_" + (i+1).ToString());
			}
		}

		if(more_2){
			for(int i = 0 ; i < mats_3.Length ; i++){
				LoadTextures(mats_3[i], textureName_3 + "_" + (i+1).ToString());
			}
		}
		
		if(sceneChange){
			sceneState = State.LoadingComplete;
		}
	}
	
	/// <summary>
	/// Destroys one material's texture, then forces a garbage collection and asset unload to free
	/// the memory.
	/// </summary>
	public void DestroyTextures(Material mat){
		if(mat.mainTexture != null){
			UnityEngine.Object.Destroy(mat.mainTexture);
		}

		System.GC.Collect();
        Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Detaches every sub-screen texture, then unloads assets that are no longer referenced. The
	/// menu, coin and setting textures are kept.
	/// </summary>
	public void DestroyTextures(){
		DestroyBulkTextures(chest_Materials);
		DestroyBulkTextures(history_Materials);
		DestroyBulkTextures(leaderboard_Materials);
		DestroyBulkTextures(levels_Materials);
		DestroyBulkTextures(personalInfo_Materials);
		DestroyBulkTextures(purchase_Materials);
		DestroyBulkTextures(qadaily_Materials);
		DestroyBulkTextures(signIn_Materials);
		
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Only clears the references. The memory is freed by a later Resources.UnloadUnusedAssets
	/// call.
	/// </summary>
	private void DestroyBulkTextures(Material[] mats){
		for(int i = 0; i < mats.Length ; i++){
			if(mats[i].mainTexture != null){
				mats[i].mainTexture = null;
			}
		}
	}
	
	/// <summary>
	/// Loads the named image with the quality suffix (bg_Hall_HD, for example) into a centered
	/// sprite at the given pixels per unit.
	/// </summary>
	private void LoadSprite(SpriteRenderer sprite, string name, int pixel){
		TextAsset tempPack 	= (TextAsset)Resources.Load(name + textureType);
		
		Texture2D temp 		= new Texture2D(0, 0, TextureFormat.ARGB32, false);
		temp.LoadImage(tempPack.bytes);
		temp.Apply(false, true);
		Sprite tempSprite 	= Sprite.Create(temp, new Rect(0, 0, temp.width, temp.height), new Vector2(0.5f, 0.5f), pixel);
		sprite.sprite 	= tempSprite;
	}
	
	/// <summary>
	/// Logs the scene and the state, each only when it has changed since the last frame.
	/// </summary>
	public void DebugMode(){
		if(debugScene != currentScene){
			debugScene = currentScene;
			ZendeNex.DebugLog("Current Scene = "  + currentScene.ToString());
		}
		
		if(debugState != sceneState){
			debugState = sceneState;
			ZendeNex.DebugLog("Current State = "  + sceneState.ToString());
		}
	}

	/// <summary>
	/// Needs levelInfo filled first. It scans every level, and the last match wins. A currency in a
	/// level's condition band gives that level, any currency below 50000 ends up as level 1, and
	/// the top condition or more gives 280. For example, 100000 gives 4.
	/// </summary>
	public static int CurrentLevel(){
		int tempCurrentLevel = 0;

		for (int i = 0; i < levelInfo.Length; i++) {
			if(i < levelInfo.Length - 1 && gameSave.Currency >= levelInfo[i].condition && gameSave.Currency < levelInfo[i + 1].condition){
				tempCurrentLevel = (int)levelInfo[i].levelID;
			}
			else if(gameSave.Currency < 50000){
				tempCurrentLevel = 1;
			}
			else if(i >= levelInfo.Length - 1 && gameSave.Currency >= levelInfo[i].condition){
				tempCurrentLevel = 280;
			}
		}

		return tempCurrentLevel;
	}
	
	/// <summary>
	/// Offers the next coin level when it is unlocked and the player's currency level has reached
	/// it. Otherwise it offers another round, with a raised bet when forceBet is positive.
	/// </summary>
	public void GameOverCheck(bool isUnlocked, int coinLevel){
		if(isUnlocked && (int)gameSave.CurrencyLevel >= coinLevel){
			popUpMessageManager.Initialization(TextString(MESSAGE, TEXT_GAMEPLAY_TOOMUCH, language_Type), new string[]{BTN_TEXT_NO, BTN_TEXT_YES}, 10);
		}
		else if(gameSave.forceBet > 0){
			popUpMessageManager.Initialization(TextString(MESSAGE, TEXT_GAMEPLAY_AGAINADD, language_Type), new string[]{BTN_TEXT_NO, BTN_TEXT_YES}, 6);
		}
		else{
			popUpMessageManager.Initialization(TextString(MESSAGE, TEXT_GAMEPLAY_AGAIN, language_Type), new string[]{BTN_TEXT_NO, BTN_TEXT_YES}, 7);
		}
	}

	/// <summary>
	/// Buys the product at position lastPurchase, 0 for pile through 4 for crate. Any other value
	/// falls back to pile, and the result comes to onPurchaseItem.
	/// </summary>
	public void PurchaseCheck(){
		string tempString;

		switch(gameSave.lastPurchase){
			case 0:
				tempString = IAB_ITEM_PILE;
			break;

			case 1:
				tempString = IAB_ITEM_POUCH;
			break;

			case 2:
				tempString = IAB_ITEM_BAG;
			break;

			case 3:
				tempString = IAB_ITEM_BOX;
			break;

			case 4:
				tempString = IAB_ITEM_CRATE;
			break;

			default:
				tempString = IAB_ITEM_PILE;
			break;
		}

		ZendeNex.PurchaseItem(game_Manager.gameObject, "onPurchaseItem", tempString);
	}
	
	/// <summary>
	/// Moves to the next product only when the product just bought is the one at position
	/// lastPurchase. The positions wrap from 4 to 0. For example, with lastPurchase 1, buying a
	/// pouch (value 2) sets it to 2 and saves.
	/// </summary>
	private void UpdateLastPurchase(int value){

		if((int)gameSave.lastPurchase == (value - 1)){
			gameSave.lastPurchase ++;

			if((int)gameSave.lastPurchase > 4){
				gameSave.lastPurchase = 0;
			}
			
			SaveGame();
		}
	}

	/// <summary>
	/// A failed login puts the state back to Initialization, so the next frame tries to log in
	/// again.
	/// </summary>
	private void OnLoginSuccess(bool isSuccess){
		if(isSuccess){
			sceneState = State.LoadingSave;

			if(firstBootUp){
				firstBootUp = false;
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("FirstBootUp", false);
			}
		}
		else{
			sceneState = State.Initialization;
		}
	}
	
	/// <summary>
	/// Stores the streak and today's status first. Inside the SignIn scene, the sign-in screen
	/// opens unless the player has already signed in today and came from the menu, in which case
	/// the Quest screen opens.
	/// </summary>
	private void RequestSignInSuccess(bool isSuccess){
		signInDay		= ZendeNexGamble.SignInContinuous;
		isSignedInToday = ZendeNexGamble.IsSignInToday;

		LoadingAnimation(false);

		if(currentScene == CurrentScene.SignIn){

			if(isSuccess){
				if(!ZendeNexGamble.IsSignInToday){
					
					signInDay = ZendeNexGamble.SignInContinuous;

					signIn_Manager.Initialization();
					sceneState = State.WaitingForAnimation;
				}
				else{
					
					if(!signIn_Manager.isFromMenu){
						
						signIn_Manager.Initialization();
						sceneState = State.WaitingForAnimation;
					}
					else{
						currentScene = CurrentScene.Quest;
						currentPage = Page.MainQuest;
						sceneState = State.Initialization;
					}
				}
			}
			else{
				// A failed request shows an error and falls back to the Quest main page.
				popUp_Manager.Initialization(TextString(MESSAGE, TEXT_ERROR_ERROR, language_Type), new string[]{BTN_TEXT_SUBMIT}, 0);

				currentScene = CurrentScene.Quest;
				currentPage = Page.MainQuest;
				sceneState = State.Initialization;
			}
		}
		else{
			// Outside the SignIn scene, one pending sign-in is flagged only when the player has
			// not signed in today and no cooldown remains. The menu then reinitializes with
			// updated icons.
			if(!ZendeNexGamble.IsSignInToday){

				if(ZendeNexGamble.SignInCooldown <= 0){
					questAchievement_Manager.tempSignInCounts = 1;
				}
				else{
					questAchievement_Manager.tempSignInCounts = 0;
				}
			}
			else{
				questAchievement_Manager.tempSignInCounts = 0;
			}

			questAchievement_Manager.Reset();
			sceneState = State.Initialization;

			menu_Manager.UpdateIcons();
		}
	}
	
	/// <summary>
	/// The result is used only while the leaderboard is still open. A failure shows an error and
	/// returns to the menu.
	/// </summary>
	private void RequestLeaderboardsSuccess(bool isSuccess){
		LoadingAnimation(false);

		if(currentScene == CurrentScene.Leaderboard){

			if(isSuccess){
				leaderboards_Manager.Initialization();
				sceneState = State.WaitingForAnimation;
			}
			else{
				popUp_Manager.Initialization(TextString(MESSAGE, TEXT_ERROR_ERROR, language_Type), new string[]{BTN_TEXT_SUBMIT}, 0);
				
				currentScene = CurrentScene.Menu;
				sceneState = State.Initialization;
			}
		}
	}
	
	/// <summary>
	/// The result is used only while the friend screen is still open. A failure shows an error and
	/// returns to the menu.
	/// </summary>
	private void RequestFriendSuccess(bool isSuccess){
		LoadingAnimation(false);

		if(currentScene == CurrentScene.Friend){
			if(isSuccess){
				friend_Manager.Initialization();
				sceneState = State.WaitingForAnimation;
			}
			else{
				popUp_Manager.Initialization(TextString(MESSAGE, TEXT_ERROR_ERROR, language_Type), new string[]{BTN_TEXT_SUBMIT}, 0);
				
				currentScene = CurrentScene.Menu;
				sceneState = State.Initialization;
			}
		}
	}
	
	/// <summary>
	/// Serves two callers. In the Chest scene it opens the chest screen; anywhere else, meaning
	/// during boot, it continues to GettingName, whether or not the query succeeded.
	/// </summary>
	private void Treasure(bool isSuccess){
		switch(currentScene){
			case CurrentScene.Chest:
				LoadingAnimation(false);
				chestManager.Initialization();
				sceneState = State.WaitingForAnimation;
			break;
			
			default:
				sceneState = State.GettingName;
			break;
		}
	}

	/// <summary>
	/// Every call adds to the reward total, even with 0 diamonds. Only a positive amount shows the
	/// popup (key 30 on the game-over screen, 0 elsewhere), credits the diamonds and saves.
	/// </summary>
	private void OnMissionWallBack(int diamond){

		universalRewards += diamond;

		if(diamond > 0){
			
			int key = 0;
			
			popUp_Manager.rewards = universalRewards;

			if(currentScene == CurrentScene.GameOver){
				key = 30;
			}
			else{
				key = 0;
			}
			
			popUp_Manager.Initialization(TextString(MESSAGE, TEXT_NOTICE_REWARD_DIAMOND, language_Type), new string[]{BTN_TEXT_SUBMIT}, key);
			DiamondUpdate(diamond);

			if(currentScene == CurrentScene.GameOver){
				gameOver_Manager.gem_Obj.transform.localPosition = new Vector3(0, -10, 1);
				gameOver_Manager.gem_Obj.SetActive(false);
			}
		}

	}
	
	/// <summary>
	/// Reads message[0] as the text, [1] and [2] as button labels (shown in the order 2 then 1) and
	/// [3] as the message type. A purchaseDiscount message picks one of three texts from buyTime:
	/// 99, 0, or any other value. An empty message lets the menu continue.
	/// </summary>
	private void OnMessageCallBack(string[] message){
		switch(currentScene){
			case CurrentScene.Menu:
				if(message.Length > 0){

					if(message[3] == "purchaseDiscount"){
						if(gameSave.buyTime == 99){
							popUp_Manager.Initialization(TextString(OTHERS, "IAB_Message_1", language_Type), new string[]{message[2], message[1]}, 30);
						}
						else if(gameSave.buyTime == 0){
							popUp_Manager.Initialization(TextString(OTHERS, "IAB_Message_2", language_Type), new string[]{message[2], message[1]}, 31);
						}
						else{
							popUp_Manager.Initialization(TextString(OTHERS, "IAB_Message_3", language_Type), new string[]{message[2], message[1]}, 32);
						}
					}
					else{
						popUp_Manager.Initialization(message[0], new string[]{message[2], message[1]}, 20);
					}

					
				}
				else{
					sceneState = State.WaitingForAnimation;
				}
				break;
		}
	}
	
	/// <summary>
	/// Each item carries the product id at [0] and a price string at [2]. Unknown ids are ignored.
	/// The version check runs afterwards in every case, including an empty result.
	/// </summary>
	private void onQueryItems(string[][] items){
		
		if(items.Length > 0){
			
			for(int i = 0 ; i < items.Length ; i ++){
				
				switch(items[i][0]){
					
					case IAB_ITEM_PILE:
						QueryPriceCheck(pilePrice, items, i);
						break;
					
					case IAB_ITEM_POUCH:
						QueryPriceCheck(pouchPrice, items, i);
						break;
					
					case IAB_ITEM_BAG:
						QueryPriceCheck(bagPrice, items, i);
						break;
					
					case IAB_ITEM_BOX:
						QueryPriceCheck(boxPrice, items, i);
						break;
					case IAB_ITEM_CRATE:
						QueryPriceCheck(cratePrice, items, i);
						break;
				}
			}
		}

		version_Control.VersionUpdate();
	}
	
	/// <summary>
	/// Splits the price text into digits and other characters, leaving out commas and dots. The
	/// digits are read as cents, so $4.99 gives the sign $ and the text 4.99. Child text meshes
	/// copy both values.
	/// </summary>
	private void QueryPriceCheck(TextMesh tempText, string[][] items, int index){
		string temp 				= items[index][2];
		string rawString 			= string.Empty;
		string rawWord 				= string.Empty;

		foreach(var i in temp){
			if(char.IsDigit(i))
				rawString += i.ToString();
			else if(i != ',' && i != '.')
				rawWord += i.ToString();
		}

		currencySign[index].text 	= rawWord;

		foreach(Transform child in currencySign[index].transform){
			child.GetComponent<TextMesh>().text = currencySign[index].text;
		}
		
		tempText.text 				= (float.Parse(rawString)/100).ToString("N2");
		
		foreach(Transform child in tempText.transform){
			child.GetComponent<TextMesh>().text = tempText.text;
		}
	}
	
	/// <summary>
	/// items[0] is the success flag as text and items[2] the product id. Each product is credited
	/// and then advances the purchase rotation using its one-based position.
	/// </summary>
	private void onPurchaseItem(string[] items){
		if(bool.Parse(items[0])){
			switch(items[2]){
				case IAB_ITEM_PILE:
					ReturnIAB(pile, true);
					UpdateLastPurchase(1);
					break;
				
				case IAB_ITEM_POUCH:
					ReturnIAB(pouch, true);
					UpdateLastPurchase(2);
					break;
				
				case IAB_ITEM_BAG:
					ReturnIAB(bag, true);
					UpdateLastPurchase(3);
					break;
				
				case IAB_ITEM_BOX:
					ReturnIAB(box, true);
					UpdateLastPurchase(4);
					break;
					
				case IAB_ITEM_CRATE:
					ReturnIAB(crate, true);
					UpdateLastPurchase(5);
					break;
			}
		}
		else{
			popUp_Manager.Initialization(TextString(MESSAGE, "TEXT_NOTICE_PURCHASECANCELLED", language_Type), new string[]{BTN_TEXT_SUBMIT}, 0);
		}
	}
	
	/// <summary>
	/// For the subscription item, [1] is the active flag and [2] the seconds to add to midnight
	/// today to get the expiry. The save always follows the result. When the query followed a
	/// failed subscribe, one popup reports the outcome.
	/// </summary>
	private void onQuerySubscription(string[][] items){		
		if(items.Length > 0){
			
			for(int i = 0 ; i < items.Length ; i ++){
				switch(items[i][0]){
					case IAB_SUBSCRIPTION:
						isVIP = StringToBool(items[i][1], false);
						
						if(isVIP){
							vipDateTime = System.DateTime.Today.AddSeconds(StringToInt(items[i][2], 0));
							gameSave.vipExpirationDate = GetTimestamp(vipDateTime);
							
							if (isFromSubscribe){
								isFromSubscribe = false;
								popUp_Manager.Initialization(TextString(MESSAGE, "TEXT_NOTICE_VIP_SUCCESS", language_Type), new string[]{BTN_TEXT_SUBMIT}, 0);
							}
						}
						else{
							gameSave.vipExpirationDate = 0;
							
							if (isFromSubscribe){
								isFromSubscribe = false;
								popUp_Manager.Initialization(TextString(MESSAGE, "TEXT_NOTICE_PURCHASECANCELLED", language_Type), new string[]{BTN_TEXT_SUBMIT}, 0);
							}
						}
						
						purchase_Manager.VIPCheck();
						
						SaveGame();
						break;
				}
			}
		}
	}
	
	/// <summary>
	/// On success, items[3] is the product id and items[1] the seconds until expiry, counted from
	/// midnight today. The pile bonus is credited without the purchase popup. On failure, VIP is
	/// cleared and the subscription is queried again with isFromSubscribe set.
	/// </summary>
	private void onSubscribeItem(string[] items){
		if(items.Length > 0){
			if(bool.Parse(items[0])){
				switch(items[3]){
					case IAB_SUBSCRIPTION:
						isVIP = true;
						vipDateTime = System.DateTime.Today.AddSeconds(StringToInt(items[1], 0));
						gameSave.vipExpirationDate = GetTimestamp(vipDateTime);
						ReturnIAB(pile, false);
						purchase_Manager.VIPCheck();
						SaveGame();
						
						break;
				}
			}
			else{
				isVIP = false;
				purchase_Manager.VIPCheck();

				gameSave.vipExpirationDate = 0;
				isFromSubscribe = true;
				ZendeNex.QuerySubscription(this.gameObject, "onQuerySubscription", new string[]{IAB_SUBSCRIPTION});
			}
		}
	}
	
	/// <summary>
	/// Any purchase turns off removeAds by setting it to -99. The bonus depends on buyTime: 99
	/// doubles the amount (pouch 650 becomes 1300), 0 multiplies it by 1.2 (pile 200 becomes 240),
	/// and any other value gives the base amount. Each case starts a one-day window ending at the
	/// next midnight.
	/// </summary>
	private void ReturnIAB(int value, bool showMessage){
		
		if(gameSave.removeAds != -99){
			gameSave.removeAds = -99;
		}
		
		if(gameSave.buyTime == 99){
			gameSave.buyTime = GetTimestamp(System.DateTime.Today.AddDays(1));
			buyTime = ReturnTimestamp(gameSave.buyTime);
			DiamondUpdate(value * 2);
			popUp_Manager.rewards = value * 2;
		}
		else if(gameSave.buyTime == 0){
			gameSave.buyTime = GetTimestamp(System.DateTime.Today.AddDays(1));
			buyTime = ReturnTimestamp(gameSave.buyTime);
			DiamondUpdate((int)(value * 1.2f));
			popUp_Manager.rewards = (int)(value * 1.2f);
		}
		else{
			gameSave.buyTime = GetTimestamp(System.DateTime.Today.AddDays(1));
			buyTime = ReturnTimestamp(gameSave.buyTime);
			DiamondUpdate(value);
			popUp_Manager.rewards = value;
		}
		
		if(showMessage){
			popUp_Manager.Initialization(TextString(MESSAGE, TEXT_NOTICE_PURCHASESUCCESS, language_Type), new string[]{BTN_TEXT_SUBMIT}, 0);
		}
		else{
			popUp_Manager.Initialization(TextString(MESSAGE, "TEXT_NOTICE_VIP_SUCCESS", language_Type), new string[]{BTN_TEXT_SUBMIT}, 0);
		}
	}
	
	/// <summary>
	/// Callback named in the QueryRandomUser calls. It passes the result straight to RandomUser.
	/// </summary>
	public void onRandomUserQuery(bool isSuccess){
		RandomUser(isSuccess);
	}

	/// <summary>
	/// Methods the gameplay side provides. They receive settings changes, requests to return to the
	/// lobby or to gameplay, popup button presses and the prepared CPU profiles.
	/// </summary>
	public interface IGambleBehavior {
		void SetMusicVolume(float volume);
		void SetSFXVolume(float volume);
		void SetSpeed(int speed);
		void SetLanguage(string language);
		void RequestReturnToLobby();
		void RequestReturnToGameplay();
		void PopUpButtonPressed(int index);
		void CPUInfo(CPUProfile[] cpuInfo);
	}
}
