/*
 * Sets up the ZendeNex service before play: Awake sets the prefs crypto key, copies the inspector
 * dev settings into ZendeNex's static fields, settles the language, reads the first-boot flag,
 * starts the service and offer wall, and keeps this object alive across scene loads.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ZendeNexInit : MonoBehaviour
{
	private const string serverUrlOrAppKey = "YOUR_APP_KEY";
	private const string tapjoyAppID       = "YOUR_TAPJOY_APP_ID";
	private const string tapjoySecretKey   = "YOUR_TAPJOY_SECRET_KEY";
	private const string googleAnalyticsTrackingID = "YOUR_GA_TRACKING_ID";
	private const string admobID = "YOUR_ADMOB_ID";
	private const string pollfishApiKey = "YOUR_POLLFISH_API_KEY";
	private const string swayDistributionID = "";
	private const string swayAppID = "";

	public bool  useFullUrl;

	public string projectHashKey = "YOUR_PROJECT_HASH_KEY";
	public string devVersion     = string.Empty;
	public string devGameID      = ZendeNex.DEV_GAME_ID;
	public string devGameName    = ZendeNex.DEV_USER_NAME;
	public bool   devHasNetwork;
	public bool   devInstalledApp;

	private void OnGUI() // Invisible button to prevent exploiters force quit
	{
		// The 1×1 rect starts at the screen's full width and height, which puts it past the
		// bottom-right corner and outside the visible area.
		GUI.Button(new Rect(Screen.width, Screen.height, 1, 1), string.Empty);
	}

	private void Awake ()
	{
		// Set ObscuredPrefs key
		ObscuredPrefs.SetNewCryptoKey("YOUR_PREFS_CRYPTO_KEY");
		
		// Copies the inspector dev values into the static ZendeNex fields, so later calls read
		// them.
		ZendeNex.DEV_HAS_NETWORK = devHasNetwork;
		ZendeNex.DEV_APP_VERSION = devVersion;
		ZendeNex.DEV_GAME_ID = devGameID;
		ZendeNex.DEV_USER_NAME = devGameName;
		ZendeNex.DEV_INSTALLED_APP = devInstalledApp;
		ZendeNex.DEV_DEBUG = false; // Disable as default
		
		// Set language
		if (ObscuredPrefs.HasKey("Language"))
		{
			// A saved language takes precedence over the system language; a saved value other than
			// ZH_TW or EN_US is kept in GameManager but leaves ZendeNex.LanguageSetting unchanged.
			GameManager.language_Type = ObscuredPrefs.GetString("Language", "EN_US");
			
			switch (GameManager.language_Type)
			{
			case "ZH_TW" :
				ZendeNex.LanguageSetting = ZendeNex.Language.ZH_TW;
				break;
			case "EN_US" :
				ZendeNex.LanguageSetting = ZendeNex.Language.EN_US;
				break;
			default : break;
			}
		}
		else
		{
			// With nothing saved, any Chinese system language maps to ZH_TW and every other
			// language to EN_US, and the choice is saved so later runs take the branch above.
			switch (Application.systemLanguage)
			{
			case SystemLanguage.Chinese :
			case SystemLanguage.ChineseSimplified :
			case SystemLanguage.ChineseTraditional :
				GameManager.language_Type = "ZH_TW";
				ZendeNex.LanguageSetting = ZendeNex.Language.ZH_TW;
				break;
			default :
				GameManager.language_Type = "EN_US";
				ZendeNex.LanguageSetting = ZendeNex.Language.EN_US;
				break;
			}

			ObscuredPrefs.SetString("Language", GameManager.language_Type);
		}

		// Defaults to true when the key has never been written.
		GameManager.firstBootUp = ObscuredPrefs.GetBool("FirstBootUp", true);

		ZendeNex.InitializeWithAppKey(serverUrlOrAppKey, projectHashKey); // Initialize game with server url

		ZendeNex.InitOfferWall(); // Initialize offer wall
		DontDestroyOnLoad(gameObject);
	}
}
