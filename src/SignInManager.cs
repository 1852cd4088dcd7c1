/*
 * Shows a daily sign-in board and grants the current day's reward. Initialization localizes
 * sprites and reminder texts, takes the coin reward from the level table, then gives each day slot
 * one of four looks by comparing the slot's name, read as a day number, with GameManager.signInDay
 * and ZendeNexGamble.IsSignInToday, and finally plays SignIn_In. SignIn shows a loading animation
 * and calls ZendeNexGamble.GambleSignIn with this GameObject and the name OnSignInSuccess.
 * OnSignInSuccess takes a bool: on true it pays coins or diamonds, resets quest state, saves and
 * sets the scene state; on false it shows an error popup.
 */
using UnityEngine;

public class SignInManager : MonoBehaviour {
	#region SignIn Variables
	public GameObject 							signIn_Obj;
	
	public Animation							signIn_Anim;
	
	/// <summary>
	/// Day slots. Each name must parse as an integer, because int.Parse throws otherwise. Index i
	/// picks the art group: 0 to 3 use A, 4 and 5 use B, and 6 and up use C. OnSignInSuccess treats
	/// index i as day i+1.
	/// </summary>
	public Transform[] 							signIn_Transforms;
	
	private Transform							signInTransform;
	
	/// <summary>
	/// Close sets this back to false.
	/// </summary>
	public bool									isFromMenu = false;
	
	public GameObject 							touch_Obj;
	public GameObject							loading_Obj;

	public AudioSource							button_AudioPlayer;

	public tk2dSprite[]							localization_Sprites;

	public TextMesh								reminderText_1;

	public TextMesh								reminderText_2;

	/// <summary>
	/// Coin amount for days 2 to 6. Initialization sets it from the level table, and
	/// OnSignInSuccess pays it.
	/// </summary>
	private CodeStage.AntiCheat.ObscuredTypes.ObscuredDouble								rewards;
	
	public Transform							resolution_Transform;
	#endregion

	#region SignIn Functions
	private void Awake()
    {
        GameManager.SceneResolution(resolution_Transform, false);
    }

