/*
 * Single persistent bridge between the game and the ZendeNex service. The game supplies an
 * IZendeNexBehavior to one of the static Activate methods, which runs a flow: version check and
 * login, asset bundle download, mission wall, or rating. Each flow takes control from the game,
 * starts a ZendeNex request, and continues in private methods that ZendeNex or a popup calls back
 * by their string names on this GameObject. Failures go through onErrorCodeHandle, which shows a
 * localized popup whose button choice leads to retry, relogin, store page or quit. Renaming any of
 * these callback methods breaks the flow, since they are only referenced by name.
 */
using UnityEngine;
using System.Collections;

public class ZendeNexTemplate : MonoBehaviour {

	/// <summary>
	/// Implemented by the game. Flows call setGameHasControl(false) at their start and true at
	/// their end. Handlers named in popupMessage's callback take an int selection, and the code
	/// reads 0 as the first button, such as YES or RETRY.
	/// </summary>
	public interface IZendeNexBehavior {
		void setGameHasControl(bool hasControl);
		void setConnectingAnimation(bool isActive);
		void popupMessage(string message, string[] buttons, GameObject listener, string callback);
		void onSynchroDataWithServer(string serverData);
		void onCheckVersionEnd();
		void onAssetBundleDownloading(float progress);
		void onAssetBundleDownloadEnd();
		void customizeMissionWall(ZendeNexMissionWall missionWall);
		void gainMissionReward(int prize);
		void buyDiamond(GameObject listener, string onBuySuccess, string onBuyFailed);
		void onMissionWallEnd();
	}

	/// <summary>
	/// Top-level key in the TemplateMessage JSON; the TABLE_ constants below are message keys
	/// inside it.
	/// </summary>
	public const string TABLE_KEY = "ZendeNexMessage";
	public const string TABLE_ERROR_NO_NETWORK = "ERROR_NO_NETWORK";
	public const string TABLE_ERROR_TIME_OUT = "ERROR_TIME_OUT";
	public const string TABLE_ERROR_OLD_VERSION = "ERROR_OLD_VERSION";
	public const string TABLE_ERROR_ACCOUNT = "ERROR_ACCOUNT";
	public const string TABLE_ERROR_CONNECTING = "ERROR_CONNECTING";
	public const string TABLE_ERROR_IRREGULAR = "ERROR_IRREGULAR";
	public const string TABLE_ERROR_ID = "ERROR_ID";
	public const string TABLE_INFO_LOGOUT = "INFO_LOGOUT";
	public const string TABLE_INFO_UPLOAD_FAILED = "INFO_UPLOAD_FAILED";
	public const string TABLE_INFO_DOWNLOAD = "INFO_DOWNLOAD";
	public const string TABLE_INFO_DOWNLOAD_UPDATE = "INFO_DOWNLOAD_UPDATE";
	public const string TABLE_BUTTON_CONFIRM = "BUTTON_CONFIRM";
	public const string TABLE_BUTTON_YES = "BUTTON_YES";
	public const string TABLE_BUTTON_NO = "BUTTON_NO";
	public const string TABLE_BUTTON_RETRY = "BUTTON_RETRY";
	public const string TABLE_BUTTON_CLOSE = "BUTTON_CLOSE";
	public const string TABLE_MISSION_GET_REQARD = "MISSION_GET_REQARD";
	public const string TABLE_MISSION_BUY_DIAMOND = "MISSION_BUY_DIAMOND";
	public const string TABLE_MISSION_BUY_DIAMOND_FAILED = "MISSION_BUY_DIAMOND_FAILED";
	/// <summary>
	/// Per-language keys inside each message entry; getMessage picks one of these two.
	/// </summary>
	public const string KEY_ZH_TW = "ZH_TW";
	public const string KEY_EN_US = "EN_US";

	/// <summary>
	/// Read as a full server URL when useFullUrl is true, otherwise as an app key; Awake only logs
	/// an error if it is empty and still initializes.
	/// </summary>
	public string serverUrlOrAppKey = "YOUR_APP_KEY";
	public string projectHashKey = "YOUR_PROJECT_HASH_KEY";
	public bool useFullUrl = false;
	/// <summary>
	/// The dev* fields are copied into ZendeNex static settings in Awake, so Inspector changes made
	/// after Awake have no effect.
	/// </summary>
	public bool devHasNetwork = true;
	public string devVersion = "1.0.0";
	public string devGameID = ZendeNex.DEV_GAME_ID;
	public string devGameName = ZendeNex.DEV_USER_NAME;
	public bool devInstalledApp = false;

