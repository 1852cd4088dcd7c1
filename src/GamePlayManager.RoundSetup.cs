/*
 * Prepares the table for a new round by filling three computer opponent seats, giving each a
 * starting stake, and restyling the scene for the current level. Each seat draws its name, avatar,
 * level and frame either from the server profiles in cpu_Infos or from one of four localized name
 * lists. The seats are filled in order, and each chosen name is removed from its pool so that a
 * later seat cannot draw it again. Next come the stakes, derived from GameManager.levelInfo, then
 * the reset of the arrow and button indicators, and then the level-based decorations, curtains and
 * colours. SetSpeed is the final step.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class GamePlayManager : MonoBehaviour
{
	public void ColorCheck()
	{
		// Records on the shared GameManager that a game has been played, before any of the table
		// is rebuilt.
		GameManager.hasPlayed = true;
		// Hides the four upper seat objects, so the round starts with none of them shown until
		// later code turns them back on.
		upper_CPU_1.gameObject.SetActive(false);
		upper_CPU_2.gameObject.SetActive(false);
		upper_CPU_3.gameObject.SetActive(false);
		upper_Player.gameObject.SetActive(false);
		// The HideBar preference is read through ObscuredPrefs and defaults to false. When it is
		// set, the Bottom child is moved one unit down. Otherwise the Bottom child is put back at
		// its origin, so both branches leave it at a known position whatever the previous round
		// left.
		if (ObscuredPrefs.GetBool("HideBar", false))
		{
			bottom_Transform.FindChild("Bottom").localPosition = new Vector3(0f, -1f, 0f);
		}
		else
		{
			bottom_Transform.FindChild("Bottom").localPosition = new Vector3(0f, 0f, 0f);
		}
		// Clears the previous round's winner so that a fresh round starts with no winner recorded.
		lastWinner = "None";
		// _isRandom picks the name source for each seat. Values 1 to 4 select one of the localized
		// lists, and 5 selects the server profiles.
		int _isRandom = 0;
		int nameNumber = 0;
		List<string> cpu_1_Names = new List<string>();
		List<string> cpu_2_Names = new List<string>();
		List<string> cpu_3_Names = new List<string>();
		List<string> cpu_4_Names = new List<string>();
		List<string> serverRandomNames = new List<string>();
		// Server profiles are used only when cpu_Infos holds at least 10 entries. In that case the
		// four localized lists stay empty. In the other case serverRandomNames stays empty and
		// only the localized lists are filled.
		if (cpu_Infos != null && cpu_Infos.Length >= 10)
		{
			int i;
			for (i = 0; i < cpu_Infos.Length; i++)
			{
				// The player's own saved name is skipped, so no opponent seat can show it. Every
				// other entry is kept, including repeated names.
				if (cpu_Infos[i].name != GameManager.gameSave.PlayerName)
				{
					serverRandomNames.Add(cpu_Infos[i].name);
				}
			}
		}
		else
		{
			int i2;
			// Each of the four lists gets one entry per Name_n key under the CPU parent, for n
			// from 1 to the parent count. The lists differ only in their CPU_k_ prefix, combined
			// with the current language type. The parent count is re-read on every loop pass.
			for (i2 = 0; i2 < GameManager.TextStringParentCount("CPU"); i2++)
			{
				cpu_1_Names.Add(GameManager.TextString("CPU", "Name_" + (i2 + 1), "CPU_1_" + GameManager.language_Type));
			}
			int j;
			for (j = 0; j < GameManager.TextStringParentCount("CPU"); j++)
			{
				cpu_2_Names.Add(GameManager.TextString("CPU", "Name_" + (j + 1), "CPU_2_" + GameManager.language_Type));
			}
			int k;
			for (k = 0; k < GameManager.TextStringParentCount("CPU"); k++)
			{
				cpu_3_Names.Add(GameManager.TextString("CPU", "Name_" + (k + 1), "CPU_3_" + GameManager.language_Type));
			}
			int l;
			for (l = 0; l < GameManager.TextStringParentCount("CPU"); l++)
			{
				cpu_4_Names.Add(GameManager.TextString("CPU", "Name_" + (l + 1), "CPU_4_" + GameManager.language_Type));
			}
		}
		// While more than three server names remain, the seat uses a server profile (case 5).
		// Otherwise one of the four localized lists is chosen. Random.Range with int arguments
		// excludes its upper bound, so Range(1, 5) yields 1 to 4.
		if (serverRandomNames != null && serverRandomNames.Count > 3)
		{
			_isRandom = 5;
		}
		else
		{
			_isRandom = UnityEngine.Random.Range(1, 5);
		}
		switch (_isRandom)
		{
		case 1:
			// Picks a random index into the chosen list and shows that name on the seat. The name
			// is then removed by value, which drops its first occurrence, so later seats that draw
			// from this list cannot repeat it.
			nameNumber = UnityEngine.Random.Range(0, cpu_1_Names.Count);
			cpu_1_Name_Text.text = cpu_1_Names[nameNumber];
			cpu_1_Names.Remove(cpu_1_Name_Text.text);
			// Resets the avatar to a sprite built from the whole of GameManager.originalTexture,
			// with a centred pivot and 100 pixels per unit. This replaces any profile picture left
			// from an earlier round.
			cpu_1_Transform.FindChild("CPU_1_Avatar").GetComponent<SpriteRenderer>().sprite = Sprite.Create(GameManager.originalTexture, new Rect(0f, 0f, GameManager.originalTexture.width, GameManager.originalTexture.height), new Vector2(0.5f, 0.5f), 100f);
			int _cpu_1_Min_Level = 0;
			int _cpu_1_Max_Level = 0;
			// The opponent's level is drawn within five of the player's title level, with the
			// lower bound clamped at zero. Because the upper bound is exclusive, a title level of
			// 12 gives 7 to 16, and a title level of 3 gives 0 to 7.
			if ((int)GameManager.gameSave.CurrentTitleLevel > 5)
			{
				_cpu_1_Min_Level = (int)GameManager.gameSave.CurrentTitleLevel - 5;
				_cpu_1_Max_Level = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			else
			{
				_cpu_1_Min_Level = 0;
				_cpu_1_Max_Level = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			int _cpu_1_Level = UnityEngine.Random.Range(_cpu_1_Min_Level, _cpu_1_Max_Level);
			cpu_1_Transform.FindChild("Level").GetComponent<TextMesh>().text = _cpu_1_Level.ToString();
			// One time in three (a draw of 0 from 0..2) the frame is an S frame numbered 1 to 10.
			// Otherwise the frame tier is level/10+1 and the variant is 1 to 5. For example, level
			// 16 gives tier 2 and a frame such as 2_4.
			int _randomChange = UnityEngine.Random.Range(0, 3);
			string _cpu_1_Frame_Text = string.Empty;
			if (_randomChange == 0)
			{
				_cpu_1_Frame_Text = "S" + UnityEngine.Random.Range(1, 11);
			}
			else
			{
				string _cpu_1_Frame_Num = (_cpu_1_Level / 10 + 1).ToString();
				_cpu_1_Frame_Text = _cpu_1_Frame_Num + "_" + UnityEngine.Random.Range(1, 6);
			}
			// The frame name built above is handed to the purchase manager, which applies it to
			// this seat's avatar renderer.
			GameManager.purchase_Manager.ChangeAvatarFrame(cpu_1_Transform.FindChild("CPU_1_Avatar").GetComponent<SpriteRenderer>(), _cpu_1_Frame_Text);
			break;
		case 2:
			// Identical to case 1 except that the name comes from the second localized list. The
			// level and frame rules match case 1.
			nameNumber = UnityEngine.Random.Range(0, cpu_2_Names.Count);
			cpu_1_Name_Text.text = cpu_2_Names[nameNumber];
			cpu_2_Names.Remove(cpu_1_Name_Text.text);
			cpu_1_Transform.FindChild("CPU_1_Avatar").GetComponent<SpriteRenderer>().sprite = Sprite.Create(GameManager.originalTexture, new Rect(0f, 0f, GameManager.originalTexture.width, GameManager.originalTexture.height), new Vector2(0.5f, 0.5f), 100f);
			int _cpu_2_Min_Level = 0;
			int _cpu_2_Max_Level = 0;
			if ((int)GameManager.gameSave.CurrentTitleLevel > 5)
			{
				_cpu_2_Min_Level = (int)GameManager.gameSave.CurrentTitleLevel - 5;
				_cpu_2_Max_Level = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			else
			{
				_cpu_2_Min_Level = 0;
				_cpu_2_Max_Level = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			int _cpu_2_Level = UnityEngine.Random.Range(_cpu_2_Min_Level, _cpu_2_Max_Level);
			cpu_1_Transform.FindChild("Level").GetComponent<TextMesh>().text = _cpu_2_Level.ToString();
			int _randomChange2 = UnityEngine.Random.Range(0, 3);
			string _cpu_2_Frame_Text = string.Empty;
			if (_randomChange2 == 0)
			{
				_cpu_2_Frame_Text = "S" + UnityEngine.Random.Range(1, 11);
			}
			else
			{
				string _cpu_2_Frame_Num = (_cpu_2_Level / 10 + 1).ToString();
				_cpu_2_Frame_Text = _cpu_2_Frame_Num + "_" + UnityEngine.Random.Range(1, 6);
			}
			GameManager.purchase_Manager.ChangeAvatarFrame(cpu_1_Transform.FindChild("CPU_1_Avatar").GetComponent<SpriteRenderer>(), _cpu_2_Frame_Text);
			break;
		case 3:
			// Identical to case 1, drawing the name from the third localized list.
			nameNumber = UnityEngine.Random.Range(0, cpu_3_Names.Count);
			cpu_1_Name_Text.text = cpu_3_Names[nameNumber];
			cpu_3_Names.Remove(cpu_1_Name_Text.text);
			cpu_1_Transform.FindChild("CPU_1_Avatar").GetComponent<SpriteRenderer>().sprite = Sprite.Create(GameManager.originalTexture, new Rect(0f, 0f, GameManager.originalTexture.width, GameManager.originalTexture.height), new Vector2(0.5f, 0.5f), 100f);
			int _cpu_3_Min_Level = 0;
			int _cpu_3_Max_Level = 0;
			if ((int)GameManager.gameSave.CurrentTitleLevel > 5)
			{
				_cpu_3_Min_Level = (int)GameManager.gameSave.CurrentTitleLevel - 5;
				_cpu_3_Max_Level = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			else
			{
				_cpu_3_Min_Level = 0;
				_cpu_3_Max_Level = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			int _cpu_3_Level = UnityEngine.Random.Range(_cpu_3_Min_Level, _cpu_3_Max_Level);
			cpu_1_Transform.FindChild("Level").GetComponent<TextMesh>().text = _cpu_3_Level.ToString();
			int _randomChange3 = UnityEngine.Random.Range(0, 3);
			string _cpu_3_Frame_Text = string.Empty;
			if (_randomChange3 == 0)
			{
				_cpu_3_Frame_Text = "S" + UnityEngine.Random.Range(1, 11);
			}
			else
			{
				string _cpu_3_Frame_Num = (_cpu_3_Level / 10 + 1).ToString();
				_cpu_3_Frame_Text = _cpu_3_Frame_Num + "_" + UnityEngine.Random.Range(1, 6);
			}
			GameManager.purchase_Manager.ChangeAvatarFrame(cpu_1_Transform.FindChild("CPU_1_Avatar").GetComponent<SpriteRenderer>(), _cpu_3_Frame_Text);
			break;
		case 4:
			// Identical to case 1, drawing the name from the fourth localized list.
			nameNumber = UnityEngine.Random.Range(0, cpu_4_Names.Count);
			cpu_1_Name_Text.text = cpu_4_Names[nameNumber];
			cpu_4_Names.Remove(cpu_1_Name_Text.text);
			cpu_1_Transform.FindChild("CPU_1_Avatar").GetComponent<SpriteRenderer>().sprite = Sprite.Create(GameManager.originalTexture, new Rect(0f, 0f, GameManager.originalTexture.width, GameManager.originalTexture.height), new Vector2(0.5f, 0.5f), 100f);
			int _cpu_4_Min_Level = 0;
			int _cpu_4_Max_Level = 0;
			if ((int)GameManager.gameSave.CurrentTitleLevel > 5)
			{
				_cpu_4_Min_Level = (int)GameManager.gameSave.CurrentTitleLevel - 5;
				_cpu_4_Max_Level = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			else
			{
				_cpu_4_Min_Level = 0;
				_cpu_4_Max_Level = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			int _cpu_4_Level = UnityEngine.Random.Range(_cpu_4_Min_Level, _cpu_4_Max_Level);
			cpu_1_Transform.FindChild("Level").GetComponent<TextMesh>().text = _cpu_4_Level.ToString();
			int _randomChange4 = UnityEngine.Random.Range(0, 3);
			string _cpu_4_Frame_Text = string.Empty;
			if (_randomChange4 == 0)
			{
				_cpu_4_Frame_Text = "S" + UnityEngine.Random.Range(1, 11);
			}
			else
			{
				string _cpu_4_Frame_Num = (_cpu_4_Level / 10 + 1).ToString();
				_cpu_4_Frame_Text = _cpu_4_Frame_Num + "_" + UnityEngine.Random.Range(1, 6);
			}
			GameManager.purchase_Manager.ChangeAvatarFrame(cpu_1_Transform.FindChild("CPU_1_Avatar").GetComponent<SpriteRenderer>(), _cpu_4_Frame_Text);
			break;
		case 5:
		{
			// Server case. A random remaining server name is shown. Then the texture currently on
			// the avatar material, if there is one, is destroyed before a new profile image is
			// requested.
			nameNumber = UnityEngine.Random.Range(0, serverRandomNames.Count);
			cpu_1_Name_Text.text = serverRandomNames[nameNumber];
			if (cpu_1_Transform.FindChild("CPU_1_Avatar").GetComponent<SpriteRenderer>().material.mainTexture != null)
			{
				UnityEngine.Object.Destroy(cpu_1_Transform.FindChild("CPU_1_Avatar").GetComponent<SpriteRenderer>().material.mainTexture);
			}
			int k;
			// Every cpu_Infos entry whose name matches the chosen one starts a LoadProfile
			// coroutine for its image URL, applies its head frame and shows its title level. If
			// names repeat, each match runs, and the last match's level is what stays on screen.
			for (k = 0; k < cpu_Infos.Length; k++)
			{
				if (cpu_1_Name_Text.text == cpu_Infos[k].name)
				{
					StartCoroutine(LoadProfile(cpu_Infos[k].imageURL, cpu_1_Transform.FindChild("CPU_1_Avatar").GetComponent<SpriteRenderer>()));
					GameManager.purchase_Manager.ChangeAvatarFrame(cpu_1_Transform.FindChild("CPU_1_Avatar").GetComponent<SpriteRenderer>(), cpu_Infos[k].headFrame);
					cpu_1_Transform.FindChild("Level").GetComponent<TextMesh>().text = cpu_Infos[k].titleLevel.ToString();
				}
			}
			// Removing the used name shrinks the server pool. Once three or fewer names remain,
			// the next seat falls back to the localized lists.
			serverRandomNames.Remove(cpu_1_Name_Text.text);
			break;
		}
		}
		// The second seat repeats the same source decision against the pools that the first seat
		// has already reduced.
		if (serverRandomNames != null && serverRandomNames.Count > 3)
		{
			_isRandom = 5;
		}
		else
		{
			_isRandom = UnityEngine.Random.Range(1, 5);
		}
		switch (_isRandom)
		{
		case 1:
			// Same rules as the first seat's case 1, applied to the second seat's name text,
			// avatar and Level label.
			nameNumber = UnityEngine.Random.Range(0, cpu_1_Names.Count);
			cpu_2_Name_Text.text = cpu_1_Names[nameNumber];
			cpu_1_Names.Remove(cpu_2_Name_Text.text);
			cpu_2_Transform.FindChild("CPU_2_Avatar").GetComponent<SpriteRenderer>().sprite = Sprite.Create(GameManager.originalTexture, new Rect(0f, 0f, GameManager.originalTexture.width, GameManager.originalTexture.height), new Vector2(0.5f, 0.5f), 100f);
			int _cpu_1_Min_Level2 = 0;
			int _cpu_1_Max_Level2 = 0;
			if ((int)GameManager.gameSave.CurrentTitleLevel > 5)
			{
				_cpu_1_Min_Level2 = (int)GameManager.gameSave.CurrentTitleLevel - 5;
				_cpu_1_Max_Level2 = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			else
			{
				_cpu_1_Min_Level2 = 0;
				_cpu_1_Max_Level2 = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			int _cpu_1_Level2 = UnityEngine.Random.Range(_cpu_1_Min_Level2, _cpu_1_Max_Level2);
			cpu_2_Transform.FindChild("Level").GetComponent<TextMesh>().text = _cpu_1_Level2.ToString();
			int _randomChange5 = UnityEngine.Random.Range(0, 3);
			string _cpu_1_Frame_Text2 = string.Empty;
			if (_randomChange5 == 0)
			{
				_cpu_1_Frame_Text2 = "S" + UnityEngine.Random.Range(1, 11);
			}
			else
			{
				string _cpu_1_Frame_Num2 = (_cpu_1_Level2 / 10 + 1).ToString();
				_cpu_1_Frame_Text2 = _cpu_1_Frame_Num2 + "_" + UnityEngine.Random.Range(1, 6);
			}
			GameManager.purchase_Manager.ChangeAvatarFrame(cpu_2_Transform.FindChild("CPU_2_Avatar").GetComponent<SpriteRenderer>(), _cpu_1_Frame_Text2);
			break;
		case 2:
			nameNumber = UnityEngine.Random.Range(0, cpu_2_Names.Count);
			cpu_2_Name_Text.text = cpu_2_Names[nameNumber];
			cpu_2_Names.Remove(cpu_2_Name_Text.text);
			cpu_2_Transform.FindChild("CPU_2_Avatar").GetComponent<SpriteRenderer>().sprite = Sprite.Create(GameManager.originalTexture, new Rect(0f, 0f, GameManager.originalTexture.width, GameManager.originalTexture.height), new Vector2(0.5f, 0.5f), 100f);
			int _cpu_2_Min_Level2 = 0;
			int _cpu_2_Max_Level2 = 0;
			if ((int)GameManager.gameSave.CurrentTitleLevel > 5)
			{
				_cpu_2_Min_Level2 = (int)GameManager.gameSave.CurrentTitleLevel - 5;
				_cpu_2_Max_Level2 = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			else
			{
				_cpu_2_Min_Level2 = 0;
				_cpu_2_Max_Level2 = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			int _cpu_2_Level2 = UnityEngine.Random.Range(_cpu_2_Min_Level2, _cpu_2_Max_Level2);
			cpu_2_Transform.FindChild("Level").GetComponent<TextMesh>().text = _cpu_2_Level2.ToString();
			int _randomChange6 = UnityEngine.Random.Range(0, 3);
			string _cpu_2_Frame_Text2 = string.Empty;
			if (_randomChange6 == 0)
			{
				_cpu_2_Frame_Text2 = "S" + UnityEngine.Random.Range(1, 11);
			}
			else
			{
				string _cpu_2_Frame_Num2 = (_cpu_2_Level2 / 10 + 1).ToString();
				_cpu_2_Frame_Text2 = _cpu_2_Frame_Num2 + "_" + UnityEngine.Random.Range(1, 6);
			}
			GameManager.purchase_Manager.ChangeAvatarFrame(cpu_2_Transform.FindChild("CPU_2_Avatar").GetComponent<SpriteRenderer>(), _cpu_2_Frame_Text2);
			break;
		case 3:
			nameNumber = UnityEngine.Random.Range(0, cpu_3_Names.Count);
			cpu_2_Name_Text.text = cpu_3_Names[nameNumber];
			cpu_3_Names.Remove(cpu_2_Name_Text.text);
			cpu_2_Transform.FindChild("CPU_2_Avatar").GetComponent<SpriteRenderer>().sprite = Sprite.Create(GameManager.originalTexture, new Rect(0f, 0f, GameManager.originalTexture.width, GameManager.originalTexture.height), new Vector2(0.5f, 0.5f), 100f);
			int _cpu_3_Min_Level2 = 0;
			int _cpu_3_Max_Level2 = 0;
			if ((int)GameManager.gameSave.CurrentTitleLevel > 5)
			{
				_cpu_3_Min_Level2 = (int)GameManager.gameSave.CurrentTitleLevel - 5;
				_cpu_3_Max_Level2 = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			else
			{
				_cpu_3_Min_Level2 = 0;
				_cpu_3_Max_Level2 = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			int _cpu_3_Level2 = UnityEngine.Random.Range(_cpu_3_Min_Level2, _cpu_3_Max_Level2);
			cpu_2_Transform.FindChild("Level").GetComponent<TextMesh>().text = _cpu_3_Level2.ToString();
			int _randomChange7 = UnityEngine.Random.Range(0, 3);
			string _cpu_3_Frame_Text2 = string.Empty;
			if (_randomChange7 == 0)
			{
				_cpu_3_Frame_Text2 = "S" + UnityEngine.Random.Range(1, 11);
			}
			else
			{
				string _cpu_3_Frame_Num2 = (_cpu_3_Level2 / 10 + 1).ToString();
				_cpu_3_Frame_Text2 = _cpu_3_Frame_Num2 + "_" + UnityEngine.Random.Range(1, 6);
			}
			GameManager.purchase_Manager.ChangeAvatarFrame(cpu_2_Transform.FindChild("CPU_2_Avatar").GetComponent<SpriteRenderer>(), _cpu_3_Frame_Text2);
			break;
		case 4:
			nameNumber = UnityEngine.Random.Range(0, cpu_4_Names.Count);
			cpu_2_Name_Text.text = cpu_4_Names[nameNumber];
			cpu_4_Names.Remove(cpu_2_Name_Text.text);
			cpu_2_Transform.FindChild("CPU_2_Avatar").GetComponent<SpriteRenderer>().sprite = Sprite.Create(GameManager.originalTexture, new Rect(0f, 0f, GameManager.originalTexture.width, GameManager.originalTexture.height), new Vector2(0.5f, 0.5f), 100f);
			int _cpu_4_Min_Level2 = 0;
			int _cpu_4_Max_Level2 = 0;
			if ((int)GameManager.gameSave.CurrentTitleLevel > 5)
			{
				_cpu_4_Min_Level2 = (int)GameManager.gameSave.CurrentTitleLevel - 5;
				_cpu_4_Max_Level2 = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			else
			{
				_cpu_4_Min_Level2 = 0;
				_cpu_4_Max_Level2 = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			int _cpu_4_Level2 = UnityEngine.Random.Range(_cpu_4_Min_Level2, _cpu_4_Max_Level2);
			cpu_2_Transform.FindChild("Level").GetComponent<TextMesh>().text = _cpu_4_Level2.ToString();
			int _randomChange8 = UnityEngine.Random.Range(0, 3);
			string _cpu_4_Frame_Text2 = string.Empty;
			if (_randomChange8 == 0)
			{
				_cpu_4_Frame_Text2 = "S" + UnityEngine.Random.Range(1, 11);
			}
			else
			{
				string _cpu_4_Frame_Num2 = (_cpu_4_Level2 / 10 + 1).ToString();
				_cpu_4_Frame_Text2 = _cpu_4_Frame_Num2 + "_" + UnityEngine.Random.Range(1, 6);
			}
			GameManager.purchase_Manager.ChangeAvatarFrame(cpu_2_Transform.FindChild("CPU_2_Avatar").GetComponent<SpriteRenderer>(), _cpu_4_Frame_Text2);
			break;
		case 5:
		{
			// Same server-profile steps as for the first seat, applied to the second seat's avatar
			// and level.
			nameNumber = UnityEngine.Random.Range(0, serverRandomNames.Count);
			cpu_2_Name_Text.text = serverRandomNames[nameNumber];
			if (cpu_2_Transform.FindChild("CPU_2_Avatar").GetComponent<SpriteRenderer>().material.mainTexture != null)
			{
				UnityEngine.Object.Destroy(cpu_2_Transform.FindChild("CPU_2_Avatar").GetComponent<SpriteRenderer>().material.mainTexture);
			}
			int m;
			for (m = 0; m < cpu_Infos.Length; m++)
			{
				if (cpu_2_Name_Text.text == cpu_Infos[m].name)
				{
					StartCoroutine(LoadProfile(cpu_Infos[m].imageURL, cpu_2_Transform.FindChild("CPU_2_Avatar").GetComponent<SpriteRenderer>()));
					GameManager.purchase_Manager.ChangeAvatarFrame(cpu_2_Transform.FindChild("CPU_2_Avatar").GetComponent<SpriteRenderer>(), cpu_Infos[m].headFrame);
					cpu_2_Transform.FindChild("Level").GetComponent<TextMesh>().text = cpu_Infos[m].titleLevel.ToString();
				}
			}
			serverRandomNames.Remove(cpu_2_Name_Text.text);
			break;
		}
		}
		// The third seat makes its source decision against pools that have been reduced by both
		// earlier seats.
		if (serverRandomNames != null && serverRandomNames.Count > 3)
		{
			_isRandom = 5;
		}
		else
		{
			_isRandom = UnityEngine.Random.Range(1, 5);
		}
		switch (_isRandom)
		{
		case 1:
			// Same name, avatar, level and frame rules as the earlier seats, applied to the third
			// seat.
			nameNumber = UnityEngine.Random.Range(0, cpu_1_Names.Count);
			cpu_3_Name_Text.text = cpu_1_Names[nameNumber];
			cpu_1_Names.Remove(cpu_3_Name_Text.text);
			cpu_3_Transform.FindChild("CPU_3_Avatar").GetComponent<SpriteRenderer>().sprite = Sprite.Create(GameManager.originalTexture, new Rect(0f, 0f, GameManager.originalTexture.width, GameManager.originalTexture.height), new Vector2(0.5f, 0.5f), 100f);
			int _cpu_1_Min_Level3 = 0;
			int _cpu_1_Max_Level3 = 0;
			if ((int)GameManager.gameSave.CurrentTitleLevel > 5)
			{
				_cpu_1_Min_Level3 = (int)GameManager.gameSave.CurrentTitleLevel - 5;
				_cpu_1_Max_Level3 = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			else
			{
				_cpu_1_Min_Level3 = 0;
				_cpu_1_Max_Level3 = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			int _cpu_1_Level3 = UnityEngine.Random.Range(_cpu_1_Min_Level3, _cpu_1_Max_Level3);
			cpu_3_Transform.FindChild("Level").GetComponent<TextMesh>().text = _cpu_1_Level3.ToString();
			int _randomChange9 = UnityEngine.Random.Range(0, 3);
			string _cpu_1_Frame_Text3 = string.Empty;
			if (_randomChange9 == 0)
			{
				_cpu_1_Frame_Text3 = "S" + UnityEngine.Random.Range(1, 11);
			}
			else
			{
				string _cpu_1_Frame_Num3 = (_cpu_1_Level3 / 10 + 1).ToString();
				_cpu_1_Frame_Text3 = _cpu_1_Frame_Num3 + "_" + UnityEngine.Random.Range(1, 6);
			}
			GameManager.purchase_Manager.ChangeAvatarFrame(cpu_3_Transform.FindChild("CPU_3_Avatar").GetComponent<SpriteRenderer>(), _cpu_1_Frame_Text3);
			break;
		case 2:
			nameNumber = UnityEngine.Random.Range(0, cpu_2_Names.Count);
			cpu_3_Name_Text.text = cpu_2_Names[nameNumber];
			cpu_2_Names.Remove(cpu_3_Name_Text.text);
			cpu_3_Transform.FindChild("CPU_3_Avatar").GetComponent<SpriteRenderer>().sprite = Sprite.Create(GameManager.originalTexture, new Rect(0f, 0f, GameManager.originalTexture.width, GameManager.originalTexture.height), new Vector2(0.5f, 0.5f), 100f);
			int _cpu_2_Min_Level3 = 0;
			int _cpu_2_Max_Level3 = 0;
			if ((int)GameManager.gameSave.CurrentTitleLevel > 5)
			{
				_cpu_2_Min_Level3 = (int)GameManager.gameSave.CurrentTitleLevel - 5;
				_cpu_2_Max_Level3 = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			else
			{
				_cpu_2_Min_Level3 = 0;
				_cpu_2_Max_Level3 = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			int _cpu_2_Level3 = UnityEngine.Random.Range(_cpu_2_Min_Level3, _cpu_2_Max_Level3);
			cpu_3_Transform.FindChild("Level").GetComponent<TextMesh>().text = _cpu_2_Level3.ToString();
			int _randomChange10 = UnityEngine.Random.Range(0, 3);
			string _cpu_2_Frame_Text3 = string.Empty;
			if (_randomChange10 == 0)
			{
				_cpu_2_Frame_Text3 = "S" + UnityEngine.Random.Range(1, 11);
			}
			else
			{
				string _cpu_2_Frame_Num3 = (_cpu_2_Level3 / 10 + 1).ToString();
				_cpu_2_Frame_Text3 = _cpu_2_Frame_Num3 + "_" + UnityEngine.Random.Range(1, 6);
			}
			GameManager.purchase_Manager.ChangeAvatarFrame(cpu_3_Transform.FindChild("CPU_3_Avatar").GetComponent<SpriteRenderer>(), _cpu_2_Frame_Text3);
			break;
		case 3:
			nameNumber = UnityEngine.Random.Range(0, cpu_3_Names.Count);
			cpu_3_Name_Text.text = cpu_3_Names[nameNumber];
			cpu_3_Names.Remove(cpu_3_Name_Text.text);
			cpu_3_Transform.FindChild("CPU_3_Avatar").GetComponent<SpriteRenderer>().sprite = Sprite.Create(GameManager.originalTexture, new Rect(0f, 0f, GameManager.originalTexture.width, GameManager.originalTexture.height), new Vector2(0.5f, 0.5f), 100f);
			int _cpu_3_Min_Level3 = 0;
			int _cpu_3_Max_Level3 = 0;
			if ((int)GameManager.gameSave.CurrentTitleLevel > 5)
			{
				_cpu_3_Min_Level3 = (int)GameManager.gameSave.CurrentTitleLevel - 5;
				_cpu_3_Max_Level3 = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			else
			{
				_cpu_3_Min_Level3 = 0;
				_cpu_3_Max_Level3 = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			int _cpu_3_Level3 = UnityEngine.Random.Range(_cpu_3_Min_Level3, _cpu_3_Max_Level3);
			cpu_3_Transform.FindChild("Level").GetComponent<TextMesh>().text = _cpu_3_Level3.ToString();
			int _randomChange11 = UnityEngine.Random.Range(0, 3);
			string _cpu_3_Frame_Text3 = string.Empty;
			if (_randomChange11 == 0)
			{
				_cpu_3_Frame_Text3 = "S" + UnityEngine.Random.Range(1, 11);
			}
			else
			{
				string _cpu_3_Frame_Num3 = (_cpu_3_Level3 / 10 + 1).ToString();
				_cpu_3_Frame_Text3 = _cpu_3_Frame_Num3 + "_" + UnityEngine.Random.Range(1, 6);
			}
			GameManager.purchase_Manager.ChangeAvatarFrame(cpu_3_Transform.FindChild("CPU_3_Avatar").GetComponent<SpriteRenderer>(), _cpu_3_Frame_Text3);
			break;
		case 4:
			nameNumber = UnityEngine.Random.Range(0, cpu_4_Names.Count);
			cpu_3_Name_Text.text = cpu_4_Names[nameNumber];
			cpu_4_Names.Remove(cpu_3_Name_Text.text);
			cpu_3_Transform.FindChild("CPU_3_Avatar").GetComponent<SpriteRenderer>().sprite = Sprite.Create(GameManager.originalTexture, new Rect(0f, 0f, GameManager.originalTexture.width, GameManager.originalTexture.height), new Vector2(0.5f, 0.5f), 100f);
			int _cpu_4_Min_Level3 = 0;
			int _cpu_4_Max_Level3 = 0;
			if ((int)GameManager.gameSave.CurrentTitleLevel > 5)
			{
				_cpu_4_Min_Level3 = (int)GameManager.gameSave.CurrentTitleLevel - 5;
				_cpu_4_Max_Level3 = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			else
			{
				_cpu_4_Min_Level3 = 0;
				_cpu_4_Max_Level3 = (int)GameManager.gameSave.CurrentTitleLevel + 5;
			}
			int _cpu_4_Level3 = UnityEngine.Random.Range(_cpu_4_Min_Level3, _cpu_4_Max_Level3);
			cpu_3_Transform.FindChild("Level").GetComponent<TextMesh>().text = _cpu_4_Level3.ToString();
			int _randomChange12 = UnityEngine.Random.Range(0, 3);
			string _cpu_4_Frame_Text3 = string.Empty;
			if (_randomChange12 == 0)
			{
				_cpu_4_Frame_Text3 = "S" + UnityEngine.Random.Range(1, 11);
			}
			else
			{
				// In this branch the frame tier is drawn at random from 1 to 10 and is not derived
				// from the level. The variant is still 1 to 5.
				string _cpu_4_Frame_Num3 = UnityEngine.Random.Range(1, 11).ToString();
				_cpu_4_Frame_Text3 = _cpu_4_Frame_Num3 + "_" + UnityEngine.Random.Range(1, 6);
			}
			GameManager.purchase_Manager.ChangeAvatarFrame(cpu_3_Transform.FindChild("CPU_3_Avatar").GetComponent<SpriteRenderer>(), _cpu_4_Frame_Text3);
			break;
		case 5:
		{
			// Same server-profile steps as for the other seats, applied to the third seat.
			nameNumber = UnityEngine.Random.Range(0, serverRandomNames.Count);
			cpu_3_Name_Text.text = serverRandomNames[nameNumber];
			if (cpu_3_Transform.FindChild("CPU_3_Avatar").GetComponent<SpriteRenderer>().material.mainTexture != null)
			{
				UnityEngine.Object.Destroy(cpu_3_Transform.FindChild("CPU_3_Avatar").GetComponent<SpriteRenderer>().material.mainTexture);
			}
			int n;
			for (n = 0; n < cpu_Infos.Length; n++)
			{
				if (cpu_3_Name_Text.text == cpu_Infos[n].name)
				{
					StartCoroutine(LoadProfile(cpu_Infos[n].imageURL, cpu_3_Transform.FindChild("CPU_3_Avatar").GetComponent<SpriteRenderer>()));
					GameManager.purchase_Manager.ChangeAvatarFrame(cpu_3_Transform.FindChild("CPU_3_Avatar").GetComponent<SpriteRenderer>(), cpu_Infos[n].headFrame);
					cpu_3_Transform.FindChild("Level").GetComponent<TextMesh>().text = cpu_Infos[n].titleLevel.ToString();
				}
			}
			serverRandomNames.Remove(cpu_3_Name_Text.text);
			break;
		}
		}
		// Names of 13 or more characters get font size 30 so they fit on the seat, and shorter
		// names get 35. Each seat is checked on its own.
		if (cpu_1_Name_Text.text.Length >= 13)
		{
			cpu_1_Name_Text.fontSize = 30;
		}
		else
		{
			cpu_1_Name_Text.fontSize = 35;
		}
		if (cpu_2_Name_Text.text.Length >= 13)
		{
			cpu_2_Name_Text.fontSize = 30;
		}
		else
		{
			cpu_2_Name_Text.fontSize = 35;
		}
		if (cpu_3_Name_Text.text.Length >= 13)
		{
			cpu_3_Name_Text.fontSize = 30;
		}
		else
		{
			cpu_3_Name_Text.fontSize = 35;
		}
		// When GameManager.currentLevel is a valid index into levelInfo, the base stake is half
		// that entry's condition. Otherwise it is twice the condition of the entry just before
		// currentLevel.
		double _startBet = 0.0;
		if (GameManager.currentLevel < GameManager.levelInfo.Length)
		{
			_startBet = (double)GameManager.levelInfo[GameManager.currentLevel].condition / 2.0;
		}
		else
		{
			_startBet = (double)GameManager.levelInfo[GameManager.currentLevel - 1].condition * 2.0;
		}
		// The stake range runs from 10% below the base to 30% above it. For example, a condition
		// of 1000 gives a base of 500 and a range from 450 to 650.
		double _startMinBet = _startBet - _startBet * 0.1;
		double _startMaxBet = _startBet + _startBet * 0.3;
		// A single time-seeded System.Random serves all three seats. NextDouble is in [0, 1), so
		// each stake falls between the minimum (inclusive) and the maximum (exclusive).
		System.Random rnd = new System.Random();
		double _bettingAmount = rnd.NextDouble() * (_startMaxBet - _startMinBet) + _startMinBet;
		cpu_1_Currency = _bettingAmount;
		// Each raw stake is passed through the menu manager's NumberLimit before it is stored and
		// displayed.
		cpu_1_Currency = GameManager.menu_Manager.NumberLimit(cpu_1_Currency);
		_bettingAmount = rnd.NextDouble() * (_startMaxBet - _startMinBet) + _startMinBet;
		cpu_2_Currency = _bettingAmount;
		cpu_2_Currency = GameManager.menu_Manager.NumberLimit(cpu_2_Currency);
		_bettingAmount = rnd.NextDouble() * (_startMaxBet - _startMinBet) + _startMinBet;
		cpu_3_Currency = _bettingAmount;
		cpu_3_Currency = GameManager.menu_Manager.NumberLimit(cpu_3_Currency);
		// Shows the three opponents' stakes and the player's saved currency, each formatted
		// through GameManager.CurrencyType.
		cpu_1_Currency_Text.text = GameManager.CurrencyType(cpu_1_Currency);
		cpu_2_Currency_Text.text = GameManager.CurrencyType(cpu_2_Currency);
		cpu_3_Currency_Text.text = GameManager.CurrencyType(cpu_3_Currency);
		playerCurrency.text = GameManager.CurrencyType(GameManager.gameSave.Currency);
		// Hides the arrow on all three opponent seats and on the player's currency display.
		cpu_1_Transform.FindChild("Arrow").gameObject.SetActive(false);
		cpu_2_Transform.FindChild("Arrow").gameObject.SetActive(false);
		cpu_3_Transform.FindChild("Arrow").gameObject.SetActive(false);
		playerCurrency_Transform.FindChild("Arrow").gameObject.SetActive(false);
		// Scales every direct child of the middle button group to zero, hiding the buttons without
		// deactivating them. The parent object itself is left unscaled.
		foreach (Transform child in middleButtonsAnim.transform)
		{
			child.localScale = Vector3.zero;
		}
		Color _setBackColor = Color.white;
		Color _setLightBackColor = Color.white;
		Color _setCornerColor = Color.white;
		Color _setCurtainRimColor = Color.white;
		// The curtain rim colour is a fixed value applied to both curtains whatever the level. The
		// back, light and corner colours start as white and are overwritten further down.
		_setCurtainRimColor = new Color(0.88235295f, 0.14901961f, 0.14901961f);
		// Chooses level decorations. Levels up to 3 show none of the three objects. Levels 4 to 6
		// show only the first, and levels 7 to 8 show the first and second. From level 9 on, only
		// the third is shown.
		if (GameManager.currentLevel <= 3)
		{
			first_Transform.gameObject.SetActive(false);
			second_Transform.gameObject.SetActive(false);
			third_Transform.gameObject.SetActive(false);
		}
		if (GameManager.currentLevel >= 4 && GameManager.currentLevel <= 6)
		{
			first_Transform.gameObject.SetActive(true);
			second_Transform.gameObject.SetActive(false);
			third_Transform.gameObject.SetActive(false);
		}
		if (GameManager.currentLevel >= 7 && GameManager.currentLevel <= 8)
		{
			first_Transform.gameObject.SetActive(true);
			second_Transform.gameObject.SetActive(true);
			third_Transform.gameObject.SetActive(false);
		}
		if (GameManager.currentLevel >= 9)
		{
			first_Transform.gameObject.SetActive(false);
			second_Transform.gameObject.SetActive(false);
			third_Transform.gameObject.SetActive(true);
		}
		// Levels up to 6 use the Curtains_gold sprite on both curtain edges, and higher levels use
		// Curtains_goldwool.
		if (GameManager.currentLevel <= 6)
		{
			curtain_Transform.FindChild("Left").FindChild("Edge").GetComponent<tk2dSprite>().SetSprite("Curtains_gold");
			curtain_Transform.FindChild("Right").FindChild("Edge").GetComponent<tk2dSprite>().SetSprite("Curtains_gold");
		}
		else
		{
			curtain_Transform.FindChild("Left").FindChild("Edge").GetComponent<tk2dSprite>().SetSprite("Curtains_goldwool");
			curtain_Transform.FindChild("Right").FindChild("Edge").GetComponent<tk2dSprite>().SetSprite("Curtains_goldwool");
		}
		// The background, light and corner colours all read the same ColorSample row, currentLevel
		// - 1, which maps the 1-based level onto a 0-based row. Each component is divided by 255
		// to convert a 0–255 value into Unity's 0–1 range. This requires currentLevel to be at
		// least 1 and within the table's rows.
		_setBackColor = new Color((float)ColorArray.ColorSample[GameManager.currentLevel - 1, 0] / 255f, (float)ColorArray.ColorSample[GameManager.currentLevel - 1, 1] / 255f, (float)ColorArray.ColorSample[GameManager.currentLevel - 1, 2] / 255f, 1f);
		_setLightBackColor = new Color((float)ColorArray.ColorSample[GameManager.currentLevel - 1, 0] / 255f, (float)ColorArray.ColorSample[GameManager.currentLevel - 1, 1] / 255f, (float)ColorArray.ColorSample[GameManager.currentLevel - 1, 2] / 255f, 1f);
		_setCornerColor = new Color((float)ColorArray.ColorSample[GameManager.currentLevel - 1, 0] / 255f, (float)ColorArray.ColorSample[GameManager.currentLevel - 1, 1] / 255f, (float)ColorArray.ColorSample[GameManager.currentLevel - 1, 2] / 255f, 1f);
		mainBackgroundSprite.color = _setBackColor;
		light_Transform.GetComponent<tk2dSprite>().color = _setLightBackColor;
		// Applies the corner colour to every child of corner_Transform, each of which must have a
		// tk2dSprite component.
		foreach (Transform corner in corner_Transform)
		{
			corner.GetComponent<tk2dSprite>().color = _setCornerColor;
		}
		curtain_Transform.FindChild("Left").GetComponent<tk2dSprite>().color = _setCurtainRimColor;
		curtain_Transform.FindChild("Right").GetComponent<tk2dSprite>().color = _setCurtainRimColor;
		// Runs after all seat, stake and scene values are in place, as the last step of round
		// setup.
		SetSpeed();
	}
}
