// Stands in for the build's scene 2, the main scene: composes in code what its scene file would hold.
// The engine's scene rules make the rest: a null field gets the child named after it (made here or by the
// rule), a project script field gets the scene's instance, Find and GetComponent make what is missing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PathologicalGames;
using StandIn;
using UnityEngine;

internal static class Scene2
{
	// Every manager on its own object (its panel), by path.
	static readonly (string path, Type type)[] Managers = {
		("GameManager", typeof(GameManager)), ("GameManager/loading_Anim/Loading", typeof(Loading)),
		("Main Camera#MainCamera", typeof(Camera)), ("Touch", typeof(TouchManager)), ("PopUp", typeof(PopUpMessage)),
		("VersionControl", typeof(VersionControl)), ("Menu", typeof(MenuManager)), ("Setting", typeof(SettingManager)),
		("Level", typeof(LevelManager)), ("SignIn", typeof(SignInManager)), ("Chest", typeof(ChestManager)),
		("Purchase", typeof(PurchaseManager)), ("Quest", typeof(QuestAchievementManager)), ("Rename", typeof(RenameManager)),
		("Personal", typeof(PersonalInfoManager)), ("History", typeof(HistoryManager)), ("Leaderboard", typeof(LeaderboardsManager)),
		("Titles", typeof(TitlesManager)), ("WIP", typeof(WIP)), ("Daily", typeof(DailyManager)), ("Friend", typeof(FriendManager)),
		("GamePlay/GamePlayManager", typeof(GamePlayManager)), ("GamePlay/GameOver", typeof(GameOverManager)),
	};

