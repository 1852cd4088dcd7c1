/*
 * Fills in and animates the personal info panel. Initialization localizes the labels and sets the
 * avatar. It then computes the experience bar from the TitleLevel table and sets up the item names
 * and timer array that BuffCheck needs. BuffCheck reads four buff timestamps from the save, and
 * for each one BuffUpdate colors the matching item slot and shows either a countdown or a
 * permanent label. ChangeExpAndLevel writes the bar, the level, the name and the win/loss record
 * from the same save data.
 */
using UnityEngine;
using System;
using System.IO;
using OptimizedXmlExtension;

public class PersonalInfoManager : MonoBehaviour {
	public GameObject personalInfo_Obj;
	public Animation personalInfo_Anim;
	public Transform expTransform;
	public TextMesh winText;
	public TextMesh lostText;
	public TextMesh drawText;
	public TextMesh winRateText;
	public TextMesh nameText;
	public TextMesh coinText;
	public TextMesh Coin_Text;
	public TextMesh Record_Text;
	public TextMesh Items_Text;
	public TextMesh adFree_Text;
	public TextMesh commisionFree_Text;
	public TextMesh doubleExp_Text;
	public SpriteRenderer selfSprite;

	/// <summary>
	/// Indices 0 to 3 of activeItems, item_Transforms and coolDowns refer to the same buff:
	/// commission, double experience, ads, VIP.
	/// </summary>
	private int activeItemCounts;
	private string[] activeItems;
	public Transform[] item_Transforms;
	private TimeSpan[] coolDowns;

	public tk2dSprite avatarButton_Sprite;
	public Transform resolution_Transform;

	public GameObject vip_Obj;
	public DateTime vip_Date;
	public TextMesh vip_Date_Text;
	public GameObject vip_Date_Obj;
	public TextMesh[] permanent_Texts;

	/// <summary>
	/// Full-color name and timer tints for an active buff. An inactive buff multiplies these by
	/// Color.grey, which halves RGB and leaves alpha at 1.
	/// </summary>
	private Color goldColor = new Color (246f / 255f, 203f / 255f, 16f / 255f, 255f / 255f);
	private Color blueColor = new Color (0f / 255f, 253f / 255f, 254f / 255f, 255f / 255f);

