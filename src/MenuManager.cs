/*
 * Drives the main menu screen. Start fits the anchored transforms to the screen resolution.
 * Initialization works out the on-screen target positions and the off-screen start positions,
 * fills in the currency, name, level and badge displays, and must run before MenuAnimation,
 * because MenuAnimation reads those position fields. MenuAnimation then slides the panels in until
 * the logo reaches its target, and at that point moves the scene state on to QuerySignIn. The
 * other methods play menu clips, refresh the currency, name and badges, and apply
 * language-specific sprites, all against the shared GameManager save data.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using OptimizedXmlExtension;

public class MenuManager : MonoBehaviour {
	public GameObject menu_Obj;
	public Animation menu_Anim;
	public tk2dTextMesh currencyText;
	public tk2dTextMesh diamondText;
	public TextMesh nameText;
	public TextMesh levelText;
	public Animation coinAnimation;
	public Animation diamondAnimation;
	public Transform questRewards;
	public Transform chestRewards;
	public GameObject icon_Obj;

	public tk2dSprite[] localization_Sprites;
	public Transform[] resolution_Transforms;
	public Transform currency_Transform;
	public Transform personal_Transform;
	public Transform buttons_Transform;
	public Transform logo_Transform;

	private Vector3 currencyPos_From;
	private Vector3 currencyPos_To;
	private Vector3 personalPos_From;
	private Vector3 personalPos_To;
	private Vector3 buttonsPos_From;
	private Vector3 buttonsPos_To;
	private Vector3 logoPos_From;
	private Vector3 logoPos_To;

	public tk2dSprite button_Sprite;
	public tk2dSprite coinSprite;
	public GameObject tip_Obj;
	public TextMesh tip_Text;

	void Start() {
		// The four named anchors go through SceneResolution with false and every other transform
		// with true. A child named "dealer" is then scaled by 1 + (1 - scale) on each axis, so a
		// scale of 0.8 gives 1.2.
		for (int i = 0; i < resolution_Transforms.Length; i++) {
			if (resolution_Transforms [i].name != "Currency_Anchor" && resolution_Transforms [i].name != "Personal_Anchor" && resolution_Transforms [i].name != "Buttons" && resolution_Transforms [i].name != "Logo") {
				GameManager.SceneResolution (resolution_Transforms [i], true);
				if (resolution_Transforms [i].FindChild ("dealer") != null) {
					resolution_Transforms [i].FindChild ("dealer").localScale = new Vector3 (1f + (1f - GameManager.scale), 1f + (1f - GameManager.scale), 1f + (1f - GameManager.scale));
				}
			} else {
				GameManager.SceneResolution (resolution_Transforms [i], false);
			}
		}
	}

	public void Initialization() {
		#region Position.
		// Targets are taken at viewport top (y = 1) or bottom (y = 0), 100 units from the camera.
		// The depth is then replaced: -10 for the currency and personal panels, 0 for the buttons
		// and logo.
		personalPos_To = Camera.main.ViewportToWorldPoint(new Vector3(0.3f, 1, 100));
		currencyPos_To = Camera.main.ViewportToWorldPoint(new Vector3(0.75f, 1, 100));
		currencyPos_To = new Vector3(currencyPos_To.x, currencyPos_To.y, -10);
		// Each start position is 4 units beyond its target, above it for the top panels and below
		// it for the buttons, so the panels begin off screen.
		currencyPos_From = new Vector3(currencyPos_To.x, currencyPos_To.y + 4, -10);
		personalPos_To = new Vector3(personalPos_To.x, personalPos_To.y, -10);
		personalPos_From = new Vector3(personalPos_To.x, personalPos_To.y + 4, -10);
		buttonsPos_To = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0, 100));
		buttonsPos_To = new Vector3(buttonsPos_To.x, buttonsPos_To.y, 0);
		buttonsPos_From = new Vector3(buttonsPos_To.x, buttonsPos_To.y - 4, 0);
		logoPos_To = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 1, 100));
		logoPos_To = new Vector3(logoPos_To.x, logoPos_To.y, 0);
		logoPos_From = new Vector3(logoPos_To.x, logoPos_To.y + 4, 0);

		currency_Transform.position = currencyPos_From;
		personal_Transform.position = personalPos_From;
		buttons_Transform.position = buttonsPos_From;
		logo_Transform.position = logoPos_From;
		#endregion

		GameManager.game_Manager.mainCamera.SetActive(true);
		GameManager.game_Manager.effectCamera.SetActive(true);
		LanguageSetting();
		menu_Obj.SetActive(true);

		GameManager.questAchievement_Manager.Reset();
		UpdateCurrency(false, false);
		UpdateText();
		UpdateIcons();

		icon_Obj.SetActive(true);
	}
	public void MenuAnimation() {
		// Each Lerp aims 0.1 past the target, so the position actually crosses the target rather
		// than only approaching it. The crossing is caught by the y comparisons and the panels
		// snap to their exact targets. The logo uses factor 3 against 4 for the others, so it is
		// the last to arrive and decides when the state change fires.
		if (logo_Transform.position.y > logoPos_To.y) {
			if (currency_Transform.position.y > currencyPos_To.y) {
				currency_Transform.position = Vector3.Lerp (currency_Transform.position, new Vector3 (currencyPos_To.x, currencyPos_To.y - 0.1f, 0), Time.deltaTime * 4);
				personal_Transform.position = Vector3.Lerp (personal_Transform.position, new Vector3 (personalPos_To.x, personalPos_To.y - 0.1f, 0), Time.deltaTime * 4);
				buttons_Transform.position = Vector3.Lerp (buttons_Transform.position, new Vector3 (buttonsPos_To.x, buttonsPos_To.y + 0.1f, 0), Time.deltaTime * 4);
			} else {
				currency_Transform.position = currencyPos_To;
				personal_Transform.position = personalPos_To;
				buttons_Transform.position = buttonsPos_To;
			}
			logo_Transform.position = Vector3.Lerp (logo_Transform.position, new Vector3 (logoPos_To.x, logoPos_To.y - 0.1f, 0), Time.deltaTime * 3);
		} else {
			currency_Transform.position = currencyPos_To;
			personal_Transform.position = personalPos_To;
			buttons_Transform.position = buttonsPos_To;
			logo_Transform.position = logoPos_To;
			GameManager.sceneState = State.QuerySignIn;
		}
	}
	public void Idle() {
		menu_Anim.CrossFade ("Menu_Idle");
	}
	public void Stop() {
		menu_Anim.Stop ();
	}
	public void ButtonIn() {
		GetOfferCount();
		button_Sprite.SetSprite ("btn_setting");
		menu_Anim.Play ("Menu_Button_In");
	}
	public void ButtonOut() {
		button_Sprite.SetSprite ("btn_home");
		menu_Anim.Play ("Menu_Button_Out");
	}
	public void MaskIn() {
		menu_Anim.Play ("Menu_Mask_In");
	}
	public void MaskOut() {
		menu_Anim.Play ("Menu_Mask_Out");
	}
	/// <summary>
	/// An empty clip name asks whether any clip is playing; any other name checks only that clip.
	/// </summary>
	public bool IsPlaying(string clipName) {
		if (clipName == string.Empty) {
			return menu_Anim.isPlaying;
		}
		return menu_Anim.IsPlaying (clipName);
	}

	/// <summary>
	/// Shows the tip badge with "!" when ZendeNex reports one or more unopened offers, and hides it
	/// when the count is zero or less.
	/// </summary>
	private void GetOfferCount() {
		int unOpenedCount = ZendeNex.GetOfferCount();
		if (unOpenedCount > 0) {
			tip_Obj.SetActive(true);
			tip_Text.text = "!";
		} else {
			tip_Obj.SetActive(false);
		}
	}
	public void LanguageSetting() {
		// Each sprite's name is its GameObject name with the language code appended, for example
		// "Logo" plus "ZH_TW" gives "LogoZH_TW". The atlas must therefore hold one variant per
		// language.
		for (int i = 0; i < localization_Sprites.Length; i++) {
			string name = localization_Sprites [i].transform.name;
			localization_Sprites [i].SetSprite (name + GameManager.language_Type);
		}
		// Any language other than these two leaves the ZendeNex language unchanged.
		switch (GameManager.language_Type) {
		case "EN_US":
			ZendeNex.LanguageSetting = ZendeNex.Language.EN_US;
			break;
		case "ZH_TW":
			ZendeNex.LanguageSetting = ZendeNex.Language.ZH_TW;
			break;
		}
	}
	/// <summary>
	/// Recurses through all descendants. The root's own layer is left unchanged.
	/// </summary>
	private void ChangeLayer(Transform root, int layer) {
		foreach (Transform child in root) {
			child.gameObject.layer = layer;
			ChangeLayer (child, layer);
		}
	}
	public void UpdateCurrency(bool isCoinAnimated, bool isDiamondAnimated) {
		// The clamped value is written back to the save before it is formatted. Diamond is cast to
		// int before formatting, so any fractional part is dropped from the display.
		double unObscuredCurrency = NumberLimit (GameManager.gameSave.Currency);
		GameManager.gameSave.Currency = unObscuredCurrency;
		currencyText.text = GameManager.CurrencyType(GameManager.gameSave.Currency);
		diamondText.text = GameManager.CurrencyType ((int)GameManager.gameSave.Diamond);
		if (isCoinAnimated) {
			coinAnimation.Play ("Icon_In");
		}
		if (isDiamondAnimated) {
			diamondAnimation.Play ("Icon_In");
		}
		GameManager.CurrencyUpdate ();
	}
	public void UpdateIcons() {
		// When the stored dailyTime differs from today's midnight timestamp, every daily counter
		// and its matching _Level counter is zeroed. The new day is stored and the game is saved,
		// so the reset happens once per day.
		if (GameManager.gameSave.dailyTime != GameManager.GetTimestamp (DateTime.Today)) {
			GameManager.gameSave.Daily_Played = 0;
			GameManager.gameSave.Daily_Win = 0;
			GameManager.gameSave.Daily_Lost = 0;
			GameManager.gameSave.Daily_Add = 0;
			GameManager.gameSave.Daily_Coin = 0;
			GameManager.gameSave.Daily_Diamond = 0;
			GameManager.gameSave.Daily_SuccessfulInvite = 0;
			GameManager.gameSave.Daily_RequestInvite = 0;
			GameManager.gameSave.Daily_Share = 0;
			GameManager.gameSave.Daily_Played_Level = 0;
			GameManager.gameSave.Daily_Win_Level = 0;
			GameManager.gameSave.Daily_Lost_Level = 0;
			GameManager.gameSave.Daily_Add_Level = 0;
			GameManager.gameSave.Daily_Coin_Level = 0;
			GameManager.gameSave.Daily_Diamond_Level = 0;
			GameManager.gameSave.Daily_SuccessfulInvite_Level = 0;
			GameManager.gameSave.Daily_RequestInvite_Level = 0;
			GameManager.gameSave.Daily_Share_Level = 0;
			GameManager.gameSave.dailyTime = GameManager.GetTimestamp (DateTime.Today);
			GameManager.SaveGame ();
		}
		if (GameManager.rewardCounts > 0) {
			questRewards.gameObject.SetActive (true);
			questRewards.FindChild ("Number").GetComponent<TextMesh> ().text = GameManager.rewardCounts.ToString ();
		} else {
			questRewards.gameObject.SetActive (false);
		}
		int availableCount = 0;
		// The normal chest counts when its cooldown is zero or less. The VIP chest counts only if
		// its cooldown has run out and the player is VIP. If only the VIP cooldown has run out for
		// a non-VIP player, the count stays 0 and the badge is hidden.
		if (ZendeNexGamble.TreasureCooldown <= 0 || ZendeNexGamble.TreasureCooldownVIP <= 0) {
			chestRewards.gameObject.SetActive (true);
			if (ZendeNexGamble.TreasureCooldown <= 0) {
				availableCount++;
			}
			if (ZendeNexGamble.TreasureCooldownVIP <= 0 && GameManager.isVIP) {
				availableCount++;
			}
			if (availableCount > 0) {
				chestRewards.FindChild ("Number").GetComponent<TextMesh> ().text = availableCount.ToString ();
			} else {
				chestRewards.gameObject.SetActive (false);
			}
		} else {
			chestRewards.gameObject.SetActive (false);
		}
	}
	/// <summary>
	/// Values at or above 1e300 are capped to 1e300, and smaller values come back unchanged, so
	/// 5e300 becomes 1e300 and 42 stays 42. NaN fails every comparison and returns the initial 0.
	/// </summary>
	public double NumberLimit(double number) {
		double limitResult = 0;
		if (number >= 1e+300) {
			limitResult = 1e+300;
		} else if (number < 1e+300) {
			limitResult = number;
		} else if (number < 0) {
			limitResult = 0;
		}
		return limitResult;
	}

	public void UpdateText() {
		nameText.text = GameManager.gameSave.PlayerName;
		levelText.text = GameManager.gameSave.CurrentTitleLevel.ToString ();
		// Names longer than 10 characters keep their first 10 and gain "...", so a 13-character
		// name shows 10 characters plus the ellipsis.
		if (GameManager.gameSave.PlayerName.Length > 10) {
			nameText.text = nameText.text.Remove(10, GameManager.gameSave.PlayerName.Length - 10);
			nameText.text += "...";
		}
	}
}
