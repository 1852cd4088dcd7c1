/*
 * Runs a menu panel with three pages: a main upgrade page, a coin exchange page, and a
 * horizontally scrolling strip of title cards. Initialization(page) fills localized text, sets up
 * the chosen page and plays its intro clip. Transition plays the matching outro, and Close
 * refreshes the cards and hides the panel. On the titles page, each UpdateInformation call moves
 * title_Anchor toward the shared goal x-position and fades the cards near the strip's edges
 * through ChangeAlpha and ChildAlpha. Start scales the boundary fields by GameManager.scale, so
 * positions computed before Start runs use unscaled values.
 */
using UnityEngine;


public class TitlesManager : MonoBehaviour
{
	/// <summary>
	/// Picks which intro clip the titles page plays; it is cleared after the first showing.
	/// </summary>
	bool isFirstTime = true;

	/// <summary>
	/// Spacing between title cards, which are laid out 5 units apart, and also the distance over
	/// which a card fades; multiplied by GameManager.scale in Start.
	/// </summary>
	float minBoundary = 5;
	/// <summary>
	/// Furthest the strip may scroll left; scaled in Start.
	/// </summary>
	float maxBoundary = -165;
	/// <summary>
	/// Start overwrites this with 1.5 × minBoundary, so the initializer has no effect once Start
	/// has run.
	/// </summary>
	float alphaBoundary = 7.5f;
	/// <summary>
	/// Overscroll allowance while dragging; Start does not scale it.
	/// </summary>
	float boundaryMargin = 3;
	/// <summary>
	/// Anchor x at or below which card 0 starts fading; each later card's threshold is minBoundary
	/// further left. Scaled in Start.
	/// </summary>
	float checkBoundary = 10;

	public GameObject title_Obj;
	public Animation title_Anim;
	public Transform title_Anchor;
	public Transform[] title_Transforms;

	[HideInInspector]
	public float goal;
	[HideInInspector]
	public string currentTitle;

	/// <summary>
	/// Page currently shown; Transition uses it to pick the outro, and UpdateInformation only acts
	/// while it is Titles.
	/// </summary>
	public Page upgradePage = Page.MainUpgrade;
	public Transform[] resolution_Transforms;
	public tk2dSprite iconSprite;
	public tk2dSprite[] localization_Sprites;
	public TextMesh[] localization_Texts;
	public TextMesh before_Coin;
	public TextMesh after_Coin;
	public tk2dSprite before_s_Sprite;
	public tk2dSprite after_s_Sprite;
	public tk2dSprite before_b_Sprite;
	public tk2dSprite after_b_Sprite;
	public GameObject coin_Obj;
	public GameObject max_Obj;
	public tk2dSprite[] arrow_Sprites;
	public Transform arrow_Transform;
	public Transform after_Transform;
	public Animation upgrade_Anim;
	public AudioSource button_AudioPlayer;

	void Start()
	{
		// Objects named Icon, Main or CoinUpgrade_Anchor get false as the second SceneResolution
		// argument; all others get true.
		for(int ui = 0; ui < resolution_Transforms.Length; ui++)
		{
			if(resolution_Transforms[ui].name != "Icon" && resolution_Transforms[ui].name != "Main" && resolution_Transforms[ui].name != "CoinUpgrade_Anchor")
				GameManager.SceneResolution(resolution_Transforms[ui], true);
			else
				GameManager.SceneResolution(resolution_Transforms[ui], false);
		}

		minBoundary *= GameManager.scale;
		maxBoundary *= GameManager.scale;
		checkBoundary *= GameManager.scale;

		// With scale 1 this gives 5 + 2.5 = 7.5; it must follow the scaling of minBoundary so both
		// stay in proportion.
		alphaBoundary = minBoundary + (minBoundary/2);
	}

