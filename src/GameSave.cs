/*
 * Holds one player's saved state and fills it with starting values in the constructor: currency,
 * diamonds, title progress, daily and achievement counters with their levels, level unlocks,
 * timers, a game history buffer and the avatar frame catalog. Most counters use the anti-cheat
 * ObscuredInt and ObscuredDouble types, which accept plain int and double values by implicit
 * conversion, while names, flags and the long timers use plain types.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
public class GameSave  {

	public GameSave ()
	{
		PlayerName = string.Empty;
		// A new player starts with 30000 currency and no diamonds; Currency is a double and
		// Diamond an int.
		Currency = 30000;
		Diamond = 0;
		// Title and title level begin at 1, not 0, with zero experience.
		CurrentTitle = 1;
		CurrentTitleLevel = 1;
		CurrentTitleLevelExp = 0;
		// No avatar frame is selected at the start.
		CurrentAvatarFrame = string.Empty;
        lastPurchase = 0;
		CurrencyLevel = 1;
		IsFirstTime = true;
		NameChanged = false;
		
		// Daily counters and their _Level companions all start at zero, and the Coin counter is a
		// double like Currency.
		Daily_Played = 0;
		Daily_Win = 0;
		Daily_Lost = 0;
		Daily_Add = 0;
		Daily_Coin = 0;
		Daily_Diamond = 0;
		Daily_SuccessfulInvite = 0;
		Daily_RequestInvite = 0;
		Daily_Share = 0;
		Daily_Played_Level = 0;
		Daily_Win_Level = 0;
		Daily_Lost_Level = 0;
		Daily_Add_Level = 0;
		Daily_Coin_Level = 0;
		Daily_Diamond_Level = 0;
		Daily_SuccessfulInvite_Level = 0;
		Daily_RequestInvite_Level = 0;
		Daily_Share_Level = 0;
		
		// Achievement counters mirror the daily set, each with its own _Level value, and all start
		// at zero.
		Achievement_Played = 0;
		Achievement_Win = 0;
		Achievement_Lost = 0;
		Achievement_Add = 0;
		Achievement_Coin = 0;
		Achievement_Diamond = 0;
		Achievement_SuccessfulInvite = 0;
		Achievement_RequestInvite = 0;
		Achievement_Share = 0;
		Achievement_Played_Level = 0;
		Achievement_Win_Level = 0;
		Achievement_Lost_Level = 0;
		Achievement_Add_Level = 0;
		Achievement_Coin_Level = 0;
		Achievement_Diamond_Level = 0;
		Achievement_SuccessfulInvite_Level = 0;
		Achievement_RequestInvite_Level = 0;
		Achievement_Share_Level = 0;
		
		// Counters for the last hand types, with their levels, also start at zero.
		Achievement_LastIsTwo = 0;
		Achievement_LastIsStraight = 0;
		Achievement_LastIsFullHouse = 0;
		Achievement_LastIsFoak = 0;
		Achievement_LastIsFlush = 0;
		
		Achievement_LastIsTwo_Level = 0;
		Achievement_LastIsStraight_Level = 0;
		Achievement_LastIsFullHouse_Level = 0;
		Achievement_LastIsFoak_Level = 0;
		Achievement_LastIsFlush_Level = 0;
		
		GameSpeed = 1;
		
		// Levels 5 through 10 start locked, and no flags exist for lower levels.
		Level_5_Unlocked = false;
		Level_6_Unlocked = false;
		Level_7_Unlocked = false;
		Level_8_Unlocked = false;
		Level_9_Unlocked = false;
		Level_10_Unlocked = false;
		// Timers and purchase values start at zero, except buyTime, which starts at 99.
		dailyTime = 0;
		expDoubleTime = 0;
		removeCommision = 0;
		removeAds = 0;
		forceBet = 0;
		buyTime = 99;
		vipExpirationDate = 0;
		hasMissionWalled = false;
		// History has a fixed 50 slots, all null, with count and index both at zero.
		gameHistory = new string[50];
		historyCounts = 0;
		historyIndex = 0;
		// avatarList starts empty rather than null.
		avatarList = new List<string>();
		// There are 60 frame slots: 10 standalone frames plus 10 groups of 5, filled by the two
		// loops below.
		avatarFrames = new AvatarFrame[60];
		for (int i = 0; i < 10; i++)
		{
			avatarFrames[i] = new AvatarFrame();
			// Ids run S1 to S10, all locked with level 0 and price 0.
			avatarFrames[i].id = "S" + (i + 1).ToString();
			avatarFrames[i].unlocked = false;
			avatarFrames[i].level = 0;
			avatarFrames[i].price = 0;
		}
		
		// withCounter starts after the 10 standalone frames and reaches 60, the array length,
		// after the last group.
		int withCounter = 10;
		for (int i = 0; i < 10; i++)
		{
			for (int j = 0; j < 5; j++)
			{
				avatarFrames[withCounter] = new AvatarFrame();
				// Ids take the form group_member, so i=2, j=4 gives 3_5.
				avatarFrames[withCounter].id = (i + 1).ToString() + "_" + (j + 1).ToString();
				avatarFrames[withCounter].unlocked = false;
				// Level is i * 10 - 10 + 10, which equals i * 10: group 1 (i=0) gets 0 and group 4
				// (i=3) gets 30.
				avatarFrames[withCounter].level = i * 10 - 10 + 10;
				avatarFrames[i].price = 0;
				withCounter++;
			}
		}
		
		
		
	}

    public string PlayerName { get; set; }
    public ObscuredDouble Currency { get; set; }
    public ObscuredInt Diamond { get; set; }
    public ObscuredInt CurrentTitle { get; set; }
    public ObscuredInt CurrentTitleLevel { get; set; }
    public ObscuredInt CurrentTitleLevelExp { get; set; }
    public string CurrentAvatarFrame { get; set; }
    public ObscuredInt CurrencyLevel { get; set; }
    public ObscuredInt lastPurchase { get; set; }
    public bool IsFirstTime { get; set; }
    public bool NameChanged { get; set; }

    public ObscuredInt Daily_Played { get; set; }
    public ObscuredInt Daily_Win { get; set; }
    public ObscuredInt Daily_Lost { get; set; }
    public ObscuredInt Daily_Add { get; set; }
    public ObscuredDouble Daily_Coin { get; set; }
    public ObscuredInt Daily_Diamond { get; set; }
    public ObscuredInt Daily_SuccessfulInvite { get; set; }
    public ObscuredInt Daily_RequestInvite { get; set; }
    public ObscuredInt Daily_Share { get; set; }
    public ObscuredInt Daily_Played_Level { get; set; }
    public ObscuredInt Daily_Win_Level { get; set; }
    public ObscuredInt Daily_Lost_Level { get; set; }
    public ObscuredInt Daily_Add_Level { get; set; }
    public ObscuredInt Daily_Coin_Level { get; set; }
    public ObscuredInt Daily_Diamond_Level { get; set; }
    public ObscuredInt Daily_SuccessfulInvite_Level { get; set; }
    public ObscuredInt Daily_RequestInvite_Level { get; set; }
    public ObscuredInt Daily_Share_Level { get; set; }

    public ObscuredInt Achievement_Played { get; set; }
    public ObscuredInt Achievement_Win { get; set; }
    public ObscuredInt Achievement_Lost { get; set; }
    public ObscuredInt Achievement_Add { get; set; }
    public ObscuredDouble Achievement_Coin { get; set; }
    public ObscuredInt Achievement_Diamond { get; set; }
    public ObscuredInt Achievement_SuccessfulInvite { get; set; }
    public ObscuredInt Achievement_RequestInvite { get; set; }
    public ObscuredInt Achievement_Share { get; set; }
    public ObscuredInt Achievement_Played_Level { get; set; }
    public ObscuredInt Achievement_Win_Level { get; set; }
    public ObscuredInt Achievement_Lost_Level { get; set; }
    public ObscuredInt Achievement_Add_Level { get; set; }
    public ObscuredInt Achievement_Coin_Level { get; set; }
    public ObscuredInt Achievement_Diamond_Level { get; set; }
    public ObscuredInt Achievement_SuccessfulInvite_Level { get; set; }
    public ObscuredInt Achievement_RequestInvite_Level { get; set; }
    public ObscuredInt Achievement_Share_Level { get; set; }

    public ObscuredInt Achievement_LastIsTwo { get; set; }
    public ObscuredInt Achievement_LastIsStraight { get; set; }
    public ObscuredInt Achievement_LastIsFullHouse { get; set; }
    public ObscuredInt Achievement_LastIsFoak { get; set; }
    public ObscuredInt Achievement_LastIsFlush { get; set; }

    public ObscuredInt Achievement_LastIsTwo_Level { get; set; }
    public ObscuredInt Achievement_LastIsStraight_Level { get; set; }
    public ObscuredInt Achievement_LastIsFullHouse_Level { get; set; }
    public ObscuredInt Achievement_LastIsFoak_Level { get; set; }
    public ObscuredInt Achievement_LastIsFlush_Level { get; set; }


    /// <summary>
    /// GameSpeed is a plain int, unlike the obscured counters.
    /// </summary>
    public int GameSpeed { get; set; }

    public bool Level_5_Unlocked { get; set; }
    public bool Level_6_Unlocked { get; set; }
    public bool Level_7_Unlocked { get; set; }
    public bool Level_8_Unlocked { get; set; }
    public bool Level_9_Unlocked { get; set; }
    public bool Level_10_Unlocked { get; set; }
    public long dailyTime { get; set; }
    public long expDoubleTime { get; set; }
    public long removeCommision { get; set; }
    public long removeAds { get; set; }
    public ObscuredInt forceBet { get; set; }
    public long buyTime { get; set; }
    public long vipExpirationDate { get; set; }
    public bool hasMissionWalled { get; set; }
    /// <summary>
    /// The constructor sizes this array to 50, and historyCounts and historyIndex are kept
    /// separately from it.
    /// </summary>
    public string[] gameHistory { get; set; }
    public ObscuredInt historyCounts { get; set; }
    public ObscuredInt historyIndex { get; set; }
    /// <summary>
    /// The constructor fills all 60 entries, S1 to S10 and then 1_1 to 10_5.
    /// </summary>
    public AvatarFrame[] avatarFrames { get; set; }
    public List<string> avatarList  { get; set; }
}
