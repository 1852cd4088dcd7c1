/// <summary>
/// The panel the game is on. Init comes first so that an unset value reads as Init, which
/// GameManager.BackButton treats as "not started yet".
/// </summary>
public enum CurrentScene {
	Init,
	Menu,
	Personal,
	Purchase,
	Quest,
	Titles,
	WIP,
	Friend,
	Leaderboard,
	Chest,
	SignIn,
	Daily,
	Setting,
	Rename,
	Level,
	Gameplay,
	GameOver,
	History
}

/// <summary>
/// One set of states for every state machine: the scene flow of GameManager.sceneState, the
/// chest states of ChestManager, and Up/Down for a card raised or lowered (Cards.selfState).
/// </summary>
public enum State {
	None,
	Initialization,
	LoadingSave,
	QueryTreasure,
	GettingName,
	LoadingProfile,
	LoadingHistory,
	LoadingAvatarFrames,
	FinalSetUp,
	QueryIAB,
	VersionCheck,
	EnteringMenu,
	Reset,
	WaitingForMenuAnimation,
	SignInCheck,
	QuerySignIn,
	WaitingForSignIn,
	WaitingForCallBack,
	LoadingComplete,
	WaitingForAnimation,
	Listening,
	Transition,
	ClosingUp,
	AutoReturning,
	WaitingForUpgrade,
	QueryInvite,
	QueryLeaderboards,
	EnteringGamePlay,
	GamePlayEntered,
	Playing,
	InitializingSetting,
	TransitionSetting,
	CloseSetting,
	LeavingGamePlay,
	EnteringGameOver,
	ShowAd,
	Calculating,
	WaitingForCalculation,
	WaitingForResponse,
	NextGame,
	TextureLoading,
	Idle,
	Up,
	Down
}

/// <summary>
/// Sub-pages of the shop (MainPurchase..AvatarFrame), the quests (MainQuest..Achievement), the
/// titles (MainUpgrade..CoinUpgrade) and the daily panel (MainDaily, All = the rules, and the
/// shared Coin and Diamond pages).
/// </summary>
public enum Page {
	MainPurchase,
	Diamond,
	Coin,
	Other,
	AvatarFrame,
	MainQuest,
	Daily,
	Achievement,
	MainUpgrade,
	Titles,
	CoinUpgrade,
	MainDaily,
	All
}

/// <summary>
/// Seats at the table: South is the player, West, North and East the CPUs. Null means nobody
/// holds the table.
/// </summary>
public enum HandOrder {
	West,
	North,
	East,
	South,
	Null
}

public enum ChestState {
	Closed,
	CanOpen,
	Opened
}

/// <summary>
/// Leaderboard tabs.
/// </summary>
public enum Tab {
	Coin,
	Diamond,
	Played,
	Won,
	Title
}

public enum Difficulty {
	Easy,
	Normal,
	Hard
}

/// <summary>
/// Progress kinds reported to GameManager.ReportProgress.
/// </summary>
public enum Achievement {
	Played,
	Wins,
	Loses,
	Raised,
	Coins,
	Shares,
	LastIsTwo,
	LastIsFoak,
	LastIsFlush,
	LastIsFullHouse,
	LastIsStraight
}

/// <summary>
/// The CPU seats by number; the deal compares these values with the favoured seat 1 to 3.
/// </summary>
public enum CPU {
	CPU_1 = 1,
	CPU_2 = 2,
	CPU_3 = 3
}
