/*
 * Drives a chest screen with a normal chest and a VIP chest. Initialization reads both cooldowns
 * from ZendeNexGamble, picks each chest's ChestState and plays the intro animation. OpenChest
 * sends a server request whose result reaches OnSuccess, which marks that chest opened and pays
 * its reward. Each call to Listening advances both chests through ChestListen, which works on
 * copies of a state pair and writes them back to the normal or VIP fields. Three seconds after an
 * opened chest starts to sparkle, the scene is sent back to the menu.
 */
using System;
using UnityEngine;

public class ChestManager : MonoBehaviour
{
	public GameObject chest_Obj;
	public Animation chest_Anim;
	public Transform close_Transform;
	public Transform open_Transform;
	public Transform vip_Close_Transform;
	public Transform vip_Open_Transform;
	public Transform vip_Effects_Transform;
	public Transform effects_Transform;
	public TextMesh vip_CounterText;
	public TextMesh vip_RewardText;
	public TextMesh counterText;
	public TextMesh rewardText;
	
	/// <summary>
	/// Step within the current ChestState for the normal chest; vipState plays the same role for
	/// the VIP chest.
	/// </summary>
	private State state;
	private State vipState;
	private float vipTimer;
	/// <summary>
	/// Seconds since a sparkle started; shared by both chests and reset whenever either one reaches
	/// its sparkle.
	/// </summary>
	private float timer;
	
	public ChestState chestState;
	public ChestState vipChestState;
	
	public AudioSource button_AudioPlayer;
	public Transform resolution_Transform;
	public Transform[] vipCheck_Transforms;
	public GameObject lock_Obj;
	private string tempType;
	public tk2dSprite coinSprite;
	public tk2dSprite vipCoinSprite;
	
	// Resolution
	private void Awake ()
	{
		GameManager.SceneResolution(resolution_Transform, false);
	}
	
	public void OpenChest (string type)
	{
		// Stored before the request so the callback can tell "normal" from "vip"; any other value
		// reaches OnSuccess but changes no chest.
		tempType = type;
		GameManager.game_Manager.LoadingAnimation(true);
		if (ZendeNex.HasNetwork())
			ZendeNexGamble.GambleTreasureOpen(GameManager.game_Manager, gameObject, "OnSuccess", type, new int[]{-200, -500, -501});
		else
		{
			GameManager.game_Manager.LoadingAnimation(false);
			GameManager.popUp_Manager.Initialization(GameManager.TextString("Message", "TEXT_ERROR_CHEST", GameManager.language_Type), new string[]{"Submit"}, 0);
		}
	}
	
	// Initialization
	public void Initialization ()
	{
		// Both coin icons use the sprite named for the current currency level, for example
		// "s_coin_2" at level 2.
		coinSprite.SetSprite("s_coin_" + GameManager.gameSave.CurrencyLevel);
		vipCoinSprite.SetSprite("s_coin_" + GameManager.gameSave.CurrencyLevel);
		chest_Obj.SetActive(true);
		state = State.Initialization;
		vipState = State.Initialization;
		// The close collider stays off until ChestListen turns it on in the CanOpen/Initialization
		// step, so the chest takes no hits during the intro.
		close_Transform.GetComponent<BoxCollider>().enabled = false;
		rewardText.text = GameManager.CurrencyType(ZendeNexGamble.TreasureReward);
		vip_RewardText.text = GameManager.CurrencyType(ZendeNexGamble.TreasureRewardVIP);
		// VIP players see the VIP chest in full colour with the lock hidden; others see it tinted
		// grey behind the lock.
		if (GameManager.isVIP)
		{
			lock_Obj.gameObject.SetActive(false);
			foreach (Transform vCheck in vipCheck_Transforms)
			{
				// CounterText_VIP is skipped so the countdown keeps its own colour while the rest
				// of the VIP chest is tinted.
				if (vCheck.name != "CounterText_VIP")
					ChangeColor(vCheck, Color.white);
			}
		}
		else
		{
			lock_Obj.gameObject.SetActive(true);
			foreach (Transform vCheck in vipCheck_Transforms)
			{
				if (vCheck.name != "CounterText_VIP")
					ChangeColor(vCheck, Color.grey);
			}
		}
		
		GameManager.popUp_Manager.gameObject.SetActive(false); // Initialize popup manager
		
		vipChestState = ChestState.Closed;
		// Normal chest
		if (ZendeNexGamble.TreasureCooldown <= 0.0f || ZendeNexGamble.TreasureCooldown <= 0.0f) chestState = ChestState.CanOpen;
		else chestState = ChestState.Closed;
		// VIP chest
		if (ZendeNexGamble.TreasureCooldownVIP <= 0.0f || ZendeNexGamble.TreasureCooldownVIP <= 0.0f) vipChestState = ChestState.CanOpen;
		else vipChestState = ChestState.Closed;
		
		// Chest in
		switch (chestState)
		{
		// A chest whose cooldown is zero or below shows its closed model and the tap prompt;
		// otherwise the Closed branch of ChestListen writes the countdown.
		case ChestState.CanOpen :
			CanOpen(false);
			counterText.text = GameManager.TextString("Others", "Chest_Tap", GameManager.language_Type);
			break;
		case ChestState.Closed :
			ChestClose(false);
			break;
		}
		switch (vipChestState)
		{
		case ChestState.CanOpen :
			CanOpen(true);
			vip_CounterText.text = GameManager.TextString("Others", "Chest_Tap", GameManager.language_Type);
			break;
		case ChestState.Closed :
			ChestClose(true);
			break;
		}
		chest_Anim.Play("Chest_In");
	}
	