	/// <summary>
	/// Sets up the requested page; it must run after Start so the goal and fade maths use scaled
	/// boundaries.
	/// </summary>
	public void Initialization(Page inPage)
	{
		LanguageSetting();

		title_Obj.SetActive(true);

		switch(inPage)
		{
			case Page.MainUpgrade:
				upgradePage = Page.MainUpgrade;
				title_Anchor.gameObject.SetActive(false);
				title_Anim.Play("MainUpgrade_In");

				GameManager.menu_Manager.icon_Obj.SetActive(true);
				iconSprite.gameObject.SetActive(false);
				break;
			case Page.CoinUpgrade:
				// Fills the before and after exchange display before the intro clip starts, so the
				// page opens with current values.
				ExchangeCheck();

				upgradePage = Page.CoinUpgrade;
				title_Anchor.gameObject.SetActive(false);
				title_Anim.Play("CoinUpgrade_In");

				GameManager.menu_Manager.icon_Obj.SetActive(false);
				iconSprite.gameObject.SetActive(true);
				iconSprite.SetSprite("Icon_Coin");
				break;
			case Page.Titles:
				upgradePage = Page.Titles;

				GameManager.menu_Manager.icon_Obj.SetActive(false);
				iconSprite.gameObject.SetActive(true);
				iconSprite.SetSprite("Titles_Icon");

				// Puts the current title's card at the strip's rest point; with scale 1 and
				// CurrentTitle 3, goal = 5 − 15 = −10.
				goal = minBoundary - ((int)GameManager.gameSave.CurrentTitle * minBoundary);

				// A first card still at −5 is treated as an unbuilt strip, so cards get laid out,
				// named and filled; otherwise only their state is refreshed through Reset.
				if(title_Transforms[0].localPosition.x == -5)
				{
					for(int i = 0; i < title_Transforms.Length; i++)
					{
						// Card i sits at x = −5 + 5i, and its name becomes the 1-based title
						// number.
						title_Transforms[i].localPosition = new Vector3(-5 + (i * 5f), 0.35f, 0);
						title_Transforms[i].name = (i + 1).ToString();

						UpdateText(title_Transforms[i].FindChild("Texts"), (i + 1));
						UpdateFrame(title_Transforms[i].FindChild("Frame").FindChild("Background").FindChild("Corners"), (i + 1));

						// Card states for CurrentTitle 3: cards 1–3 are white with the localized
						// received icon, card 4 is white with the upgrade button, and cards 5
						// onward are grey with neither.
						if((i + 1) <= (int)GameManager.gameSave.CurrentTitle)
						{
							ColorCheck(title_Transforms[i], Color.white);
							title_Transforms[i].FindChild("btn_TitleUpgrade").gameObject.SetActive(false);
							title_Transforms[i].FindChild("icon_Received").gameObject.SetActive(true);
							title_Transforms[i].FindChild("icon_Received").GetComponent<tk2dSprite>().SetSprite("icon_get_" + GameManager.language_Type);
						}
						else if((i + 1) == (int)GameManager.gameSave.CurrentTitle + 1)
						{
							ColorCheck(title_Transforms[i], Color.white);
							title_Transforms[i].FindChild("btn_TitleUpgrade").gameObject.SetActive(true);
							title_Transforms[i].FindChild("icon_Received").gameObject.SetActive(false);
						}
						else
						{
							ColorCheck(title_Transforms[i], Color.grey);
							title_Transforms[i].FindChild("btn_TitleUpgrade").gameObject.SetActive(false);
							title_Transforms[i].FindChild("icon_Received").gameObject.SetActive(false);
						}
					}

					// Applies the edge fades once for the anchor's current position. Card i is
					// paired with card i+2, so the loop stops two short of the end.
					for(int i = 0; i < title_Transforms.Length; i++)
					{
						if(i < title_Transforms.Length - 2)
						{
							if(title_Anchor.localPosition.x <= checkBoundary - (i * minBoundary))
							{
								ChangeAlpha(title_Anchor, title_Transforms[i], title_Transforms[i + 2],
									-1f * (i * minBoundary),
									alphaBoundary - (i * minBoundary));
							}
						}
					}
				}
				else
				{
					Reset();
				}

				// A later visit skips the full intro, snaps the anchor straight to goal, and
				// restarts each card's flip clip before the fades are recomputed.
				if(isFirstTime)
				{
					title_Anim.Play("Titles_In");
					isFirstTime = false;
				}
				else
				{
					title_Anim.Play("Titles_In_NotFirstTime");
					title_Anchor.localPosition = new Vector3(goal, 0, title_Anchor.localPosition.z);

					for(int i = 0; i < title_Transforms.Length; i++)
					{
						title_Transforms[i].GetComponent<Animation>().Stop();
						title_Transforms[i].GetComponent<Animation>().Play("Titles_Flip");
					}

					for(int i = 0; i < title_Transforms.Length; i++)
					{
						if(i < title_Transforms.Length - 2)
						{
							if(title_Anchor.localPosition.x <= checkBoundary - (i * minBoundary))
							{
								ChangeAlpha(title_Anchor, title_Transforms[i], title_Transforms[i + 2],
									-1f * (i * minBoundary),
									alphaBoundary - (i * minBoundary));
							}
						}
					}
				}
				break;
		}

		return;
	}

