/*
 * Runs the leaderboard screen. Initialization builds the coin ranking and plays the intro
 * animation, and ResetList clears and respawns up to 100 pooled rows for whichever tab is chosen.
 * UpdateInformation drives scrolling through Motion and loads avatars only for rows that have
 * become visible. Downloaded textures go into the profilePics cache, keyed by player uid, so
 * UpdateProfile and OpponentInfo can reuse them; Close destroys them and despawns every row. The
 * tab field must match the ranking data passed to ResetList, because later lookups use it to
 * choose the data again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class LeaderboardsManager : MonoBehaviour {

	/// <summary>
	/// Parent of the spawned rows; Motion scrolls it by moving its y position toward goal.
	/// </summary>
	public Transform rankList_Transform;
	/// <summary>
	/// Tab buttons, matched by GameObject name in ResetButton (for example "btn_Coin").
	/// </summary>
	public Transform[] leaderboards_Transforms;
	public GameObject leaderboards_Obj;
	public Animation leaderboards_Anim;
	
	//Rank List
	public List<Transform> rankList_Transforms = new List<Transform>();
	
	//Leaderboards
	private float maxBoundary;
	/// <summary>
	/// Target y for the row container; Motion clamps it and eases the list toward it, and ResetList
	/// and Close set it back to 0.
	/// </summary>
	public float goal;
	/// <summary>
	/// Number of rows actually spawned, capped at 100 even when the ranking holds more entries.
	/// </summary>
	public int leaderboardsCounts;
	/// <summary>
	/// Every row shares these materials, so changing their texture or color in ChangeTextAndMat or
	/// ResetList affects all rows at once.
	/// </summary>
	public Material darkMaterial, lightMaterial, levelMaterial;
	/// <summary>
	/// Holds "Name", "Rank" and "Value" children that show the local player's own entry.
	/// </summary>
	public Transform selfTexts;
	
	//Tab
	public Tab tab;
    private Color dark = new Color(0.157f, 0.000f, 0.000f, 1.000f);
    private Color lightColor = new Color(0.961f, 0.882f, 0.667f, 1.000f);

    public Transform opponentInfo;
	
	// Use this for initialization
	void Awake () {
		// Runs before Start so the layout is adjusted before the screen is first shown.
		GameManager.ResolutionCheck(resolution_Transforms);
        darkMaterial.color = dark;
        lightMaterial.color = lightColor;
        
	}
	
	void Start(){
        // Fallback avatar built from the shared original texture, with a centered pivot and 100
        // pixels per unit; rows show it until a real picture loads.
        DefaultSprite = UnityEngine.Sprite.Create(GameManager.originalTexture, new Rect(0, 0, (float)GameManager.originalTexture.width, (float)GameManager.originalTexture.height), new Vector2(0.5f, 0.5f), 100);
	}

	public string currentPage = "Leaderboard";
	/// <summary>
	/// Resets per-session state and always opens on the coin tab; profilePics is recreated here, so
	/// any cache left from a previous session is dropped.
	/// </summary>
	public void Initialization () {
		currentPage = "Leaderboard";
        profilePics = new List<ProfilePics>();
        leaderboardsCounts = 0;
		leaderboards_Obj.SetActive(true);
        // Moves the opponent panel's grandparent under this object's parent, then hides it until
        // OpponentInfo fills it.
        opponentInfo.parent.parent = transform.parent;
        opponentInfo.gameObject.SetActive(false);
        rankList_Transforms = new List<Transform>();
        ResetList(Tab.Coin, ZendeNexGamble.RankingCoin.rankingDatas, ZendeNexGamble.RankingCoin);
        
		leaderboards_Anim.Play("Leaderboards_In");
	}
	
	public void Info_In(){
		leaderboards_Anim.Play("LeaderboardInfo_In");
	}
	
	public void Info_Out(){
		leaderboards_Anim.Play("LeaderboardInfo_Out");
	}
	
	public void Transition(){
		// Collapses the opponent panel to zero scale and hides it before the exit animation plays.
		GameManager.game_Manager.LoadingAnimation(false);
        opponentInfo.localScale = Vector3.zero;
        opponentInfo.gameObject.SetActive(false);
		leaderboards_Anim.Play("Leaderboards_Out");
	}
	
	public void Close () {
        // Clears the count of in-flight downloads so the next session can start up to four loads
        // again.
        loadingQueue = 0;
        goal = 0;
        for (int i = 0; i < profilePics.Count; i++)
        {
            // The shared original texture is skipped because it is referenced by the game manager
            // and by DefaultSprite; only downloaded textures are destroyed.
            if (profilePics[i].image != null && profilePics[i].image != GameManager.originalTexture)
            {
                Destroy(profilePics[i].image);
            }
        }
        // The outer loop repeats until no child is left, because moving children to another parent
        // while enumerating them can leave some behind in a single pass.
        while (rankList_Transform.childCount > 0){
			foreach (Transform a in rankList_Transform){
				a.parent = spawnerTransform;
				rankList_Transforms.Remove(a);
				PathologicalGames.PoolManager.Pools["CardSpawner"].Despawn(a);
			}
		}
        profilePics.Clear();
        // Forces a collection after the downloaded textures and sprites have been released.
        System.GC.Collect();
		leaderboards_Obj.SetActive(false);
	}

	public bool IsPlaying () {
		return leaderboards_Anim.isPlaying;
	}
	
	/// <summary>
	/// Puts the named button in its pressed state (sprite name plus "_Press", sorting order 18),
	/// shows its "On" children with localized text and hides "Off" ones. Every other button returns
	/// to its base sprite at order 2 with "Off" text shown. "btn_Village" is left untouched unless
	/// it is the one named.
	/// </summary>
	private void ResetButton(string name){
		foreach (Transform leaderboards_Transform in leaderboards_Transforms){
			if (leaderboards_Transform.name == name){
				leaderboards_Transform.GetComponent<tk2dSprite>().SetSprite(name+"_Press");
				leaderboards_Transform.GetComponent<tk2dSprite>().SortingOrder = 18;
				foreach (Transform child in leaderboards_Transform){
					switch(child.tag){
					case "On":
						child.gameObject.SetActive(true);
                        ChangeText(child, GameManager.TextString("Others", name, GameManager.language_Type));
						break;
					case "Off":
						child.gameObject.SetActive(false);
						break;
					default:
						child.gameObject.SetActive(true);
						break;
					}
				}
			} else {
                if (leaderboards_Transform.name != "btn_Village")
                {
                    leaderboards_Transform.GetComponent<tk2dSprite>().SetSprite(leaderboards_Transform.name);
                    leaderboards_Transform.GetComponent<tk2dSprite>().SortingOrder = 2;
                    foreach (Transform child in leaderboards_Transform)
                    {
                        switch (child.tag)
                        {
                            case "On":
                                child.gameObject.SetActive(false);
                                break;
                            case "Off":
                                child.gameObject.SetActive(true);
                                ChangeText(child, GameManager.TextString("Others", leaderboards_Transform.name, GameManager.language_Type));
                                break;
                            default:
                                child.gameObject.SetActive(false);
                                break;
                        }
                    }
				}

			}
		}
	}
	
    /// <summary>
    /// Rebuilds the whole list for one tab: it despawns old rows, highlights the tab button, fills
    /// the player's own row, then spawns one pooled row per entry. Rows are named by their 1-based
    /// rank, and UpdateProfile parses that name back into an index into rank. The rank array should
    /// be the rankingDatas of selfRank, because later lookups fetch data again through the tab
    /// field.
    /// </summary>
    public void ResetList(Tab tabs, ZendeNexGamble.Ranking.Data[] rank, ZendeNexGamble.Ranking selfRank)
    {
		while (rankList_Transform.childCount > 0){
			foreach (Transform a in rankList_Transform){
				a.parent = spawnerTransform;
				rankList_Transforms.Remove(a);
				PathologicalGames.PoolManager.Pools["CardSpawner"].Despawn(a);
			}
		}

        leaderboardsCounts = rank.Length;
        if (leaderboardsCounts > 100)
        {
            leaderboardsCounts = 100;
        }
        // Scrolls back to the top before the new rows are placed.
        rankList_Transform.localPosition = Vector3.zero;
        rankList_Transforms = new List<Transform>();
		
		switch (tabs){
		case Tab.Coin:
			ResetButton("btn_Coin");
			break;
		case Tab.Diamond:
			ResetButton("btn_Diamond");
			break;
		case Tab.Played:
			ResetButton("btn_Played");
			break;
		case Tab.Won:
			ResetButton("btn_Won");
			break;
		}

		// Stored after the button update; UpdateProfile, OpponentInfo and the Value column below
		// all read this field.
		tab = tabs;
		
		ChangeTextAndColor(selfTexts.FindChild("Name"), GameManager.gameSave.PlayerName, lightColor, dark);
        ChangeTextAndColor(selfTexts.FindChild("Rank"), selfRank.myRanking.ToString(), lightColor, dark);
        ChangeTextAndColor(selfTexts.FindChild("Value"), GameManager.CurrencyType(selfRank.myValue), lightColor, dark);
		
		// Lowest scroll point, so the last row can come into view; at most five rows need no
		// scrolling. For example, 10 rows give 0.4 + 5 × 1.19 = 6.35, scaled by GameManager.scale,
		// and 5 rows give 0.4.
		maxBoundary = 0.4f+(leaderboardsCounts-5)*1.19f;
		maxBoundary *= GameManager.scale;

		for (int a = 0; a < leaderboardsCounts; a++)
        {
            Transform rankList = PathologicalGames.PoolManager.Pools["CardSpawner"].Spawn("Leaderboard", rankList_Transform);
            rankList.name = (a + 1).ToString();
			rankList.localScale = new Vector3(1, 1, 1);
			// Rows sit 1.19 units apart starting at y 0.9: rank 1 is at 0.9 and rank 3 is at 0.9 −
			// 2.38 = −1.48.
			rankList.localPosition = new Vector3(0.1f, 0.9f-(1.19f*(a+1-1)), 0);
			rankList_Transforms.Add(rankList);
            foreach (Transform child in rankList){
				switch(child.name){
				case "Profile":
                    // Starts with the default avatar; UpdateProfile swaps in the real picture once
                    // the row is visible.
                    child.GetComponent<SpriteRenderer>().sprite = DefaultSprite;
                    GameManager.ChangeAvatarFrame(child.GetComponent<SpriteRenderer>(), rank[a].headFrame);
                break;
				case "Frame":
                    foreach (Transform frames in child){
                        // The player's own row gets a red frame whatever its place; other
                        // top-three rows are gold and the rest are black.
                        if ((a + 1) < 4)
                        {
                            if (selfRank.myRanking == a + 1)
                            {
                                frames.GetComponent<tk2dClippedSprite>().SetSprite("Rank_Buttom_Red");
                            }
                            else
                            {
                                frames.GetComponent<tk2dClippedSprite>().SetSprite("Rank_Buttom_Gold");
                            }
                        }              
                        else
                        {
                            if (selfRank.myRanking == a + 1)
                            {
                                frames.GetComponent<tk2dClippedSprite>().SetSprite("Rank_Buttom_Red");
                            }
                            else
                            {
                                frames.GetComponent<tk2dClippedSprite>().SetSprite("Rank_Buttom_Black");
                            }
                        }
					}
				break;
				case "Icon":
					// Only ranks 1 to 3 show a gold, silver or bronze medal; every other rank
					// hides the icon.
					switch((a+1)){
					default:
						child.gameObject.SetActive(false);
						break;
					case 1:
						child.gameObject.SetActive(true);
						child.GetComponent<tk2dSprite>().SetSprite("Rank_Gold");
						break;
					case 2:
						child.gameObject.SetActive(true);
						child.GetComponent<tk2dSprite>().SetSprite("Rank_Silver");
						break;
					case 3:
						child.gameObject.SetActive(true);
						child.GetComponent<tk2dSprite>().SetSprite("Rank_Bronze");
						break;
					}
				break;

				case "Texts":
                    foreach (Transform text in child)
                    {
						switch(text.name){
						case "Rank":
                            // The numeric rank is hidden for the top three because the medal icon
                            // takes its place.
                            if ((a + 1) > 3)
                            {
                                text.gameObject.SetActive(true);
							} else {
                                text.gameObject.SetActive(false);
							}
                            ChangeTextAndMat(text, rankList.name, lightMaterial, darkMaterial);
						break;
						case "Name":
                    // On gold top-three rows other than the player's own, the materials are
                    // swapped so the main text uses the dark material; all other rows use the
                    // light material with a dark child copy.
                    if ((a + 1) < 4)
                    {
                        if (selfRank.myRanking == a + 1)
                        {
                            ChangeTextAndMat(text, rank[a].name, lightMaterial, darkMaterial);
                        }
                        else
                        {
                            ChangeTextAndMat(text, rank[a].name, darkMaterial, lightMaterial);
                        }
                    }
							else
							{
                                ChangeTextAndMat(text, rank[a].name, lightMaterial, darkMaterial);
							}
						break;
						case "Value":
							// The Title tab shows the localized name of the title stored in value;
							// every other tab formats value as currency.
							if (tab == Tab.Title){
                                if ((a + 1) < 4)
                                {
                                    if (selfRank.myRanking == a + 1)
                                    {
                                        ChangeTextAndMat(text, GameManager.TextString("Title", "Title_" + rank[a].value, "Name_" + GameManager.language_Type), lightMaterial, darkMaterial);
                                    }
                                    else
                                    {
                                        ChangeTextAndMat(text, GameManager.TextString("Title", "Title_" + rank[a].value, "Name_" + GameManager.language_Type), darkMaterial, lightMaterial);
                                    }
                                }
                                else
                                {
                                    ChangeTextAndMat(text, GameManager.TextString("Title", "Title_" + rank[a].value, "Name_" + GameManager.language_Type), lightMaterial, darkMaterial);
                                }
                            }
                            else
                            {
                                if ((a + 1) < 4)
                                {
                                    string stringValue = string.Empty;
                                    stringValue = GameManager.CurrencyType(rank[a].value);
                                    if (selfRank.myRanking == a + 1)
                                    {
                                        ChangeTextAndMat(text, stringValue, lightMaterial, darkMaterial);
                                    }
                                    else
                                    {
                                        ChangeTextAndMat(text, stringValue, darkMaterial, lightMaterial);
							}
                                }
                                else
                                {
                                    string stringValue = string.Empty;
                                    stringValue = GameManager.CurrencyType(rank[a].value);
                                    ChangeTextAndMat(text, stringValue, lightMaterial, darkMaterial);
						break;
						}
                            }
                            break;
						case "Level":
                            // The level text uses the shared levelMaterial, taking its color from
                            // the TextMesh's current color.
                            levelMaterial.color = text.GetComponent<TextMesh>().color;
                            text.GetComponent<MeshRenderer>().sharedMaterial = levelMaterial;
                            text.GetComponent<TextMesh>().text = rank[a].titleLevel.ToString();
							break;
						}
					}
				break;
				}
			}
		}
		
		// Resets the scroll target so Motion eases the new list back to the top.
		goal = 0;
	}

    /// <summary>
    /// Fills the opponent panel from the opponent fields and the entry at opponentIndex in the
    /// current tab's ranking. Win, loss, draw and win-rate figures are derived from opponentWin and
    /// opponentPlayed, and the avatar comes from the profilePics cache, a download, or the default
    /// texture.
    /// </summary>
    public void OpponentInfo()
    {
        // Chooses the same ranking data that ResetList was given for the current tab;
        // opponentIndex indexes its rankingDatas.
        ZendeNexGamble.Ranking selfRank = default(ZendeNexGamble.Ranking);
        switch (tab)
        {
            case Tab.Coin:
                selfRank = ZendeNexGamble.RankingCoin;
                break;
            case Tab.Diamond:
                selfRank = ZendeNexGamble.RankingDiamond;
                break;
            case Tab.Played:
                selfRank = ZendeNexGamble.RankingPlay;
                break;
            case Tab.Won:
                selfRank = ZendeNexGamble.RankingWin;
                break;
        }
        levelText.text = opponentLevel.ToString();
        nameText.text = opponentName;
        if (opponentName.Length > 5)
        {
            // Long names shrink by one font size per character past five: an 8-character name gets
            // 35 − 3 = 32.
            nameText.fontSize = 35 - (opponentName.Length - 5);
        }
        else
        {
            nameText.fontSize = 35;
        }
        winText.text = opponentWin.ToString() + GameManager.TextString("Others", "Win", GameManager.language_Type);
        long lose = opponentPlayed - opponentWin;
        lostText.text = lose.ToString() + GameManager.TextString("Others", "Lost", GameManager.language_Type);
        long draw = opponentPlayed - (opponentWin + lose);
        drawText.text = draw.ToString() + GameManager.TextString("Others", "Draw", GameManager.language_Type);
        float best = 0;
        // The guard skips the division when no games were played; for example, 30 wins out of 40
        // gives 75, shown as "75 %".
        if (opponentWin != 0 && opponentPlayed != 0)
        {
            best = ((float)opponentWin / (float)opponentPlayed) * 100;
        }
        winRateText.text = best.ToString("F0") + " % " + GameManager.TextString("Others", "WinRate", GameManager.language_Type);
        coinText.text = GameManager.CurrencyType(opponentCoin);
        // Searches the cache by uid. A download or the default texture is used only after the last
        // entry has been checked without a match.
        if (profilePics.Count > 0)
        {
            bool isOnTheList = false;
            for (int i = 0; i < profilePics.Count; i++)
            {
                if (selfRank.rankingDatas[opponentIndex].uid == profilePics[i].id)
                {
                    // Builds a new sprite from the cached texture rather than reusing a sprite
                    // from a row.
                    Sprite TempSprite = UnityEngine.Sprite.Create(profilePics[i].image, new Rect(0, 0, profilePics[i].image.width, profilePics[i].image.height), new Vector2(0.5f, 0.5f), 100);
                    opponentSprite.sprite = TempSprite;
                    isOnTheList = true;
                }
                if (i == profilePics.Count - 1)
                {
                    if (!isOnTheList)
                    {
                        if (selfRank.rankingDatas[opponentIndex].imageURL != null)
                        {
                            StartCoroutine(LoadProfile(selfRank.rankingDatas[opponentIndex].imageURL, opponentSprite, selfRank.rankingDatas[opponentIndex].uid));
                        }
                        else
                        {
                            Sprite TempSprite = UnityEngine.Sprite.Create(GameManager.originalTexture, new Rect(0, 0, (float)GameManager.originalTexture.width, (float)GameManager.originalTexture.height), new Vector2(0.5f, 0.5f), 100);
                            opponentSprite.sprite = TempSprite;
                            // Caches the default texture under this uid so later lookups find it
                            // and do not try to download again.
                            profilePics.Add(new ProfilePics(selfRank.rankingDatas[opponentIndex].uid, GameManager.originalTexture));
                        }
                    }
                }
            }
        }
        else
        {
            if (selfRank.rankingDatas[opponentIndex].imageURL != null)
            {
                StartCoroutine(LoadProfile(selfRank.rankingDatas[opponentIndex].imageURL, opponentSprite, selfRank.rankingDatas[opponentIndex].uid));
            }
            else
            {
                Sprite TempSprite = UnityEngine.Sprite.Create(GameManager.originalTexture, new Rect(0, 0, (float)GameManager.originalTexture.width, (float)GameManager.originalTexture.height), new Vector2(0.5f, 0.5f), 100);
                opponentSprite.sprite = TempSprite;
                profilePics.Add(new ProfilePics(selfRank.rankingDatas[opponentIndex].uid, GameManager.originalTexture));
            }
        }
        ChangeText(Coin_Text, GameManager.TextString("Others", "Personal_Coins", GameManager.language_Type));
        ChangeText(Record_Text, GameManager.TextString("Others", "Personal_Stats", GameManager.language_Type));
        // Applied last so the frame matches the opponent's avatar frame string.
        GameManager.ChangeAvatarFrame(opponentSprite, opponentAvatarFrame);
    }
	
	/// <summary>
	/// Overscroll allowance; Motion lets goal go this far past either end before it snaps back.
	/// </summary>
	float boundaryMargin = 0.5f;
	/// <summary>
	/// Meant to run repeatedly while the screen is open: it first checks which rows need avatars,
	/// then advances the scroll.
	/// </summary>
	public void UpdateInformation () {
        UpdateProfile();
		Motion(rankList_Transform);
	}
	
	/// <summary>
	/// While a finger touches the screen, the container's y is set straight to goal within the
	/// overscroll margin. After release, goal is pulled back into 0 to maxBoundary (or to 0 when
	/// fewer than five rows exist), and the container eases there at Time.deltaTime × 10 per frame.
	/// </summary>
	private void Motion(Transform main){
		if (leaderboardsCounts >= 5){
			goal = Mathf.Clamp(goal, -boundaryMargin, maxBoundary + boundaryMargin);
		} else {
			goal = Mathf.Clamp(goal, -boundaryMargin, boundaryMargin);
		}

		if (Input.touchCount > 0){
			// Uses world position, so goal is a world-space y value, unlike the local positions
			// used for rows.
			main.position = new Vector3(main.position.x, goal, main.position.z);
		} else {
			if (goal > maxBoundary || goal > 0 || goal < 0){
				if (leaderboardsCounts >= 5){
					if (goal > maxBoundary){
						goal = maxBoundary;
					}
				} else {
					if (goal > 0){
						goal = 0;
					}
				}
				if (goal < 0){
					goal = 0;
				}
				main.position = Vector3.Lerp(main.position, new Vector3(main.position.x, goal, main.position.z), Time.deltaTime*10);
			} else {
				main.position = Vector3.Lerp(main.position, new Vector3(main.position.x, goal, main.position.z), Time.deltaTime*10);
			}
		}
	}
    
        /// <summary>
        /// Gives the root text mat_1 and its child text objects mat_2, first copying the root's
        /// current font texture into both shared materials so the glyphs still render.
        /// levelMaterial gets the same texture the first time it has none, since the Level column
        /// never passes through here.
        /// </summary>
        private void ChangeTextAndMat(Transform root, string text, Material mat_1, Material mat_2)
    {
        mat_1.mainTexture = root.GetComponent<MeshRenderer>().material.mainTexture;
        mat_2.mainTexture = root.GetComponent<MeshRenderer>().material.mainTexture;
        if ((levelMaterial.mainTexture == null))
        {
            levelMaterial.mainTexture = mat_1.mainTexture;
        }
        // Turns literal backslash-n sequences from text data into real line breaks.
        text = text.Replace("\\n", "\n");
        root.GetComponent<TextMesh>().text = text;
        root.GetComponent<MeshRenderer>().sharedMaterial = mat_1;
        foreach (Transform child in root)
        {
            child.GetComponent<TextMesh>().text = text;
            child.GetComponent<MeshRenderer>().sharedMaterial = mat_2;
        }
    }

    /// <summary>
    /// Same text handling as ChangeTextAndMat but colors the TextMesh directly, so no shared
    /// material changes; it is used for the player's own row.
    /// </summary>
    private void ChangeTextAndColor(Transform root, string text, Color color, Color childColor)
    {
        text = text.Replace("\\n", "\n");
        root.GetComponent<TextMesh>().text = text;
        root.GetComponent<TextMesh>().color = color;
        foreach (Transform child in root)
        {
            child.GetComponent<TextMesh>().text = text;
            child.GetComponent<TextMesh>().color = childColor;
        }
    }

    /// <summary>
    /// Sets the same text on the root and on each child so every copy stays in sync.
    /// </summary>
    private void ChangeText(Transform root, string text)
    {
        root.GetComponent<TextMesh>().text = text;
        foreach (Transform child in root)
        {
            child.GetComponent<TextMesh>().text = text;
        }
    }

    /// <summary>
    /// For each row that has just become visible, loads its avatar once: a row's local z starts at
    /// 0 and is set to −1 when handled, so later calls skip it. It uses the cached texture for its
    /// uid, otherwise starts a download, or falls back to the default when the URL is empty or
    /// equals the hard-coded URL. It also enables the row's opponent button only while the row is
    /// visible.
    /// </summary>
    public void UpdateProfile()
    {
        ZendeNexGamble.Ranking mainTab = default(ZendeNexGamble.Ranking);
        foreach (Transform child in rankList_Transforms)
        {
            if (child.FindChild("Profile").GetComponent<SpriteRenderer>().GetComponent<Renderer>().isVisible)
            {
                if (child.localPosition.z == 0)
                {
                    child.localPosition = new Vector3(child.localPosition.x, child.localPosition.y, -1);
                    switch (tab)
                    {
                        case Tab.Coin:
                            mainTab = ZendeNexGamble.RankingCoin;
                            break;
                        case Tab.Diamond:
                            mainTab = ZendeNexGamble.RankingDiamond;
                            break;
                        case Tab.Played:
                            mainTab = ZendeNexGamble.RankingPlay;
                            break;
                        case Tab.Won:
                            mainTab = ZendeNexGamble.RankingWin;
                            break;
                    }

                    // Row names are 1-based ranks set in ResetList, so "4" maps to index 3 in
                    // rankingDatas.
                    int id = int.Parse(child.name) - 1;
                    if (profilePics.Count > 0)
                    {
                        bool isOnTheList = false;
                        for (int i = 0; i < profilePics.Count; i++)
                        {
                            if (mainTab.rankingDatas[id].uid == profilePics[i].id)
                            {
                                Sprite TempSprite = UnityEngine.Sprite.Create(profilePics[i].image, new Rect(0, 0, profilePics[i].image.width, profilePics[i].image.height), new Vector2(0.5f, 0.5f), 100);
                                child.FindChild("Profile").GetComponent<SpriteRenderer>().sprite = TempSprite;
                                isOnTheList = true;
                            }
                            if (i == profilePics.Count - 1)
                            {
                                if (!isOnTheList)
                                {
                                    if (!string.IsNullOrEmpty(mainTab.rankingDatas[id].imageURL) && mainTab.rankingDatas[id].imageURL != "https://lh3.googleusercontent.com/-XdUIqdMkCWA/AAAAAAAAAAI/AAAAAAAAAAA/4252rscbv5M/photo.jpg")
                                    {
                                        // Starts a download only while loadingQueue is 3 or less,
                                        // so at most four run at once through here; LoadProfile
                                        // decrements it when a download finishes.
                                        if (loadingQueue <= 3)
                                        {
                                            StartCoroutine(LoadProfile(mainTab.rankingDatas[id].imageURL, child.FindChild("Profile").GetComponent<SpriteRenderer>(), mainTab.rankingDatas[id].uid));
                                            loadingQueue++;
                                        }
                                    }
                                    else
                                    {
                                        child.FindChild("Profile").GetComponent<SpriteRenderer>().sprite = DefaultSprite;
                                        profilePics.Add(new ProfilePics(mainTab.rankingDatas[id].uid, GameManager.originalTexture));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(mainTab.rankingDatas[id].imageURL) && mainTab.rankingDatas[id].imageURL != "https://lh3.googleusercontent.com/-XdUIqdMkCWA/AAAAAAAAAAI/AAAAAAAAAAA/4252rscbv5M/photo.jpg")
                        {
                            if (loadingQueue <= 3)
                            {
                                StartCoroutine(LoadProfile(mainTab.rankingDatas[id].imageURL, child.FindChild("Profile").GetComponent<SpriteRenderer>(), mainTab.rankingDatas[id].uid));
                                loadingQueue++;
                            }
                        }
                        else
                        {
                            child.FindChild("Profile").GetComponent<SpriteRenderer>().sprite = DefaultSprite;
                            profilePics.Add(new ProfilePics(mainTab.rankingDatas[id].uid, GameManager.originalTexture));
                        }
                    }
                }
            }
            // Enabling the collider only while the avatar is on screen keeps off-screen rows from
            // being tapped.
            if (child.FindChild("Profile").GetComponent<SpriteRenderer>().GetComponent<Renderer>().isVisible)
            {
                child.FindChild("btn_Leaderboard_Opponent").GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                if (!child.FindChild("Profile").GetComponent<SpriteRenderer>().GetComponent<Renderer>().isVisible)
                {
                    child.FindChild("btn_Leaderboard_Opponent").GetComponent<BoxCollider>().enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Count of downloads started from UpdateProfile; Close resets it to 0.
    /// </summary>
    private int loadingQueue = 0;
    Sprite DefaultSprite;
    /// <summary>
    /// Rows are moved under this transform before they are despawned back to the pool.
    /// </summary>
    public Transform spawnerTransform;
    /// <summary>
    /// Downloads an avatar with WWW and caches it by uid. A texture whose width and height both
    /// differ from 8 is scaled to 129×129 and used; otherwise the texture is destroyed and the
    /// shared default is cached instead. A null sprite still caches the result.
    /// </summary>
    public IEnumerator LoadProfile(string url, SpriteRenderer sprite, long id)
    {
        WWW www = new WWW(url);
        yield return www;
        // Profile Pic
        if (www.isDone)
        {
            Texture2D selfTexture = www.texture;
            www.Dispose();
            if (selfTexture.width != 8 && selfTexture.height != 8)
            {
                TextureScale.Bilinear(selfTexture, 129, 129);
                if (sprite != null)
                {
                    Sprite TempSprite = UnityEngine.Sprite.Create(selfTexture, new Rect(0, 0, (float)selfTexture.width, (float)selfTexture.height), new Vector2(0.5f, 0.5f), 100);
                    sprite.sprite = TempSprite;
                }
                profilePics.Add(new ProfilePics(id, selfTexture));
            }
            else
            {
                Destroy(selfTexture);
                if (sprite != null)
                {
                    sprite.sprite = DefaultSprite;
                }
                profilePics.Add(new ProfilePics(id, GameManager.originalTexture));
            }
            loadingQueue--;
        }
    }
    public Transform Coin_Text;
    public Transform Record_Text;
    /// <summary>
    /// Avatar cache of uid and texture pairs; entries may point at the shared original texture,
    /// which Close does not destroy.
    /// </summary>
    public List<ProfilePics> profilePics = new List<ProfilePics>();
    public TextMesh nameText, winText, lostText, drawText, winRateText, coinText, levelText;
    /// <summary>
    /// Index into the current tab's rankingDatas, used by OpponentInfo for the uid and image URL.
    /// </summary>
    public int opponentIndex;
    public string opponentName;
    public double opponentCoin;
    public long opponentWin, opponentPlayed;
    public int opponentLevel;
    public SpriteRenderer opponentSprite;
    public string opponentAvatarFrame;
    public Transform[] resolution_Transforms;
}