	// "path: children". A segment "field=Name" is named Name and joins the field of the nearest manager above that
	// has it (a plain name joins the field of that name); "#tag" tags it; a trailing "-" makes it inactive at load.
	// Objects named btn_*, Chest_* or Input* are tappable (an enabled BoxCollider).
	static readonly string[] Panels = {
		"Menu/buttons_Transform: btn_menu_Play btn_menu_ChestPage btn_menu_QuestPage btn_menu_PurchasePage btn_menu_LeaderboardsPage btn_menu_FriendsPage btn_menu_TitlePage btn_menu_Daily btn_menu_More",
		"Menu/personal_Transform: btn_menuPersonal_Home btn_menuPersonal_Rename btn_menuPersonal_Title btn_menuPersonal_Personal nameText levelText",
		"Menu/currency_Transform: btn_menuCurrency_Setting btn_menuCurrency_Coin btn_menuCurrency_Diamond currencyText diamondText",
		"Setting/setting_Obj-: titleText historyText",
		"Setting/setting_Obj-/buttons_Transform: btn_Music btn_Effect btn_Speed btn_History btn_Home btn_ZH_TW btn_EN_US btn_Support btn_Exit",
		"Setting/setting_Obj-/texts_Transform: Music Effect Speed History Support Leave",
		"SignIn/signIn_Obj-: btn_SignIn_Exit",
		"Chest/chest_Obj-: close_Transform=Chest_Close open_Transform=Chest_Open vip_Close_Transform=Chest_Close_VIP vip_Open_Transform=Chest_Open_VIP counterText rewardText vip_CounterText vip_RewardText",
		"Purchase/main_Anchor: btn_purchase_Diamond btn_purchase_Coin btn_purchase_Other btn_purchase_Frame",
		"Purchase/purchase_Obj-: AvatarFrames/avatarFrame_Anchor discount_Obj",
		"Quest/MainPage: btn_DailyQuest btn_Achievement btn_SignIn",
		"Quest/questAchievement_Obj-: dailyQuest_Anchor achievement_Anchor",
		"Rename/rename_Obj-: btn_Confirm=btn_RenameConfirm btn_RenameExit InputField nameText",
		"Personal/personalInfo_Obj-: avatarButton_Sprite=btn_avatarFrame btn_Personal_Exit Record/expTransform nameText winText lostText drawText winRateText coinText selfSprite/front_Frame selfSprite/back_Frame",
		"History/history_Obj-: historyList_Anchor",
		"Leaderboard/leaderboards_Obj-: rankList_Transform selfTexts btn_Leaderboard_Exit",
		"Leaderboard/opponentInfo-: btn_leaderboard_Info",
		"Titles/title_Obj-: title_Anchor btn_UpgradeTitle btn_UpgradeCoin btn_CoinUpgrade_Exit btn_UpgradeConfirm",
		"WIP: btn_WIP_Exit",
		"Daily/daily_Obj-/main_Obj: btn_daily_All btn_daily_Coin btn_daily_Diamond",
		"Daily/daily_Obj-/rules_Transform: btn_Rules_Exit",
		"Daily/daily_Obj-/coin_Anchor: Coin_1/btn_GoToChest Coin_2/btn_GoToSignIn Coin_3/btn_GoToExchange Coin_4/btn_GoToQuest",
		"Daily/daily_Obj-/diamond_Anchor: Diamond_1/btn_GoToPurchase Diamond_2/btn_GoToMission Diamond_3/btn_GoToAchievement Diamond_4/btn_GoToFriend",
		"Friend/friend_Obj-: Input_Code btn_Confirm_Sprite=btn_Confirm btn_Share btn_Retrieve btn_RetrieveExtra friendList_Transform",
		"Friend/friendRow: btn_Opponent",
		"Friend/opponentInfo: btn_friend_Info",
		// The clean-up loops keep exactly these children on the tables (while childCount > 4, 3, 1); Clear starts
		// hidden, as no code shows it (the tables' animations would).
		"GamePlay/GamePlayManager/playerTableTransforms: Effects/Frame Effects/Ribbon Effects/Text Pass YouWin Clear-",
		"GamePlay/GamePlayManager/cpu_1_TableTransform: Effects/Frame Effects/Ribbon Effects/Text Pass Clear-",
		"GamePlay/GamePlayManager/cpu_2_TableTransform: Effects/Frame Effects/Ribbon Effects/Text Pass Clear-",
		"GamePlay/GamePlayManager/cpu_3_TableTransform: Effects/Frame Effects/Ribbon Effects/Text Pass Clear-",
		"GamePlay/GamePlayManager/dragonCards_Transform: YouWin",
		// The hand-type buttons are the code's btn_*_Transform: hidden until ButtonCheck offers them.
		"GamePlay/GamePlayManager/bottom_Transform/Bottom: btn_Play btn_Pass btn_Tip btn_Reset btn_Pair_Transform=btn_Pair- btn_Toak_Transform=btn_Toak- btn_Straight_Transform=btn_Straight- btn_Flush_Transform=btn_Flush- btn_FullHouse_Transform=btn_FullHouse- btn_Foak_Transform=btn_Foak- btn_SF_Transform=btn_StraightFlush-",
		"GamePlay/GamePlayManager/bottom_Left_Transform: btn_Setting btn_Quick",
		"GamePlay/GameOver: btn_End btn_Next btn_ScreenShot btn_Sure",
		// The game-over score rows, filled in order while inactive.
		"GamePlay/GameOver/player_Transform: 1..6-", "GamePlay/GameOver/cpu_1_Transform: 1..6-",
		"GamePlay/GameOver/cpu_2_Transform: 1..6-", "GamePlay/GameOver/cpu_3_Transform: 1..6-",
		"GameManager/profileSprite: front_Frame back_Frame",
	};