	/// <summary>
	/// Created lazily from the "MissionWall" resource and reused by later mission wall and rating
	/// flows.
	/// </summary>
	private ZendeNexMissionWall missionWall = null;

	/// <summary>
	/// Replaced by each Activate call, so callbacks from an earlier flow report to the most
	/// recently supplied behavior.
	/// </summary>
	private IZendeNexBehavior gameBehavior = null;

	/// <summary>
	/// Decoded once in Awake from the "TemplateMessage" text asset; getMessage reads from it.
	/// </summary>
	private Hashtable messageDataJson = null;

	/// <summary>
	/// The first ZendeNexTemplate to run Awake; later instances destroy their own GameObjects.
	/// </summary>
	private static ZendeNexTemplate template = null;

	/// <summary>
	/// The Activate methods need a ZendeNexTemplate that has already run Awake; before that,
	/// Instance() returns null and the call fails.
	/// </summary>
	public static void ActivateCheckVersion(IZendeNexBehavior behavior){
		Instance().gameBehavior = behavior;
		Instance().checkVersion();
	}

	public static void ActivateDownloadAssetBundle(IZendeNexBehavior behavior){
		Instance().gameBehavior = behavior;
		Instance().downloadAssetBundle();
	}

	public static void ActivateMissionWall(IZendeNexBehavior behavior){
		Instance().gameBehavior = behavior;
		Instance().openMissionWall();
	}

	public static void ActivateRating(IZendeNexBehavior behavior){
		Instance().gameBehavior = behavior;
		Instance().openRating();
	}

	/// <summary>
	/// Only logs in debug builds when no template exists and still returns null.
	/// </summary>
	private static ZendeNexTemplate Instance(){
		if(template == null && ZendeNex.DEV_DEBUG){
			Debug.Log("you must put ZendeNexTemplate in your scene and wait util Awake()");
		}
		return template;
	}