	public void UpgradeCoin()
	{
		// Sets the scene state before the level and currency change.
		GameManager.sceneState = State.WaitingForUpgrade;

		// CurrencyLevel only rises while below 9; at 9 it is pinned to 9.
		if((int)GameManager.gameSave.CurrencyLevel < 9)
		{
			GameManager.gameSave.CurrencyLevel += 1;
		}
		else GameManager.gameSave.CurrencyLevel = 9;

		// The exchange divides the balance by 100000, for example 2,000,000,000 becomes 20,000.
		GameManager.gameSave.Currency = GameManager.gameSave.Currency / 100000d;
		// Runs after the change so the before and after display shows the new level and balance;
		// LanguageSetting then refreshes the level numbers in the labels.
		ExchangeCheck();

		LanguageSetting();

		GameManager.menu_Manager.UpdateCurrency(true, false);
		button_AudioPlayer.PlayOneShot(GameManager.game_Manager.effectClips[2]);
		upgrade_Anim.Play();

		GameManager.SaveGame();

		return;
	}

	/// <summary>
	/// Shows the current balance and level next to what an exchange would give, and sets the arrow
	/// button's look and collider.
	/// </summary>
	void ExchangeCheck()
	{
		before_Coin.text = GameManager.gameSave.Currency.ToString("N0");
		before_s_Sprite.SetSprite("s_coin_" + GameManager.gameSave.CurrencyLevel.ToString());
		before_b_Sprite.SetSprite("b_coin_" + GameManager.gameSave.CurrencyLevel.ToString());
		string outstring = string.Empty;

		if((int)GameManager.gameSave.CurrencyLevel < 9)
		{
			coin_Obj.SetActive(true);
			max_Obj.SetActive(false);

			// The after side shows the next level, or stays at 9 once the cap is reached.
			outstring = ((int)GameManager.gameSave.CurrencyLevel + 1).ToString();
		}
		else
		{
			coin_Obj.SetActive(false);
			max_Obj.SetActive(true);

			outstring = "9";
		}

		after_s_Sprite.SetSprite("s_coin_" + outstring);
		after_b_Sprite.SetSprite("b_coin_" + outstring);

		// Three display states follow: at least 1,000,000,000 and below level 9 makes the arrow
		// active and white; at least that much at level 9 greys the arrow and disables its
		// collider; any smaller balance greys both the arrow and the after side.
		if(GameManager.gameSave.Currency >= 1000000000)
		{
			if((int)GameManager.gameSave.CurrencyLevel < 9)
			{
				arrow_Transform.GetComponent<Animation>().Play("Arrow_Active");

				for(int i = 0; i < arrow_Sprites.Length; i++)
					arrow_Sprites[i].color = Color.white;

				ColorCheck(after_Transform, Color.white);

				arrow_Transform.GetComponent<BoxCollider>().enabled = true;

				// Preview of the balance after exchange, e.g. 1,500,000,000 shows as 15,000.
				double tempValue = GameManager.gameSave.Currency / 100000;
				after_Coin.text = tempValue.ToString("N0");
			}
			else
			{
				arrow_Transform.GetComponent<Animation>().Stop();
				// Stopping the pulse clip can leave a partial scale, so the scale is set back to
				// 1.
				arrow_Transform.localScale = new Vector3(1f, 1f, 1f);

				for(int i = 0; i < arrow_Sprites.Length; i++)
					arrow_Sprites[i].color = Color.grey;

				ColorCheck(after_Transform, Color.white);

				arrow_Transform.GetComponent<BoxCollider>().enabled = false;
				after_Coin.text = "0";
			}
		}
		else
		{
			arrow_Transform.GetComponent<Animation>().Stop();
			arrow_Transform.localScale = new Vector3(1f, 1f, 1f);

			for(int i = 0; i < arrow_Sprites.Length; i++)
				arrow_Sprites[i].color = Color.grey;

			ColorCheck(after_Transform, Color.grey);

			arrow_Transform.GetComponent<BoxCollider>().enabled = true;
			after_Coin.text = "0";
		}

		return;
	}

