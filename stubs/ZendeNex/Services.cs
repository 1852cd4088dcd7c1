// Stands in for the platform's outside services: ads, offer wall, lobby messages, share, support, notifications, scores, achievements, analytics, crash reports, rating and asset bundles.
using System.Collections.Generic;
using UnityEngine;

public partial class ZendeNex
{
	public static string GetAppURL()
	{
		return "https://store.invalid/app";
	}

	public static void ShowAd()
	{
		Record("ShowAd");
	}

	public static void InitOfferWall()
	{
		Record("InitOfferWall");
	}

	/// <summary>The diamonds the offer wall answers with: none, unless a test's own call sets them.</summary>
	public static int OfferWallTestDiamonds;

	public static void ShowOfferWall(GameObject go, string callback)
	{
		Record("ShowOfferWall");
		Send(go, callback, HasNetwork() ? OfferWallTestDiamonds : 0);
	}

	public static int GetOfferCount()
	{
		return 0;
	}

	/// <summary>The first lobby message posted in the server's state file; none (an empty list) offline or when none is posted.</summary>
	public static void GetLobbyPopupMessage(GameObject go, string callback, bool hasPlayed)
	{
		List<string[]> posted = HasNetwork() ? GameServer.Load().LobbyMessages : new List<string[]>();
		Send(go, callback, posted.Count > 0 ? posted[0] : new string[0]);
	}

	/// <summary>Takes the first lobby message off the posted list.</summary>
	public static void ConfirmLobbyPopupMessage(GameObject go, string callback)
	{
		Record("ConfirmLobbyPopupMessage");
		GameServer.State state = HasNetwork() ? GameServer.Load() : new GameServer.State();
		if (state.LobbyMessages.Count > 0) {
			state.LobbyMessages.RemoveAt(0);
			GameServer.Save(state);
		}
		Send(go, callback, 0);
	}

	/// <summary>The in-game alerts posted in the server's state file; none offline.</summary>
	public static string[] GetInGameAlertMessage()
	{
		return HasNetwork() ? GameServer.Load().Alerts.ToArray() : new string[0];
	}

	public static void Share(string title, string subject, string body)
	{
		Record("Share");
	}

	public static void Share(string title, string subject, string body, Texture2D image)
	{
		Record("Share");
	}

	public static void Support(string playerName, string coin, string gem)
	{
		Record("Support");
	}

	public static void RatingApp()
	{
		Record("RatingApp");
	}

	public static void RegisterNotification(string id, string icon, string title, string body, int delaySeconds, int repeatSeconds)
	{
		Record("RegisterNotification " + id);
	}

	public static void CancelNotification(string id)
	{
		Record("CancelNotification " + id);
	}

	public static void ReportScore(double score, string leaderboardId)
	{
		Record("ReportScore " + leaderboardId);
	}

	public static void ReportProgress(string achievementId)
	{
		Record("ReportProgress " + achievementId);
	}

	public static void CurrencyUpdate(string value)
	{
		Record("CurrencyUpdate");
	}

	public static void WinRateUpdate(string value)
	{
		Record("WinRateUpdate");
	}

	public static void ReportCrash(string condition, string stackTrace)
	{
		Record("ReportCrash");
	}

	/// <summary>This build carries no asset bundles, so none needs downloading.</summary>
	public static void CheckAssetBundleNeedDownloadOrUpdate(GameObject go, string ok, string fail)
	{
		if (!HasNetwork()) {
			Fail(go, fail, ERROR_NO_NETWORK, null);
			return;
		}
		Send(go, ok, false);
	}

	public static void LoadAssetBundleToDisk(GameObject go, string ok, string fail, string progress)
	{
		Send(go, progress, 1f);
		Send(go, ok, null);
	}

	public static bool HasAnyAssetBundle()
	{
		return false;
	}
}
