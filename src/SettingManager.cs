/*
 * Drives the settings panel: Initialization marks the panel active in GameManager, shows it,
 * refreshes every label and button, then plays Setting_In, while Transition plays Setting_Out and
 * Close hides the panel and clears the flag. Reset and SettingUpdate read music and effect volume,
 * game speed, the current scene and the language from GameManager and turn them into tk2dSprite
 * names and localized TextMesh strings. isPlaying reports whether a panel animation is still
 * running, so a caller can tell whether Setting_Out has ended before it calls Close.
 */
using UnityEngine;

public class SettingManager : MonoBehaviour {
	
	#region Setting Variables
	
	/// <summary>
	/// Root object that Initialization activates and Close deactivates.
	/// </summary>
	public GameObject 							setting_Obj;

	public Animation							setting_Anim;	
	
	public Transform							buttons_Transform;
	
	public Transform							texts_Transform;
	
	/// <summary>
	/// Copy of historyText's scene colour taken in Awake; SettingUpdate halves it to colour the
	/// History text's children.
	/// </summary>
	private Color								historyTextColor;
	
	public TextMesh								historyText;	
	
	public TextMesh								titleText;

	public Transform							resolution_Transform;
	#endregion
	
	#region Setting Functions
    private void Awake()
    {
        // Read once here, before any SettingUpdate, so the children's colour is always half of the
        // scene colour and never half of an already halved value.
        historyTextColor = historyText.color;
        GameManager.SceneResolution(resolution_Transform, false);
    }

	/// <summary>
	/// The flag is set and the object activated before Reset, so the labels are refreshed before
	/// Setting_In starts.
	/// </summary>
	public void Initialization(){
		GameManager.isSettingActive = true;
		setting_Obj.SetActive(true);
		Reset();
		setting_Anim.Play("Setting_In");
	}
	
	public void Reset(){
		// Every direct child of titleText gets the same string, so each child needs a TextMesh
		// because the GetComponent result is used unchecked.
		titleText.text = GameManager.TextString("Setting", "Title", GameManager.language_Type);
		
		// Children's text change
		foreach(Transform childTransform in titleText.transform){
			childTransform.GetComponent<TextMesh>().text = titleText.text;
		}
		
		SettingUpdate();
	}

	public bool isPlaying(){
		return setting_Anim.isPlaying;
	}
	
	public void Transition(){
		setting_Anim.Play("Setting_Out");
	}
	
	/// <summary>
	/// Close does not stop setting_Anim; it only clears the flag and hides the root.
	/// </summary>
	public void Close(){
		GameManager.isSettingActive = false;
		setting_Obj.SetActive(false);
	}
	