	public void Reset()
	{
		// Walks a fixed 35 cards, so title_Transforms needs at least 35 entries; the state rules
		// match the ones in Initialization.
		for(int i = 0; i < 35; i++)
		{
			if((i + 1) <= (int)GameManager.gameSave.CurrentTitle)
			{
				ColorCheck(title_Transforms[i], Color.white);
				title_Transforms[i].FindChild("btn_TitleUpgrade").gameObject.SetActive(false);
				title_Transforms[i].FindChild("icon_Received").gameObject.SetActive(true);
				title_Transforms[i].FindChild("icon_Received").GetComponent<tk2dSprite>().SetSprite("icon_get_" + GameManager.language_Type);
			}
			else if((i + 1) == (int)GameManager.gameSave.CurrentTitle + 1)
			{
				ColorCheck(title_Transforms[i], Color.white);
				title_Transforms[i].FindChild("btn_TitleUpgrade").gameObject.SetActive(true);
				title_Transforms[i].FindChild("icon_Received").gameObject.SetActive(false);
			}
			else
			{
				ColorCheck(title_Transforms[i], Color.grey);
				title_Transforms[i].FindChild("btn_TitleUpgrade").gameObject.SetActive(false);
				title_Transforms[i].FindChild("icon_Received").gameObject.SetActive(false);
			}
		}

		// This uses the scaled card width, matching the goal set in Initialization.
		goal = minBoundary - ((int)GameManager.gameSave.CurrentTitle * minBoundary);

		// Recomputes the edge fades for the anchor's current position after the states and colors
		// change.
		for(int i = 0; i < title_Transforms.Length; i++)
		{
			if(i < title_Transforms.Length - 2)
			{
				if(title_Anchor.localPosition.x <= checkBoundary - (i * minBoundary))
				{
					ChangeAlpha(title_Anchor, title_Transforms[i], title_Transforms[i + 2],
						-1f * (i * minBoundary),
						alphaBoundary - (i * minBoundary));
				}
			}
		}
	}

	public bool IsPlaying()
	{
		// True while any clip on the title animation is playing.
		return title_Anim.isPlaying;
	}

	public void Transition()
	{
		switch(upgradePage)
		{
			case Page.MainUpgrade:
				title_Anim.Play("MainUpgrade_Out");
				break;
			case Page.Titles:
				title_Anim.Play("Titles_Out");
				break;
			case Page.CoinUpgrade:
				title_Anim.Play("CoinUpgrade_Out");
				break;
		}

		// Hides the page icon and brings back the menu's own icon, undoing what Initialization did
		// for the coin and titles pages.
		iconSprite.gameObject.SetActive(false);
		GameManager.menu_Manager.icon_Obj.SetActive(true);
	}

	public void Close()
	{
		goal = minBoundary - ((int)GameManager.gameSave.CurrentTitle * minBoundary);
		// Reset also recomputes goal and refreshes every card before the panel is hidden.
		Reset();

		title_Obj.SetActive(false);
		upgrade_Anim.Stop();
	}