	public void Initialization(){
		LanguageSetting();
		// If the level is past the end of the table, the last entry is used; for example, with 10
		// entries and level 12, index 9 is read.
		int currentLevel = GameManager.CurrentLevel();
		GameManager.levelInfo = GameManager.GetLevelInfo();
		if(currentLevel >= GameManager.levelInfo.Length){
			currentLevel = GameManager.levelInfo.Length - 1;
		}
		rewards = GameManager.levelInfo[(int)currentLevel].condition;
		touch_Obj.SetActive(false);
		signIn_Obj.SetActive(true);
		for(int i=0; i < signIn_Transforms.Length; i++){
			// Today's slot while it is still unclaimed: it shows the active button with the reward
			// amount and the day number.
			if(signIn_Transforms[i].name == GameManager.signInDay.ToString() && !ZendeNexGamble.IsSignInToday){
				foreach(Transform childTransform in signIn_Transforms[i]){
					switch(childTransform.name){
					case "Main":
						childTransform.gameObject.SetActive(true);
						
						string mainSpriteName_ = string.Empty;

						if(i < 4){
							mainSpriteName_ = "sign_A_on";
						}
						else if (i >= 4 && i < 6){
							mainSpriteName_ = "sign_B_on";
						}
						else{
							mainSpriteName_ = "sign_C_on_7";
						}
						
						childTransform.GetComponent<tk2dSprite>().SetSprite(mainSpriteName_);
						break;
					case "btn_On":
						childTransform.gameObject.SetActive(true);
						
						string spriteName_ = string.Empty;
						
						spriteName_ = "sign_btn_on";

						// The labels match the payout in OnSignInSuccess: index 0 shows 5, indexes
						// 1 to 5 show rewards, and later indexes show 100.
						if(i > 0 && i < 6){
							childTransform.FindChild("Number").GetComponent<TextMesh>().text = GameManager.CurrencyType((double)rewards);
						}
						else if(i == 0){
							childTransform.FindChild("Number").GetComponent<TextMesh>().text = GameManager.CurrencyType(5);
						}
						else{
							childTransform.FindChild("Number").GetComponent<TextMesh>().text = GameManager.CurrencyType(100);
						}
						
						childTransform.GetComponent<tk2dSprite>().SetSprite(spriteName_);
						break;
					case "Number_On":
						childTransform.gameObject.SetActive(true);
						
						childTransform.GetComponent<tk2dSprite>().SetSprite("sign_" + signIn_Transforms[i].name);
						break;
					default:
						childTransform.gameObject.SetActive(false);
						break;
					}
				}
			}
			else if(int.Parse(signIn_Transforms[i].name) > GameManager.signInDay){
				foreach(Transform childTransform in signIn_Transforms[i]){
					switch(childTransform.name){
					case "Main":
						childTransform.gameObject.SetActive(true);
						
						string mainSpriteName_ = string.Empty;
						
						if(i < 4){
							mainSpriteName_ = "sign_A_off";
						}
						else if (i >= 4 && i < 6){
							mainSpriteName_ = "sign_B_off";
						}
						else{
							mainSpriteName_ = "sign_C_off_7";
						}
						
						childTransform.GetComponent<tk2dSprite>().SetSprite(mainSpriteName_);
						break;
					case "btn_Off":
						childTransform.gameObject.SetActive(true);
						
						foreach(Transform tempChildTransform in childTransform){
							tempChildTransform.gameObject.SetActive(true);
							
							switch(tempChildTransform.name){
							case "Number":
								if(i > 0 && i < 6){
									childTransform.FindChild("Number").GetComponent<TextMesh>().text = GameManager.CurrencyType((double)rewards);
								}
								else if(i == 0){
									childTransform.FindChild("Number").GetComponent<TextMesh>().text = GameManager.CurrencyType(5);
								}
								else{
									childTransform.FindChild("Number").GetComponent<TextMesh>().text = GameManager.CurrencyType(100);
								}
								break;
							case "Icon":
								tempChildTransform.GetComponent<tk2dSprite>().color = Color.grey;
								break;
							case "Handle":
								tempChildTransform.gameObject.SetActive(true);
								break;
							default:
								tempChildTransform.gameObject.SetActive(false);
								break;
							}
						}
						
						string spriteName_ = string.Empty;
						
						spriteName_ = "sign_btn_off";
						
						childTransform.GetComponent<tk2dSprite>().SetSprite(spriteName_);
						break;
					case "Number_Off":
						childTransform.gameObject.SetActive(true);
						
						childTransform.GetComponent<tk2dSprite>().SetSprite("sign_" + signIn_Transforms[i].name + "_off");
						break;
					default:
						childTransform.gameObject.SetActive(false);
						break;
					}
				}
			}
			else if(int.Parse(signIn_Transforms[i].name) <= GameManager.signInDay && ZendeNexGamble.IsSignInToday){
				foreach(Transform childTransform in signIn_Transforms[i]){
					switch(childTransform.name){
					case "Main":
						childTransform.gameObject.SetActive(true);
						
						string mainSpriteName_ = string.Empty;

						if(i < 4){
							mainSpriteName_ = "sign_A_past";
						}
						else if (i >= 4 && i < 6){
							mainSpriteName_ = "sign_B_past";
						}
						else{
							mainSpriteName_ = "sign_C_clear_7";
						}
						
						childTransform.GetComponent<tk2dSprite>().SetSprite(mainSpriteName_);
						break;
					case "btn_On":
						childTransform.gameObject.SetActive(false);
						break;
					case "btn_Off":
						childTransform.gameObject.SetActive(true);
						
						foreach(Transform tempChildTransform in childTransform){						
							
							switch(tempChildTransform.name){
							case "signed_word_":
								tempChildTransform.gameObject.SetActive(true);
								break;
							case "Handle":
								tempChildTransform.gameObject.SetActive(true);
								break;
							default:
								tempChildTransform.gameObject.SetActive(false);
								break;
							}
						}
						
						string spriteName_ = "sign_btn_clear";
						
						childTransform.GetComponent<tk2dSprite>().SetSprite(spriteName_);
						break;
					case "Number_On":
						childTransform.gameObject.SetActive(true);
						
						childTransform.GetComponent<tk2dSprite>().SetSprite("sign_" + signIn_Transforms[i].name);
						break;
					default:
						childTransform.gameObject.SetActive(false);
						break;
					}
				}
			}
			else if(int.Parse(signIn_Transforms[i].name) < GameManager.signInDay && !ZendeNexGamble.IsSignInToday){
				foreach(Transform childTransform in signIn_Transforms[i]){
					switch(childTransform.name){
					case "Main":
						childTransform.gameObject.SetActive(true);
						
						string mainSpriteName_ = string.Empty;
						
						if(i < 4){
							mainSpriteName_ = "sign_A_past";
						}
						else if (i >= 4 && i < 6){
							mainSpriteName_ = "sign_B_past";
						}
						else{
							mainSpriteName_ = "sign_C_clear_7";
						}
						
						childTransform.GetComponent<tk2dSprite>().SetSprite(mainSpriteName_);
						break;
					case "btn_On":
						childTransform.gameObject.SetActive(false);
						break;
					case "btn_Off":
						childTransform.gameObject.SetActive(true);
						
						foreach(Transform tempChildTransform in childTransform){
							switch(tempChildTransform.name){
							case "signed_word_":
								string spriteName2_ = tempChildTransform.name;
								tempChildTransform.gameObject.SetActive(true);
								
								tempChildTransform.GetComponent<tk2dSprite>().SetSprite(spriteName2_ + GameManager.language_Type);
								break;
							case "Handle":
								tempChildTransform.gameObject.SetActive(true);
								break;
							default:
								tempChildTransform.gameObject.SetActive(false);
								break;
							}
						}
						
						string spriteName_ = "sign_btn_clear";
						
						childTransform.GetComponent<tk2dSprite>().SetSprite(spriteName_);
						break;
					case "Number_On":
						childTransform.gameObject.SetActive(true);
						
						childTransform.GetComponent<tk2dSprite>().SetSprite("sign_" + signIn_Transforms[i].name);
						break;
					default:
						childTransform.gameObject.SetActive(false);
						break;
					}
				}
			}
		}
		signIn_Anim.Play("SignIn_In");
	}
	