	public bool isPlaying ()
	{
		return chest_Anim.isPlaying;
	}
	
	public void Transition ()
	{
		chest_Anim.Play("Chest_Out");
	}
	
	public void Close ()
	{
		chest_Obj.SetActive(false);
	}
    
    /// <summary>
    /// Refreshes both reward labels from the latest ZendeNexGamble values and saves the game.
    /// </summary>
    private void Treasure (bool isSuccess)
    {
    	rewardText.text = GameManager.CurrencyType(ZendeNexGamble.TreasureReward);
    	vip_RewardText.text = GameManager.CurrencyType(ZendeNexGamble.TreasureRewardVIP);
    	GameManager.SaveGame();
    }

	/// <summary>
	/// Receives the result of the request made in OpenChest; the loading animation is hidden
	/// whatever the result.
	/// </summary>
	private void OnSuccess (bool isSuccess)
	{
		GameManager.game_Manager.LoadingAnimation(false);
		if (isSuccess)
		{
			switch (tempType)
			{
			case "normal" :
				chestState = ChestState.Opened;
				// Give reward
				GameManager.CoinUpdate(ZendeNexGamble.TreasureReward, true);
				
				// Going back to Initialization makes the next ChestListen call play the opening
				// sound and animation for this chest.
				state = State.Initialization;
				break;
			case "vip" :
				vipChestState = ChestState.Opened;
				// Give reward
				GameManager.CoinUpdate(ZendeNexGamble.TreasureRewardVIP, true);
				
				vipState = State.Initialization;
				break;
			}
		}
		else GameManager.popUp_Manager.Initialization(GameManager.TextString("Message", "TEXT_ERROR_CHEST", GameManager.language_Type), new string[]{"Submit"}, 0); // Fail information
	}
	
	// Chest listening
	public void Listening ()
	{
		// Both chests advance on every call; the cooldown argument only decides whether a
		// countdown is shown, while the time displayed is read again from ZendeNexGamble.
		ChestListen(chestState, state, close_Transform, open_Transform, "Chest_Open", counterText, false, ZendeNexGamble.TreasureCooldown);
		ChestListen(vipChestState, vipState, vip_Close_Transform, vip_Open_Transform, "Chest_Open_VIP", vip_CounterText, true, ZendeNexGamble.TreasureCooldownVIP);
	}
	
	/// <summary>
	/// Shows the closed chest model and hides the open model and its effects; ChestClose does the
	/// same.
	/// </summary>
	private void CanOpen (bool isVIP)
	{
		if (isVIP)
			GameObjectActivation(vip_Close_Transform.gameObject, vip_Open_Transform.gameObject, vip_Effects_Transform.gameObject);
		else
			GameObjectActivation(close_Transform.gameObject, open_Transform.gameObject, effects_Transform.gameObject);
	}
	
	private void ChestClose (bool isVIP)
	{
		if (isVIP)
			GameObjectActivation(vip_Close_Transform.gameObject, vip_Open_Transform.gameObject, vip_Effects_Transform.gameObject);
		else
			GameObjectActivation(close_Transform.gameObject, open_Transform.gameObject, effects_Transform.gameObject);
	}
	