	/// <summary>
	/// Per-frame step for the titles page; no other page does anything here.
	/// </summary>
	public void UpdateInformation()
	{
		switch(upgradePage)
		{
			case Page.Titles:
				int i;

				// With scale 1, goal is held in −168..3 while dragging, and the release branch
				// below then pulls it back to −165..0.
				goal = Mathf.Clamp(goal, maxBoundary - boundaryMargin, boundaryMargin);

				if(Input.touchCount > 0)
				{
					// While touching, the anchor's world x follows goal directly, with no
					// smoothing.
					title_Anchor.position = new Vector3(goal, title_Anchor.position.y, title_Anchor.position.z);
				}
				else
				{
					if(goal < maxBoundary || goal > 0)
					{
						if(goal < maxBoundary)
						{
							goal = maxBoundary;
						}
						else if(goal > 0)
						{
							goal = 0;
						}

						// Once released, an out-of-range goal is first moved to the nearest edge
						// and the anchor then eases toward it at a rate of deltaTime × 10. The
						// in-range branch eases the same way.
						title_Anchor.position = Vector3.Lerp(title_Anchor.position,
							new Vector3(goal, title_Anchor.position.y, title_Anchor.position.z), Time.deltaTime * 10);
					}
					else
					{
						title_Anchor.position = Vector3.Lerp(title_Anchor.position,
							new Vector3(goal, title_Anchor.position.y, title_Anchor.position.z), Time.deltaTime * 10);
					}
				}

				for(i = 0; i < title_Transforms.Length; i++)
				{
					if(i < title_Transforms.Length - 2)
					{
						if(title_Anchor.localPosition.x <= checkBoundary - (i * minBoundary))
						{
							// Fixed anchor-x bands, each 25 units wide, choose which cards are
							// faded: below −27 only cards past index 5, below −52 past 10, and so
							// on. Above −27 only cards 0–5 are handled.
							if(title_Anchor.localPosition.x <= -27f && title_Anchor.localPosition.x > -52f)
							{
								if(i > 5)
								{
									ChangeAlpha(title_Anchor, title_Transforms[i], title_Transforms[i + 2],
										-1f * (i * minBoundary),
										alphaBoundary - (i * minBoundary));
								}
							}
							else if(title_Anchor.localPosition.x <= -52f && title_Anchor.localPosition.x > -77f)
							{
								if(i > 10)
								{
									ChangeAlpha(title_Anchor, title_Transforms[i], title_Transforms[i + 2], 
										-1f * (i * minBoundary), 
										alphaBoundary - (i * minBoundary));
								}
							}
							else if(title_Anchor.localPosition.x <= -77f && title_Anchor.localPosition.x > -102f)
							{
								if(i > 15)
								{
									ChangeAlpha(title_Anchor, title_Transforms[i], title_Transforms[i + 2], 
										-1f * (i * minBoundary), 
										alphaBoundary - (i * minBoundary));
								}
							}
							else if(title_Anchor.localPosition.x <= -102f && title_Anchor.localPosition.x > -127f)
							{
								if(i > 20)
								{
									ChangeAlpha(title_Anchor, title_Transforms[i], title_Transforms[i + 2], 
										-1f * (i * minBoundary), 
										alphaBoundary - (i * minBoundary));
								}
							}
							else if(title_Anchor.localPosition.x <= -127f)
							{
								if(i > 25)
								{
									ChangeAlpha(title_Anchor, title_Transforms[i], title_Transforms[i + 2], 
										-1f * (i * minBoundary), 
										alphaBoundary - (i * minBoundary));
								}
							}
							else
							{
								if(i <= 5)
								{
									ChangeAlpha(title_Anchor, title_Transforms[i], title_Transforms[i + 2], 
										-1f * (i * minBoundary), 
										alphaBoundary - (i * minBoundary));
								}
							}
						}
					}
				}
				break;
		}

		return;
	}

