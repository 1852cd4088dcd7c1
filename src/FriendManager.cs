using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The invite-code and friend screen, built from ZendeNexGamble.QueryGambleInvite. The friend list
/// scrolls on y; a row's btn_Opponent opens the opponentInfo bubble (TouchManager), whose
/// btn_friend_Info opens the detail page ("Info"). ZendeNexGamble answers the invite requests
/// with OnSendInviteSuccess, OnReceiveRewardSuccess and OnReceiveExtraRewardSuccess.
/// </summary>
public class FriendManager : MonoBehaviour {
	public GameObject				friend_Obj;
	public Animation				friend_Anim;

	public string					currentPage = "Friend";

	//Friend list
	public Transform				friendList_Transform;
	// Copied once per friend into friendList_Transform; it holds "Name", "Level" and
	// "btn_Opponent".
	public Transform				friendRow;
	public ZendeNexGamble.Friend[]	friend;
	public List<FriendProfilePics>	profilePics = new List<FriendProfilePics>();
	public float					goal;
	private float					rowHeight = 1f;
	private float					boundaryMargin = 0.5f;

	//Invite code
	public TextMesh					inviteCode;
	public TextMesh					ownInviteCode;
	public TextMesh					rewardText;
	public TextMesh					extraText;
	public TouchScreenKeyboard		keyboard;
	public tk2dSprite				btn_Confirm_Sprite;

	//Selected friend
	public Transform				opponentInfo;
	public int						friendIndex;
	public int						friendLevel;
	public string					friendName;
	public string					friendAvatarFrame;
	public long						friendPlayed;
	public long						friendWin;
	public double					friendCoin;
	public TextMesh					nameText, levelText, coinText, winText, lostText, winRateText;
	public SpriteRenderer			friendSprite;

	void Awake() {
		// The screen starts closed.
		Close();
	}

	public void Initialization() {
		currentPage = "Friend";
		friend = ZendeNexGamble.GetInviteFriends;
		goal = 0;
		keyboard = null;
		inviteCode.text = string.Empty;
		opponentInfo.localScale = Vector3.zero;
		opponentInfo.gameObject.SetActive(false);
		friend_Obj.SetActive(true);
		friendList_Transform.gameObject.SetActive(true);

		Reset();

		friendList_Transform.localPosition = Vector3.zero;
		for (int i = 0; i < friend.Length; i++) {
			GameObject row = Instantiate(friendRow.gameObject) as GameObject;
			// Rows are named from 1; TouchManager reads the name back as the friend's index.
			row.name = (i + 1).ToString();
			row.transform.SetParent(friendList_Transform);
			row.transform.localPosition = new Vector3(0, -i * rowHeight, 0);
			row.SetActive(true);
			row.transform.FindChild("Name").GetComponent<TextMesh>().text = friend[i].name;
			row.transform.FindChild("Level").GetComponent<TextMesh>().text = friend[i].titleLevel.ToString();
		}

		friend_Anim.Play("Friend_In");
	}

	/// <summary>
	/// Shows the invite data: the player's own code and the rewards waiting to be collected.
	/// </summary>
	public void Reset() {
		ownInviteCode.text = ZendeNexGamble.GetInviteCode;
		rewardText.text = ZendeNexGamble.GetInviteRewardCount.ToString();
		extraText.text = ZendeNexGamble.GetInviteExtraCount.ToString();
	}

	/// <summary>
	/// Called every frame: takes the code typed on the keyboard and scrolls the list.
	/// </summary>
	public void UpdateInformation() {
		if (keyboard != null && keyboard.done) {
			inviteCode.text = keyboard.text;
			keyboard = null;
		}
		Motion(friendList_Transform);
	}