	/// <summary>
	/// Runs one step of a chest's state machine. cState and tempState are local copies; whatever
	/// they hold at the end is written back to the VIP or normal fields chosen by isVIP, so any
	/// change made here only lasts through that write-back.
	/// </summary>
	private void ChestListen (ChestState cState, State tempState, Transform tempClose, Transform tempOpen, string animationName, TextMesh counter, bool isVIP, float coolDown)
	{
		switch (cState)
		{
		case ChestState.CanOpen :
			switch (tempState)
			{
			// First step after a chest becomes openable: restart the idle loop and turn on the
			// collider, then rest in Listening, which does nothing further in this state.
			case State.Initialization :
				tempClose.GetComponent<Animation>().Stop();
				tempClose.GetComponent<Animation>().Play("Chest_Idle");
				tempClose.GetComponent<BoxCollider>().enabled = true;
				tempState = State.Listening;
				break;
			}
			break;
		case ChestState.Opened :
			switch (tempState)
			{
			case State.Initialization :
				if (!isVIP) tempClose.GetComponent<BoxCollider>().enabled = false;
				button_AudioPlayer.PlayOneShot(GameManager.game_Manager.effectClips[2]);
				// The open animation runs on chest_Anim, so the WaitingForAnimation step polls
				// that same component through isPlaying.
				chest_Anim.Play(animationName);
				tempState = State.WaitingForAnimation;
				break;
			case State.WaitingForAnimation :
				if (!isPlaying())
				{
					tempOpen.GetComponent<Animation>().Stop();
					tempOpen.GetComponent<Animation>().Play("Chest_Sparkle");
					tempState = State.Listening;
					timer = 0.0f;
				}
				break;
			case State.Listening :
				// Show cooling time
				if (coolDown > 0.0f)
				{
					// TimeSpan leaves whole days out of Hours: 3725 seconds shows as 01:02:05,
					// while 90000 seconds (one day and one hour) shows as 01:00:00.
					TimeSpan showTime = TimeSpan.FromSeconds(ZendeNexGamble.TreasureCooldown);
					if (isVIP)
						showTime = TimeSpan.FromSeconds(ZendeNexGamble.TreasureCooldownVIP);
					counter.text = showTime.Hours.ToString ("00") + ":" + showTime.Minutes.ToString ("00") + ":" + showTime.Seconds.ToString ("00");
				}
				
				// When opened, return to menu after a short while
				timer += Time.deltaTime;
				// Three seconds after the sparkle starts, the scene goes back to the menu.
				if (timer >= 3f)
				{
					// The transition is requested through GameManager's static scene fields; the
					// timer condition stays true, so these fields are set again on every later
					// call.
					GameManager.destinationScene = CurrentScene.Menu;
					GameManager.sceneState = State.Transition;
				}
				break;
			}
			break;
		// While cooldown remains, only the countdown is shown; at zero the chest switches to
		// CanOpen and resets to Initialization, so the next call starts the idle animation and
		// enables the collider.
		case ChestState.Closed :
			// Show cooling time
			if (coolDown > 0.0f)
			{
				TimeSpan showTime = TimeSpan.FromSeconds(ZendeNexGamble.TreasureCooldown);
				if (isVIP)
					showTime = TimeSpan.FromSeconds(ZendeNexGamble.TreasureCooldownVIP);
				counter.text = showTime.Hours.ToString ("00") + ":" + showTime.Minutes.ToString ("00") + ":" + showTime.Seconds.ToString ("00");
			}
			else
			{
				cState = ChestState.CanOpen;
				CanOpen(isVIP);
				tempState = State.Initialization;
			}
			break;
		}
		
		if (isVIP)
		{
			vipChestState = cState;
			vipState = tempState;
		}
		else
		{
			chestState = cState;
			state = tempState;
		}
	}
	
	/// <summary>
	/// Tints root and every descendant; each child is passed to ComponentCheck and then again
	/// through the recursive call, which sets the same colour.
	/// </summary>
	private void ChangeColor (Transform root, Color color)
	{
		ComponentCheck(root, color);
		foreach (Transform child in root)
		{
			ComponentCheck(child, color);
			ChangeColor(child, color);
		}
	}
	
	private void GameObjectActivation (GameObject on, GameObject off_1, GameObject off_2)
	{
		on.SetActive(true);
		off_1.SetActive(false);
		off_2.SetActive(false);
	}
	
	/// <summary>
	/// Sets the colour on whichever tk2d sprite, sliced sprite, clipped sprite or TextMesh
	/// components this transform carries; more than one can be set on the same object.
	/// </summary>
	private void ComponentCheck (Transform root, Color color)
	{
		if (root.GetComponent<tk2dSprite>() != null)
	    {
	        tk2dSprite sprite = root.GetComponent<tk2dSprite>();
	        sprite.color = color;
	    }

	    if (root.GetComponent<tk2dSlicedSprite>() != null)
	    {
	        tk2dSlicedSprite slicedSprite = root.GetComponent<tk2dSlicedSprite>();
	        slicedSprite.color = color;
	    }

	    if (root.GetComponent<tk2dClippedSprite>() != null)
	    {
	        tk2dClippedSprite clippedSprite = root.GetComponent<tk2dClippedSprite>();
	        clippedSprite.color = color;
	    }
		
		if (root.GetComponent<TextMesh>() != null)
		{
			TextMesh textmesh = root.GetComponent<TextMesh>();
			textmesh.color = color;
		}
	}
}