	/// <summary>
	/// Generic form of the scroll and fade step for any strip. It indexes list[i + 2] for every i
	/// below list.Length − value, so value must be at least 2.
	/// </summary>
	void Motion(Transform main, Transform[] list, int value)
	{
		// Left scroll limit from the card count, e.g. 35 cards at scale 1 gives −160.
		float min = -5f * (list.Length - 3);
		min *= GameManager.scale;

		goal = Mathf.Clamp(goal, min - boundaryMargin, boundaryMargin);

		if(Input.touchCount > 0)
		{
			main.position = new Vector3(goal, main.position.y, main.position.z);
		}
		else
		{
			if(goal < min || goal > 0)
			{
				if(goal < min)
				{
					goal = min;
				}
				else if(goal > 0)
				{
					goal = 0;
				}

				main.position = Vector3.Lerp(main.position, new Vector3(goal, 
					main.position.y, main.position.z), Time.deltaTime * 10);
			}
			else
			{
				main.position = Vector3.Lerp(main.position, 
					new Vector3(goal, main.position.y, main.position.z), Time.deltaTime * 10f);
			}
		}

		for(int i = 0; i < list.Length; i++)
		{
			if(i < list.Length - value)
			{
				if(main.localPosition.x <= checkBoundary - (i * minBoundary))
					ChangeAlpha(main, list[i], list[i + 2],
						-1f * (i * minBoundary),
						alphaBoundary - (i * minBoundary));
			}
		}
	}

	void LanguageSetting()
	{
		// Each localized sprite's image name is its object name followed by the language type.
		for(int i = 0; i < localization_Sprites.Length; i++)
		{
			string imageName = localization_Sprites[i].transform.name;
			localization_Sprites[i].SetSprite(imageName + GameManager.language_Type);
		}

		for(int i = 0; i < localization_Texts.Length; i++)
		{
			Transform main = localization_Texts[i].transform;

			switch(main.name)
			{
				default:
					// Default texts use the parent's name as the key in the CoinUpgrade table.
					localization_Texts[i].text = GameManager.TextString("CoinUpgrade", main.parent.name, 
						GameManager.language_Type);
					break;
				case "Before":
					string before_String = GameManager.TextString("CoinUpgrade", main.parent.name, 
						GameManager.language_Type);
					// The Before label ends with the current level; After ends with the next
					// level, or X at the cap of 9.
					before_String += GameManager.gameSave.CurrencyLevel.ToString();

					ChildText(main, before_String);
					break;
				case "After":
					string after_String = GameManager.TextString("CoinUpgrade", main.parent.name, 
						GameManager.language_Type);

					string temp = string.Empty;

					if((int)GameManager.gameSave.CurrencyLevel < 9)
					{
						temp = ((int)GameManager.gameSave.CurrencyLevel + 1).ToString();
					}
					else temp = "X";

					after_String += temp;
					ChildText(main, after_String);
					break;
				case "Exchange":
					string exchange_String = GameManager.TextString("CoinUpgrade", main.name, 
						GameManager.language_Type);
					
					ChildText(main, exchange_String);
					break;
				case "Awesome":
					string awesome_String = GameManager.TextString("CoinUpgrade", main.name, 
						GameManager.language_Type);

					ChildText(main, awesome_String);
					break;
				case "Body":
					string max_String = GameManager.TextString("CoinUpgrade", "Max", 
						GameManager.language_Type);
					// The table stores line breaks as a literal backslash-n sequence, which
					// becomes a real newline here.
					max_String = max_String.Replace("\\n", "\n");
					
					ChildText(main, max_String);
					break;
			}
		}

		return;
	}

