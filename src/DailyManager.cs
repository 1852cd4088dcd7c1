using UnityEngine;

/// <summary>
/// The daily panel. Page.MainDaily shows the buttons to the other pages, Page.All the rules
/// (scrolled on y), Page.Coin and Page.Diamond a row of cards on how to earn coins or diamonds
/// (scrolled on x), each card with its btn_GoTo* shortcut. TouchManager drives goal and the
/// page buttons; a page change re-enters the scene through SceneTransition(Daily, Daily).
/// </summary>
public class DailyManager : MonoBehaviour {
	public GameObject	daily_Obj;
	public Animation	daily_Anim;

	public GameObject	main_Obj;			// Page.MainDaily
	public Transform	rules_Transform;	// Page.All
	public Transform	coin_Anchor;		// Page.Coin, its children are the cards
	public Transform	diamond_Anchor;		// Page.Diamond, its children are the cards

	public float		goal;
	// Set when the rules were opened from the tutorial prompt of a level; btn_Rules_Exit then
	// starts that level.
	public bool			enteredFromLevel;

	// How far the rules scroll up, in world units at scale 1.
	public float		rulesLength = 10f;

	private Page		page;
	private float		cardWidth = 5f;			// cards sit 5 units apart, three in view
	private float		boundaryMargin = 3f;	// how far a drag may overshoot either end

	void Awake() {
		// The panel starts closed.
		Close();
	}

	public void Initialization(Page inPage) {
		LanguageSetting();

		page = inPage;
		ShowPage(true);

		if (page == Page.MainDaily) {
			daily_Anim.Play("MainDaily_In");
		} else {
			daily_Anim.Play("Daily_In");
		}
	}

	public void UpdateInformation() {
		switch (page) {
		case Page.All:
			Motion(rules_Transform, false, 0, rulesLength * GameManager.scale);
			break;
		case Page.Coin:
			Motion(coin_Anchor, true, CardBoundary(coin_Anchor), 0);
			break;
		case Page.Diamond:
			Motion(diamond_Anchor, true, CardBoundary(diamond_Anchor), 0);
			break;
		}
	}

	/// <summary>
	/// The far end of a row of cards: three fit in view, so N cards scroll 5 * (N - 3) to the left.
	/// </summary>
	private float CardBoundary(Transform anchor) {
		if (anchor.childCount <= 3) {
			return 0;
		}
		return -cardWidth * (anchor.childCount - 3) * GameManager.scale;
	}

	/// <summary>
	/// With a finger down the list follows goal, overshooting the ends by up to boundaryMargin;
	/// released, goal is pulled back between min and max and the list eases to it.
	/// </summary>
	private void Motion(Transform main, bool horizontal, float min, float max) {
		goal = Mathf.Clamp(goal, min - boundaryMargin, max + boundaryMargin);

		Vector3 target;
		if (Input.touchCount > 0) {
			target = horizontal ? new Vector3(goal, main.position.y, main.position.z) : new Vector3(main.position.x, goal, main.position.z);
			main.position = target;
		} else {
			goal = Mathf.Clamp(goal, min, max);
			target = horizontal ? new Vector3(goal, main.position.y, main.position.z) : new Vector3(main.position.x, goal, main.position.z);
			main.position = Vector3.Lerp(main.position, target, Time.deltaTime * 10);
		}
	}

	public bool IsPlaying() {
		return daily_Anim.isPlaying;
	}

	public void Transition() {
		if (page == Page.MainDaily) {
			daily_Anim.Play("MainDaily_Out");
		} else {
			daily_Anim.Play("Daily_Out");
		}
	}

	public void Close() {
		ShowPage(false);
	}

	/// <summary>
	/// Scrolls every page back to its start and shows the panel with the current page, or hides it all.
	/// </summary>
	private void ShowPage(bool open) {
		goal = 0;
		rules_Transform.localPosition = Vector3.zero;
		coin_Anchor.localPosition = Vector3.zero;
		diamond_Anchor.localPosition = Vector3.zero;

		daily_Obj.SetActive(open);
		main_Obj.SetActive(open && page == Page.MainDaily);
		rules_Transform.gameObject.SetActive(open && page == Page.All);
		coin_Anchor.gameObject.SetActive(open && page == Page.Coin);
		diamond_Anchor.gameObject.SetActive(open && page == Page.Diamond);
	}

	/// <summary>
	/// Each card named like a child of the "Daily" text table ("Coin_1", "Diamond_2"...) gets its
	/// "Title" and "Content" text from it.
	/// </summary>
	private void LanguageSetting() {
		CardText(coin_Anchor);
		CardText(diamond_Anchor);
	}

	private void CardText(Transform anchor) {
		foreach (Transform card in anchor) {
			string title = GameManager.TextString(GameManager.DAILY, card.name, "Name_" + GameManager.language_Type);
			string content = GameManager.TextString(GameManager.DAILY, card.name, "Content_" + GameManager.language_Type);

			if (title != null) {
				card.FindChild("Title").GetComponent<TextMesh>().text = title;
			}
			if (content != null) {
				card.FindChild("Content").GetComponent<TextMesh>().text = GameManager.TextBreak(content);
			}
		}
	}
}
