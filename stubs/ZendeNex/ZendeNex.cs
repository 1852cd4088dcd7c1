// Stands in for the maker's platform SDK (ZendeNex): saves in the data folder, timers, payloads, platform login and the gateway to the game-server stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using StandIn;
using UnityEngine;

public partial class ZendeNex
{
	public enum Language { ZH_TW = 0, EN_US = 1, zh_TW = 0 }

	public delegate void CallbackOnSuccess(object extraData);
	public delegate void CallbackOnFailed(int errorCode, object extraData);
	public delegate void CallbackOnSuccessWithPayload(Hashtable payload, object extraData);

	/// <summary>The user signed in on the platform (its game-services account).</summary>
	public class PlatformUser
	{
		public string name;
		public Texture2D image;
	}

	const int ERROR_NO_NETWORK = -100;
	// Every refusal by the server comes back with this code and its reason in GetServerErrorCode().
	const int ERROR_SERVER = -600;

	public static bool DEV_DEBUG;
	public static bool DEV_HAS_NETWORK;
	public static string DEV_APP_VERSION = string.Empty;
	public static bool DEV_INSTALLED_APP;
	public static string DEV_GAME_ID = string.Empty;
	public static string DEV_USER_NAME = string.Empty;
	public static Language LanguageSetting = Language.EN_US;

	/// <summary>The names of the calls that only reach the outside (ads, share, scores...), in order.</summary>
	public static readonly List<string> Calls = new List<string>();

	static readonly PlatformUser platformUser = new PlatformUser { name = "Player1" };
	static readonly Dictionary<string, float> timers = new Dictionary<string, float>();
	static List<Action> pending = new List<Action>();
	static string serverErrorCode;
	static bool unbound;
	static bool platformLoggedIn;

	static ZendeNex()
	{
		Runtime.FrameEnded += Deliver;
		Runtime.Resetting += Clear;
	}

	static void Clear()
	{
		Calls.Clear();
		timers.Clear();
		pending.Clear();
		serverErrorCode = null;
		unbound = false;
		platformLoggedIn = false;
		Store.TestPays = false;
		OfferWallTestDiamonds = 0;
	}

	// ---- callbacks: they arrive at the end of the frame, as the platform's answers do ----

	static void Later(Action action)
	{
		pending.Add(action);
	}

	static void Deliver()
	{
		if (pending.Count == 0) {
			return;
		}
		List<Action> now = pending;
		pending = new List<Action>();
		foreach (Action action in now) {
			try {
				action();
			} catch (Exception e) {
				Debug.LogException(e);
			}
		}
	}

	static void Send(GameObject go, string method, object value)
	{
		Later(() => {
			if (go != null && !string.IsNullOrEmpty(method)) {
				go.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
			}
		});
	}

	static void Record(string call)
	{
		Calls.Add(call);
	}

	public static void DebugLog(string message)
	{
		Console.WriteLine(message);
	}

	public static bool HasNetwork()
	{
		return !Runtime.Offline;
	}

	// ---- saves: files in the data folder ----

	static string DataFile(string name)
	{
		return Path.Combine(Runtime.DataDir, name);
	}

	static string ReadData(string name)
	{
		string path = DataFile(name);
		return File.Exists(path) ? File.ReadAllText(path) : null;
	}

	public static string GetGameData()
	{
		return ReadData("save.json");
	}

	public static void SaveGameData(string json)
	{
		File.WriteAllText(DataFile("save.json"), json);
	}

	public static int GetGameDataVersion()
	{
		string text = ReadData("save_version.txt");
		return text == null ? 0 : int.Parse(text);
	}

	public static void SetGameDataVersion(int version)
	{
		File.WriteAllText(DataFile("save_version.txt"), version.ToString());
	}

	public static Hashtable GetAppendData(string key)
	{
		Hashtable data = JSON.JsonDecode(ReadData("append_" + key + ".json")) as Hashtable;
		return data ?? new Hashtable();
	}

	public static void AddAppendData(string key, Hashtable data)
	{
		File.WriteAllText(DataFile("append_" + key + ".json"), JSON.JsonEncode(data));
	}

	public static string GetUploadData()
	{
		return GetGameData();
	}

	// ---- timers on the virtual clock ----

	public static void ScheduleTimer(string key, int seconds)
	{
		timers[key] = Time.realtimeSinceStartup;
	}

	/// <summary>Seconds since the timer was scheduled, -1 if it never was.</summary>
	public static float GetTimerInterval(string key)
	{
		float start;
		return timers.TryGetValue(key, out start) ? Time.realtimeSinceStartup - start : -1f;
	}

	public static string RandomString32()
	{
		return Guid.NewGuid().ToString("N");
	}

	// ---- the game server ----

	/// <summary>The payload sub-table of a request, made on the first call and the same one after.</summary>
	public static Hashtable GeneratePayload(Hashtable table)
	{
		Hashtable payload = table["payload"] as Hashtable;
		if (payload == null) {
			payload = new Hashtable();
			table["payload"] = payload;
		}
		return payload;
	}