	public void LanguageSetting(){
		for(int i = 0; i < localization_Sprites.Length; i ++){
			// Each sprite's new name is its object name followed by the language code.
			string spriteName_ = localization_Sprites[i].transform.name;
			localization_Sprites[i].SetSprite(spriteName_ + GameManager.language_Type);
		}
		reminderText_1.text = GameManager.TextString("Others", "SignInReminder_1", GameManager.language_Type);
		// The stored strings contain the two characters backslash and n; Replace turns them into
		// real line breaks.
		reminderText_1.text = reminderText_1.text.Replace(@"\n","\n");
		reminderText_2.text = GameManager.TextString("Others", "SignInReminder_2", GameManager.language_Type);
		reminderText_2.text = reminderText_2.text.Replace(@"\n","\n");
	}
	
	public void SignIn() {
		// Without a network nothing happens: there is no loading animation and no message.
		if (ZendeNex.HasNetwork()) {
			GameManager.game_Manager.LoadingAnimation(true);
			ZendeNexGamble.GambleSignIn(null, this.gameObject, "OnSignInSuccess", new int[3] { -200, -500, -501 });
		}
	}

	private void OnSignInSuccess(bool isSuccess) {
		GameManager.game_Manager.LoadingAnimation(false);

		if (isSuccess) {
			GameManager.questAchievement_Manager.tempSignInCounts = 0;
			GameManager.isSignedInToday = true;

			button_AudioPlayer.PlayOneShot(GameManager.game_Manager.effectClips[2]);
			// signInDay is 1-based, so day 1 opens the slot at index 0. The open animation plays
			// only if that slot has an Animation component.
			if (signIn_Transforms[GameManager.signInDay - 1].GetComponent<Animation>() != null) {
				signIn_Transforms[GameManager.signInDay - 1].GetComponent<Animation>().Play("SignIn_Open");
			}

			// Day 1 gives 5 diamonds, days 2 to 6 give the coin reward, and later days give 100
			// diamonds; for example, day 3 calls CoinUpdate with rewards.
			if (GameManager.signInDay > 1 && GameManager.signInDay < 7) {
				GameManager.CoinUpdate(rewards, false);
			}
			else if (GameManager.signInDay == 1) {
				GameManager.DiamondUpdate(5, false);
			}
			else {
				GameManager.DiamondUpdate(100, false);
			}

			GameManager.questAchievement_Manager.Reset();
			
			// Saves after the currency and quest changes so that the reward is stored.
			GameManager.SaveGame();
			
			touch_Obj.SetActive(true);
			GameManager.sceneState = State.AutoReturning;
		}
		else {
			// The error popup has a single Submit button.
			GameManager.popUp_Manager.Initialization(GameManager.TextString("Message", "TEXT_ERROR_ERROR", GameManager.language_Type), new string[1] { "Submit" }, 0);	
		}
	}

	public bool isPlaying(){
		return signIn_Anim.isPlaying;
	}
	
	public void Transition() {
		signIn_Anim.Play("SignIn_Out");
	}
	
	public void Close() {
		// Like SettingManager.Close, this does not stop the animation.
		signIn_Obj.SetActive(false);
		isFromMenu = false;
	}
	#endregion
}