	// The arrays the code indexes by constants or by element names: "manager.field|parent path|elements|children of each".
	static readonly string[] Arrays = {
		"GameManager.resolution_Transforms||Resolution|", "GameManager.effectClips||Click Card Reward|",
		"GameManager.music_AudioPlayers||Music|", "GameManager.effect_AudioPlayers||Effect|",
		"Level.level_Transforms|level_Obj-/level_Anchor|1..3|Texts/Price Texts/Entry Texts/Condition Texts/PerCard Texts/Section btn_Level",
		"SignIn.signIn_Transforms|signIn_Obj-|1..7|Main btn_On/Number Number_On btn_Off/Number btn_Off/Icon btn_Off/Handle btn_Off/signed_word_ Number_Off",
		"Purchase.diamond_Transforms|purchase_Obj-/diamond_Anchor|1..6|btn_Buy",
		"Purchase.coin_Transforms|purchase_Obj-/coin_Anchor|1..5|btn_Exchange Coin Price",
		"Purchase.other_Transforms|purchase_Obj-/other_Anchor|Item_1 Item_2 Item_3 Item_4 Item_5 Item_6|btn_Exchange",
		"Personal.item_Transforms|personalInfo_Obj-|CommisionFree ExpDouble AdFree VIP|Name Timer/Day Timer/Timer Permanent Icon",
		"Personal.permanent_Texts|personalInfo_Obj-/AdFree|Permanent|",
		"Leaderboard.leaderboards_Transforms|leaderboards_Obj-|btn_Coin btn_Diamond btn_Played btn_Won btn_Village|",
		"Titles.title_Transforms|title_Obj-/title_Anchor|1..35|btn_TitleUpgrade",
	};

	// The pool's prefabs: "name|children" (the card's face gets its components below).
	static readonly string[] Prefabs = {
		"Card|Card#Card/Number Card#Card/Suit Card#Card/Picture",
		"Quest|Row/Title Row/Content Row/Reward#Reward Row/btn_GetReward",
		"History|", "Leaderboard|Profile/front_Frame Profile/back_Frame Frame Icon Texts/Rank Texts/Name Texts/Value Texts/Level btn_Leaderboard_Opponent",
		"AvatarFrame|Profile/front_Frame Profile/back_Frame Price/Price Price/Icon Level LevelRequirement btn_purchase_buyframe/Text",
	};

	static List<Component> managers;

	public static void Build()
	{
		managers = new List<Component>();
		foreach (var m in Managers) managers.Add(Node(null, m.path).gameObject.AddComponent(m.type));
		foreach (string line in Panels) {
			string[] p = line.Split(':');
			Transform panel = Node(null, p[0]);
			foreach (string child in Words(p[1])) Node(panel, child);
		}
		foreach (string line in Arrays) FillArray(line);
		foreach (string group in Words("chest history leaderboard levels personalInfo purchase qadaily signIn cards")) FillArray("GameManager." + group + "_Materials||1|");

		GameManager gm = Manager<GameManager>();
		gm.menu_Materials = Scenes.MenuMaterials;
		gm.coin_Materials = Scenes.CoinMaterials;
		gm.setting_Materials = Scenes.SettingMaterials;
		gm.gamePlay_Obj = Node(null, "GamePlay").gameObject;
		gm.mainCamera = Manager<Camera>().gameObject;
		// The store's price rows show on the diamond page: each slot's currency sign and price.
		gm.currencySign = new TextMesh[5];
		string[] prices = { "pilePrice", "pouchPrice", "bagPrice", "boxPrice", "cratePrice" };
		for (int i = 0; i < 5; i++) {
			Transform slot = Node(null, "Purchase/purchase_Obj/diamond_Anchor/" + (i + 1));
			gm.currencySign[i] = Node(slot, "Sign").GetComponent<TextMesh>();
			typeof(GameManager).GetField(prices[i]).SetValue(gm, Node(slot, "Price").GetComponent<TextMesh>());
		}
		// The player's picture: the texture every CPU and friend without a picture gets too.
		gm.profileSprite.sprite = Sprite.Create(new Texture2D(129, 129), new Rect(0, 0, 129, 129), new Vector2(0.5f, 0.5f), 100);
		Manager<MenuManager>().menu_Obj = Manager<MenuManager>().gameObject;
		// A text's renderer holds its font's material; the history texts take its texture.
		Node(null, "History/defaultText").GetComponent<MeshRenderer>().sharedMaterial = new Material();

		Transform poolRoot = Node(null, "CardSpawner");
		SpawnPool pool = new SpawnPool("CardSpawner", poolRoot);
		foreach (Component m in managers) m.GetType().GetField("spawnerTransform")?.SetValue(m, poolRoot);
		foreach (string line in Prefabs) {
			string[] p = line.Split('|');
			GameObject prefab = new GameObject(p[0]);
			foreach (string child in Words(p[1])) Node(prefab.transform, child);
			if (p[0] == "Card") {
				GameObject face = prefab.transform.Find("Card").gameObject;
				foreach (Type t in new[] { typeof(BoxCollider), typeof(Animation), typeof(tk2dSprite) }) face.AddComponent(t);
				face.AddComponent<Cards>().spawner = poolRoot;
			}
			pool.AddPrefab(prefab);
		}
	}

