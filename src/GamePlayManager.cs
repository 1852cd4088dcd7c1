/*
 * Holds the state of a MonoBehaviour that runs a card table with the player's seat and three CPU
 * seats. It keeps each seat's hand as a list of vectors alongside a list of the card Transforms,
 * plus the current selection, the current table hand and flush data, and counters for hand types
 * and buttons. Scene objects such as sprites, text meshes, animation clips and audio sources are
 * public fields, which Unity serializes and so can be assigned in the Inspector. Because the class
 * is partial, every one of its declarations reads and writes these same fields.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class GamePlayManager : MonoBehaviour
{
/// <summary>
/// The deck stores Vector2 entries while the seat hands store Vector3. Unity converts a Vector2
/// implicitly to a Vector3 with z set to 0, so a deck entry can be added to a hand list without a
/// cast.
/// </summary>
private List<Vector2> deck_List;

private List<Vector3> own_Deck_List;

private List<Vector3> cpu_1_Deck_List;

private List<Vector3> cpu_2_Deck_List;

private List<Vector3> cpu_3_Deck_List;

private List<Vector3> sim_Cpu_1_Deck_List;

private List<Vector3> sim_Cpu_2_Deck_List;

private List<Vector3> sim_Cpu_3_Deck_List;

private List<Vector3> sim_Cpu_4_Deck_List;

private List<Vector3> lastHands_List;

/// <summary>
/// Each seat keeps two lists: the hand values and the card Transforms shown for them.
/// </summary>
private List<Transform> own_DeckTransform_List;

private List<Transform> cpu_1_DeckTransform_List;

private List<Transform> cpu_2_DeckTransform_List;

private List<Transform> cpu_3_DeckTransform_List;

private HandOrder handOrder;

private HandOrder currentUpperHandOrder;

private List<Vector3> currentSelections;

private List<Vector3> currentCPUSelection;

private List<Transform> currentTransforms;

public Transform playerTableTransforms;

public Transform cpu_1_TableTransform;

public Transform cpu_2_TableTransform;

public Transform cpu_3_TableTransform;

public Transform spawnerTransform;

private Vector4 currentTableHands;

private Vector4 currentHands;

private List<float> currentFlush;

private List<float> currentTableFlush;

public bool hasFinishedDrawing;

private int currentPairCounts;

private int currentToAKCounts;

private int currentFoAKCounts;

private int currentStraightCounts;

private int currentStraightFlushCounts;

private int currentFlushCounts;

private float playTimer;

private HandOrder tempOrder;

private HandOrder tempCurrentOrder;

private Vector4 tempCurrentTableHands;

private List<float> tempCurrentTableFlush;

private bool canPlayHands;

private List<List<Transform>> smartTransform_List;

private string smart_Counter;

private int smart_Index;

private List<List<Transform>> tipTransform_List;

private int drawSeed;

private Difficulty difficulty;

public Animation middleButtonsAnim;

private int playerTurnCounter;

public Transform btn_Pass_Sprite;

public Transform btn_Reset_Sprite;

public Transform btn_Tip_Sprite;

public Transform btn_Play_Sprite;

private int btn_pairCounts;

private int btn_toakCounts;

private int btn_straightCounts;

private int btn_fullHouseCounts;

private int btn_foakCounts;

private int btn_straightflushCounts;

private int btn_flushCounts;

public Transform btn_Pair_Transform;

public Transform btn_Toak_Transform;

public Transform btn_Straight_Transform;

public Transform btn_Flush_Transform;

public Transform btn_FullHouse_Transform;

public Transform btn_Foak_Transform;

public Transform btn_SF_Transform;

public Transform btn_Dragon_Transform;

public AnimationClip effectClip_Player;

public AnimationClip effectClip_Cpu_1;

public AnimationClip effectClip_Cpu_2;

public AnimationClip effectClip_Cpu_3;

public AnimationClip effectClip_Dragon;

public GameObject lastOne_Cpu_1;

public GameObject lastOne_Cpu_2;

public GameObject lastOne_Cpu_3;

public GameObject lastOne_Player;

public tk2dSprite upper_CPU_1;

public tk2dSprite upper_CPU_2;

public tk2dSprite upper_CPU_3;

public tk2dSprite upper_Player;

public TextMesh count_Cpu_1;

public TextMesh count_Cpu_2;

public TextMesh count_Cpu_3;

public TextMesh playerCurrency;

public Transform bottom_Transform;

public Transform bottom_Left_Transform;

public Transform playerCurrency_Transform;

public Transform cpu_1_Transform;

public Transform cpu_2_Transform;

public Transform cpu_3_Transform;

public Transform playerCards_Transform;

public Transform tableCards_Transform;

public Transform dragonCards_Transform;

public tk2dTiledSprite mainBackgroundSprite;

public Transform light_Transform;

public Transform corner_Transform;

public Transform curtain_Transform;

public Transform stars_Transform;

public Transform first_Transform;

public Transform second_Transform;

public Transform third_Transform;

public TextMesh hideText;

public TextMesh cpu_1_Name_Text;

public TextMesh cpu_2_Name_Text;

public TextMesh cpu_3_Name_Text;

public TextMesh cpu_1_Currency_Text;

public TextMesh cpu_2_Currency_Text;

public TextMesh cpu_3_Currency_Text;

/// <summary>
/// ObscuredDouble from the CodeStage Anti-Cheat library keeps the value encoded in memory and
/// converts implicitly to and from double. Arithmetic on it therefore reads and writes like a plain
/// double.
/// </summary>
public ObscuredDouble cpu_1_Currency;

public ObscuredDouble cpu_2_Currency;

public ObscuredDouble cpu_3_Currency;

public int dumbCPU_Chance;

public int hold_Big2_Chance;

/// <summary>
/// Public value fields such as this count start at the value serialized in the scene or prefab, or
/// 0 if none is set, and not at a value chosen in code.
/// </summary>
public int currentBetCounts;

public bool isPlayerZendeNex;

public int whichCPUZendeNex;

private string currentPlayer;

private int resetCounter;

private Transform currentTouchSelection;

private Transform tempTouchSelection;

private bool shouldPlayAnimation;

private HandOrder playOrder;

public GameManager gameManager;

public AudioSource button_AudioPlayer;

private int dragonCounts;

public float winDelayCounter;

public Transform noHand_Transform;

public bool isNoHand;

public bool isFinished;

private LoserMultiplier sim_Cpu_1_Multiplier;

private LoserMultiplier sim_Cpu_2_Multiplier;

private LoserMultiplier sim_Cpu_3_Multiplier;

private LoserMultiplier sim_Cpu_4_Multiplier;

private WinnerMultiplier sim_Winner_Multiplier;

private int randomHands;

public Transform bet_Transform;

public GameObject mask_Obj;

public string betNumber;

private Transform betNumberTransform;

public Transform playerClearedSprite;

public Transform cpu_1_ClearedSprite;

public Transform cpu_2_ClearedSprite;

public Transform cpu_3_ClearedSprite;

public tk2dSprite[] localization_Sprites;

/// <summary>
/// This array is static, so every GamePlayManager instance shares it. It stays set after an
/// instance is destroyed or its scene reloads, until code assigns it again.
/// </summary>
public static ZendeNexGamble.Friend[] cpu_Infos;

public string currentWinner;

public bool didPlayerWin;

public AudioSource gameplay_AudioPlayer;
/// <summary>
/// A public float that is not set in the Inspector stays 0. Any code that scales timing by
/// gameSpeed would then treat the game as stopped.
/// </summary>
public float gameSpeed;
}