	// Update the texts
	private void SettingUpdate(){
		foreach(Transform buttonTransform in buttons_Transform){
			
			switch(buttonTransform.name){
			case "btn_Music":
				// Volumes 0.25, 0.5 and 1.0 select levels 1, 2 and 3, so 0.5 gives
				// Setting_Music_2; any other value, including 0, shows the Off sprite.
				if(GameManager.musicVolume == 0.25f){
					buttonTransform.GetComponent<tk2dSprite>().SetSprite("Setting_Music_1");
				}else if(GameManager.musicVolume == 0.5f){
					buttonTransform.GetComponent<tk2dSprite>().SetSprite("Setting_Music_2");
				}else if(GameManager.musicVolume == 1.0f){
					buttonTransform.GetComponent<tk2dSprite>().SetSprite("Setting_Music_3");
				}else{
					buttonTransform.GetComponent<tk2dSprite>().SetSprite("Setting_Music_Off");
				}
				break;
				
			case "btn_Effect":
				if(GameManager.effectVolume == 0.25f){
					buttonTransform.GetComponent<tk2dSprite>().SetSprite("Setting_Effect_1");
				}else if(GameManager.effectVolume == 0.5f){
					buttonTransform.GetComponent<tk2dSprite>().SetSprite("Setting_Effect_2");
				}else if(GameManager.effectVolume == 1.0f){
					buttonTransform.GetComponent<tk2dSprite>().SetSprite("Setting_Effect_3");
				}else{
					buttonTransform.GetComponent<tk2dSprite>().SetSprite("Setting_Effect_Off");
				}
				break;
				
			case "btn_Speed":
				// GameSpeed 0 is slow, 1 normal and 2 fast; any other value leaves the sprite
				// unchanged.
				if(GameManager.gameSave.GameSpeed == 1){
					buttonTransform.GetComponent<tk2dSprite>().SetSprite("Setting_Speed_Normal");
				}else if(GameManager.gameSave.GameSpeed == 2){
					buttonTransform.GetComponent<tk2dSprite>().SetSprite("Setting_Speed_Fast");
				}else if(GameManager.gameSave.GameSpeed == 0){
					buttonTransform.GetComponent<tk2dSprite>().SetSprite("Setting_Speed_Slow");
				}
				break;	
				
			case "btn_History":
				// In Gameplay the History button is drawn at half brightness and its collider is
				// disabled so it cannot be tapped; elsewhere it is white and enabled.
				if(GameManager.currentScene == CurrentScene.Gameplay){
					buttonTransform.GetComponent<tk2dSprite>().color = new Color(0.5f, 0.5f, 0.5f, 1);
					buttonTransform.GetComponent<BoxCollider>().enabled = false;
				}else{
					buttonTransform.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
					buttonTransform.GetComponent<BoxCollider>().enabled = true;
				}
				break;			
				
			case "btn_Home":
				if(GameManager.currentScene == CurrentScene.Gameplay){
					buttonTransform.GetComponent<tk2dSprite>().SetSprite("Setting_Return");
				}else{
					buttonTransform.GetComponent<tk2dSprite>().SetSprite("Setting_Leave");
				}
				break;

			case "btn_ZH_TW":
				// The two language buttons mirror each other: EN_US lights btn_EN_US, and any
				// other language value lights btn_ZH_TW. Each button needs a child with the
				// matching name.
				if(GameManager.language_Type == "EN_US"){
					buttonTransform.GetComponent<tk2dSprite>().SetSprite("Setting_Off");
					buttonTransform.FindChild("Setting_ZH_TW_").GetComponent<tk2dSprite>().SetSprite("Setting_ZH_TW_Off");
				}else{
					buttonTransform.GetComponent<tk2dSprite>().SetSprite("Setting_On");
					buttonTransform.FindChild("Setting_ZH_TW_").GetComponent<tk2dSprite>().SetSprite("Setting_ZH_TW_On");
				}
				break;
			case "btn_EN_US":
				if(GameManager.language_Type == "EN_US"){
					buttonTransform.GetComponent<tk2dSprite>().SetSprite("Setting_On");
					buttonTransform.FindChild("Setting_EN_US_").GetComponent<tk2dSprite>().SetSprite("Setting_EN_US_On");
				}else{
					buttonTransform.GetComponent<tk2dSprite>().SetSprite("Setting_Off");
					buttonTransform.FindChild("Setting_EN_US_").GetComponent<tk2dSprite>().SetSprite("Setting_EN_US_Off");
				}
				break;
			}	
		}
		
		foreach(Transform textTransform in texts_Transform){
			// Only the Leave case uses this variable.
			string text = string.Empty;			
			switch(textTransform.name){
			case "Music":
				// Same effect as TextChange, written out. Unlike the button sprites, a volume
				// outside the four listed values leaves the text as it was.
				if(GameManager.musicVolume == 0){
					textTransform.GetComponent<TextMesh>().text = GameManager.TextString("Setting", "MusicOff", GameManager.language_Type);
					foreach(Transform childTransform in textTransform){
						childTransform.GetComponent<TextMesh>().text = GameManager.TextString("Setting", "MusicOff", GameManager.language_Type);
					}
				}else if(GameManager.musicVolume == 0.25f){
					textTransform.GetComponent<TextMesh>().text = GameManager.TextString("Setting", "MusicLow", GameManager.language_Type);
					foreach(Transform childTransform in textTransform){
						childTransform.GetComponent<TextMesh>().text = GameManager.TextString("Setting", "MusicLow", GameManager.language_Type);
					}
				}else if(GameManager.musicVolume == 0.5f){
					textTransform.GetComponent<TextMesh>().text = GameManager.TextString("Setting", "MusicMed", GameManager.language_Type);
					foreach(Transform childTransform in textTransform){
						childTransform.GetComponent<TextMesh>().text = GameManager.TextString("Setting", "MusicMed", GameManager.language_Type);
					}
				}else if(GameManager.musicVolume == 1.0f){
					textTransform.GetComponent<TextMesh>().text = GameManager.TextString("Setting", "MusicHigh", GameManager.language_Type);
					foreach(Transform childTransform in textTransform){
						childTransform.GetComponent<TextMesh>().text = GameManager.TextString("Setting", "MusicHigh", GameManager.language_Type);
					}
				}
				break;
				
			case "Effect":
				if(GameManager.effectVolume == 0){
					TextChange(textTransform, "EffectOff");
				}else if(GameManager.effectVolume == 0.25f){
					TextChange(textTransform, "EffectLow");
				}else if(GameManager.effectVolume == 0.5f){
					TextChange(textTransform, "EffectMed");
				}else if(GameManager.effectVolume == 1.0f){
					TextChange(textTransform, "EffectHigh");
				}
				break;
				
			case "Speed":
				if(GameManager.gameSave.GameSpeed == 1){
					// Speed 1 maps to the SpeedMed key, not a "normal" key.
					TextChange(textTransform, "SpeedMed");
				}else if(GameManager.gameSave.GameSpeed == 2){
					TextChange(textTransform, "SpeedFast");
				}else if(GameManager.gameSave.GameSpeed == 0){
					TextChange(textTransform, "SpeedSlow");
				}
				break;
				
			case "History":				
				if(GameManager.currentScene == CurrentScene.Gameplay){
					textTransform.GetComponent<TextMesh>().color = new Color(0.5f, 0.5f, 0.5f, 1);
				}else{
					textTransform.GetComponent<TextMesh>().color = new Color(1, 1, 1, 1);
				}

				textTransform.GetComponent<TextMesh>().text = GameManager.TextString("Setting", "History", GameManager.language_Type);
				
				foreach(Transform childTransform in textTransform){
					// Children get half of the stored colour and keep their own alpha; for example
					// (1, 0.8, 0.6) becomes (0.5, 0.4, 0.3).
					childTransform.GetComponent<TextMesh>().color = new Color(historyTextColor.r * 0.5f, historyTextColor.g * 0.5f, historyTextColor.b * 0.5f, childTransform.GetComponent<TextMesh>().color.a);
					childTransform.GetComponent<TextMesh>().text = GameManager.TextString("Setting", "History", GameManager.language_Type);
				}
				break;	
				
			case "Support":
				TextChange(textTransform, "Support");
				break;		
				
			case "Leave":
				text = string.Empty;
				// Uses the Menu key in Gameplay and Leave elsewhere, which matches the Return or
				// Leave sprite chosen for btn_Home.
				if(GameManager.currentScene == CurrentScene.Gameplay){
					text = "Menu";
				}else{
					text = "Leave";
				}
				TextChange(textTransform, text);
				break;	
			}
			
		}
	}
	
	/// <summary>
	/// Looks up the Setting table entry for the current language and writes it to the parent and to
	/// each direct child; grandchildren are not changed.
	/// </summary>
	private void TextChange(Transform tempParent, string type){
		tempParent.GetComponent<TextMesh>().text = GameManager.TextString("Setting", type, GameManager.language_Type);
		
		foreach(Transform childTransform in tempParent){
			childTransform.GetComponent<TextMesh>().text = GameManager.TextString("Setting", type, GameManager.language_Type);
		}
	}
	
	/// <summary>
	/// Recursively sets the layer on every descendant, except that a child named Texts or Title is
	/// skipped together with its whole subtree.
	/// </summary>
	private void ChangeLayer(Transform root, int layer){
		foreach(Transform childTransform in root){
			if(childTransform.name != "Texts" && childTransform.name != "Title"){
				childTransform.gameObject.layer = layer;
				
				ChangeLayer(childTransform, layer);
			}
		}
	}
	#endregion
}