	/// <summary>
	/// Chooses the frame art by title number: 1–6 frame1, 7–12 frame2, 13–18 frame3, 19–24 frame4,
	/// 25–29 frame5, 30–34 frame6, 35 and above frame7 with Middle shown. For example, 20 gets
	/// mid_frame4.
	/// </summary>
	void UpdateFrame(Transform root, int index)
	{
		if(root.parent.FindChild("Middle") != null)
		{
			root.parent.FindChild("Middle").gameObject.SetActive(false);
		}

		// Every ribbon is reset to the same sprite whatever the index.
		Transform ribbons = root.parent.parent.FindChild("Ribbons");

		foreach(Transform child in ribbons)
		{
			child.GetComponent<tk2dSprite>().SetSprite("mid_ribbons");
		}

		if(index <= 6)
		{
			foreach(Transform child in root)
			{
				child.GetComponent<tk2dSprite>().SetSprite("mid_frame1");
				child.GetComponent<tk2dSprite>().SortingOrder = 2;
			}
		}

		if(index > 6 && index <= 12)
		{
			foreach(Transform child in root)
			{
				child.GetComponent<tk2dSprite>().SetSprite("mid_frame2");
				child.GetComponent<tk2dSprite>().SortingOrder = 2;
			}
		}

		if(index > 12 && index <= 18)
		{
			foreach(Transform child in root)
			{
				child.GetComponent<tk2dSprite>().SetSprite("mid_frame3");
				child.GetComponent<tk2dSprite>().SortingOrder = 2;
			}
		}

		if(index > 18 && index <= 24)
		{
			foreach(Transform child in root)
			{
				child.GetComponent<tk2dSprite>().SetSprite("mid_frame4");
				child.GetComponent<tk2dSprite>().SortingOrder = 2;
			}
		}

		if(index > 24 && index <= 29)
		{
			foreach(Transform child in root)
			{
				child.GetComponent<tk2dSprite>().SetSprite("mid_frame5");
				child.GetComponent<tk2dSprite>().SortingOrder = 2;
			}
		}

		// Sorting order 2 is only set for tiers 1–5; tiers 6 and 7 keep whatever order the sprites
		// already had.
		if(index >= 30 && index < 35)
		{
			foreach(Transform child in root)
			{
				child.GetComponent<tk2dSprite>().SetSprite("mid_frame6");
			}
		}
		else if(index >= 35)
		{
			// Index 35 and above needs a Middle sibling, since this lookup has no null check,
			// unlike the one at the top.
			root.parent.FindChild("Middle").gameObject.SetActive(true);

			foreach(Transform child in root)
			{
				child.GetComponent<tk2dSprite>().SetSprite("mid_frame7");
			}
		}

		return;
	}

	void UpdateText(Transform root, int index)
	{
		foreach(Transform child in root)
		{
			// Sets the purchase button's label on every pass of the loop, including its child text
			// meshes.
			Transform button_Upgrade = root.parent.FindChild("btn_TitleUpgrade").FindChild("btn_Purchase").FindChild("Text");
			button_Upgrade.GetComponent<TextMesh>().text = GameManager.TextString("Title", "Button", "Name_" + GameManager.language_Type);

			foreach(Transform child2 in button_Upgrade)
			{
				child2.GetComponent<TextMesh>().text = GameManager.TextString("Title", "Button", "Name_" + GameManager.language_Type);
			}

			switch(child.name)
			{
				case "Name":
					child.GetComponent<TextMesh>().text = GameManager.TextString("Title", 
						"Title_" + index.ToString(), "Name_" + GameManager.language_Type);

					// A literal backslash-n in a name means two lines, so the line spacing is
					// tightened to 0.7 before the sequence is turned into a newline.
					if(child.GetComponent<TextMesh>().text.Contains("\\n"))
					{
						child.GetComponent<TextMesh>().lineSpacing = 0.7f;
					}
					else child.GetComponent<TextMesh>().lineSpacing = 1;

					child.GetComponent<TextMesh>().text = child.GetComponent<TextMesh>().text.Replace("\\n", "\n");
					break;
				case "Upgrade":
					child.GetComponent<TextMesh>().text = GameManager.TextString("Title", "Cost", "Name_" + GameManager.language_Type);
					break;
				case "Contents":
					string contents_String = GameManager.TextString("Title", "Win_Bonus", "Name_" + GameManager.language_Type);
					string divider = " ";

					// The effect value is a fraction turned into a percent, e.g. "0.05" becomes
					// "Win bonus text 5%".
					float contents_Value = float.Parse(GameManager.TextString("Title", "Title_" + index.ToString(), "Effect")) * 100;

					string outString = contents_String + divider + contents_Value.ToString() + "%";

					ChildText(child, outString);
					break;
				case "Price":
					string price_String = string.Empty;
					child.gameObject.SetActive(true);

					// Coin price takes priority over diamond price; the diamond branch also swaps
					// the icon. When both are 0, the price object is hidden and its text set to
					// empty.
					if(long.Parse(GameManager.TextString("Title", 
						"Title_" + index.ToString(), "Coin")) > 0)
					{
						price_String = GameManager.CurrencyType((double)(long.Parse(GameManager.TextString("Title", 
							"Title_" + index.ToString(), "Coin"))));
					}
					else if(int.Parse(GameManager.TextString("Title", "Title_" + index.ToString(), "Diamond")) > 0)
					{
						child.FindChild("Icon").GetComponent<tk2dSprite>().SetSprite("icon_s_diamond");

						price_String = GameManager.CurrencyType((double)(int.Parse(GameManager.TextString("Title", 
							"Title_" + index.ToString(), "Diamond"))));
					}
					else if(long.Parse(GameManager.TextString("Title", 
						"Title_" + index.ToString(), "Coin")) == 0 && int.Parse(GameManager.TextString("Title", 
							"Title_" + index.ToString(), "Diamond")) == 0)
					{
						child.gameObject.SetActive(false);
					}

					ChildText(child, price_String);
					break;
			}
		}

		return;
	}