	static T Manager<T>() where T : Component
	{
		return (T)managers.First(m => m is T);
	}

	/// <summary>The words of a list; "1..3" stands for 1 2 3 (a trailing "-" goes to each).</summary>
	static IEnumerable<string> Words(string text)
	{
		foreach (string word in text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) {
			int dots = word.IndexOf("..");
			if (dots < 0) { yield return word; continue; }
			string last = word.Substring(dots + 2).TrimEnd('-');
			for (int i = int.Parse(word.Substring(0, dots)); i <= int.Parse(last); i++) yield return i + word.Substring(dots + 2 + last.Length);
		}
	}

	/// <summary>Finds or makes the objects along the path (from the scene's roots when parent is null).</summary>
	static Transform Node(Transform parent, string path)
	{
		foreach (string segment in path.Trim().Split('/')) {
			string name = segment.TrimEnd('-'), tag = null;
			int hash = name.IndexOf('#');
			if (hash >= 0) { tag = name.Substring(hash + 1); name = name.Substring(0, hash); }
			string field = name;
			int eq = name.IndexOf('=');
			if (eq >= 0) { field = name.Substring(0, eq); name = name.Substring(eq + 1); }

			Transform t = parent != null ? parent.Find(name)
				: Runtime.AllGameObjects().FirstOrDefault(o => o.transform.parent == null && o.name == name)?.transform ?? new GameObject(name).transform;
			if (tag != null) t.gameObject.tag = tag;
			if (segment.EndsWith("-")) t.gameObject.SetActive(false);
			if (name.StartsWith("btn_") || name.StartsWith("Chest_") || name.StartsWith("Input")) t.GetComponent<BoxCollider>().enabled = true;
			Join(t, field);
			parent = t;
		}
		return parent;
	}

	/// <summary>Sets the field of that name of the nearest manager above the object to it.</summary>
	static void Join(Transform t, string field)
	{
		for (Transform above = t.parent; above != null; above = above.parent) {
			foreach (Component m in managers.Where(c => c.transform == above)) {
				FieldInfo f = m.GetType().GetField(field);
				if (f == null || f.FieldType.IsArray) continue;
				f.SetValue(m, f.FieldType == typeof(GameObject) ? t.gameObject : (object)t.GetComponent(f.FieldType));
				return;
			}
		}
	}

	static void FillArray(string line)
	{
		string[] p = line.Split('|');
		string[] of = p[0].Split('.');
		Component owner = managers.First(m => m.gameObject.name == of[0]);
		FieldInfo field = owner.GetType().GetField(of[1]);
		Type type = field.FieldType.GetElementType();
		Transform parent = p[1].Length > 0 ? Node(owner.transform, p[1]) : owner.transform;
		List<string> names = Words(p[2]).ToList();
		Array array = Array.CreateInstance(type, names.Count);
		for (int i = 0; i < names.Count; i++) {
			if (!typeof(Component).IsAssignableFrom(type)) {
				UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
				asset.name = names[i];
				array.SetValue(asset, i);
				continue;
			}
			Transform element = Node(parent, names[i]);
			foreach (string child in Words(p[3])) Node(element, child);
			array.SetValue(element.GetComponent(type), i);
		}
		field.SetValue(owner, array);
	}
}