	/// <summary>
	/// Registers this object as the single template and keeps it across scene loads, so pending
	/// callbacks still find it after a scene change.
	/// </summary>
	void Awake(){
		if(template == null){
			template = this;
			DontDestroyOnLoad(template.gameObject);

			if(serverUrlOrAppKey == string.Empty){
				Debug.LogError("You need input server url or app key.");
			}

			if(projectHashKey == string.Empty){
				Debug.LogError("You need input project hash key, please get it with project administrator.");
			}

			// Inspector dev values are copied into ZendeNex statics before initialization so they
			// apply to the first request.
			ZendeNex.DEV_HAS_NETWORK = devHasNetwork;
			ZendeNex.DEV_APP_VERSION = devVersion;
			ZendeNex.DEV_GAME_ID = devGameID;
			ZendeNex.DEV_USER_NAME = devGameName;
			ZendeNex.DEV_INSTALLED_APP = devInstalledApp;

			// Loaded before ZendeNex initialization so getMessage can serve error popups raised by
			// any later request.
			messageDataJson = (Hashtable) JSON.JsonDecode(((TextAsset)Resources.Load("TemplateMessage")).text);
			if(useFullUrl){
				ZendeNex.InitializeWithUrl(serverUrlOrAppKey, projectHashKey);
			}
			else {
				ZendeNex.InitializeWithAppKey(serverUrlOrAppKey, projectHashKey);
			}
		}
		else {
			// A second template, for example from reloading a scene that contains one, removes
			// itself so only the first instance handles callbacks.
			Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// Starts the version check; the result arrives in onCheckVersionSuccess or
	/// onCheckVersionFailed.
	/// </summary>
	private void checkVersion(){
		if(gameBehavior != null){
			gameBehavior.setGameHasControl(false);
			gameBehavior.setConnectingAnimation(true);
		}
		ZendeNex.CheckVersion(this.gameObject, "onCheckVersionSuccess", "onCheckVersionFailed");
	}

	/// <summary>
	/// Asks ZendeNex whether bundles need downloading; the answer goes to
	/// onAssetBundleVersionCheckSuccess or its failure handler.
	/// </summary>
	private void downloadAssetBundle(){
		if(gameBehavior != null){
			gameBehavior.setGameHasControl(false);
			gameBehavior.setConnectingAnimation(true);
		}
		ZendeNex.CheckAssetBundleNeedDownloadOrUpdate(this.gameObject, "onAssetBundleVersionCheckSuccess", "onAssetBundleVersionCheckFailed");
	}

	/// <summary>
	/// Game control is already off here, since login is only reached from onCheckVersionSuccess,
	/// after checkVersion turned it off.
	/// </summary>
	private void login(){
		if(gameBehavior != null){
			gameBehavior.setConnectingAnimation(true);
		}
		ZendeNex.LoginAndBindID(this.gameObject, "onLoginAndBindSuccess", "onLoginAndBindFailed");
	}

	/// <summary>
	/// Starts a confirm popup; the actual upload and unbind happen in onLogoutDoubleCheck once the
	/// player answers.
	/// </summary>
	private void logout(){
		if(gameBehavior != null){
			gameBehavior.setGameHasControl(false);
			string message = getMessage(TABLE_INFO_LOGOUT);
			string[] buttons = new string[] {getMessage(TABLE_BUTTON_YES), getMessage(TABLE_BUTTON_NO)};
			string callback = "onLogoutDoubleCheck";
			gameBehavior.popupMessage(message, buttons, this.gameObject, callback);
		}
	}

	/// <summary>
	/// Game control is handed back by the mission wall or the game, not by this method.
	/// </summary>
	private void openMissionWall(){
		if(gameBehavior != null){
			gameBehavior.setGameHasControl(false);
		}

		// The prefab is instantiated only once; later calls reuse the same wall and only
		// re-customize and reopen it.
		if(missionWall == null){
			GameObject missionWallObj = Instantiate(Resources.Load("MissionWall")) as GameObject;
			missionWallObj.transform.localPosition = Vector3.zero;
			missionWallObj.transform.localScale = Vector3.one;
			missionWall = missionWallObj.GetComponent<ZendeNexMissionWall>();
			missionWall.init();
		}

		if(gameBehavior != null){
			gameBehavior.customizeMissionWall(missionWall);
		}
		missionWall.open(gameBehavior);
	}

	/// <summary>
	/// Opens the store page, then grants the reward two seconds later through Unity's Invoke by
	/// method name, without checking whether a rating was made.
	/// </summary>
	private void openRating(){
		Application.OpenURL(ZendeNex.GetAppURL());
		Invoke("onRateReward", 2);
	}

	/// <summary>
	/// Needs a mission wall only to read its rating prize, so one is built if missing but left
	/// hidden.
	/// </summary>
	private void onRateReward(){
		if(gameBehavior != null){
			if(missionWall == null){
				GameObject missionWallObj = Instantiate(Resources.Load("MissionWall")) as GameObject;
				missionWallObj.transform.localPosition = Vector3.zero;
				missionWallObj.transform.localScale = Vector3.one;
				missionWall = missionWallObj.GetComponent<ZendeNexMissionWall>();
				missionWall.init();
				// Kept inactive because the wall here only supplies getRatingPrize and is not
				// shown.
				missionWallObj.SetActive(false);
			}

			gameBehavior.customizeMissionWall(missionWall);
			gameBehavior.gainMissionReward(missionWall.getRatingPrize());

			// Records the rating with ZendeNex and uploads game data after the reward has been
			// handed to the game.
			ZendeNex.RatingApp();
			ZendeNex.UploadGameData();
		}
	}

	/// <summary>
	/// Ends the connecting animation and either continues to login or returns control. Game control
	/// stays off on the login path until onLoginAndBindSuccess or an error popup.
	/// </summary>
	private void onCheckVersionSuccess(){
		if(gameBehavior != null){
			gameBehavior.setConnectingAnimation(false);
			// Login runs only with a network and no bound ID; otherwise a background platform
			// login runs and the version flow ends at once.
			if(ZendeNex.HasNetwork() && !(ZendeNex.IsBindingLoginID())){
				login();
				return;
			}
			else {
				ZendeNex.LoginPlatformOnBackground();
				gameBehavior.setGameHasControl(true);
				gameBehavior.onCheckVersionEnd();
			}
		}
	}

	/// <summary>
	/// Error handling is skipped entirely when no behavior is set.
	/// </summary>
	private void onCheckVersionFailed(int errorCode){
		if(gameBehavior != null){
			gameBehavior.setConnectingAnimation(false);
			onErrorCodeHandle(errorCode);
		}
	}

	/// <summary>
	/// Popup answer for the download prompt: 0 (YES) starts writing bundles to disk with progress
	/// updates; any other answer quits the application.
	/// </summary>
	private void onAssetBundleDownloadCheck(int selection){
		if(selection == 0){
			ZendeNex.LoadAssetBundleToDisk(this.gameObject, "onAssetBundleDownloadSuccess", "onAssetBundleDownloadFailed", "onAssetBundleDownloadUpdate");
		}
		else {
			onErrorQuit(0);
		}
	}

	/// <summary>
	/// When no download is needed, the flow finishes directly through onAssetBundleDownloadSuccess.
	/// </summary>
	private void onAssetBundleVersionCheckSuccess(bool isNeedDownload){
		if(isNeedDownload){
			if(gameBehavior != null){
				gameBehavior.setConnectingAnimation(false);

				// The prompt text depends on whether some bundle already exists: update wording if
				// so, first-download wording if not.
				gameBehavior.popupMessage( getMessage((ZendeNex.HasAnyAssetBundle()) ? TABLE_INFO_DOWNLOAD_UPDATE : TABLE_INFO_DOWNLOAD) ,
				                           new string[]{getMessage(TABLE_BUTTON_YES), getMessage(TABLE_BUTTON_NO)} ,
				                           this.gameObject,
				                           "onAssetBundleDownloadCheck");
			}
		}
		else {
			onAssetBundleDownloadSuccess();
		}
	}

	/// <summary>
	/// A failed version check ignores the error code and lets the game continue as if no download
	/// were needed.
	/// </summary>
	private void onAssetBundleVersionCheckFailed(int errorCode){
		onAssetBundleDownloadSuccess();
	}

	/// <summary>
	/// Shared end of the bundle flow, reached after a download or when none is needed.
	/// </summary>
	private void onAssetBundleDownloadSuccess(){
		if(gameBehavior != null){
			gameBehavior.setConnectingAnimation(false);
			gameBehavior.onAssetBundleDownloadEnd();
			gameBehavior.setGameHasControl(true);
		}
	}

	private void onAssetBundleDownloadFailed(int errorCode){
		if(gameBehavior != null){
			gameBehavior.setConnectingAnimation(false);
		}
		onErrorCodeHandle(errorCode);
	}

	/// <summary>
	/// Relays download progress to the game, with no change to control or animation.
	/// </summary>
	private void onAssetBundleDownloadUpdate(float progress){
		if(gameBehavior != null){
			gameBehavior.onAssetBundleDownloading(progress);
		}
	}

	/// <summary>
	/// Hands the server's game data to the game before giving back control and ending the version
	/// flow.
	/// </summary>
	private void onLoginAndBindSuccess(){
		if(gameBehavior != null){
			gameBehavior.onSynchroDataWithServer(ZendeNex.GetGameData());
			gameBehavior.setConnectingAnimation(false);
			gameBehavior.setGameHasControl(true);
			gameBehavior.onCheckVersionEnd();
		}
	}

	private void onLoginAndBindFailed(int errorCode){
		if(gameBehavior != null){
			gameBehavior.setConnectingAnimation(false);
		}
		onErrorCodeHandle(errorCode);
	}

	/// <summary>
	/// 0 (YES) uploads game data first; logout and unbind wait for the upload result. Any other
	/// answer just returns control.
	/// </summary>
	private void onLogoutDoubleCheck(int selection){
		if(selection == 0){
			if(gameBehavior != null){
				gameBehavior.setConnectingAnimation(true);
			}
			ZendeNex.UploadGameData(this.gameObject, "onUploadSuccess", "onUploadFailed");
		}
		else if(gameBehavior != null){
			gameBehavior.setGameHasControl(true);
		}
	}

	/// <summary>
	/// Unbinding happens only after a successful upload in this path.
	/// </summary>
	private void onUploadSuccess(){
		if(gameBehavior != null){
			gameBehavior.setConnectingAnimation(false);
		}
		ZendeNex.LogoutAndUnbind();
		if(gameBehavior != null){
			gameBehavior.setGameHasControl(true);
		}
	}

	/// <summary>
	/// Asks whether to log out anyway; the answer goes to onDoubleCheckAgain.
	/// </summary>
	private void onUploadFailed(int errorCode){
		if(gameBehavior != null){
			gameBehavior.setConnectingAnimation(false);

			string message = getMessage(TABLE_INFO_UPLOAD_FAILED);
			string[] buttons = new string[]{getMessage(TABLE_BUTTON_YES), getMessage(TABLE_BUTTON_NO)};
			string callback = "onDoubleCheckAgain";

			gameBehavior.popupMessage(message, buttons, this.gameObject, callback);
		}
	}

	/// <summary>
	/// 0 logs out and unbinds without the upload; both answers return control to the game.
	/// </summary>
	private void onDoubleCheckAgain(int selection){
		if(selection == 0){
			ZendeNex.LogoutAndUnbind();
			if(gameBehavior != null){
				gameBehavior.setGameHasControl(true);
			}
		}
		else if(gameBehavior != null){
			gameBehavior.setGameHasControl(true);
		}
	}

	/// <summary>
	/// Looks up messageDataJson[TABLE_KEY][key][language]; for example,
	/// getMessage(TABLE_BUTTON_YES) with zh_TW set reads the ZH_TW entry of BUTTON_YES.
	/// </summary>
	private string getMessage(string key){
		Hashtable element = (Hashtable)messageDataJson[TABLE_KEY];
		element = (Hashtable)element[key];
		// Every language other than zh_TW falls back to the EN_US text.
		return (string)element[((ZendeNex.Language)ZendeNex.LanguageSetting == ZendeNex.Language.zh_TW) ? KEY_ZH_TW : KEY_EN_US];
	}

	/// <summary>
	/// Maps a ZendeNex error code to a popup message, button labels and the handler to call with
	/// the player's choice.
	/// </summary>
	private void onErrorCodeHandle(int errorCode){
		string message;
		string[] buttons;
		string callback;

		// -700 and -400 both lead to a relogin: -700 through onErrorID, which uploads data first,
		// and -400 through onErrorAccount.
		switch(errorCode){
		case -700:
			message = getMessage(TABLE_ERROR_ID);
			buttons = new string[]{getMessage(TABLE_BUTTON_CONFIRM)};
			callback = "onErrorID";
			break;
		case -400:
			message = getMessage(TABLE_ERROR_ACCOUNT);
			buttons = new string[]{getMessage(TABLE_BUTTON_CONFIRM)};
			callback = "onErrorAccount";
			break;
		// -100, -200, -300, -500 and -600 pick their message key here; any other code leaves the
		// key empty.
		default:
			string messageKey = string.Empty;
			switch(errorCode){
			case -100:
				messageKey = TABLE_ERROR_NO_NETWORK;
				break;
			case -200:
				messageKey = TABLE_ERROR_TIME_OUT;
				break;
			case -300:
				messageKey = TABLE_ERROR_OLD_VERSION;
				break;
			case -500:
				messageKey = TABLE_ERROR_CONNECTING;
				break;
			case -600:
				messageKey = TABLE_ERROR_IRREGULAR;
				break;
			}

			message = getMessage(messageKey);
			// Only -600 fills its "[error]" placeholder with the server's error code.
			if(errorCode == -600){
				message = message.Replace("[error]", ZendeNex.GetServerErrorCode());
			}

			// No network (-100) offers RETRY and CLOSE; others get one CONFIRM button, with -300
			// sending the player to the store page and the rest quitting.
			if(errorCode == -100){
				buttons = new string[]{getMessage(TABLE_BUTTON_RETRY), getMessage(TABLE_BUTTON_CLOSE)};
				callback = "onErrorNetwork";
			}
			else {
				buttons = new string[]{getMessage(TABLE_BUTTON_CONFIRM)};
				if(errorCode == -300 ){
					callback = "onErrorVersion";
				}
				else {
					callback = "onErrorQuit";
				}
			}
			break;
		}

		gameBehavior.popupMessage(message, buttons, this.gameObject, callback);
	}

	/// <summary>
	/// Uploads game data before dropping the binding, then restarts the version check through
	/// onErrorDelete.
	/// </summary>
	private void onErrorID(int selection){
		ZendeNex.UploadGameData();
		onErrorDelete(0);
	}

	private void onErrorAccount(int selection){
		onErrorDelete(0);
	}

	/// <summary>
	/// Unbinds and reruns the version check with the normal callbacks, so a relogin follows if the
	/// network is available; selection is ignored.
	/// </summary>
	private void onErrorDelete(int selection){
		ZendeNex.LogoutAndUnbind();
		ZendeNex.CheckVersion(this.gameObject, "onCheckVersionSuccess", "onCheckVersionFailed");
	}

	/// <summary>
	/// 0 (RETRY) restarts at the version check, not at the request that failed; CLOSE quits.
	/// </summary>
	private void onErrorNetwork(int selection){
		if(selection == 0){
			ZendeNex.CheckVersion(this.gameObject, "onCheckVersionSuccess", "onCheckVersionFailed");
		}
		else {
			onErrorQuit(0);
		}
	}

	/// <summary>
	/// Sends the player to the store page for a newer version, then quits.
	/// </summary>
	private void onErrorVersion(int selection){
		if(ZendeNex.DEV_DEBUG){
			Debug.Log("onErrorVersion ZendeNex.GetAppURL() = " + ZendeNex.GetAppURL());
		}
		Application.OpenURL(ZendeNex.GetAppURL());
		onErrorQuit(0);
	}

	/// <summary>
	/// Reached from several popups with any selection; the argument is not used.
	/// </summary>
	private void onErrorQuit(int selection){
		if(ZendeNex.DEV_DEBUG){
			Debug.Log("Application.Quit()");
		}
		Application.Quit();
	}
}