	/// <summary>
	/// Recolors every descendant's tk2d sprite, sliced sprite and clipped sprite, but not the root
	/// itself or any TextMesh.
	/// </summary>
	void ColorCheck(Transform root, Color color)
	{
		foreach(Transform child in root)
		{
			if(child.GetComponent<tk2dSprite>() != null)
			{
				tk2dSprite temp = child.GetComponent<tk2dSprite>();
				temp.color = color;
			}

			if(child.GetComponent<tk2dSlicedSprite>() != null)
			{
				tk2dSlicedSprite temp = child.GetComponent<tk2dSlicedSprite>();
				temp.color = color;
			}

			if(child.GetComponent<tk2dClippedSprite>() != null)
			{
				tk2dClippedSprite temp = child.GetComponent<tk2dClippedSprite>();
				temp.color = color;
			}

			ColorCheck(child, color);
		}

		return;
	}

	/// <summary>
	/// Writes the text to the root and to every descendant outside subtrees named Icon; each such
	/// descendant needs a TextMesh.
	/// </summary>
	void ChildText(Transform root, string text)
	{
		root.GetComponent<TextMesh>().text = text;

		foreach(Transform child in root)
		{
			if(child.name != "Icon")
			{
				child.GetComponent<TextMesh>().text = text;
				ChildText(child, text);
			}
		}
	}

	/// <summary>
	/// Left alpha = 1 − (leftPoint − x) / minBoundary and right alpha = (rightPoint − x) /
	/// minBoundary. For pair 0 at scale 1 with anchor x = −2.5: left = 0.5 and right = 2, so values
	/// can go outside 0..1.
	/// </summary>
	void ChangeAlpha(Transform root, Transform left, Transform right, float leftPoint, float rightPoint)
	{
		ChildAlpha(left, 1 * (1 - ((leftPoint - (root.localPosition.x)) / minBoundary)));
		ChildAlpha(right, 1 * ((rightPoint - (root.localPosition.x)) / minBoundary));
	}

	/// <summary>
	/// Keeps each descendant's RGB and replaces only alpha; sliced sprites are clamped to 0..0.76,
	/// while other sprites and text take the raw value.
	/// </summary>
	void ChildAlpha(Transform root, float alpha)
	{
		foreach(Transform child in root)
		{
			if(child.GetComponent<tk2dSprite>() != null)
			{
				tk2dSprite temp = child.GetComponent<tk2dSprite>();
				temp.color = new Color(temp.color.r, temp.color.g, temp.color.b, alpha);
			}

			if(child.GetComponent<tk2dSlicedSprite>() != null)
			{
				tk2dSlicedSprite temp = child.GetComponent<tk2dSlicedSprite>();
				temp.color = new Color(temp.color.r, temp.color.g, temp.color.b, Mathf.Clamp(alpha, 0, 0.76f));
			}

			if(child.GetComponent<tk2dClippedSprite>() != null)
			{
				tk2dClippedSprite temp = child.GetComponent<tk2dClippedSprite>();
				temp.color = new Color(temp.color.r, temp.color.g, temp.color.b, alpha);
			}

			if(child.GetComponent<TextMesh>() != null)
			{
				TextMesh temp = child.GetComponent<TextMesh>();
				temp.color = new Color(temp.color.r, temp.color.g, temp.color.b, alpha);
			}

			ChildAlpha(child, alpha);
		}
	}
}
