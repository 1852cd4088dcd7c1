/*
 * Gives a game client static calls for its server features: version check and login, data upload,
 * sign-in, treasure chests, rankings, invites, shop buildings, alliances, trades and two timed
 * events. Each call puts an action name in a Hashtable and wraps the caller's listener and
 * callback name in a DataPack, and ZendeNex sends the request. onHttpRequestSuccess parses the
 * reply by action into networkData, rankings, building data or alliance lists, and the static
 * getters read those back. Trade actions first save a ticket under a trade key and upload it, and
 * that key blocks repeats until the reply or AccomplishTrade clears it. Failures are routed by
 * error string or code to a silent false, a retry, a trade rollback, a popup or an application
 * quit.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// One shared instance, created on first use by Instance(), owns every cache. Public members are
/// static wrappers over it, so callers never hold a reference. Results reach callers only through
/// listener.SendMessage(callback, bool), which carries no data. The listener reads the parsed
/// values afterwards through the static getters.
/// </summary>
public class ZendeNexGamble : MonoBehaviour
{
    private ZendeNexGamble() {}
    /// <summary>
    /// Set once by Instance() and never cleared, so init() runs a single time for the life of the
    /// process.
    /// </summary>
    private static ZendeNexGamble _instance = null;

    /** 邀請碼格式錯誤 或 已兌換過邀請碼 **/
    public const string ERROR_INVITE_CODE = "invite_code_send_1";
    /** 此邀請碼領獎次數過多 **/
    public const string ERROR_INVITE_REWARD = "invite_redeem_1";
    /** 此邀請碼加碼次數過多 **/
    public const string ERROR_INVITE_EXTRA_REWARD = "invite_redeem_extra_1";
    /** 簽到失敗 OR 已簽到過 **/
    public const string ERROR_SIGNIN_FAILED = "sign_sign_1";
    /** 購買可兌換成遊戲貨幣的賭神商店物品。需進行購買驗證 **/
    public const string ERROR_PURCHASE_VERIFY = "purchase_complete_1";
    /** 購買可兌換成遊戲貨幣的賭神商店物品。已有人提交過驗證。為避免數字計算錯誤，即回應無法完成，該儲值作廢 **/
    public const string ERROR_PURCHASE_DUPLICATE = "purchase_complete_2";
    /** 不能進行操作建築 ticket 遺失 **/
    public const string ERROR_UPGRADE_TICKET = "building_upgrade_1";
    /** 不能進行操作建築 升級失敗 **/
    public const string ERROR_UPGRADE_FAILED = "building_upgrade_2";
    /** 不能進行操作立即升級建築 ticket 遺失 **/
    public const string ERROR_UPGRADE_IMMEDIATELY_TICKET = "building_speed_up_1";
    /** 不能進行操作立即升級建築 立即升級建築失敗 **/
    public const string ERROR_UPGRADE_IMMEDIATELY_FAILED = "building_speed_up_2";
    /** 不能進行操作領取金幣 ticket 遺失 **/
    public const string ERROR_GAIN_GOLD_TICKET = "alliance_collect_money_1";
    /** 不能進行操作領取金幣 領取金幣失敗 **/
    public const string ERROR_GAIN_GOLD_FAILED = "alliance_collect_money_2";
    /** 不能進行操作領取鑽石 ticket 遺失 **/
    public const string ERROR_GAIN_GEM_TICKET = "alliance_collect_gem_1";
    /** 不能進行操作領取鑽石 領取鑽石失敗 **/
    public const string ERROR_GAIN_GEM_FAILED = "alliance_collect_gem_2";
    /** ticket 格式錯誤。目前後端無法解析該筆 **/
    public const string ERROR_TICKET_FORMAT = "ticket_status_1";
    /** 升級完成介面之處理 **/
    public const string ERROR_UPGRADE_APPLY_FAILED = "building_finish_upgrade_1";
    /** 查無 uid 此玩家尚未申請 **/
    public const string ERROR_ALLIANCE_INVITE_NOT_EXIST = "alliance_request_send_1";
    /** 已經與該名玩家成為盟友 **/
    public const string ERROR_ALLIANCE_INVITE_BE_ALLIANCE = "alliance_request_send_2";
    /** 不能對自己進行操作 **/
    public const string ERROR_ALLIANCE_INVITE_SELF = "alliance_request_send_3";
    /** 已經申請過使他成為盟友 **/
    public const string ERROR_ALLIANCE_INVITE_INVITING = "alliance_request_send_4";
    /** 該名玩家已經請求他成為盟友 **/
    public const string ERROR_ALLIANCE_INVITE_BE_INVITING = "alliance_request_send_5";
    /** 已經到達可邀請盟友最大上限數量 **/
    public const string ERROR_ALLIANCE_INVITE_MAX_SELF = "alliance_request_send_6";
    /** 該名玩家已經到達可邀請盟友最大上限數量 **/
    public const string ERROR_ALLIANCE_INVITE_MAX_OTHER = "alliance_request_send_7";
    /** 查無 uid。此玩家尚未申請 **/
    public const string ERROR_ALLIANCE_RESPOND_NOT_INVITE = "alliance_request_respond_1";
    /** answer 回應只能是 accept 或 reject **/
    public const string ERROR_ALLIANCE_RESPOND_ANSWER = "alliance_request_respond_2";
    /** 不能進行操作，可能玩家 uid 不存在 **/
    public const string ERROR_ALLIANCE_RESPOND_NOT_EXIST = "alliance_request_respond_3";
    /** 已經到達可邀請盟友最大上限數量 **/
    public const string ERROR_ALLIANCE_RESPOND_MAX_SELF = "alliance_request_respond_4";
    /** 該名玩家已經到達可邀請盟友最大上限數量 **/
    public const string ERROR_ALLIANCE_RESPOND_MAX_OTHER = "alliance_request_respond_5";
    /** 不能進行操作升級盟友好感度 ticket 遺失 **/
    public const string ERROR_ALLIANCE_UPGRADE_TICKET = "alliance_upgrade_1";
    /** 不能進行操作升級盟友好感度 不是您的盟友 **/
    public const string ERROR_ALLIANCE_UPGRADE_NOT_ALLIANCE = "alliance_upgrade_2";
    /** 不能進行操作升級盟友好感度 不合法的等級 **/
    public const string ERROR_ALLIANCE_UPGRADE_LEVEL = "alliance_upgrade_3";
    /** 不能進行操作升級盟友好感度 等級已是最高等 **/
    public const string ERROR_ALLIANCE_UPGRADE_MAXIMUM = "alliance_upgrade_4";
    /** 不能進行操作刪除盟友 ticket 遺失 **/
    public const string ERROR_ALLIANCE_REMOVE_TICKET = "alliance_remove_1";
    /** 不能進行操作刪除盟友 不是您的盟友 **/
    public const string ERROR_ALLIANCE_REMOVE_NOT_ALLIANCE = "alliance_remove_2";
    /** 活動ㄧ 已參加過（已經有參加紀錄）**/
    public const string ERROR_EVENT_1_JOIN_FAILED = "event_1_join_1";
    /** 活動ㄧ 已完成查詢 **/
    public const string ERROR_EVENT_1_COMPLETE_FAILED = "event_1_play_1";
    /** 活動二 已參加過（已經有參加紀錄）**/
    public const string ERROR_EVENT_2_JOIN_FAILED = "event_2_join_1";
    /** 活動二 已完成查詢 **/
    public const string ERROR_EVENT_2_COMPLETE_FAILED = "event_2_play_1";
    /** 活動二 沒有獎金可以領取了，已經領取過了 **/
    public const string ERROR_EVENT_2_RECEIVE_FAILED = "event_2_reward_1";

    /** 玩家 ID 選項 **/
    public const string MEMBER_NORMAL = "normal";
    /// <summary>
    /// Sent as the "type" field by GambleTreasureOpen and UpgradeBuilding. The TREASURE_OPEN
    /// reply's "type" is matched against MEMBER_NORMAL and this value to pick which chest's data to
    /// update.
    /// </summary>
    public const string MEMBER_VIP = "vip";

    /** 建築物名稱選項 **/
    public const string BUILDING_GOLD_BOX = "gold_box";
    /// <summary>
    /// Each building name has three roles. It is the payload's "building" value, the trade subType,
    /// and the prefix of keys in the server's building_info table (for example "gold_box_level").
    /// Every name here must also have a slot in getBuildingIndex and a parseBuildingData call in
    /// setBuildingData.
    /// </summary>
    public const string BUILDING_GOLD_MINE = "gold_mine";
    public const string BUILDING_TITLE = "badge";
    public const string BUILDING_ALLIANCE = "alliance";
    public const string BUILDING_EXP = "scroll";
    public const string BUILDING_GEM_BOX = "gem_box";
    public const string BUILDING_POWER_EXP = "crown";
    public const string BUILDING_ZENDENEX = "zendenex";
    public const string BUILDING_GOLDEN_MEMBER = "golden_member";

    /** 遊戲結果選項 **/
    public const string RESULT_WIN = "win";
    /// <summary>
    /// Result strings that callers pass to ReportResult and CompleteEvent02. They are forwarded
    /// unchanged in the payload's "result" field.
    /// </summary>
    public const string RESULT_LOSE = "lose";
    public const string RESULT_DRAW = "tie";

    /** 活動開始／結束狀態解析 **/
    public const string EVENT_UNKNOWN = "";
    /// <summary>
    /// Status strings for the two events. The server's "status" field is stored as given.
    /// EVENT_JOINED is also written locally after a successful join, before any new info query.
    /// </summary>
    public const string EVENT_ENDED = "ended";
    public const string EVENT_STARTED = "started";
    public const string EVENT_JOINED = "joined";
    public const string EVENT_CANCELED = "canceled";

    /** action **/
    private const string ACTION_CHECK_VERSION = "system_check_version";
    /// <summary>
    /// Each action is sent under KEY_ACTION, and onHttpRequestSuccess dispatches on it. Six of them
    /// (building upgrade, speed-up, alliance upgrade and remove, gold and gem collection) are
    /// trades. generateAction maps those six to Trade members, and they go through
    /// tradeHttpRequest.
    /// </summary>
    private const string ACTION_DATA_UPLOAD = "user_update";
    private const string ACTION_SIGNIN_INFO = "sign_info";
    private const string ACTION_SIGNIN_SIGN = "sign_sign";
    private const string ACTION_TREASURE_INFO = "treasure_check";
    private const string ACTION_TREASURE_OPEN = "treasure_open";
    private const string ACTION_RANKING = "game_rank";
    private const string ACTION_INVITE_INFO = "invite_info";
    private const string ACTION_INVITE_SEND = "invite_code_send";
    private const string ACTION_INVITE_RECEIVE = "invite_redeem";
    private const string ACTION_INVITE_EXTRA_RECEIVE = "invite_redeem_extra";
    private const string ACTION_RANDOM_USER = "game_random_user";
    private const string ACTION_BUILDING_INFO = "building_get_info";
    private const string ACTION_BUILDING_UPGRADE = "building_upgrade";
    private const string ACTION_BUILDING_UPGRADE_IMMEDIATELY = "building_speed_up";
    private const string ACTION_BUILDING_FINISHED = "building_finish_upgrade";
    private const string ACTION_ALLIANCE_INFO = "alliance_info";
    private const string ACTION_ALLIANCE_RECOMMEND = "alliance_recommend";
    private const string ACTION_ALLIANCE_INVITE = "alliance_request_send";
    private const string ACTION_ALLIANCE_REMOVE = "alliance_remove";
    private const string ACTION_ALLIANCE_RESPOND = "alliance_request_respond";
    private const string ACTION_ALLIANCE_UPGRADE = "alliance_upgrade";
    private const string ACTION_GAIN_GOLD = "alliance_collect_money";
    private const string ACTION_GAIN_GEM = "alliance_collect_gem";
    private const string ACTION_TICKET_STATE = "ticket_status";
    private const string ACTION_REPORT_RESULT = "game_result_report";
    private const string ACTION_ALL_EVENT_INFO = "event_info";
    private const string ACTION_EVENT_1_INFO = "event_1_info";
    private const string ACTION_EVENT_1_JOIN = "event_1_join";
    private const string ACTION_EVENT_1_COMPLETE = "event_1_play";
    private const string ACTION_EVENT_2_INFO = "event_2_info";
    private const string ACTION_EVENT_2_JOIN = "event_2_join";
    private const string ACTION_EVENT_2_COMPLETE = "event_2_play";
    private const string ACTION_EVENT_2_RECEIVE = "event_2_reward";

    /** error **/
    private const string ERROR_SUGGEST_UPDATE = "ERROR_SUGGEST_UPDATE";
    /// <summary>
    /// These two values never come from the server. onHttpRequestSuccess passes them as the server
    /// error string to reuse the failure routing: one asks for the update popup, the other reports
    /// a zero treasure bonus as a silent false.
    /// </summary>
    private const string ERROR_TREASURE_COOLDOWN = "TREASURE_COOLDOWN";

    /** payload key **/
    private const string KEY_ACTION = "action";
    /// <summary>
    /// Payload field holding the building name. getSubType reads it back to build the trade key of
    /// a building trade.
    /// </summary>
    private const string KEY_BUILDING = "building";

    /** save data **/
    private const string SAVE_GAMBLE_DATA = "gambleData";
    private const string JSON_NONE = "{}";

    /** gamble save data **/
    private const string JSONKEY_TRADE = "trade";
    /// <summary>
    /// Saved layout: gamebleData["trade"] maps each trade key to a table with "ticket" (the
    /// ticket_id last sent) and, when given, "user_data" (the caller's string returned after
    /// AccomplishTrade).
    /// </summary>
    private const string JSONKEY_TICKET = "ticket";
    private const string JSONKEY_USER_DATA = "user_data";

    /** network return data **/
    private const string JSONKEY_SIGNIN_CONTINUOUS = "signin_continuous";
    /// <summary>
    /// Names of entries in the in-memory networkData cache, chosen locally. Server field names
    /// differ (for example "today_day" is stored as signin_continuous), so renaming these changes
    /// nothing on the wire. Entries ending in _timestamp hold Time.realtimeSinceStartup when their
    /// remaining-time value arrived.
    /// </summary>
    private const string JSONKEY_SIGNIN_TODAY = "signin_today";
    private const string JSONKEY_SIGNIN_ELAPSED = "signin_elapsed";
    private const string JSONKEY_SIGNIN_NEXT = "signin_next";
    private const string JSONKEY_TREASURE_COIN = "treasure_coin";
    private const string JSONKEY_TREASURE_COIN_VIP = "treasure_coin_vip";
    private const string JSONKEY_TREASURE_NEXT = "treasure_next";
    private const string JSONKEY_TREASURE_NEXT_VIP = "treasure_next_vip";
    private const string JSONKEY_INVITE_CODE = "invite_code";
    private const string JSONKEY_INVITE_ALREADY = "invite_already";
    private const string JSONKEY_INVITE_REWARD = "invite_reward";
    private const string JSONKEY_INVITE_RECEIVE = "invite_receive_reward";
    private const string JSONKEY_INVITE_EXTRA = "invite_extra";
    private const string JSONKEY_RECEIVABLE_GOLD = "receivable_gold";
    private const string JSONKEY_RECEIVABLE_GEM = "receivable_gem";
    private const string JSONKEY_RECEIVABLE_CD = "receivable_cd";
    private const string JSONKEY_RECEIVABLE_CD_TIMESTAMP = "receivable_cd_timestamp";
    private const string JSONKEY_GAINED_GOLD = "gained_gold";
    private const string JSONKEY_GAINED_GEM = "gained_gem";
    private const string JSONKEY_MAX_GOLD_BOX = "max_gold_box";
    private const string JSONKEY_MAX_GEM_BOX = "max_gem_box";
    private const string JSONKEY_ALLIANCE_MAX_FRIENDSHIP = "alliance_max_friendship";
    private const string JSONKEY_ALLIANCE_MAX_COUNT = "alliance_max_count";
    private const string JSONKEY_LATEST_USER_DATA = "latest_user_data";
    private const string JSONKEY_EVENT_01_STATUS = "event_01_status";
    private const string JSONKEY_EVENT_01_START_REMAIN = "event_01_start_remain";
    private const string JSONKEY_EVENT_01_START_REMAIN_TIMESTAMP = "event_01_start_remain_timestamp";
    private const string JSONKEY_EVENT_01_END_REMAIN = "event_01_end_remain";
    private const string JSONKEY_EVENT_01_END_REMAIN_TIMESTAMP = "event_01_end_remain_timestamp";
    private const string JSONKEY_EVENT_01_EVENT_ID = "event_01_event_id";
    private const string JSONKEY_EVENT_01_BONUS_GEM = "event_01_bonus_gem";
    private const string JSONKEY_EVENT_02_STATUS = "event_02_status";
    private const string JSONKEY_EVENT_02_START_REMAIN = "event_02_start_remain";
    private const string JSONKEY_EVENT_02_START_REMAIN_TIMESTAMP = "event_02_start_remain_timestamp";
    private const string JSONKEY_EVENT_02_END_REMAIN = "event_02_end_remain";
    private const string JSONKEY_EVENT_02_END_REMAIN_TIMESTAMP = "event_02_end_remain_timestamp";
    private const string JSONKEY_EVENT_02_EVENT_ID = "event_02_event_id";
    private const string JSONKEY_EVENT_02_GEM_RECEIVED = "event_02_gem_received";
    private const string JSONKEY_EVENT_02_REWARD_GEM = "event_02_reward_gem";

    /** multi language **/
    private const string TEXT_MESSAGE_PATH = "GambleMessage";
    /// <summary>
    /// The message resource is a JSON table: sheet "Message", then a TEXT_* key, then a language
    /// column ZH_TW or EN_US. Button names are stored as keys and translated just before the popup
    /// opens.
    /// </summary>
    private const string TEXT_MESSAGE_SHEET = "Message";
    private const string TEXT_ZH_TW = "ZH_TW";
    private const string TEXT_EN_US = "EN_US";
    private const string TEXT_ERROR_NO_NETWORK = "TEXT_ERROR_NO_NETWORK";
    private const string TEXT_ERROR_TIME_OUT = "TEXT_ERROR_TIME_OUT";
    private const string TEXT_ERROR_OLD_VERSION = "TEXT_ERROR_OLD_VERSION";
    private const string TEXT_SUGGEST_UPDATE = "TEXT_SUGGEST_UPDATE";
    private const string TEXT_ERROR_ACCOUNT = "TEXT_ERROR_ACCOUNT";
    private const string TEXT_ERROR_CONNECTING = "TEXT_ERROR_CONNECTING";
    private const string TEXT_ERROR_MAINTAINING = "TEXT_ERROR_MAINTAINING";
    private const string TEXT_ERROR_IRREGULAR = "TEXT_ERROR_IRREGULAR";
    private const string TEXT_ERROR_ID = "TEXT_ERROR_ID";
    private const string TEXT_BUTTON_OK = "TEXT_BUTTON_OK";
    private const string TEXT_BUTTON_YES = "TEXT_BUTTON_YES";
    private const string TEXT_BUTTON_NO = "TEXT_BUTTON_NO";
    private const string TEXT_BUTTON_RETRY = "TEXT_BUTTON_RETRY";
    private const string TEXT_BUTTON_CLOSE = "TEXT_BUTTON_CLOSE";
    private const string TEXT_BUTTON_UPDATE = "TEXT_BUTTON_UPDATE";
    private const string TEXT_BUTTON_UPDATE_LATER = "TEXT_BUTTON_UPDATE_LATER";
    private const string TEXT_DATA_NOT_SYNC = "TEXT_DATA_NOT_SYNC";

    /// <summary>
    /// Decoded message resource, kept for getMessage lookups.
    /// </summary>
    private Hashtable textData;
    /// <summary>
    /// In-memory cache of parsed server values read by the static getters. It is not saved, so each
    /// value reads as 0, false or empty until its query succeeds in this session.
    /// </summary>
    private Hashtable networkData;
    /// <summary>
    /// Saved data under SAVE_GAMBLE_DATA. It holds the pending trade table, which outlives restarts
    /// so unfinished trades can be resolved later.
    /// </summary>
    private Hashtable gamebleData;
    /// <summary>
    /// Filled together by the ACTION_RANKING reply. Before that they are default structs with a
    /// null rankingDatas.
    /// </summary>
    private Ranking winRanking;
    private Ranking playRanking;
    private Ranking coinRanking;
    private Ranking diamondRanking;
    private Ranking totalLevelRanking;
    /// <summary>
    /// Filled from event info replies only when the event data contains "current_rank".
    /// </summary>
    private Ranking event01Ranking;
    private Ranking event02Ranking;

    #region 取得遊戲資料

    /**
     * 簽到天數
     **/
    public static int SignInContinuous
    {
        get { return Instance().getGambleInt(JSONKEY_SIGNIN_CONTINUOUS); }
    }

    /**
     * 是否簽到過
     **/
    public static bool IsSignInToday
    {
        get { return Instance().getGambleBool(JSONKEY_SIGNIN_TODAY); }
    }

    /**
     * 總簽到次數
     **/
    public static int SignInElapsed
    {
        get { return Instance().getGambleInt(JSONKEY_SIGNIN_ELAPSED); }
    }

    /**
     * 下次簽到剩餘時間秒數，若為 0 秒則可進行簽到
     **/
    public static float SignInCooldown
    {
        get 
        {
            // The timer named by this key is restarted with ScheduleTimer when the sign-in reply
            // arrives, so the remaining time is the server's wait minus the elapsed interval.
            // Example: next_sign 3600 and an interval of 1000 give 2600. A result of -1 is treated
            // as no pending wait, and negative results are clamped to 0.
            float timePass = (float)ZendeNex.GetTimerInterval(JSONKEY_SIGNIN_NEXT);
            if (timePass == -1f) { return 0f; }
            float time = Instance().getGambleInt(JSONKEY_SIGNIN_NEXT) - timePass;
            if (time < 0f) { time = 0f; }
            return time; 
        }
    }

    /**
     * 免費玩家金幣寶箱之金幣數額
     **/
    public static double TreasureReward
    {
        get { return Instance().getGambleDouble(JSONKEY_TREASURE_COIN); }
    }

    /**
     * VIP 玩家金幣寶箱之金幣數額
     **/
    public static double TreasureRewardVIP
    {
        get { return Instance().getGambleDouble(JSONKEY_TREASURE_COIN_VIP); }
    }

    /**
     * 免費玩家金幣寶箱剩餘時間秒數，若為 0 秒則可進行開啟
     **/
    public static float TreasureCooldown
    {
        get 
        { 
            // Same scheme as SignInCooldown, using the normal chest's next_open_time and the timer
            // restarted by the treasure info and open replies.
            float timePass = (float)ZendeNex.GetTimerInterval(JSONKEY_TREASURE_NEXT);
            if (timePass == -1f) { return 0f; }
            float time = Instance().getGambleInt(JSONKEY_TREASURE_NEXT) - timePass;
            if (time < 0f) { time = 0f; }
            return time; 
        }
    }

    /**
     * VIP 玩家金幣寶箱剩餘時間秒數，若為 0 秒則可進行開啟
     **/
    public static float TreasureCooldownVIP
    {
        get 
        {
            // VIP counterpart. The open reply restarts this timer only when its "type" is
            // MEMBER_VIP.
            float timePass = (float)ZendeNex.GetTimerInterval(JSONKEY_TREASURE_NEXT_VIP);
            if (timePass == -1f) { return 0f; }
            float time = Instance().getGambleInt(JSONKEY_TREASURE_NEXT_VIP) - timePass;
            if (time < 0f) { time = 0f; }
            return time; 
        }
    }

    /**
     * 勝場排行
     **/
    public static Ranking RankingWin
    {
        // Returns the cached struct by value. Its rankingDatas array is still shared with the
        // cache, and a later ranking reply replaces the whole struct.
        get { return Instance().winRanking; }
    }

    /**
     * 遊玩次數排行
     **/
    public static Ranking RankingPlay
    {
        get { return Instance().playRanking; }
    }

    /**
     * 金幣排行
     **/
    public static Ranking RankingCoin
    {
        get { return Instance().coinRanking; }
    }

    /**
     * 鑽石排行
     **/
    public static Ranking RankingDiamond
    {
        get { return Instance().diamondRanking; }
    }

    /**
     * 總等級排行
     **/
    public static Ranking RankingTotalLevel
    {
        get { return Instance().totalLevelRanking; }
    }

    /**
     * 邀請碼
     **/
    public static string GetInviteCode
    {
        get { return Instance().getGambleString(JSONKEY_INVITE_CODE); }
    }

    /**
     * 是否已經領取過邀請碼
     **/
    public static bool IsAlreadyInvited
    {
        get { return Instance().getGambleBool(JSONKEY_INVITE_ALREADY); }
    }

    /**
     * 尚未領取之邀請碼獎勵次數
     **/
    public static int GetInviteRewardCount
    {
        get { return Instance().getGambleInt(JSONKEY_INVITE_REWARD); }
    }

    /**
     * 已領取之邀請碼獎勵次數
     **/
    public static int GetReceivedInviteRewardCount
    {
        get { return Instance().getGambleInt(JSONKEY_INVITE_RECEIVE); }
    }

    /**
     * 額外邀請碼領取次數
     **/
    public static int GetInviteExtraCount
    {
        get { return Instance().getGambleInt(JSONKEY_INVITE_EXTRA); }
    }

    /**
     * 可邀請玩家清單
     **/
    public static Friend[] GetInviteFriends
    {
        // Null until an invite info reply has been parsed. Each reply replaces the array rather
        // than merging into it.
        get { return Instance().inviteFriends; }
    }

    /**
     * 可邀請遊玩好友清單
     **/
    public static Friend[] GetRandomUsers
    {
        // Null until a random-user reply. Only name, imageURL, titleLevel and headFrame are filled
        // in each entry.
        get { return Instance().randomUsers; }
    }

    /**
     * 可取得建築物資訊
     **/
    public static BuildingData GetBuildingData(string building)
    {
        // Before any building reply it returns an empty default struct. Afterwards it returns a
        // copy of the slot chosen by getBuildingIndex, so changing the result does not touch the
        // cache.
        return Instance().buildingDatas != null ? Instance().buildingDatas[getBuildingIndex(building)] : new BuildingData();
    }

    #endregion

    #region 盟友資料

    /**
     * 自己的盟友清單
     **/
    public static AllianceData[] GetMyAlliance()
    {
        // ToArray builds a new array each call, but the AllianceData objects are shared with the
        // cache. Field changes on an element show up in later calls and are overwritten by the
        // next alliance info reply.
        return Instance().myAllianceList.ToArray();
    }

    /**
     * 邀請自己的盟友清單
     **/
    public static AllianceData[] GetInviteMeAlliance()
    {
        return Instance().inviteMeList.ToArray();
    }

    /**
     * 推薦盟友清單
     **/
    public static AllianceData[] GetRecommendAlliance()
    {
        return Instance().recommendList.ToArray();
    }

    /**
     * 領取金幣箱領取值
     **/
    public static double GetReceivableGold()
    {
        return Instance().getGambleDouble(JSONKEY_RECEIVABLE_GOLD);
    }

    /**
     * 領取寶石箱領取值
     **/
    public static int GetReceivableGem()
    {
        return Instance().getGambleInt(JSONKEY_RECEIVABLE_GEM);
    }

    /**
     * 領取冷卻時間（秒）
     **/
    public static float GetReceivableCoolDown()
    {
        // Remaining time is the server's next_collect_time_left minus the seconds since it was
        // stored. Example: cd 600 stored at 100 s, now 400 s, gives 300. With no alliance info
        // yet, both stored values are 0, so it returns 0.
        float timePass = Time.realtimeSinceStartup - Instance().getGambleFloat(JSONKEY_RECEIVABLE_CD_TIMESTAMP);
        if (timePass >= Instance().getGambleFloat(JSONKEY_RECEIVABLE_CD)) { return 0f; }
        return Instance().getGambleFloat(JSONKEY_RECEIVABLE_CD) - timePass; 
    }

    /**
     * 金幣箱上限值
     **/
    public static double GetGoldBoxMax()
    {
        return Instance().getGambleDouble(JSONKEY_MAX_GOLD_BOX);
    }

    /**
     * 寶石箱上限值
     **/
    public static int GetGemBoxMax()
    {
        return Instance().getGambleInt(JSONKEY_MAX_GEM_BOX);
    }

    /**
     * 盟友好感度等級上限
     **/
    public static int GetMaxAllianceFriendshipLevel()
    {
        return Instance().getGambleInt(JSONKEY_ALLIANCE_MAX_FRIENDSHIP);
    }

    /**
     * 盟友數量上限
     **/
    public static int GetMaxAllianceCount()
    {
        return Instance().getGambleInt(JSONKEY_ALLIANCE_MAX_COUNT);
    }

    /**
     * 領取後玩家剩餘金幣
     **/
    public static double GetGainedGold()
    {
        return Instance().getGambleDouble(JSONKEY_GAINED_GOLD);
    }

    /**
     * 領取後玩家剩餘寶石
     **/
    public static int GetGainedGem()
    {
        return Instance().getGambleInt(JSONKEY_GAINED_GEM);
    }

    #endregion

    #region 活動資料
    /**
     * 活動ㄧ狀態
     **/
    public static string GetEvent01State()
    {
        return Instance().getGambleString(JSONKEY_EVENT_01_STATUS);
    }

    /**
     * 活動ㄧ開始時間
     **/
    public static float GetEvent01StartRemain()
    {
        // Remaining seconds before event one starts, counted down from the start_time_left value
        // stored with its arrival time. It returns 0 once that many seconds have passed or when
        // nothing was stored.
        float timePass = Time.realtimeSinceStartup - Instance().getGambleFloat(JSONKEY_EVENT_01_START_REMAIN_TIMESTAMP);
        if (timePass >= Instance().getGambleFloat(JSONKEY_EVENT_01_START_REMAIN)) { return 0f; }
        return Instance().getGambleFloat(JSONKEY_EVENT_01_START_REMAIN) - timePass;
    }

    /**
     * 活動ㄧ結束時間
     **/
    public static float GetEvent01EndRemain()
    {
        // Counted from end_time_left. Both the info and join replies refresh this value and its
        // timestamp.
        float timePass = Time.realtimeSinceStartup - Instance().getGambleFloat(JSONKEY_EVENT_01_END_REMAIN_TIMESTAMP);
        if (timePass >= Instance().getGambleFloat(JSONKEY_EVENT_01_END_REMAIN)) { return 0f; }
        return Instance().getGambleFloat(JSONKEY_EVENT_01_END_REMAIN) - timePass;
    }

    /**
     * 活動ㄧ排行
     **/
    public static Ranking GetEvent01Ranking()
    {
        return Instance().event01Ranking;
    }


    /**
     * 活動ㄧ玩家獲得寶石
     **/
    public static int GetEvent01BonusGem()
    {
        // Filled only by the event one complete reply, from the payload's "diamond" field.
        return Instance().getGambleInt(JSONKEY_EVENT_01_BONUS_GEM);
    }

    /**
     * 活動二狀態
     **/
    public static string GetEvent02State()
    {
        return Instance().getGambleString(JSONKEY_EVENT_02_STATUS);
    }

    /**
     * 活動二開始時間
     **/
    public static float GetEvent02StartRemain()
    {
        float timePass = Time.realtimeSinceStartup - Instance().getGambleFloat(JSONKEY_EVENT_02_START_REMAIN_TIMESTAMP);
        if (timePass >= Instance().getGambleFloat(JSONKEY_EVENT_02_START_REMAIN)) { return 0f; }
        return Instance().getGambleFloat(JSONKEY_EVENT_02_START_REMAIN) - timePass;
    }

    /**
     * 活動二結束時間
     **/
    public static float GetEvent02EndRemain()
    {
        // Refreshed by event two's info, join and complete replies, each of which stores
        // end_time_left with a new timestamp.
        float timePass = Time.realtimeSinceStartup - Instance().getGambleFloat(JSONKEY_EVENT_02_END_REMAIN_TIMESTAMP);
        if (timePass >= Instance().getGambleFloat(JSONKEY_EVENT_02_END_REMAIN)) { return 0f; }
        return Instance().getGambleFloat(JSONKEY_EVENT_02_END_REMAIN) - timePass;
    }

    /**
     * 活動二排行
     **/
    public static Ranking GetEvent02Ranking()
    {
        return Instance().event02Ranking;
    }

    /**
     * 玩家是否已領取過活動二獎勵
     **/
    public static bool IsEvent02RewardReceived()
    {
        // Set from "rewarded" in event two info, and set true locally after a successful reward
        // claim.
        return Instance().getGambleBool(JSONKEY_EVENT_02_GEM_RECEIVED);
    }

    /**
     * 活動二總獎金
     **/
    public static int GetEvent02RewardGem()
    {
        return Instance().getGambleInt(JSONKEY_EVENT_02_REWARD_GEM);
    }
    #endregion

    /*
     * 可兌換之賭神商店物品結構
     */
    public struct BuildingData {
        /** 當前等級 **/
        public int currentLevel;
        /** 下一等級 **/
        public int nextLevel;
        /** 下一等級之下一等級 **/
        public int secondLevel;
        /** 最大等級 **/
        public int maxLevel;
        /** 開放等級門檻 **/
        public int unlockLevel;
        /** 當前等級之建築效果 **/
        public double currentEffect;
        /** 下一等級之建築效果 **/
        public double nextEffect;
        /** 下一等級之下一等級建築效果 **/
        public double secondEffect;
        /** 升級下一等級所消耗 **/
        public double upgradeCost;
        /** 升級至下一等級之下一等級所消耗 **/
        public double upgradeSecondCost;
        /** 升級下一等級的時間 **/
        public float upgradeTime;
        /** 升級下一等級之下一等級的時間 **/
        public float upgradeSecondTime;
        /** 升級下一等級時，可立即升級所消耗 **/
        public double immediateUpgradeCost;
        /** 升級下一等級之下一等級時，可立即升級所消耗 **/
        public double immediateUpgradeSecondCost;
        /// <summary>
        /// Remaining seconds as received, plus Time.realtimeSinceStartup at the moment they were
        /// set. The getter derives the live countdown from the pair.
        /// </summary>
        private float _upgradeRemainTime;
        private float _upgradeRemainTimeStamp;
        public float upgradeRemainTime
        {
            get {
                // Example: set to 120 at t = 50 s and read at t = 80 s gives 90. It returns 0 once
                // 120 s have passed. Since this is a struct, copies keep counting from the same
                // stored stamp.
                float timePass = Time.realtimeSinceStartup - _upgradeRemainTimeStamp;
                if (timePass >= _upgradeRemainTime) { return 0f; }
                return _upgradeRemainTime - timePass; 
            }
            set {
                // Setting the value also restamps it, so assigning 0 here (as parseBuildingData
                // does first) marks the building as not counting down.
                _upgradeRemainTime = value;
                _upgradeRemainTimeStamp = Time.realtimeSinceStartup; 
            }
        }
        public bool isUpgrading;
    }

    /// <summary>
    /// A class, not a struct, so the same instances live in the cached lists and in arrays returned
    /// to callers. The ACTION_ALLIANCE_UPGRADE reply updates friendshipLevel and friendshipCost in
    /// place.
    /// </summary>
    public class AllianceData
    {
        /** 玩家 ID **/
        public string uid;
        /** 玩家名字 **/
        public string name;
        /** 稱號等級 **/
        public int titleLevel;
        /** 總等級 **/
        public int totalLevel;
        /** 大頭貼 **/
        public string avatarURL;
        /** 大頭貼外框 **/
        public string avatarFrame;
        /** 結盟好感度 **/
        public int friendshipLevel;
        /** 升級到下一個結盟好感度的消耗 **/
        public int friendshipCost;
    }

    /*
     * 賭神商店可交易物品列舉
     */
    public enum Trade {
        /// <summary>
        /// Member names are part of saved data: the trade key is ToString() plus a subType, for
        /// example "UpgradeBuildinggold_box" or "GainGold". Renaming a member leaves already saved
        /// entries under the old key, unreachable by HasUnaccomplishedTrade.
        /// </summary>
        UpgradeBuilding,
        UpgradeBuildingImmediately,
        UpgradeAlliance,
        RemoveAlliance,
        GainGold,
        GainGem,
    }

    /// <summary>
    /// Filled by AccomplishTrade and onAccomplishCallback. tradeType and subType come from the
    /// request. isDone, serverData, the gold and gem values and userData come from the ticket
    /// status reply and the saved trade entry.
    /// </summary>
    public class TradeInfo {
        /** 是否交易成功 **/
        public bool isDone;
        /** 交易類型 **/
        public Trade tradeType;
        /** 交易附加值 **/
        public string subType;
        /** 後端的回應數據 **/
        public Hashtable serverData;
        /** 領取金幣價值（僅限 GainGold 交易用）**/
        public double gainGoldValue;
        /** 領取寶石價值（僅限 GainGem 交易用）**/
        public int gainGemValue;
        /** 申請交易時賭神插件端的附加數據 **/
        public string userData;
    }

    public interface IBehavior
    {
        /// <summary>
        /// The implementer shows the message with the given button labels and reports the pressed
        /// button's index through the callback name on listener. Index 0 is the first label, which
        /// the error handling also treats as the default choice.
        /// </summary>
        void PopupMessage(string message, string[] buttons, GameObject listener, string callback);
    }

    /// <summary>
    /// Holds one request's state and listener. Its GameObject receives PopupMessage and ZendeNex
    /// callbacks by name, and it destroys itself after the single callback to the listener.
    /// </summary>
    private class DataPack : MonoBehaviour
    {
        /// <summary>
        /// Per-request state: the action table, where to report the result, which error codes skip
        /// their popup, and the last error. errorStamp stays -1 when a server error string decided
        /// the outcome, and serverErrorStamp lets onPopupBack recognise the update prompt.
        /// </summary>
        public Hashtable dataTable;
        public GameObject listener;
        public string callbackResult;
        public int[] ignorePopupErrors;
        public IBehavior behavior;
        public int errorStamp;
        public string serverErrorStamp;

        private DataPack() {}
        public static DataPack NewPack()
        {
            // Each pack is its own GameObject under the singleton, so popup and ZendeNex callbacks
            // can reach it by method name. It exists until callback() destroys it.
            GameObject packObj = new GameObject("_DataPack");
            DataPack pack = packObj.AddComponent<DataPack>();
            DontDestroyOnLoad(packObj);
            packObj.transform.SetParent(Instance().transform);
            return pack;
        }

        public void callbackTrue()
        {
            callback(true);
        }

        public void callbackFalse()
        {
            callback(false);
        }

        /// <summary>
        /// Reports the result, then destroys the pack. Any path that calls back twice on one pack,
        /// or sends more work to it afterwards, would act on a destroyed object.
        /// </summary>
        public void callback(bool success)
        {
            if (listener != null) {
                listener.SendMessage(callbackResult, success, SendMessageOptions.DontRequireReceiver);
            }
            Destroy(gameObject);
        }

        /// <summary>
        /// With no ignore list, nothing is ignored. Otherwise a linear scan, so duplicates in the
        /// list are harmless.
        /// </summary>
        public bool containsIgnore(int error)
        {
            if (ignorePopupErrors == null) { return false; }

            for (int i=0; i < ignorePopupErrors.Length; i++) {
                if (error == ignorePopupErrors[i]) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reached only by name, from IBehavior popups. It forwards the pressed index to the
        /// singleton with this pack.
        /// </summary>
        private void onPopupBack(int selection)
        {
            Instance().onPopupBack(selection, this);
        }

        /// <summary>
        /// Reached by name from ZendeNex.PurchaseComplete in VerifyPurchase. It forwards to the
        /// singleton's failure routing with this pack.
        /// </summary>
        private void onHttpRequestFailed(int error_code)
        {
            Instance().onHttpRequestFailed(error_code, this);
        }
    }

    private void init()
    {
        // Loads the message resource, then the saved gamble data. It makes sure the pending trade
        // table exists, because trade code indexes gamebleData[JSONKEY_TRADE] without checking.
        // networkData and the alliance lists start empty each session.
        Hashtable
        message = (Hashtable)JSON.JsonDecode(((TextAsset)Resources.Load(TEXT_MESSAGE_PATH)).text); // 多語系
        textData = message;
        gamebleData = ZendeNex.GetAppendData(SAVE_GAMBLE_DATA);
        if (!gamebleData.Contains(JSONKEY_TRADE)) {
            gamebleData.Add(JSONKEY_TRADE, new Hashtable());
        }
        ZendeNex.SetBackgoundUploadStatistics(false);
        networkData = new Hashtable();
        myAllianceList = new List<AllianceData>();
        inviteMeList = new List<AllianceData>();
        recommendList = new List<AllianceData>();
    }

    /// <summary>
    /// These readers return 0, false or string.Empty for a key absent from networkData. A key that
    /// is present is converted with the to* helpers, so its stored type can differ from the one
    /// read.
    /// </summary>
    private int getGambleInt(string key)
    {
        return networkData.Contains(key) ? toInt(networkData[key]) : 0;
    }

    private long getGambleLong(string key)
    {
        return networkData.Contains(key) ? toLong(networkData[key]) : 0L;
    }

    private float getGambleFloat(string key)
    {
        return networkData.Contains(key) ? toFloat(networkData[key]) : 0f;
    }

    private double getGambleDouble(string key)
    {
        return networkData.Contains(key) ? toDouble(networkData[key]) : 0d;
    }

    private bool getGambleBool(string key)
    {
        return networkData.Contains(key) ? toBool(networkData[key]) : false;
    }

    private string getGambleString(string key)
    {
        return networkData.Contains(key) ? toString(networkData[key]) : string.Empty;
    }

    private string getMessage(string index)
    {
        // Lookup path: the "Message" sheet, then the given key, then the ZH_TW column when
        // LanguageSetting is 0, otherwise the EN_US column. Escaped newlines in the resource
        // become real line breaks.
        Hashtable message = (Hashtable)textData[TEXT_MESSAGE_SHEET]; // 多語系
        Hashtable table = (Hashtable)message[index]; // 多語系
        string str = (string)table[(ZendeNex.LanguageSetting == 0 ? TEXT_ZH_TW : TEXT_EN_US)]; // 多語系
        return str.Replace("\\n","\n");
    }

    /** 請求開始LUCKY STAR訪問 **/
    public static void Login(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null)
    {
        // Starts the login flow. checkVersion asks the server about versions, then initServerData
        // and, if needed, LoginAndBindID. The listener hears true only when that whole chain
        // succeeds.
        DataPack pack = DataPack.NewPack();
        pack.listener = listener;
        pack.callbackResult = callback;
        pack.behavior = behavior;
        pack.ignorePopupErrors = ignorePopupErrors;
        
        Instance().checkVersion(pack);
    }
    /** 上傳遊戲資料 **/
    public static void UploadGambleData(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null,
                                        int level = -1, double coin = -1, int diamond = -1, int title = -1,
                                        int plays = -1, int wins = -1, string headFrame = null, int coin_Level = -1)
    {
        // Each optional value is left out when it equals its -1 default, or when headFrame is null
        // or empty. Numbers are sent as strings. The fields are written into the payload from
        // GeneratePayload(table), and only table is sent.
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_DATA_UPLOAD);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        payload.Add("data", ZendeNex.GetUploadData());
        if (level != -1) {
            payload.Add("title_level", level.ToString());
        }
        if (coin != -1) {
            payload.Add("coin", coin.ToString());
        }
        if (diamond != -1) {
            payload.Add("gem", diamond.ToString());
        }
        if (title != -1) {
            payload.Add("title", title.ToString());
        }
        if (plays != -1) {
            payload.Add("play_count", plays.ToString());
        }
        if (wins != -1) {
            payload.Add("win_count", wins.ToString());
        }
        if (coin_Level != -1)
        {
            payload.Add("coin_level", coin_Level.ToString());
        }
        if(!string.IsNullOrEmpty(headFrame)){
            payload.Add("avatar_frame", headFrame);
        }
        
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }
    /** 請求查詢賭神簽到資訊 **/
    public static void QueryGambleSignIn(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_SIGNIN_INFO);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }
    /** 請求賭神簽到 **/
    public static void GambleSignIn(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_SIGNIN_SIGN);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }
    /** 請求查詢金幣寶箱資訊 **/
    public static void QueryGambleTreasure(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_TREASURE_INFO);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }
    /** 請求開啟金幣寶箱 **/
    public static void GambleTreasureOpen(IBehavior behavior, GameObject listener, string callback, string type,
                                    int[] ignorePopupErrors = null)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_TREASURE_OPEN);
        // The chest type (normally MEMBER_NORMAL or MEMBER_VIP) tells the server which chest to
        // open. The reply echoes it back to choose which cached values to update.
        Hashtable payload = ZendeNex.GeneratePayload(table);
        payload.Add("type", type);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }
    /** 請求查詢賭神排名 **/
    public static void QueryGambleRanking(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_RANKING);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }
    /** 請求查詢賭神邀請 **/
    public static void QueryGambleInvite(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_INVITE_INFO);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }
    /** 輸入邀請碼 **/
    public static void GambleInvite(IBehavior behavior, GameObject listener, string callback, string inviteCode, int[] ignorePopupErrors = null)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_INVITE_SEND);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        // The code is sent under the same "invite_code" name that the invite info reply uses for
        // the player's own code.
        payload.Add(JSONKEY_INVITE_CODE, inviteCode);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }
    /** 請求領取賭場邀請碼獎勵 **/
    public static void ReceiveGambleInvite(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_INVITE_RECEIVE);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }
    /** 請求領取賭場額外邀請碼獎勵 **/
    public static void ReceiveGambleExtraInvite(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_INVITE_EXTRA_RECEIVE);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }
    /** 請求查詢 ZENDENEX 隨機玩家 **/
    public static void QueryRandomUser(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_RANDOM_USER);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }

    /**
     * 驗證儲值交易詳細內容
     */
    public static void VerifyPurchase(string payload, string signature, IBehavior behavior, GameObject listener, string callback,
                                      int[] ignorePopupErrors = null)
    {
        // It does not go through httpRequest. ZendeNex.PurchaseComplete calls the pack's
        // callbackTrue by name on success and onHttpRequestFailed on failure. The two purchase
        // error strings then quit the application instead of calling back.
        DataPack pack = DataPack.NewPack();
        pack.listener = listener;
        pack.callbackResult = callback;
        pack.behavior = behavior;
        pack.ignorePopupErrors = ignorePopupErrors;
        ZendeNex.PurchaseComplete(payload, signature, pack.gameObject, "callbackTrue", "onHttpRequestFailed");
    }

    /**
     * 此行為能否進行交易（是否遊戲資料已經與後端同步）
     */
    public static bool HasUnaccomplishedTrade(Trade tradeType, string subType = "")
    {
        // True while a trade with the same type and subType is saved as pending. For example,
        // after UpgradeBuilding("gold_box") is sent, the key "UpgradeBuildinggold_box" blocks a
        // second upgrade of that building until it is cleared.
        if (!Instance().gamebleData.Contains(JSONKEY_TRADE)) { return false; }
        Hashtable trade = toHashtable(Instance().gamebleData[JSONKEY_TRADE]);
        return trade.Contains(tradeType.ToString() + subType);
    }

    /**
     * 請求驗證交易是否執行成功
     **/
    public static void AccomplishTrade(IBehavior behavior, GameObject listener, string callback, Trade tradeType, string subType = "",
                                       int[] ignorePopupErrors = null)
    {
        // Without a pending entry it answers false at once, with no request and no change to the
        // stamp.
        if (!HasUnaccomplishedTrade(tradeType, subType)) {
            ZendeNex.DebugLog("AccomplishTrade(): there is no unaccomplished Trade 「" + tradeType + "」 and subType 「" + subType + "」");
            if (listener != null) {
                listener.SendMessage(callback, false, SendMessageOptions.DontRequireReceiver);
            }
            return;
        }

        // One shared stamp: a second AccomplishTrade before the first reply replaces it, and the
        // first reply is then read against the second trade's key.
        Instance().tradeInfoStamp = new TradeInfo();
        Instance().tradeInfoStamp.tradeType = tradeType;
        Instance().tradeInfoStamp.subType = subType;

        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_TICKET_STATE);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        Hashtable trade = toHashtable(Instance().gamebleData[JSONKEY_TRADE]);
        // Asks the server about the ticket_id saved for this key. The reply's data table is
        // indexed by this same string in onHttpRequestSuccess.
        payload.Add("ticket_ids", toString(toHashtable(trade[tradeType.ToString() + subType])[JSONKEY_TICKET]));
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }

    /**
     * 最近一次交易的所有相關資訊
     **/
    public static TradeInfo GetLatestAccomplishedTrade()
    {
        // Null until AccomplishTrade runs. onAccomplishCallback also resets it to null when the
        // trade key has vanished.
        return Instance().tradeInfoStamp;
    }

    /**
     * 最近一次交易的插件端附加資料
     **/
    public static string GetLatestTradeUserData()
    {
        // Mirrors tradeInfoStamp.userData, which is copied into networkData when a ticket status
        // reply is handled.
        return Instance().getGambleString(JSONKEY_LATEST_USER_DATA);
    }

    /**
     * 請求所有賭神商店物品資訊
     **/
    public static void QueryBuildingInfo(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_BUILDING_INFO);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }

    /**
     * 請求升級賭神商店物品
     **/
    public static void UpgradeBuilding(IBehavior behavior, GameObject listener, string callback, string building, string member, string userData,
                                       int[] ignorePopupErrors = null)
    {
        // A pending trade for this building answers false straight away, so one upgrade per
        // building can be in flight or unresolved at a time.
        if (HasUnaccomplishedTrade(Trade.UpgradeBuilding, building)) {
            if (listener != null) {
                listener.SendMessage(callback, false, SendMessageOptions.DontRequireReceiver);
                
            }
            return;
        }

        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_BUILDING_UPGRADE);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        // Each attempt gets a new random 32-character ticket. tradeHttpRequest saves it before
        // sending so AccomplishTrade can later ask about it.
        payload.Add("ticket_id", ZendeNex.RandomString32());
        payload.Add(KEY_BUILDING, building);
        payload.Add("type", member);
        // Goes through the trade path: save the ticket and userData, upload the saved data, and
        // only then send the request.
        Instance().tradeHttpRequest(table, userData, behavior, listener, callback, ignorePopupErrors);
    }

    /**
     * 請求立即升級賭神商店物品
     **/
    public static void UpgradeBuildingImmediately(IBehavior behavior, GameObject listener, string callback, string building, string userData,
                                                 int[] ignorePopupErrors = null)
    {
        if (HasUnaccomplishedTrade(Trade.UpgradeBuildingImmediately, building)) {
            if (listener != null) {
                listener.SendMessage(callback, false, SendMessageOptions.DontRequireReceiver);
            }
            return;
        }

        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_BUILDING_UPGRADE_IMMEDIATELY);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        payload.Add("ticket_id", ZendeNex.RandomString32());
        payload.Add(KEY_BUILDING, building);
        Instance().tradeHttpRequest(table, userData, behavior, listener, callback, ignorePopupErrors);
    }

    /**
     * 請求結算升級完成的賭神商店物品。非必要，建議在顯示升級完成後請求結算，確保後端升級完成後狀態會被修改
     **/
    public static void ApplyBuilding(IBehavior behavior, GameObject listener, string callback, string building, int[] ignorePopupErrors = null)
    {
        // Not a trade: no ticket is saved, and the reply refreshes the whole building table. Its
        // failure error is in the silent false group.
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_BUILDING_FINISHED);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        payload.Add(KEY_BUILDING, building);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }

    /**
     * 請求玩家自己的盟友資訊
     */
    public static void QueryAllianceInfo(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_ALLIANCE_INFO);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }

    /**
     * 請求推薦的盟友
     **/
    public static void QueryAllianceRecommend(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_ALLIANCE_RECOMMEND);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }

    /**
     * 請求邀請成為盟友
     */
    public static void InviteAlliance(IBehavior behavior, GameObject listener, string callback, string uid, int[] ignorePopupErrors = null)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_ALLIANCE_INVITE);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        payload.Add("uid", uid);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }

    /**
     * 請求對盟友邀請之回應
     */
    public static void RespondAlliance(IBehavior behavior, GameObject listener, string callback, string uid, bool answer, int[] ignorePopupErrors = null)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_ALLIANCE_RESPOND);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        payload.Add("uid", uid);
        payload.Add("answer", answer ? "accept" : "reject");
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }

    /**
     * 請求升級盟友結盟好感度
     */
    public static void UpgradeAlliance(IBehavior behavior, GameObject listener, string callback, string uid, string userData, int[] ignorePopupErrors = null)
    {
        if (HasUnaccomplishedTrade(Trade.UpgradeAlliance, uid)) {
            if (listener != null) {
                listener.SendMessage(callback, false, SendMessageOptions.DontRequireReceiver);
            }
            return;
        }

        // Reads the level from the cached alliance list, so it sends 0 if QueryAllianceInfo has
        // not loaded this uid. Unlike most fields it is added as an int, not a string.
        int friendship = 0;
        AllianceData[] list = GetMyAlliance();
        for (int i=0; i < list.Length; i++) {
            if (list[i].uid == uid) {
                friendship = list[i].friendshipLevel;
                break;
            }
        }

        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_ALLIANCE_UPGRADE);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        payload.Add("ticket_id", ZendeNex.RandomString32());
        payload.Add("uid", uid);
        payload.Add("friendship", friendship);
        Instance().tradeHttpRequest(table, userData, behavior, listener, callback, ignorePopupErrors);
    }

    /**
     * 請求刪除盟友結盟
     * 
     */
    public static void RemoveAlliance(IBehavior behavior, GameObject listener, string callback, string uid, string userData, int[] ignorePopupErrors = null)
    {
        if (HasUnaccomplishedTrade(Trade.RemoveAlliance, uid)) {
            if (listener != null) {
                listener.SendMessage(callback, false, SendMessageOptions.DontRequireReceiver);
            }
            return;
        }

        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_ALLIANCE_REMOVE);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        payload.Add("ticket_id", ZendeNex.RandomString32());
        payload.Add("uid", uid);
        Instance().tradeHttpRequest(table, userData, behavior, listener, callback, ignorePopupErrors);
    }

    /**
     * 請求領取盟友所累積的金幣
     * 
     */
    public static void GainGold(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null)
    {
        // The gold and gem trades have no subType, so their keys are just "GainGold" and "GainGem"
        // and one of each can be pending at a time.
        if (HasUnaccomplishedTrade(Trade.GainGold)) {
            if (listener != null) {
                listener.SendMessage(callback, false, SendMessageOptions.DontRequireReceiver);
            }           
            return;
        }

        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_GAIN_GOLD);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        payload.Add("ticket_id", ZendeNex.RandomString32());
        // No user data is saved for collection trades. After AccomplishTrade, the collected amount
        // comes from the server's "money" field instead.
        Instance().tradeHttpRequest(table, string.Empty, behavior, listener, callback, ignorePopupErrors);
    }

    /**
     * 請求領取盟友所累積的寶石
     * 
     */
    public static void GainGem(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null)
    {
        if (HasUnaccomplishedTrade(Trade.GainGem)) {
            if (listener != null) {
                listener.SendMessage(callback, false, SendMessageOptions.DontRequireReceiver);
            }
            return;
        }

        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_GAIN_GEM);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        payload.Add("ticket_id", ZendeNex.RandomString32());
        Instance().tradeHttpRequest(table, string.Empty, behavior, listener, callback, ignorePopupErrors);
    }

    /**
     * 回報即時比賽結果
     */
    public static void ReportResult(string result, double gold)
    {
        // Fire-and-forget: no DataPack and no callback, so failures are neither reported nor
        // shown.
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_REPORT_RESULT);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        payload.Add("result", result);
        payload.Add("diff", gold);
        ZendeNex.HttpRequestToServerReturnPayload(table);
    }

    /**
     * 請求查詢事件資訊
     */
    public static void QueryAllEventInfo(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null, bool develop = false)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_ALL_EVENT_INFO);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        // The offset is sent in whole seconds, for example +8 h as 28800.
        int utcOffset = (int)TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).TotalSeconds;
        if (ZendeNex.DEV_DEBUG && develop) {
            // In a debug build with develop set, the sent offset is replaced so that the current
            // UTC hour maps to hour 21 locally. Example: UTC hour 10 gives 21 − 10 = 11, offset
            // +11 h, local 21:00. UTC hour 5 gives 16, which is over 12, so −3 − 5 = −8 and local
            // 21:00 on the previous day. Offsets stay within −12 to +12 hours.
            int hour = DateTime.Now.Hour - (utcOffset / 3600);
            hour = 21 - hour > 12 ? -3 - hour : 21 - hour;
            utcOffset = hour * 3600;
        }

        payload.Add("timezone", utcOffset);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }


    /**
     * 請求查詢活動ㄧ事件資訊
     */
    public static void QueryEvent01Info(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null, bool develop = false)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_EVENT_1_INFO);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        int utcOffset = (int)TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).TotalSeconds;
        if (ZendeNex.DEV_DEBUG && develop) {
            int hour = DateTime.Now.Hour - (utcOffset / 3600);
            hour = 21 - hour > 12 ? -3 - hour : 21 - hour;
            utcOffset = hour * 3600;
        }

        payload.Add("timezone", utcOffset);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }

    /**
     * 請求參加這回的活動ㄧ事件資訊
     */
    public static void JoinEvent01(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null, bool develop = false)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_EVENT_1_JOIN);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        int utcOffset = (int)TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).TotalSeconds;
        if (ZendeNex.DEV_DEBUG && develop) {
            int hour = DateTime.Now.Hour - (utcOffset / 3600);
            hour = 21 - hour > 12 ? -3 - hour : 21 - hour;
            utcOffset = hour * 3600;
        }

        payload.Add("timezone", utcOffset);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }

    /**
     * 結束這回的活動ㄧ事件
     */
    public static void CompleteEvent01(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null, bool develop = false)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_EVENT_1_COMPLETE);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        int utcOffset = (int)TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).TotalSeconds;
        if (ZendeNex.DEV_DEBUG && develop) {
            int hour = DateTime.Now.Hour - (utcOffset / 3600);
            hour = 21 - hour > 12 ? -3 - hour : 21 - hour;
            utcOffset = hour * 3600;
        }

        payload.Add("timezone", utcOffset);
        // The event id comes from the last info or join reply and is sent as 0 if neither has been
        // received.
        payload.Add("event_id", Instance().getGambleInt(JSONKEY_EVENT_01_EVENT_ID));
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }

    /**
     * 請求查詢活動二事件資訊
     */
    public static void QueryEvent02Info(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_EVENT_2_INFO);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        // Event two sends TotalSeconds as a double without the int cast or the debug override that
        // event one uses.
        payload.Add("timezone", TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).TotalSeconds);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }

    /**
     * 請求參加這回的活動二事件
     */
    public static void JoinEvent02(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_EVENT_2_JOIN);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        payload.Add("timezone", TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).TotalSeconds);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }

    /**
     * 結束這回的活動二事件
     */
    public static void CompleteEvent02(string result, IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_EVENT_2_COMPLETE);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        payload.Add("timezone", TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).TotalSeconds);
        // Like CompleteEvent01, this depends on a cached event id from an earlier info or join
        // reply.
        payload.Add("event_id", Instance().getGambleInt(JSONKEY_EVENT_02_EVENT_ID));
        payload.Add("result", result);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }

    /**
     * 試圖領取活動二獎勵
     */
    public static void ReceiveEvent02(IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors = null)
    {
        Hashtable table = new Hashtable();
        table.Add(KEY_ACTION, ACTION_EVENT_2_RECEIVE);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        payload.Add("timezone", TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).TotalSeconds);
        Instance().httpRequest(table, behavior, listener, callback, ignorePopupErrors);
    }

    /************** PRIVATE ******************/

    private static ZendeNexGamble Instance()
    {
        // Creates the GameObject, attaches the component, runs init() and keeps the object across
        // scene loads. Every static entry point goes through here, so first use builds the state.
        if (_instance == null) {
            GameObject obj = new GameObject("_ZendeNexGamble");
            _instance = obj.AddComponent<ZendeNexGamble>();
            _instance.init();
            DontDestroyOnLoad(obj);
        }
        return _instance;
    }

    /// <summary>
    /// The one trade currently being resolved by AccomplishTrade. See TradeInfo.
    /// </summary>
    private TradeInfo tradeInfoStamp;
    private List<AllianceData> myAllianceList;
    private List<AllianceData> inviteMeList;
    private List<AllianceData> recommendList;
    /// <summary>
    /// Used for invite friends (all fields filled) and random users (name, imageURL, titleLevel and
    /// headFrame only). imageURL is null unless the avatar string starts with "http".
    /// </summary>
    public struct Friend {
        public string name;
        public string imageURL;
        public double coin;
        public int title;
        public int titleLevel;
        public int plays;
        public int wins;
        public int coin_Level;
        public string headFrame;
    }

    /*
     * 排行資料結構
     */
    public struct Ranking {
        /** 自己的名次 **/
        public int myRanking;
        /** 自己的排行數值 **/
        public double myValue;
        /** 排行清單 **/
        public Data[] rankingDatas;

        /// <summary>
        /// Filled by parseRankingData for the ranking table, and by the event info handler for
        /// event rankings. The event path leaves title, playCount, winCount, coin and coin_Level at
        /// defaults and does not filter imageURL by "http".
        /// </summary>
        public struct Data {
            public int uid;
            public string name;
            public string imageURL;
            public int title;
            public int titleLevel;
            public double value;
            public int playCount;
            public int winCount;
            public double coin;
            public int coin_Level;
            public string headFrame;
            public int totalLevel;
            public string country;
        }
    }

    private Friend[] inviteFriends;
    private Friend[] randomUsers;
   
    private int[] ignorePopupErrors;

    private void checkVersion(DataPack pack)
    {
        // Reuses the caller's pack, so a -100 retry from onPopupBack reruns the version check with
        // the same listener. The action is overwritten, and any other request's action in this
        // pack is replaced.
        if (pack.dataTable == null) { pack.dataTable = new Hashtable(); }
        pack.dataTable[KEY_ACTION] = ACTION_CHECK_VERSION;
        Instance().httpRequest(pack);
    }

    private void initServerData(DataPack pack)
    {
        // Passes this instance's success and failure handlers with the pack as extra data, so both
        // come back with the same pack.
        ZendeNex.InitializeAndSyncServer(new ZendeNex.CallbackOnSuccess(onInitServerSuccess), new ZendeNex.CallbackOnFailed(onHttpRequestFailed), pack);
    }

    private void onInitServerSuccess(object extraData)
    {
        DataPack pack = (DataPack)extraData;
    
        // Binds a login ID only when none is bound and the network is up. Otherwise it starts a
        // background platform login when online and reports success, which also lets Login succeed
        // offline.
        if (!ZendeNex.IsBindingLoginID() && ZendeNex.HasNetwork())
        {
            ZendeNex.LoginAndBindID(new ZendeNex.CallbackOnSuccess(onLoginAndBindIDSuccess), new ZendeNex.CallbackOnFailed(onHttpRequestFailed), pack);
        }
        else
        {
            if (ZendeNex.HasNetwork()) { ZendeNex.LoginPlatformOnBackground(); }
            pack.callback(true);
        }
    }

    private void onLoginAndBindIDSuccess(object extraData)
    {
        DataPack pack = (DataPack)extraData;
        pack.callback(true);
    }

    /// <summary>
    /// Maps an action back to its Trade member to rebuild trade keys. An unknown action is logged
    /// and mapped to UpgradeBuilding, which yields a wrong key.
    /// </summary>
    private Trade generateAction(string action)
    {
        switch (action) {
        case ACTION_BUILDING_UPGRADE: return Trade.UpgradeBuilding;
        case ACTION_BUILDING_UPGRADE_IMMEDIATELY: return Trade.UpgradeBuildingImmediately;
        case ACTION_ALLIANCE_UPGRADE: return Trade.UpgradeAlliance;
        case ACTION_ALLIANCE_REMOVE: return Trade.RemoveAlliance;
        case ACTION_GAIN_GOLD: return Trade.GainGold;
        case ACTION_GAIN_GEM: return Trade.GainGem;
        default:
            ZendeNex.DebugLog("generateAction failed, action " + action + " is not defined with Trade action");
            return Trade.UpgradeBuilding;
        }
    }

    /// <summary>
    /// The subType half of the trade key: the building name for building trades, the target uid for
    /// alliance trades, and empty for gold, gem and anything else. It reads the fields back through
    /// GeneratePayload(table), the same call that wrote them.
    /// </summary>
    private string getSubType(Hashtable table)
    {
        string str = toString(table[KEY_ACTION]);
        Hashtable payload = ZendeNex.GeneratePayload(table);
        switch (str) {
        case ACTION_BUILDING_UPGRADE: 
        case ACTION_BUILDING_UPGRADE_IMMEDIATELY: return toString(payload[KEY_BUILDING]);
        case ACTION_ALLIANCE_UPGRADE: 
        case ACTION_ALLIANCE_REMOVE: return toString(payload["uid"]);
        case ACTION_GAIN_GOLD: 
        case ACTION_GAIN_GEM: 
        default: return string.Empty;
        }
    }

    /// <summary>
    /// Same pack setup as httpRequest. The trade overload below then saves the ticket before
    /// anything is sent.
    /// </summary>
    private void tradeHttpRequest(Hashtable table, string userData, IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors)
    {
        DataPack pack = DataPack.NewPack();
        pack.listener = listener;
        pack.callbackResult = callback;
        pack.behavior = behavior;
        pack.ignorePopupErrors = ignorePopupErrors;
        pack.dataTable = table;
        tradeHttpRequest(pack, userData);
    }

    private void tradeHttpRequest(DataPack pack, string userData)
    {
        // Example: action building_upgrade with building "gold_box" gives Trade.UpgradeBuilding
        // and key "UpgradeBuildinggold_box".
        Trade tradeAction = generateAction(toString(pack.dataTable[KEY_ACTION]));
        string ticket = toString(ZendeNex.GeneratePayload(pack.dataTable)["ticket_id"]);
        string tradeKey = tradeAction.ToString() + getSubType(pack.dataTable);

        Hashtable trade = toHashtable(gamebleData[JSONKEY_TRADE]);
        Hashtable tradeValue;
        // An existing entry is reused, so a retry with a new ticket overwrites "ticket". An empty
        // userData keeps the user data saved earlier, which is what the ticket-lost retry relies
        // on.
        if (trade.Contains(tradeKey)) {
            tradeValue = toHashtable(trade[tradeKey]);
        } else {
            tradeValue = new Hashtable();
            trade.Add(tradeKey, tradeValue);
        }
        tradeValue[JSONKEY_TICKET] = ticket;
        if (!string.IsNullOrEmpty(userData)) {
            tradeValue[JSONKEY_USER_DATA] = userData;
        }

        // The ticket is stored and uploaded first, and the request goes out only from the upload's
        // success callback. The server can then be asked about the ticket even if the reply is
        // lost.
        ZendeNex.AddAppendData(SAVE_GAMBLE_DATA, gamebleData);
        ZendeNex.UploadGameData(new ZendeNex.CallbackOnSuccess(onTradeUploadDataSuccess), new ZendeNex.CallbackOnFailed(onTradeUploadDataFailed), pack);
    }

    private void onTradeUploadDataSuccess(object extraData)
    {
        DataPack pack = (DataPack)extraData;
        httpRequest(pack);
    }

    /// <summary>
    /// The saved entry is left in place, so the key stays blocked until AccomplishTrade resolves
    /// it.
    /// </summary>
    private void onTradeUploadDataFailed(int errorCode, object extraData)
    {
        DataPack pack = (DataPack)extraData;
        pack.callback(false);
    }

    /// <summary>
    /// Runs for a ticket status reply or ERROR_TICKET_FORMAT. It needs the stamp and a saved entry
    /// for its key, and otherwise answers false. It copies the server output and saved user data
    /// into the stamp, then deletes the entry.
    /// </summary>
    private void onAccomplishCallback(bool isDone, string serverData, DataPack pack)
    {
        if (tradeInfoStamp == null) {
            pack.callback(false);
            return;
        }
        Hashtable trade = toHashtable(gamebleData[JSONKEY_TRADE]);
        string tradeKey = tradeInfoStamp.tradeType.ToString() + tradeInfoStamp.subType;
        if (!trade.Contains(tradeKey)) {
            tradeInfoStamp = null;
            pack.callback(false);
            return;
        }
        Hashtable tradeValue = toHashtable(trade[tradeKey]);
        
        tradeInfoStamp.isDone = isDone;
        object jsonObj = JSON.JsonDecode(serverData);
        // The "output" string is decoded as JSON. Anything that is not an object, including the
        // empty string from the ticket-format path, leaves an empty table, so the gold and gem
        // values stay 0.
        tradeInfoStamp.serverData = jsonObj is Hashtable ? (Hashtable)jsonObj : new Hashtable();

        if (tradeInfoStamp.serverData.Contains("money")) {
            tradeInfoStamp.gainGoldValue = toDouble(tradeInfoStamp.serverData["money"]);
        }
        if (tradeInfoStamp.serverData.Contains("gem")) {
            tradeInfoStamp.gainGemValue = toInt(tradeInfoStamp.serverData["gem"]);
        }

        tradeInfoStamp.userData = tradeValue.Contains(JSONKEY_USER_DATA) ? toString(tradeValue[JSONKEY_USER_DATA]) : string.Empty;
        networkData[JSONKEY_LATEST_USER_DATA] = tradeInfoStamp.userData;

        // The listener always hears true here, even when isDone is false. It must read
        // GetLatestAccomplishedTrade().isDone for the trade's real outcome.
        deleteTradeAndCallback(tradeKey, true, pack);
    }

    private void deleteTradeAndCallback(bool isSuccess, DataPack pack)
    {
        // Rebuilds the key from the pack's own request, used when a trade reply or trade error
        // arrives.
        Trade tradeAction = generateAction(toString(pack.dataTable[KEY_ACTION]));
        string tradeKey = tradeAction.ToString() + getSubType(pack.dataTable);
        deleteTradeAndCallback(tradeKey, isSuccess, pack);
    }

    /// <summary>
    /// Removes the pending entry, saves and uploads the gamble data without callbacks, then reports
    /// to the listener. Removing a key that is not there does nothing in a Hashtable.
    /// </summary>
    private void deleteTradeAndCallback(string tradeKey, bool isSuccess, DataPack pack)
    {
        ZendeNex.DebugLog("deleteTradeAndCallback callback = " + isSuccess + " tradeKey = " + tradeKey);
        Hashtable trade = toHashtable(gamebleData[JSONKEY_TRADE]);
        trade.Remove(tradeKey);
        ZendeNex.AddAppendData(SAVE_GAMBLE_DATA, gamebleData);
        ZendeNex.UploadGameData((string)null);
        pack.callback(isSuccess);
    }

    /// <summary>
    /// Wraps the caller's listener, callback name, popup behaviour and ignore list with the action
    /// table in a new DataPack.
    /// </summary>
    private void httpRequest(Hashtable table, IBehavior behavior, GameObject listener, string callback, int[] ignorePopupErrors)
    {
        DataPack pack = DataPack.NewPack();
        pack.listener = listener;
        pack.callbackResult = callback;
        pack.behavior = behavior;
        pack.ignorePopupErrors = ignorePopupErrors;
        pack.dataTable = table;
        httpRequest(pack);
    }

    private void httpRequest(DataPack pack)
    {
        // No listener means the request is sent with no callbacks at all. For a trade action, the
        // saved entry then stays until AccomplishTrade clears it.
        if (pack.listener == null) {
            ZendeNex.HttpRequestToServerReturnPayload(pack.dataTable);
            return;
        }

        // Offline, only the version check moves on, straight to server initialisation. Any other
        // action answers false at once without a popup.
        if (!ZendeNex.HasNetwork() && (string)pack.dataTable[KEY_ACTION] == ACTION_CHECK_VERSION) {
            initServerData(pack);
        } else if (!ZendeNex.HasNetwork()) {
            pack.callback(false);
        } else {
            ZendeNex.HttpRequestToServerReturnPayload(pack.dataTable, new ZendeNex.CallbackOnSuccessWithPayload(onHttpRequestSuccess), 
                                                       new ZendeNex.CallbackOnFailed(onHttpRequestFailed), pack);
        }
    }

    /// <summary>
    /// Dispatches on the action this pack sent, not on anything in the reply. Each branch stores
    /// its parsed values before calling back, so the listener can read them through the getters.
    /// Trade actions finish through deleteTradeAndCallback, and actions not listed never call back.
    /// </summary>
    private void onHttpRequestSuccess(Hashtable payload, object extraData)
    {
        DataPack pack = (DataPack)extraData;
        string action = toString(pack.dataTable[KEY_ACTION]);
        switch (action) {
        case ACTION_CHECK_VERSION:
            // A new version turns success into the suggest-update prompt. Without it, login goes
            // on to server initialisation.
            if (toBool(payload["has_new_version"])) {
                onHttpRequestFailedWithError(-1, ERROR_SUGGEST_UPDATE, pack);
            } else {
                initServerData(pack);
            }
            break;
        case ACTION_DATA_UPLOAD:
            pack.callback(true);
            break;
        case ACTION_SIGNIN_INFO:
            networkData[JSONKEY_SIGNIN_CONTINUOUS] = toInt(payload["today_day"]);
            networkData[JSONKEY_SIGNIN_TODAY] = toBool(payload["today_has_sign"]);
            networkData[JSONKEY_SIGNIN_ELAPSED] = toInt(payload["sign_up_to"]);
            pack.callback(true);
            break;
        case ACTION_SIGNIN_SIGN:
            networkData[JSONKEY_SIGNIN_CONTINUOUS] = toInt(payload["today_day"]);
            networkData[JSONKEY_SIGNIN_TODAY] = true;
            // The total is counted up locally from the cached value instead of coming from the
            // reply. Without a prior sign_info, 0 + 1 gives 1.
            networkData[JSONKEY_SIGNIN_ELAPSED] = toInt(networkData[JSONKEY_SIGNIN_ELAPSED]) + 1;
            networkData[JSONKEY_SIGNIN_NEXT] = toInt(payload["next_sign"]);
            // Restarts the named timer that SignInCooldown measures against the stored next_sign
            // seconds.
            ZendeNex.ScheduleTimer(JSONKEY_SIGNIN_NEXT, 0);
            pack.callback(true);
            break;
        case ACTION_TREASURE_INFO:
            double coin = toDouble(payload["normal_bonus"]);
            double vip_coin = toDouble(payload["vip_bonus"]);
            networkData[JSONKEY_TREASURE_COIN] = coin;
            networkData[JSONKEY_TREASURE_COIN_VIP] = vip_coin;
            networkData[JSONKEY_TREASURE_NEXT] = toInt(payload["normal_next_open_time"]);
            networkData[JSONKEY_TREASURE_NEXT_VIP] = toInt(payload["vip_next_open_time"]);
            ZendeNex.ScheduleTimer(JSONKEY_TREASURE_NEXT, 0);
            ZendeNex.ScheduleTimer(JSONKEY_TREASURE_NEXT_VIP, 0);
            pack.callback(true);
            break;
        case ACTION_TREASURE_OPEN:
            double bonus = toDouble(payload["bonus"]);
            string member = toString(payload["type"]);
            // Defaults to the normal chest. A "type" that matches neither member option changes no
            // cached values, but the normal timer is still restarted.
            string subKey = JSONKEY_TREASURE_NEXT;
            switch (member) {
            case MEMBER_NORMAL: 
                networkData[JSONKEY_TREASURE_COIN] = bonus;
                networkData[JSONKEY_TREASURE_NEXT] = toInt(payload["next_open_time"]);
                break;
            case MEMBER_VIP:
                networkData[JSONKEY_TREASURE_COIN_VIP] = bonus;
                networkData[JSONKEY_TREASURE_NEXT_VIP] = toInt(payload["next_open_time"]);
                subKey = JSONKEY_TREASURE_NEXT_VIP;
                break;
            }
            ZendeNex.ScheduleTimer(subKey, 0);
            // A bonus of zero is treated as the chest still cooling down and answered through the
            // error path as a silent false.
            if (bonus == 0d) {
                onHttpRequestFailedWithError(-1, ERROR_TREASURE_COOLDOWN, pack);
            } else {
                pack.callback(true);
            }
            break;
        case ACTION_RANKING:
            // The five ranking tables come from sub-tables of "data" and are cast directly, so
            // each must be present and be an object.
            Hashtable data = toHashtable(payload["data"]);
            winRanking = parseRankingData((Hashtable)data["win_count"]);
            playRanking = parseRankingData((Hashtable)data["play_count"]);
            coinRanking = parseRankingData((Hashtable)data["coin"]);
            diamondRanking = parseRankingData((Hashtable)data["gem"]);
            totalLevelRanking = parseRankingData((Hashtable)data["overall_level"]);
            pack.callback(true);
            break;
        case ACTION_INVITE_INFO:
            networkData[JSONKEY_INVITE_CODE] = toString(payload[JSONKEY_INVITE_CODE]);
            networkData[JSONKEY_INVITE_ALREADY] = toBool(payload["is_invited"]);
            networkData[JSONKEY_INVITE_REWARD] = toInt(payload["unclaimed_count"]);
            networkData[JSONKEY_INVITE_EXTRA] = toInt(payload["invite_extra_count"]);
            var friends = toArrayList(payload["friend_list"]);
            inviteFriends = new Friend[friends.Count];
            for (int i=0; i < inviteFriends.Length; i++) {
                Hashtable friend = (Hashtable)friends[i];
                inviteFriends[i] = new Friend();
                inviteFriends[i].name = toString(friend["name"]);
                string url = toString(friend["avatar"]);
                // Only strings starting with "http" are kept as image URLs, and everything else
                // becomes null.
                inviteFriends[i].imageURL = url.StartsWith("http") ? url : null;
                inviteFriends[i].coin = toDouble(friend["coin"]);
                inviteFriends[i].title = toInt(friend["title"]);
                inviteFriends[i].titleLevel = toInt(friend["title_level"]);
                inviteFriends[i].plays = toInt(friend["play_count"]);
                inviteFriends[i].wins = toInt(friend["win_count"]);
                inviteFriends[i].headFrame = toString(friend["avatar_frame"]);
                inviteFriends[i].coin_Level = toInt(friend["coin_level"]);
            }
            pack.callback(true);
            break;
        case ACTION_INVITE_SEND:
            pack.callback(true);
            break;
        case ACTION_INVITE_RECEIVE:
            // Claiming collects every pending reward, so the unclaimed count is zeroed locally,
            // and the total comes from redeem_count.
            networkData[JSONKEY_INVITE_REWARD] = 0;
            networkData[JSONKEY_INVITE_RECEIVE] = toInt(payload["redeem_count"]);
            pack.callback(true);
            break;
        case ACTION_INVITE_EXTRA_RECEIVE:
            pack.callback(true);
            break;
        case ACTION_RANDOM_USER:
            var randomUsersList = toArrayList(payload["rand_users"]);
            randomUsers = new Friend[randomUsersList.Count];
            for (int i=0; i < randomUsers.Length; i++) {
                Hashtable friend = (Hashtable)randomUsersList[i];
                randomUsers[i] = new Friend();
                randomUsers[i].name = toString(friend["name"]);
                string url = toString(friend["avatar"]);
                randomUsers[i].imageURL = url.StartsWith("http") ? url : null;
                randomUsers[i].titleLevel = toInt(friend["title_level"]);
                randomUsers[i].headFrame = toString(friend["avatar_frame"]);
            }
            pack.callback(true);
            break;
        case ACTION_BUILDING_INFO:
            Hashtable buildings = toHashtable(payload["building_info"]);
            setBuildingData(buildings);
            pack.callback(true);
            break;
        // The upgrade reply carries the full building table, which replaces all nine entries. The
        // pending trade is then deleted.
        case ACTION_BUILDING_UPGRADE: 
        case ACTION_BUILDING_UPGRADE_IMMEDIATELY:
            Hashtable buildings2 = toHashtable(payload["building_info"]);
            setBuildingData(buildings2);
            deleteTradeAndCallback(true, pack);
            break;
        case ACTION_BUILDING_FINISHED:
            Hashtable buildings3 = toHashtable(payload["building_info"]);
            setBuildingData(buildings3);
            pack.callback(true);
            break;
        case ACTION_ALLIANCE_INFO:
            // Both lists are cleared and rebuilt from the reply, so removed alliances vanish. The
            // collection caps, cooldown and limits are refreshed together.
            myAllianceList.Clear();
            var alianceMyInfoList = toArrayList(payload[ACTION_ALLIANCE_INFO]);
            for (int i=0; i < alianceMyInfoList.Count; i++) {
                myAllianceList.Add(parseAllianceData(toHashtable(alianceMyInfoList[i])));
            }

            inviteMeList.Clear();
            var alianceInviteMeInfoList = toArrayList(payload["alliance_request_info"]);
            for (int i=0; i < alianceInviteMeInfoList.Count; i++) {
                inviteMeList.Add(parseAllianceData(toHashtable(alianceInviteMeInfoList[i])));
            }

            networkData[JSONKEY_RECEIVABLE_GOLD] = toDouble(payload["uncollect_money"]);
            networkData[JSONKEY_RECEIVABLE_GEM] = toInt(payload["uncollect_gem"]);
            networkData[JSONKEY_MAX_GOLD_BOX] = toDouble(payload["max_money"]);
            networkData[JSONKEY_MAX_GEM_BOX] = toInt(payload["max_gem"]);
            networkData[JSONKEY_RECEIVABLE_CD] = toFloat(payload["next_collect_time_left"]);
            // Stored with the cooldown so GetReceivableCoolDown can count down from this moment.
            networkData[JSONKEY_RECEIVABLE_CD_TIMESTAMP] = Time.realtimeSinceStartup;
            networkData[JSONKEY_ALLIANCE_MAX_FRIENDSHIP] = toInt(payload[JSONKEY_ALLIANCE_MAX_FRIENDSHIP]);
            networkData[JSONKEY_ALLIANCE_MAX_COUNT] = toInt(payload["max_alliance"]);
            pack.callback(true);
            break;
        case ACTION_ALLIANCE_RECOMMEND:
            recommendList.Clear();
            var alianceRecommendList = toArrayList(payload["recommend_info"]);
            for (int i=0; i < alianceRecommendList.Count; i++) {
                recommendList.Add(parseAllianceData(toHashtable(alianceRecommendList[i])));
            }
            pack.callback(true);
            break;
        case ACTION_ALLIANCE_INVITE: 
        case ACTION_ALLIANCE_RESPOND: 
            pack.callback(true);
            break;
        case ACTION_ALLIANCE_UPGRADE: 
            // Finds the cached alliance by the uid this pack sent and updates only the fields
            // present in the reply. An uncached uid is skipped, and the trade is still deleted.
            Hashtable payload2 = ZendeNex.GeneratePayload(pack.dataTable);
            string uid = toString(payload2["uid"]);
            for (int i=0; i < myAllianceList.Count; i++) {
                if(myAllianceList[i].uid == uid) {
                    if (payload.Contains("friendship")) {
                        myAllianceList[i].friendshipLevel = toInt(payload["friendship"]);
                    }
                    if (payload.Contains("upgrade_gem_cost")) {
                        myAllianceList[i].friendshipCost = toInt(payload["upgrade_gem_cost"]);
                    }
                    break;
                }
            }
            deleteTradeAndCallback(true, pack);
            break;
        case ACTION_ALLIANCE_REMOVE:
            deleteTradeAndCallback(true, pack);
            break;
        case ACTION_GAIN_GOLD:
            networkData[JSONKEY_GAINED_GOLD] = toDouble(payload["money"]);
            deleteTradeAndCallback(true, pack);
            break;
        case ACTION_GAIN_GEM:
            networkData[JSONKEY_GAINED_GEM] = toInt(payload["gem"]);
            deleteTradeAndCallback(true, pack);
            break;
        case ACTION_TICKET_STATE:
            // The reply's data table is keyed by the ticket id string that was sent. A missing
            // entry or missing is_done answers false and keeps the trade pending for a later
            // attempt.
            Hashtable payload3 = ZendeNex.GeneratePayload(pack.dataTable);
            string ticketID = toString(payload3["ticket_ids"]);
            Hashtable data3 = toHashtable(payload["data"]);
            data3 = toHashtable(data3[ticketID]);
            if (data3 == null || !data3.Contains("is_done")) {
                pack.callback(false);
                break;
            }
            bool isDone = toBool(data3["is_done"]);
            string serverData = toString(data3["output"]);
            onAccomplishCallback(isDone, serverData, pack);
            break;
        case ACTION_ALL_EVENT_INFO:
        case ACTION_EVENT_1_INFO:
        case ACTION_EVENT_2_INFO:
            Hashtable subData = payload;
            // The combined reply nests each event under event1_info or event2_info, while the
            // single-event replies hold the fields at top level. subData points at the right table
            // for each block.
            if (action == ACTION_ALL_EVENT_INFO || action == ACTION_EVENT_1_INFO) {
                if (action == ACTION_ALL_EVENT_INFO) {
                    subData = toHashtable(payload["event1_info"]);
                }
                networkData[JSONKEY_EVENT_01_STATUS] = toString(subData["status"]);
                networkData[JSONKEY_EVENT_01_EVENT_ID] = toInt(subData["event_id"]);
                float start01 = toFloat(subData["start_time_left"]);
                networkData[JSONKEY_EVENT_01_START_REMAIN] = start01;
                networkData[JSONKEY_EVENT_01_START_REMAIN_TIMESTAMP] = Time.realtimeSinceStartup;
                float end01 = toFloat(subData["end_time_left"]);
                networkData[JSONKEY_EVENT_01_END_REMAIN] = end01;
                networkData[JSONKEY_EVENT_01_END_REMAIN_TIMESTAMP] = Time.realtimeSinceStartup;
                if (subData.Contains("current_rank")) {
                    int rank;
                    double value;
                    ArrayList list;
                    // The current ranking is used only while the event runs: start 0 and end above
                    // 0 (for example start 0, end 3600). Otherwise, as with start 1200 or end 0,
                    // the previous round's last_* fields are used.
                    if (start01 == 0f && end01 > 0f) {
                        rank = toInt(subData["current_rank"]);
                        value = toDouble(subData["current_value"]);
                        list = subData["current_rank_info"] is ArrayList ? (ArrayList)subData["current_rank_info"] : new ArrayList();
                    } else {
                        rank = toInt(subData["last_rank"]);
                        value = toDouble(subData["last_value"]);
                        list = subData["last_rank_info"] is ArrayList ? (ArrayList)subData["last_rank_info"] : new ArrayList();
                    }
                    event01Ranking = new Ranking();
                    event01Ranking.myRanking = rank;
                    event01Ranking.myValue = value;
                    event01Ranking.rankingDatas = new Ranking.Data[list.Count];
                    for (int i=0; i < event01Ranking.rankingDatas.Length; i++) {
                        Hashtable table = toHashtable(list[i]);
                        event01Ranking.rankingDatas[i] = new Ranking.Data();
                        event01Ranking.rankingDatas[i].uid = toInt(table["uid"]);
                        event01Ranking.rankingDatas[i].name = toString(table["name"]);
                        event01Ranking.rankingDatas[i].titleLevel = toInt(table["title_level"]);
                        event01Ranking.rankingDatas[i].value = toDouble(table["value"]);
                        event01Ranking.rankingDatas[i].imageURL = toString(table["avatar"]);
                        event01Ranking.rankingDatas[i].headFrame = toString(table["avatar_frame"]);
                        event01Ranking.rankingDatas[i].totalLevel = toInt(table["overall_level"]);
                        event01Ranking.rankingDatas[i].country = toString(table["country"]);
                    }
                }
            }

            if (action == ACTION_ALL_EVENT_INFO || action == ACTION_EVENT_2_INFO) {
                if (action == ACTION_ALL_EVENT_INFO) {
                    // For the combined reply this rebinds subData to event two's table. Event two
                    // also reads "prize" and "rewarded", which event one lacks.
                    subData = toHashtable(payload["event2_info"]);
                }
                networkData[JSONKEY_EVENT_02_STATUS] = toString(subData["status"]);
                networkData[JSONKEY_EVENT_02_EVENT_ID] = toInt(subData["event_id"]);
                float start02 = toFloat(subData["start_time_left"]);
                networkData[JSONKEY_EVENT_02_START_REMAIN] = start02;
                networkData[JSONKEY_EVENT_02_START_REMAIN_TIMESTAMP] = Time.realtimeSinceStartup;
                float end02 = toFloat(subData["end_time_left"]);
                networkData[JSONKEY_EVENT_02_END_REMAIN] = end02;
                networkData[JSONKEY_EVENT_02_END_REMAIN_TIMESTAMP] = Time.realtimeSinceStartup;
                if (subData.Contains("current_rank")) {
                    int rank;
                    double value;
                    ArrayList list;
                    if (start02 == 0f && end02 > 0f) {
                        rank = toInt(subData["current_rank"]);
                        value = toDouble(subData["current_value"]);
                        list = subData["current_rank_info"] is ArrayList ? (ArrayList)subData["current_rank_info"] : new ArrayList();
                    } else {
                        rank = toInt(subData["last_rank"]);
                        value = toDouble(subData["last_value"]);
                        list = subData["last_rank_info"] is ArrayList ? (ArrayList)subData["last_rank_info"] : new ArrayList();
                    }
                    event02Ranking = new Ranking();
                    event02Ranking.myRanking = rank;
                    event02Ranking.myValue = value;
                    event02Ranking.rankingDatas = new Ranking.Data[list.Count];
                    for (int i=0; i < event02Ranking.rankingDatas.Length; i++) {
                        Hashtable table = toHashtable(list[i]);
                        event02Ranking.rankingDatas[i] = new Ranking.Data();
                        event02Ranking.rankingDatas[i].uid = toInt(table["uid"]);
                        event02Ranking.rankingDatas[i].name = toString(table["name"]);
                        event02Ranking.rankingDatas[i].titleLevel = toInt(table["title_level"]);
                        event02Ranking.rankingDatas[i].value = toDouble(table["value"]);
                        event02Ranking.rankingDatas[i].imageURL = toString(table["avatar"]);
                        event02Ranking.rankingDatas[i].headFrame = toString(table["avatar_frame"]);
                        event02Ranking.rankingDatas[i].totalLevel = toInt(table["overall_level"]);
                        event02Ranking.rankingDatas[i].country = toString(table["country"]);
                    }
                }
                networkData[JSONKEY_EVENT_02_REWARD_GEM] = toInt(subData["prize"]);
                networkData[JSONKEY_EVENT_02_GEM_RECEIVED] = toBool(subData["rewarded"]);
            }
            pack.callback(true);
            break;
        // Joining marks the status joined locally and refreshes the event id and end countdown.
        // The start countdown is left as it was.
        case ACTION_EVENT_1_JOIN:
            networkData[JSONKEY_EVENT_01_STATUS] = EVENT_JOINED;
            networkData[JSONKEY_EVENT_01_EVENT_ID] = toInt(payload["event_id"]);
            networkData[JSONKEY_EVENT_01_END_REMAIN] = toFloat(payload["end_time_left"]);
            networkData[JSONKEY_EVENT_01_END_REMAIN_TIMESTAMP] = Time.realtimeSinceStartup;
            pack.callback(true);
            break;
        case ACTION_EVENT_1_COMPLETE:
            networkData[JSONKEY_EVENT_01_BONUS_GEM] = toInt(payload["diamond"]);
            pack.callback(true);
            break;
        case ACTION_EVENT_2_JOIN:
            networkData[JSONKEY_EVENT_02_STATUS] = EVENT_JOINED;
            networkData[JSONKEY_EVENT_02_EVENT_ID] = toInt(payload["event_id"]);
            networkData[JSONKEY_EVENT_02_END_REMAIN] = toFloat(payload["end_time_left"]);
            networkData[JSONKEY_EVENT_02_END_REMAIN_TIMESTAMP] = Time.realtimeSinceStartup;
            pack.callback(true);
            break;
        case ACTION_EVENT_2_COMPLETE:
            networkData[JSONKEY_EVENT_02_END_REMAIN] = toFloat(payload["end_time_left"]);
            networkData[JSONKEY_EVENT_02_END_REMAIN_TIMESTAMP] = Time.realtimeSinceStartup;
            pack.callback(true);
            break;
        case ACTION_EVENT_2_RECEIVE:
            networkData[JSONKEY_EVENT_02_REWARD_GEM] = toInt(payload["prize"]);
            networkData[JSONKEY_EVENT_02_GEM_RECEIVED] = true;
            pack.callback(true);
            break;
        }
    }

    /// <summary>
    /// ZendeNex failures come here, and the server's own error string is fetched to decide the
    /// routing.
    /// </summary>
    private void onHttpRequestFailed(int error_code, object extraData)
    {
        onHttpRequestFailedWithError(error_code, ZendeNex.GetServerErrorCode(), extraData);
    }

    /// <summary>
    /// Server error strings are checked first. Listed strings answer silently, quit, retry the
    /// trade with a new ticket, roll back the trade, or resolve the ticket. Only the update prompt
    /// falls through with a message. Other strings fall back to the numeric code, which picks a
    /// popup text unless the ignore list covers it.
    /// </summary>
    private void onHttpRequestFailedWithError(int error_code, string serverError, object extraData)
    {
        DataPack pack = (DataPack)extraData;
        pack.errorStamp = -1;
        pack.serverErrorStamp = serverError;
        string message = null;
        string[] buttons = null;

        switch (serverError) {
        // Button order matters: index 0 is "update later" and index 1 is "update", matching the
        // selection checks in onPopupBack.
        case ERROR_SUGGEST_UPDATE: // 建議更新
            message = getMessage(TEXT_SUGGEST_UPDATE);
            buttons = new string[]{ TEXT_BUTTON_UPDATE_LATER, TEXT_BUTTON_UPDATE };
            break;
        case ERROR_SIGNIN_FAILED: // signin 簽到結果為失敗，不做相關處理判定
        case ERROR_TREASURE_COOLDOWN: // treasure open 領取獎勵為0即寶箱cooldown狀態，不做相關處理判定
        case ERROR_INVITE_CODE: // invite 輸入邀請碼格式錯誤 或 已兌換過邀請碼
        case ERROR_INVITE_REWARD: // invite 此邀請碼領獎次數過多
        case ERROR_INVITE_EXTRA_REWARD: // invite 此邀請碼加碼次數過多
        case ERROR_UPGRADE_APPLY_FAILED: // 升級完成介面之結算
        case ERROR_ALLIANCE_INVITE_NOT_EXIST: // 查無 uid。此玩家尚未申請
        case ERROR_ALLIANCE_INVITE_BE_ALLIANCE: // 已經與該名玩家成為盟友
        case ERROR_ALLIANCE_INVITE_SELF: // 不能對自己進行操作
        case ERROR_ALLIANCE_INVITE_INVITING: // 已經申請過使他成為盟友
        case ERROR_ALLIANCE_INVITE_BE_INVITING: // 該名玩家已經請求他成為盟友
        case ERROR_ALLIANCE_INVITE_MAX_SELF: // 已經到達可邀請盟友最大上限數量
        case ERROR_ALLIANCE_INVITE_MAX_OTHER: // 該名玩家已經到達可邀請盟友最大上限數量
        case ERROR_ALLIANCE_RESPOND_NOT_INVITE: // 查無 uid。此玩家尚未申請
        case ERROR_ALLIANCE_RESPOND_ANSWER: // answer 回應只能是 accept 或 reject
        case ERROR_ALLIANCE_RESPOND_NOT_EXIST: // 不能進行操作，可能玩家 uid 不存在
        case ERROR_ALLIANCE_RESPOND_MAX_SELF: // 已經到達可邀請盟友最大上限數量
        case ERROR_ALLIANCE_RESPOND_MAX_OTHER: // 該名玩家已經到達可邀請盟友最大上限數量
        case ERROR_EVENT_1_JOIN_FAILED: // 活動ㄧ已參加過（已經有參加紀錄）
        case ERROR_EVENT_1_COMPLETE_FAILED: // 活動ㄧ已完成查詢
        case ERROR_EVENT_2_JOIN_FAILED: // 活動二已參加過（已經有參加紀錄）
        case ERROR_EVENT_2_COMPLETE_FAILED: // 活動二已完成查詢
        case ERROR_EVENT_2_RECEIVE_FAILED: // 活動二沒有獎金可以領取了，已經領取過了
            // Expected outcomes the listener handles itself: it gets false and no popup is shown.
            pack.callback(false);
            return;
        case ERROR_PURCHASE_VERIFY: // 儲值交易領取獎金功能
        case ERROR_PURCHASE_DUPLICATE: // 儲值交易領取獎金功能
            // Purchase errors close the application without calling back the listener.
            errorQuit();
            return;
        case ERROR_UPGRADE_TICKET: // 不能進行操作購買賭神商品功能 ticket 遺失
        case ERROR_UPGRADE_IMMEDIATELY_TICKET: // 不能進行操作立即升級賭神商品功能 ticket 遺失
        case ERROR_GAIN_GOLD_TICKET: // 不能進行操作領取金幣功能 ticket 遺失
        case ERROR_GAIN_GEM_TICKET: // 不能進行操作領取鑽石功能 ticket 遺失
        case ERROR_ALLIANCE_UPGRADE_TICKET: // 不能進行操作升級盟友好感度 ticket 遺失
        case ERROR_ALLIANCE_REMOVE_TICKET: // 不能進行操作刪除盟友 ticket 遺失
            // The server has no record of the ticket, so a new one is generated and the same pack
            // goes back through the trade path. The saved entry gets the new ticket and its user
            // data is kept.
            Hashtable payload2 = ZendeNex.GeneratePayload(pack.dataTable);
            payload2["ticket_id"] = ZendeNex.RandomString32();
            tradeHttpRequest(pack, string.Empty);
            return;
        case ERROR_UPGRADE_FAILED: // building 不能進行操作升級賭神商品 升級失敗
        case ERROR_UPGRADE_IMMEDIATELY_FAILED: // trade 不能進行操作升級賭神商品 升級失敗
        case ERROR_ALLIANCE_UPGRADE_NOT_ALLIANCE: // 不能進行操作升級盟友好感度 不是您的盟友
        case ERROR_ALLIANCE_REMOVE_NOT_ALLIANCE: // 不能進行操作刪除盟友 不是您的盟友
        case ERROR_ALLIANCE_UPGRADE_LEVEL: // 不能進行操作升級盟友好感度 不合法的等級
        case ERROR_ALLIANCE_UPGRADE_MAXIMUM: // 不能進行操作升級盟友好感度 等級已是最高等
        case ERROR_GAIN_GOLD_FAILED: // 不能進行操作領取金幣 領取金幣失敗
        case ERROR_GAIN_GEM_FAILED: // 不能進行操作領取鑽石 領取鑽石失敗
            // The server refused the trade, so the pending entry is deleted and the listener gets
            // false.
            deleteTradeAndCallback(false, pack);
            return;
        case ERROR_TICKET_FORMAT: // 後端無法解析此 ticket
            // Resolves the pending trade as not done with empty output. The listener then hears
            // true and must check isDone.
            onAccomplishCallback(false, string.Empty, pack);
            return;
        default:
            break;
        }

        // Only reached with no message yet, meaning a server error string not handled above. The
        // numeric code is recorded so onPopupBack can act on it.
        if (message == null) {
            pack.errorStamp = error_code;
            // Ignored codes skip the popup and act as if the first button was pressed. For -100
            // that means an automatic retry through checkVersion, and for -300 or -600 the
            // application still quits.
            if (pack.containsIgnore(error_code)) {
                onPopupBack(0, pack);
                return;
            }

            switch (error_code) {
            case -100: // 無法偵測網路
                message = getMessage(TEXT_ERROR_NO_NETWORK);
                buttons = new string[]{ TEXT_BUTTON_RETRY, TEXT_BUTTON_CLOSE };
                break;
            case -200: // 網路傳輸逾時
                message = getMessage(TEXT_ERROR_TIME_OUT);
                buttons = new string[]{ TEXT_BUTTON_OK };
                break;
            case -300: // 版本舊無法相容
                message = getMessage(TEXT_ERROR_OLD_VERSION);
                buttons = new string[]{ TEXT_BUTTON_OK };
                break;
            case -500: // 伺服器正在換版
                message = getMessage(TEXT_ERROR_CONNECTING);
                buttons = new string[]{ TEXT_BUTTON_OK };
                break;
            case -501: // 伺服器正在維護
                message = getMessage(TEXT_ERROR_MAINTAINING);
                buttons = new string[]{ TEXT_BUTTON_OK };
                break;
            case -700: // user id 無法對應對的上，尚未登入過便使用其他功能，在通知玩家後清空其 id 並重新登入
                message = getMessage(TEXT_ERROR_ID);
                buttons = new string[]{ TEXT_BUTTON_OK };
                break;
            case -400: // 帳號在線被登出
                message = getMessage(TEXT_ERROR_ACCOUNT);
                buttons = new string[]{ TEXT_BUTTON_OK };
                break;
            case -600: // 其他 http 錯誤
                // Reports a crash, then fills the [value] placeholder with the uid and server
                // error code for the player to see.
                ZendeNex.ReportCrash("IrregularException, this is an Http error occurred!!", "I don't know");
                string info = "uid: " + ZendeNex.GetUID() + "\ncode: " + ZendeNex.GetServerErrorCode();
                message = getMessage(TEXT_ERROR_IRREGULAR).Replace("[value]", info);
                buttons = new string[]{ TEXT_BUTTON_OK };
                break;
            }
        }

        // Codes with no text (any code not listed) or a missing behaviour skip the popup and take
        // the default choice 0. Otherwise the button keys are translated in place before showing.
        if (string.IsNullOrEmpty(message) || pack.behavior == null) {
            onPopupBack(0, pack);
        } else {
            for (int i=0; i < buttons.Length; i++) {
                buttons[i] = getMessage(buttons[i]);
            }
            pack.behavior.PopupMessage(message, buttons, pack.gameObject, "onPopupBack");
        }
    }

    /// <summary>
    /// Acts on the popup choice, or on choice 0 when no popup was shown. The update prompt is
    /// recognised by its error string. Everything else goes by the numeric code recorded in
    /// errorStamp.
    /// </summary>
    private void onPopupBack(int selection, DataPack pack)
    {
        string serverErr = pack.serverErrorStamp;
        if (serverErr != null) {
            switch (serverErr) {
            case ERROR_SUGGEST_UPDATE: // 建議更新 
                // Choice 0 (later) goes on with login, and choice 1 opens the app URL and quits.
                // Any other index leaves the pack waiting with no callback.
                if (selection == 0) {
                    initServerData(pack);
                } else if (selection == 1) {
                    ZendeNex.DebugLog("update version url = " + ZendeNex.GetAppURL());
                    Application.OpenURL(ZendeNex.GetAppURL());
                    errorQuit();
                }
                return;
            }
        }

        int error = pack.errorStamp;
        switch (error) {
        case -100: // 無法偵測網路
            if (selection == 0) {
                // Retry reruns the version check with this pack. Close quits the application.
                checkVersion(pack);
            } else {
                errorQuit();
            }
            break;
        case -700: // user id 無法對應對的上，尚未登入過便使用其他功能，在通知玩家後清空其 id 並重新登入
            // Uploads the saved data before logging out, unbinding and quitting.
            ZendeNex.UploadGameData((string)null);
            errorLogoutAndDelete();
            break;
        case -400: // 帳號在線被登出
            errorLogoutAndDelete();
            break;
        case -300: // 版本舊無法相容
            ZendeNex.DebugLog("update version url = " + ZendeNex.GetAppURL());
            Application.OpenURL(ZendeNex.GetAppURL());
            errorQuit();
            break;
        case -501: // 伺服器正在維護
        case -500: // 伺服器正在換版
        case -200: // 網路傳輸逾時
            // Temporary server states and timeouts just report false, so the caller may try again.
            pack.callback(false);
            break;
        case -600: // 其他 http 錯誤
            errorQuit();
            break;
        default: // http 相關無法非預期之錯誤
            pack.callback(false);
            break;
        }
    }

    /// <summary>
    /// Logs out and unbinds the login ID, then quits the application.
    /// </summary>
    private void errorLogoutAndDelete()
    {
        ZendeNex.LogoutAndUnbind();
        errorQuit();
    }

    /// <summary>
    /// Quits the application. No listener is called on this path.
    /// </summary>
    private void errorQuit()
    {
        ZendeNex.DebugLog("Application.Quit()");
        Application.Quit();
    }

    /// <summary>
    /// Expects "rank", "value" and a "list" array of player tables. The list is cast directly, so a
    /// missing list fails. Fields are written straight into the array's struct elements, and
    /// avatars not starting with "http" become null.
    /// </summary>
    private Ranking parseRankingData(Hashtable jsonObj)
    {
        Ranking ranking = new Ranking();
        ranking.myRanking = toInt(jsonObj["rank"]);
        ranking.myValue = toDouble(jsonObj["value"]);
        ArrayList list = (ArrayList)jsonObj["list"];
        ranking.rankingDatas = new Ranking.Data[list.Count];
        for (int i=0; i < ranking.rankingDatas.Length; i++) {
            Hashtable table = (Hashtable)list[i];
            ranking.rankingDatas[i].uid = toInt(table["uid"]);
            ranking.rankingDatas[i].name = toString(table["name"]);
            string url = toString(table["avatar"]);
            ranking.rankingDatas[i].imageURL = url.StartsWith("http") ? url : null;
            ranking.rankingDatas[i].title = toInt(table["title"]);
            ranking.rankingDatas[i].titleLevel = toInt(table["title_level"]);
            ranking.rankingDatas[i].value = toDouble(table["value"]);
            ranking.rankingDatas[i].playCount = toInt(table["play_count"]);
            ranking.rankingDatas[i].winCount = toInt(table["win_count"]);
            ranking.rankingDatas[i].coin = toDouble(table["coin"]);
            ranking.rankingDatas[i].headFrame = toString(table["avatar_frame"]);
            ranking.rankingDatas[i].coin_Level = toInt(table["coin_level"]);
            ranking.rankingDatas[i].totalLevel = toInt(table["overall_level"]);
            ranking.rankingDatas[i].country = toString(table["country"]);
        }
        return ranking;
    }

    /*
     * 所有交易物品之陣列 index 索引，防止 enum 增加導致原先資料錯亂
     */
    private static int getBuildingIndex(string building)
    {
        // The indices are fixed so that slots in buildingDatas stay stable. Unknown names are
        // logged and return -1, and callers index with it unchecked.
        switch (building) {
        case BUILDING_GOLD_BOX: return 0;
        case BUILDING_GOLD_MINE: return 1;
        case BUILDING_TITLE: return 2;
        case BUILDING_ALLIANCE: return 3;
        case BUILDING_EXP: return 4;
        case BUILDING_GEM_BOX: return 5;
        case BUILDING_POWER_EXP: return 6;
        case BUILDING_ZENDENEX: return 7;
        case BUILDING_GOLDEN_MEMBER: return 8;
        default:
            ZendeNex.DebugLog("getBuildingIndex(): there is no 「" + building + "」 BUILDING define");
            return -1;
        }
    }

    private BuildingData[] buildingDatas;
    /// <summary>
    /// A new nine-slot array replaces the old one on every building reply, so every name in
    /// getBuildingIndex must be parsed here.
    /// </summary>
    private void setBuildingData(Hashtable buidings)
    {
        buildingDatas = new BuildingData[9];
        parseBuildingData(buidings, BUILDING_GOLD_BOX);
        parseBuildingData(buidings, BUILDING_GOLD_MINE);
        parseBuildingData(buidings, BUILDING_TITLE);
        parseBuildingData(buidings, BUILDING_ALLIANCE);
        parseBuildingData(buidings, BUILDING_EXP);
        parseBuildingData(buidings, BUILDING_GEM_BOX);
        parseBuildingData(buidings, BUILDING_POWER_EXP);
        parseBuildingData(buidings, BUILDING_ZENDENEX);
        parseBuildingData(buidings, BUILDING_GOLDEN_MEMBER);
    }

    /// <summary>
    /// Reads fields named building plus a suffix. For example, for "gold_box" the upgrade cost is
    /// under "gold_box_next_level_building_cost". Missing fields read as 0 through the to* helpers.
    /// </summary>
    private void parseBuildingData(Hashtable buidings, string building)
    {
        int index = getBuildingIndex(building);
        buildingDatas[index] = new BuildingData();
        buildingDatas[index].currentLevel = toInt(buidings[building + "_level"]);
        buildingDatas[index].nextLevel = toInt(buidings[building + "_next_level"]);
        buildingDatas[index].secondLevel = toInt(buidings[building + "_next_next_level"]);
        buildingDatas[index].maxLevel = toInt(buidings[building + "_max_level"]);
        buildingDatas[index].unlockLevel = toInt(buidings[building + "_open_level"]);
        buildingDatas[index].currentEffect = toDouble(buidings[building + "_effect"]);
        buildingDatas[index].nextEffect = toDouble(buidings[building + "_next_level_effect"]);
        buildingDatas[index].secondEffect = toDouble(buidings[building + "_next_next_level_effect"]);
        buildingDatas[index].upgradeCost = toDouble(buidings[building + "_next_level_building_cost"]);
        buildingDatas[index].upgradeSecondCost = toDouble(buidings[building + "_next_next_level_building_cost"]);
        buildingDatas[index].upgradeTime = toFloat(buidings[building + "_next_level_building_time"]);
        buildingDatas[index].upgradeSecondTime = toFloat(buidings[building + "_next_next_level_building_time"]);
        buildingDatas[index].immediateUpgradeCost = toDouble(buidings[building + "_next_level_speed_up_cost"]);
        buildingDatas[index].immediateUpgradeSecondCost = toDouble(buidings[building + "_next_next_level_speed_up_cost"]);
        // The building is reset to idle first and marked upgrading only if it appears in the
        // upgrading list. If it appears twice, the last entry's time_left wins.
        buildingDatas[index].upgradeRemainTime = 0f;
        buildingDatas[index].isUpgrading = false;

        ArrayList upgrading = toArrayList(buidings["upgrading_buildings"]);
        for (int i=0; i < upgrading.Count; i++) {
            Hashtable target = toHashtable(upgrading[i]);
            if (toString(target["name"]) == building) {
                buildingDatas[index].upgradeRemainTime = toFloat(target["time_left"]);
                buildingDatas[index].isUpgrading = true;
            }
        }
    }

    /// <summary>
    /// Missing fields give empty strings or 0. Unlike the ranking parsers, the avatar URL is kept
    /// as given.
    /// </summary>
    private AllianceData parseAllianceData(Hashtable info)
    {
        AllianceData data = new AllianceData();
        data.uid = toString(info["uid"]);
        data.name = toString(info["name"]);
        data.titleLevel = toInt(info["title_level"]);
        data.totalLevel = toInt(info["overall_level"]);
        data.avatarURL = toString(info["avatar"]);
        data.avatarFrame = toString(info["avatar_frame"]);
        data.friendshipLevel = toInt(info["friendship"]);
        data.friendshipCost = toInt(info["upgrade_gem_cost"]);
        return data;
    }

    /** To **/
    
    private static int toInt(object value)
    {
        // Strings are parsed with int.Parse and other values go through Convert.ToInt32. A double
        // rounds to nearest with ties to even, so 2.5 gives 2 and 3.5 gives 4.
        if (value == null) { return 0; }
        if (value is string) { return int.Parse((string)value); }
        return System.Convert.ToInt32(value);
    }

    private static long toLong(object value)
    {
        if (value == null) { return 0L; }
        if (value is string) { return long.Parse((string)value); }
        return System.Convert.ToInt64(value);
    }

    /// <summary>
    /// Handles only null, string, int and float. Any other boxed type, such as a double or long
    /// from the JSON decoder, is logged and read as 0f.
    /// </summary>
    private static float toFloat(object value)
    {
        if (value == null) { return 0f; }
        if (value is string) { return float.Parse((string)value); }
        if (value is int) { return (int)value; }
        if (value is float) { return (float)value; }
        ZendeNex.DebugLog("value is not a correct float type = " + value); return 0f;
    }

    /// <summary>
    /// Accepts double, int, long and float. Other types are logged and give 0.
    /// </summary>
    private static double toDouble(object value)
    {
        if (value == null) { return 0d; }
        if (value is string) { return double.Parse((string)value); }
        if (value is double) { return (double)value; }
        if (value is int) { return (int)value; }
        if (value is long) { return (long)value; }
        if (value is float) { return (float)value; }
        ZendeNex.DebugLog("value is not a correct double type = " + value); return 0d;
    }

    /// <summary>
    /// A string counts as true only when it is exactly "true", so "True" or "1" gives false.
    /// </summary>
    private static bool toBool(object value)
    {
        if (value == null) { return false; }
        if (value is bool) { return (bool)value; }
        if (value is string) { return (string)value == "true" ? true : false; }
        ZendeNex.DebugLog("value is not a correct bool type = " + value); return false;
    }

    /// <summary>
    /// Null becomes string.Empty, so comparisons and StartsWith on results need no null checks.
    /// </summary>
    private static string toString(object value)
    {
        if (value == null) { return string.Empty; }
        if (value is string) { return (string)value; }
        return value.ToString();
    }

    /// <summary>
    /// A string is decoded as JSON and cast, and an object table is returned as is. Null and other
    /// types give null, which callers must guard against, as the ticket-status branch does.
    /// </summary>
    private static Hashtable toHashtable(object value)
    {
        if (value == null) { return null; }
        if (value is string) { return (Hashtable)JSON.JsonDecode((string)value); }
        if (value is Hashtable) { return (Hashtable)value; }
        ZendeNex.DebugLog("value is not a correct Hashtable type = " + value); return null;
    }

    /// <summary>
    /// Same rules as toHashtable, for arrays. A null result makes the callers' .Count access fail.
    /// </summary>
    private static ArrayList toArrayList(object value)
    {
        if (value == null) { return null; }
        if (value is string) { return (ArrayList)JSON.JsonDecode((string)value); }
        if (value is ArrayList) { return (ArrayList)value; }
        ZendeNex.DebugLog("value is not a correct ArrayList type = " + value); return null;
    }
}