	/// <summary>
	/// With more rows than fit (five), the list scrolls up to the last one; a finger drags it a
	/// little past either end and on release it eases back.
	/// </summary>
	private void Motion(Transform main) {
		float maxBoundary = 0;
		if (friend.Length > 5) {
			maxBoundary = (friend.Length - 5) * rowHeight * GameManager.scale;
		}

		goal = Mathf.Clamp(goal, -boundaryMargin, maxBoundary + boundaryMargin);
		if (Input.touchCount > 0) {
			main.position = new Vector3(main.position.x, goal, main.position.z);
		} else {
			goal = Mathf.Clamp(goal, 0, maxBoundary);
			main.position = Vector3.Lerp(main.position, new Vector3(main.position.x, goal, main.position.z), Time.deltaTime * 10);
		}
	}

	public bool IsPlaying() {
		return friend_Anim.isPlaying;
	}

	public void Transition() {
		opponentInfo.localScale = Vector3.zero;
		opponentInfo.gameObject.SetActive(false);
		friend_Anim.Play("Friend_Out");
	}

	public void Close() {
		goal = 0;
		keyboard = null;
		foreach (Transform row in friendList_Transform) {
			Destroy(row.gameObject);
		}
		// The shared default texture stays; only downloaded pictures are destroyed.
		for (int i = 0; i < profilePics.Count; i++) {
			if (profilePics[i].image != null && profilePics[i].image != GameManager.originalTexture) {
				Destroy(profilePics[i].image);
			}
		}
		profilePics.Clear();
		friendRow.gameObject.SetActive(false);
		opponentInfo.gameObject.SetActive(false);
		friend_Obj.SetActive(false);
	}

	public void Info_In() {
		friend_Anim.Play("FriendInfo_In");
	}

	public void Info_Out() {
		friend_Anim.Play("FriendInfo_Out");
	}

	/// <summary>
	/// Fills the detail page from the friend TouchManager selected; the picture is the one the
	/// bubble shows.
	/// </summary>
	public void FriendInfo() {
		nameText.text = friendName;
		levelText.text = friendLevel.ToString();
		coinText.text = GameManager.CurrencyType(friendCoin);
		winText.text = friendWin.ToString() + GameManager.TextString("Others", "Win", GameManager.language_Type);
		lostText.text = (friendPlayed - friendWin).ToString() + GameManager.TextString("Others", "Lost", GameManager.language_Type);
		float winRate = 0;
		if (friendWin != 0 && friendPlayed != 0) {
			winRate = (float)friendWin / (float)friendPlayed * 100f;
		}
		winRateText.text = winRate.ToString("F0") + " % " + GameManager.TextString("Others", "WinRate", GameManager.language_Type);
		friendSprite.sprite = opponentInfo.FindChild("Profile").GetComponent<SpriteRenderer>().sprite;
		GameManager.purchase_Manager.ChangeAvatarFrame(friendSprite, friendAvatarFrame);
	}

	/// <summary>
	/// Downloads a friend's picture through GamePlayManager.LoadProfile (scaled to 129 by 129, the
	/// default picture for the default URL or an 8-pixel image) and caches it by friend name.
	/// </summary>
	public IEnumerator LoadProfile(string url, SpriteRenderer sprite, string name) {
		IEnumerator load = GameManager.gamePlay_Manager.LoadProfile(url, sprite);
		while (load.MoveNext()) {
			yield return load.Current;
		}
		if (sprite != null && sprite.sprite != null) {
			profilePics.Add(new FriendProfilePics(name, sprite.sprite.texture));
		}
	}

	private void OnSendInviteSuccess(bool isSuccess) {
		// TouchManager greyed the button while the code was being sent.
		btn_Confirm_Sprite.color = Color.white;
		if (isSuccess) {
			Reset();
		}
	}

	private void OnReceiveRewardSuccess(bool isSuccess) {
		if (isSuccess) {
			Reset();
		}
	}

	private void OnReceiveExtraRewardSuccess(bool isSuccess) {
		if (isSuccess) {
			Reset();
		}
	}
}