	public static void HttpRequestToServerReturnPayload(Hashtable table)
	{
		if (HasNetwork()) {
			string error;
			GameServer.Handle((string)table["action"], GeneratePayload(table), out error);
		}
	}

	public static void HttpRequestToServerReturnPayload(Hashtable table, CallbackOnSuccessWithPayload ok, CallbackOnFailed fail, object extra)
	{
		Later(() => {
			if (!HasNetwork()) {
				Fail(fail, ERROR_NO_NETWORK, null, extra);
				return;
			}
			string error;
			Hashtable reply = GameServer.Handle((string)table["action"], GeneratePayload(table), out error);
			if (error != null) {
				Fail(fail, ERROR_SERVER, error, extra);
			} else {
				serverErrorCode = null;
				ok(reply, extra);
			}
		});
	}

	static void Fail(CallbackOnFailed fail, int code, string serverCode, object extra)
	{
		serverErrorCode = serverCode;
		fail(code, extra);
	}

	static void Fail(GameObject go, string method, int code, string serverCode)
	{
		Later(() => {
			serverErrorCode = serverCode;
			if (go != null && !string.IsNullOrEmpty(method)) {
				go.SendMessage(method, code, SendMessageOptions.DontRequireReceiver);
			}
		});
	}

	public static string GetServerErrorCode()
	{
		return serverErrorCode;
	}

	public static string GetUID()
	{
		return GameServer.PlayerUid.ToString();
	}

	// ---- start-up and login ----

	public static void InitializeWithAppKey(string appKey, string projectHashKey)
	{
		Record("InitializeWithAppKey");
	}

	public static void InitializeWithUrl(string url, string hashKey)
	{
		Record("InitializeWithUrl");
	}

	public static void CheckVersion(GameObject go, string ok, string fail)
	{
		if (!HasNetwork()) {
			Fail(go, fail, ERROR_NO_NETWORK, null);
			return;
		}
		string error;
		GameServer.Handle("system_check_version", new Hashtable(), out error);
		Send(go, ok, null);
	}

	/// <summary>Syncs the local data with the server's; with no network the local data stands.</summary>
	public static void InitializeAndSyncServer(CallbackOnSuccess ok, CallbackOnFailed fail, object extra)
	{
		Later(() => ok(extra));
	}

	public static bool IsBindingLoginID()
	{
		return !unbound;
	}

	public static void LoginAndBindID(CallbackOnSuccess ok, CallbackOnFailed fail, object extra)
	{
		Later(() => {
			if (!HasNetwork()) {
				Fail(fail, ERROR_NO_NETWORK, null, extra);
				return;
			}
			unbound = false;
			ok(extra);
		});
	}

	public static void LoginAndBindID(GameObject go, string ok, string fail)
	{
		if (!HasNetwork()) {
			Fail(go, fail, ERROR_NO_NETWORK, null);
			return;
		}
		unbound = false;
		Send(go, ok, null);
	}

	public static void LogoutAndUnbind()
	{
		Record("LogoutAndUnbind");
		unbound = true;
		platformLoggedIn = false;
	}

	public static void LoginPlatformOnBackground()
	{
		platformLoggedIn = HasNetwork();
	}

	public static bool IsLoginPlatform()
	{
		return platformLoggedIn;
	}

	public static PlatformUser GetPlatformUser()
	{
		return platformUser;
	}

	/// <summary>The name last given to UploadUserName, null before.</summary>
	public static string GetUserName()
	{
		return ReadData("user_name.txt");
	}

	/// <summary>Renames the player on the server: refused with -1000 when another user has the name.</summary>
	public static void UploadUserName(string name, GameObject go, string ok, string fail)
	{
		if (!HasNetwork()) {
			Fail(go, fail, ERROR_NO_NETWORK, null);
			return;
		}
		Hashtable payload = new Hashtable();
		payload["name"] = name;
		string error;
		GameServer.Handle("user_rename", payload, out error);
		if (error != null) {
			Fail(go, fail, -1000, error);
			return;
		}
		File.WriteAllText(DataFile("user_name.txt"), name);
		Send(go, ok, null);
	}

	// ---- uploads ----

	public static void SetBackgoundUploadStatistics(bool enabled)
	{
		Record("SetBackgoundUploadStatistics");
	}

	static void Upload()
	{
		Hashtable payload = new Hashtable();
		payload["data"] = GetUploadData();
		string error;
		GameServer.Handle("user_update", payload, out error);
	}

	public static void UploadGameData()
	{
		UploadGameData((string)null);
	}

	public static void UploadGameData(string unused)
	{
		Record("UploadGameData");
		if (HasNetwork()) {
			Upload();
		}
	}

	public static void UploadGameData(GameObject go, string ok, string fail)
	{
		if (!HasNetwork()) {
			Fail(go, fail, ERROR_NO_NETWORK, null);
			return;
		}
		Upload();
		Send(go, ok, null);
	}

	public static void UploadGameData(CallbackOnSuccess ok, CallbackOnFailed fail, object extra)
	{
		Later(() => {
			if (!HasNetwork()) {
				Fail(fail, ERROR_NO_NETWORK, null, extra);
				return;
			}
			Upload();
			ok(extra);
		});
	}
}