	void Awake() {
		GameManager.SceneResolution (resolution_Transform, false);
	}
	public void Initialization() {
		LanguageSetting();
		personalInfo_Obj.SetActive (true);
		if (GameManager.selfTexture != null) {
			Sprite sprite = Sprite.Create(GameManager.selfTexture, new Rect(0, 0, GameManager.selfTexture.width, GameManager.selfTexture.height), new Vector2(0.5f, 0.5f), 100.0f);  
			selfSprite.sprite = sprite;
		}
		GameManager.ChangeAvatarFrame (selfSprite, GameManager.gameSave.CurrentAvatarFrame);
		// Experience is shown relative to the current level. If the thresholds are 1000 for this
		// level and 2500 for the next, and the player has 1600, the bar shows 600 out of 1500.
		int currentExp = (int)GameManager.gameSave.CurrentTitleLevelExp - int.Parse (GameManager.TextString ("TitleLevel", "TitleLevel_" + GameManager.gameSave.CurrentTitleLevel, "EXP"));
		int destExp = int.Parse (GameManager.TextString ("TitleLevel", "TitleLevel_" + (GameManager.gameSave.CurrentTitleLevel + 1), "EXP")) - int.Parse (GameManager.TextString ("TitleLevel", "TitleLevel_" + GameManager.gameSave.CurrentTitleLevel, "EXP"));
		ChangeExpAndLevel(expTransform, currentExp, destExp, GameManager.gameSave.CurrentTitleLevel);
		personalInfo_Anim.Play ("PersonalInfo_In");
		// The arrays must exist before BuffCheck runs, and the order of activeItems fixes which
		// item_Transforms slot each buff uses.
		activeItems = new string[]{"removeCommision", "expDoubleTime", "removeAds", "vip"};
		coolDowns = new TimeSpan[ 4 ];
		BuffCheck ();
	}
	public void Transition() {
		vip_Date_Obj.SetActive (false);
		personalInfo_Anim.Play ("PersonalInfo_Out");
	}
	public void Close() {
		personalInfo_Obj.SetActive (false);
	}
	public void Stop() {
		personalInfo_Anim.Stop ();
	}
	public bool IsPlaying() {
		return personalInfo_Anim.isPlaying;
	}
	private void LanguageSetting() {
		avatarButton_Sprite.SetSprite (avatarButton_Sprite.name + GameManager.language_Type);
		SetText (Coin_Text, "Personal_Coins");
		SetText (Record_Text, "Personal_Stats");
		SetText (Items_Text, "Personal_Items");
		adFree_Text.text = GameManager.TextString ("Others", "Personal_AdFree", GameManager.language_Type);
		commisionFree_Text.text = GameManager.TextString ("Others", "Personal_CommisionFree", GameManager.language_Type);
		doubleExp_Text.text = GameManager.TextString ("Others", "Personal_ExpDouble", GameManager.language_Type);
		if (GameManager.language_Type == "EN_US") {
			commisionFree_Text.fontSize = 25;
			commisionFree_Text.text = commisionFree_Text.text.Replace (" ", "\n");
		} else {
			commisionFree_Text.fontSize = 25;
		}
		for (int i = 0; i < permanent_Texts.Length; i++) {
			permanent_Texts [i].text = GameManager.TextString ("Others", "Permanent", GameManager.language_Type);
		}
	}
	private void SetText(TextMesh tempText, string name) {
		tempText.text = GameManager.TextString ("Others", name, GameManager.language_Type);
		foreach (Transform child in tempText.transform) {
			child.GetComponent<TextMesh> ().text = tempText.text;
		}
	}
	public void BuffCheck() {
		long currentTimestamp = GameManager.gameSave.removeAds;
		
		// A removeAds value of -99 marks a permanent purchase, drawn in full color with the
		// Permanent label and no timer. Any other nonzero value is a timed buff, and 0 means
		// inactive and greyed out.
		if (currentTimestamp != -99) {
			if (currentTimestamp != 0) {
				BuffUpdate (activeItems [2], item_Transforms [2], 2, goldColor, blueColor, Color.white, false);
			} else {
				BuffUpdate (activeItems [2], item_Transforms [2], 2, goldColor * Color.grey, Color.grey, Color.grey, false);
			}
		} else {
			BuffUpdate (activeItems [2], item_Transforms [2], 2, goldColor, blueColor, Color.white, true);
		}

		currentTimestamp = GameManager.gameSave.removeCommision;
		if (currentTimestamp != 0) {
			BuffUpdate (activeItems [0], item_Transforms [0], 0, goldColor, blueColor, Color.white, false);
		} else {
			BuffUpdate (activeItems [0], item_Transforms [0], 0, goldColor * Color.grey, Color.grey, Color.grey, false);
		}

		currentTimestamp = GameManager.gameSave.expDoubleTime;
		if (currentTimestamp != 0) {
			BuffUpdate (activeItems [1], item_Transforms [1], 1, goldColor, blueColor, Color.white, false);
		} else {
			BuffUpdate (activeItems [1], item_Transforms [1], 1, goldColor * Color.grey, Color.grey, Color.grey, false);
		}

		currentTimestamp = GameManager.gameSave.vipExpirationDate;
		if (currentTimestamp != 0) {
			BuffUpdate (activeItems [3], item_Transforms [3], 3, goldColor, blueColor, Color.white, false);

			// The VIP extras are shown only while a VIP expiration is stored. The date is printed
			// as month/day followed by a localized suffix.
			if (vip_Obj.activeSelf == false) {
				vip_Obj.SetActive(true);
			}
			if (vip_Date_Obj.activeSelf == false) {
				vip_Date_Obj.SetActive (true);
			}
			vip_Date = GameManager.ReturnTimestamp (GameManager.gameSave.vipExpirationDate);
			vip_Date_Text.text = vip_Date.ToString ("MM/dd") + GameManager.TextString ("Others", "VIP_Date", GameManager.language_Type);
		} else {
			BuffUpdate (activeItems [3], item_Transforms [3], 3, goldColor * Color.grey, Color.grey, Color.grey, false);

			if (vip_Obj.activeSelf == true) {
				vip_Obj.SetActive(false);
			}
			if (vip_Date_Obj.activeSelf == true) {
				vip_Date_Obj.SetActive (false);
			}
		}

	}
	/// <summary>
	/// Direct children are handled by name: "Name", "Timer", "Permanent" and "Icon". In a timed
	/// slot, the remaining span for the buff type is stored in coolDowns[index]. For 1 day
	/// 02:03:04, the Day text reads "1" plus the localized day word and the inner Timer text reads
	/// "02:03:04". A type not listed in the switch leaves that coolDowns entry unchanged.
	/// </summary>
	private void BuffUpdate(string type, Transform tempTransform, int index, Color nameColor, Color timerColor, Color spriteColor, bool permanent ) {
		// The sliced background sprite, when present, takes spriteColor, so an inactive slot is
		// greyed as a whole.
		if (tempTransform.GetComponent<tk2dSlicedSprite> () != null) {
			tempTransform.GetComponent<tk2dSlicedSprite> ().color = spriteColor;
		}
		foreach (Transform child in tempTransform) {
			switch (child.name) {
			case "Name":
				child.GetComponent<TextMesh> ().color = nameColor;
			break;
			case "Timer":
				if (permanent == false) {
					switch (type) {
					case "removeAds":
						coolDowns [index] = GameManager.removeAdsSpan;
						break;
					case "removeCommision":
						coolDowns [index] = GameManager.removeCommisionSpan;
						break;
					case "expDoubleTime":
						coolDowns [index] = GameManager.expDoubleTimeSpan;
						break;
					case "vip":
						coolDowns [index] = GameManager.vipSpan;
					break;
					}
					foreach (Transform child2 in child) {
						child2.GetComponent<TextMesh> ().color = spriteColor;
						switch (child2.name) {
						case "Day":
							child2.GetComponent<TextMesh> ().text = coolDowns [index].Days + " " + GameManager.TextString ("Others", "Personal_Day", GameManager.language_Type);
							break;
						case "Timer":
							child2.GetComponent<TextMesh> ().text = coolDowns [index].Hours.ToString ("00") + ":" + coolDowns [index].Minutes.ToString ("00") + ":" + coolDowns [index].Seconds.ToString ("00");
							break;
						}
					}
				} else {
					// In a permanent slot the timer is hidden and only the Permanent label shows.
					// A timed slot does the reverse.
					if (child.gameObject.activeSelf == true) {
						child.gameObject.SetActive (false);
					}
				}
				break;
			case "Permanent":
				if (permanent == true) {
					if (child.gameObject.activeSelf == false) {
						child.gameObject.SetActive (true);
					}
				} else {
					if (child.gameObject.activeSelf == true) {
						child.gameObject.SetActive (false);
					}
				}
				break;
			case "Icon":
				child.GetComponent<tk2dSprite> ().color = spriteColor;
				break;
			}
		}
	}
	private void ChangeExpAndLevel(Transform main, int currentExp, int destExp, int currentLevel) {
		// The clip rect is shifted left by the missing fraction. With 600/1500 the fill is 0.4, so
		// x becomes -0.6 and 40% of the bar remains visible.
		main.GetComponent<tk2dClippedSprite> ().ClipRect = new Rect (-1f * (1f - (float)currentExp / (float)destExp), 0, 1, 1);
		main.FindChild ("Percentage").GetComponent<TextMesh> ().text = currentExp.ToString ("N0") + "/" + destExp.ToString ("N0");
		// Each child TextMesh of Percentage gets the same "N0" text, for example "600/1,500" with
		// group separators.
		foreach (Transform child in main.FindChild ("Percentage")) {
			child.GetComponent<TextMesh> ().text = currentExp.ToString ("N0") + "/" + destExp.ToString ("N0");
		}
		// The Level label is found two levels above the bar, so it depends on that hierarchy being
		// kept.
		main.parent.parent.FindChild ("Level").GetComponent<TextMesh> ().text = currentLevel.ToString ();
		nameText.text = GameManager.gameSave.PlayerName;
		// The font shrinks one point per character beyond 5, so an 8-character name uses size 32.
		if (GameManager.gameSave.PlayerName.Length > 5) {
			nameText.fontSize = 35 - (GameManager.gameSave.PlayerName.Length - 5);
		} else {
			nameText.fontSize = 35;
		}
		winText.text = GameManager.gameSave.Achievement_Win.ToString () + GameManager.TextString ("Others", "Win", GameManager.language_Type);
		lostText.text = ((int)GameManager.gameSave.Achievement_Lost).ToString () + GameManager.TextString ("Others", "Lost", GameManager.language_Type);
		// Draws are not stored; they are worked out as played minus wins and losses.
		drawText.text = ((int)GameManager.gameSave.Achievement_Played - ((int)GameManager.gameSave.Achievement_Win + (int)GameManager.gameSave.Achievement_Lost)).ToString () + GameManager.TextString ("Others", "Draw", GameManager.language_Type);
		float rate = 0f;
		// The rate stays 0 unless both wins and games played are nonzero. With 30 wins in 120
		// games it shows "25 % " followed by the localized label.
		if ((int)GameManager.gameSave.Achievement_Win != 0 && (int)GameManager.gameSave.Achievement_Played != 0) {
			rate = ((float)GameManager.gameSave.Achievement_Win / (float)GameManager.gameSave.Achievement_Played) * 100f;
		}
		winRateText.text = rate.ToString ("F0") + " % " + GameManager.TextString ("Others", "WinRate", GameManager.language_Type);
		coinText.text = GameManager.CurrencyType (GameManager.gameSave.Currency);
	}
}
