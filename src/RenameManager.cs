/*
 * Runs the rename dialog. Initialization localizes the texts, shows the panel and clears the name.
 * UpdateInformation polls the on-screen keyboard, and once input is done it checks the text's
 * UTF-8 length and characters. It puts the text in nameText or clears it and opens an error popup.
 * RenameSuccess and RenameFailed handle the outcome of a rename request, updating the save, the
 * menu display and the confirm button.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;

public class RenameManager : MonoBehaviour {
	public GameObject rename_Obj;
	public Animation rename_Anim;
	public tk2dSprite btn_Confirm;
	public TextMesh nameText;
	public TextMesh titleName;
	public TextMesh reminder_Text;
	public TextMesh reminder_1_Text;
	public TextMesh reminder_2_Text;
	public TouchScreenKeyboard keyboard;
	public Transform resolution_Transform;

	void Awake() {
		GameManager.SceneResolution (resolution_Transform, false);
	}
	public void Initialization() {
		LanguageSetting ();
		rename_Obj.SetActive (true);
		nameText.text = string.Empty;
		rename_Anim.Play ("Rename_In");
	}
	public bool IsPlaying() {
		return rename_Anim.isPlaying;
	}
	public void Transition() {
		rename_Anim.Play ("Rename_Out");
	}
	public void Close() {
		rename_Obj.SetActive (false);
	}
	public void UpdateInformation() {
		// The keyboard is set to null after its result is handled, so a finished input is
		// processed only once.
		if (keyboard != null) {
			if (keyboard.done == true) {
				byte[] byteArray = System.Text.Encoding.UTF8.GetBytes (keyboard.text);
				// The limit counts UTF-8 bytes, not characters. Fifteen ASCII characters fit, but
				// only five CJK characters, since each takes 3 bytes.
				if (byteArray.Length <= 15) {
					nameText.text = keyboard.text;
					if (nameText.text.Length > 5) {
						nameText.fontSize = 50 - (nameText.text.Length - 5);
					} else {
						nameText.fontSize = 50;
					}
					// Allowed characters are the CJK range U+4E00 to U+9FA5, underscore, ASCII
					// letters, digits and whitespace. Any other character clears the name and
					// shows the error popup.
					if (Regex.IsMatch (nameText.text, @"[^\u4e00-\u9fa5_a-zA-Z0-9\s]")) {
						nameText.text = string.Empty;
						GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_ERROR_NAMECHANGE", GameManager.language_Type), new string[1] {"Submit"}, 0);
					}
				} else {
					nameText.text = string.Empty;
					GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_ERROR_NAMECHANGE", GameManager.language_Type), new string[1] {"Submit"}, 0);
				}
				keyboard = null;
			}
		}
	}
	private void LanguageSetting() {
		btn_Confirm.SetSprite (btn_Confirm.transform.name + GameManager.language_Type);
		titleName.text = GameManager.TextString ("Others", "NameChange_Title", GameManager.language_Type);
		foreach (Transform child in titleName.transform) {
			child.GetComponent<TextMesh> ().text = titleName.text;
		}
		reminder_Text.text = GameManager.TextString ("Others", "NameChangeReminder", GameManager.language_Type);
		reminder_1_Text.text = GameManager.TextString ("Others", "NameChangeReminder_1", GameManager.language_Type);
		// The localized string holds a literal backslash-n, which is turned into a real line break
		// here.
		reminder_1_Text.text = reminder_1_Text.text.Replace("\\n", "\n");
		reminder_2_Text.text = GameManager.TextString ("Others", "NameChangeReminder_2", GameManager.language_Type);
	}
	private void RenameSuccess() {
		// The first rename only sets NameChanged. Each later rename costs 250 diamonds and
		// refreshes the diamond display with its icon animation.
		if (GameManager.gameSave.NameChanged == true) {
			GameManager.gameSave.Diamond -= 250;
			GameManager.menu_Manager.UpdateCurrency (false, true);
		} else {
			GameManager.gameSave.NameChanged = true;
		}
		GameManager.gameSave.PlayerName = nameText.text;
		GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_NOTICE_NAMECHANGESUCCESS", GameManager.language_Type), new string[1] {"Submit"}, 5);
		GameManager.menu_Manager.UpdateText ();
		GameManager.SaveGame ();
		// Re-enables the confirm button's collider.
		rename_Obj.transform.FindChild ("btn_RenameConfirm").GetComponent<BoxCollider> ().enabled = true;
	}
	private void RenameFailed (int errorCode) {
		// Error -1000 gets the same-name message. Any other code re-enables the confirm button and
		// shows the general failure message.
		if (errorCode == -1000) {
			GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_ERROR_SAMENAME", GameManager.language_Type), new string[1] {"Submit"}, 3);
		} else {
			rename_Obj.transform.FindChild ("btn_RenameConfirm").GetComponent<BoxCollider> ().enabled = true;
			GameManager.popUp_Manager.Initialization (GameManager.TextString ("Message", "TEXT_ERROR_NAMECHANGEFAILED", GameManager.language_Type), new string[1] {"Submit"}, 3);
		}
	}
}
