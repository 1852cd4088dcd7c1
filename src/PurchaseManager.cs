/*
 * Runs the shop screen across its MainPurchase, Diamond, Coin, Other and AvatarFrame pages.
 * Initialization opens a page: it localizes text, resets goal, fills reward and price labels,
 * shows one anchor through PageReset, sets the starting fade of item pairs and plays an intro
 * animation. SwitchPage changes page without the intro. UpdateInformation moves the active anchor
 * toward the goal x position, pulling it back inside its bounds when no touch is down, and refades
 * neighbouring items through ChangeAlpha. The avatar-frame page spawns pooled frames, reads unlock
 * and level data from GameManager.gameSave, and sets button states through the AvatarFrameReset
 * overloads. ChangeAvatarFrame turns a frame id into sprites using the static avatarFrameSprite
 * cache that Start builds, and Transition destroys the frame sprites before unloading unused
 * assets.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using PathologicalGames;

public class PurchaseManager : MonoBehaviour
{
    /// <summary>
    /// Base diamond amounts for reward entries "1" to "5" in RewardUpdate. When buyTime is 99 that
    /// method writes literals equal to double these (pile 200 becomes 400). When buyTime is 0 it
    /// writes literals a fifth higher (200 becomes 240, 20375 becomes 24450). pile is also the
    /// first gem price in CoinExchangeCheck.
    /// </summary>
    private const int pile = 200;
    private const int pouch = 650;
    private const int bag = 3125;
    private const int box = 8140;
    private const int crate = 20375;

    public Transform main_Anchor;
    public Transform coin_Anchor;
    public Transform diamond_Anchor;
    public Transform other_Anchor;
    public Transform avatarFrame_Anchor;
   
    /// <summary>
    /// Items of each page in scroll order. ChangeAlpha pairs entry i with entry i + 3 on the main
    /// page and with entry i + 2 on the other pages, fading the left item out as its partner fades
    /// in.
    /// </summary>
    public Transform[] main_Transforms;
    public Transform[] coin_Transforms;
    public Transform[] diamond_Transforms;
    public Transform[] other_Transforms;  

    public GameObject purchase_Obj;
    public Animation purchase_Anim;
    /// <summary>
    /// Target x of the active page's anchor. Initialization sets it to 0. Motion and the
    /// AvatarFrame case of UpdateInformation clamp it and move the anchor toward it.
    /// </summary>
    public float goal;

    public GameObject discount_Obj;

    /// <summary>
    /// Every frame spawned by the AvatarFrame page, in spawn order. Entries are appended each time
    /// that page is opened through Initialization, and AvatarFrameReset() and Transition walk the
    /// whole list.
    /// </summary>
    private List<Transform> avatarFrame_Transforms = new List<Transform>();

    public string currentIndex;

    public int exchangeIndex;

    public Material basicFrame_Material_1;
    public Material basicFrame_Material_2;

    public Material specialFrame_Material;

    public Transform spawnerTransform;
    public Transform pageTransform;

    /// <summary>
    /// Avatar-frame page on show, kept between 0 and 11: two pages of five special frames, then ten
    /// pages of five basic frames. ChangePage highlights the indicator child named currentPage + 1.
    /// </summary>
    public int currentPage = 0;
    public tk2dSprite iconSprite;
    public tk2dSprite[] localization_Sprites; 

    /// <summary>
    /// Static cache shared by every instance, built by Start with 21 entries: ids "S1" to "S10" at
    /// slots 0-9, the empty string at slot 10, and "1" to "10" at slots 11-20. The empty-id and 'S'
    /// branches of ChangeAvatarFrame store the sprite they build in the matching slot, so later
    /// calls reuse it.
    /// </summary>
    public static AvatarFrameSprite[] avatarFrameSprite;

    public Transform[] resolution_Transforms;
	
    public Page page = Page.Diamond;
    /// <summary>
    /// Coin amount per coin offer, filled by CoinExchangeCheck from the player's level and
    /// gemPrice. Start replaces it with a fresh five-element array.
    /// </summary>
    public ObscuredDouble[] coinExchange = new ObscuredDouble[5];

    /// <summary>
    /// Diamond cost of each coin offer. CoinExchangeCheck rebuilds it as 200, 600, 2500, 5500 and
    /// 12500 on every call.
    /// </summary>
    public ObscuredInt[] gemPrice;

    /// <summary>
    /// Spacing values in world units before scaling. Awake multiplies mainBoundary, minBoundary,
    /// checkBoundary and pageBoundary by GameManager.scale, then recomputes alphaBoundary as 1.5 ×
    /// the scaled minBoundary (7.5 at scale 1).
    /// </summary>
    private float mainBoundary = 3.7f;
    private float minBoundary = 5f;
    private float alphaBoundary = 7.5f;
    /// <summary>
    /// How far goal may be dragged past the right end of a page, and past the left end in Motion.
    /// Awake does not scale it, so it stays 3 on every screen.
    /// </summary>
    private float boundaryMargin = 3f;
    /// <summary>
    /// Motion refreshes the fade of pair i only once the anchor's local x is at or below
    /// checkBoundary - i × minBoundary. At scale 1, pair 2 starts updating at x = 12 - 10 = 2.
    /// </summary>
    private float checkBoundary = 12f;
    /// <summary>
    /// Width of one avatar-frame page: five frames 3 units apart plus an extra 3-unit gap, for 18.
    /// Eleven page steps give 11 × 18 = 198, the left limit used in UpdateInformation.
    /// </summary>
    private float pageBoundary = 18f;

    /// <summary>
    /// Two-tone frame palettes. Element 0 tints the front_Frame layer and element 1 tints the other
    /// layers, both in the Initialization previews and in ChangeAvatarFrame. There, colour digit 1
    /// to 5 of a basic id picks silver, gold, blue, pink or red in that order.
    /// </summary>
    public static Color[] goldColor = new Color[] { new Color(225f / 255f, 209f / 255f, 116f / 255f, 1), new Color(75f / 255f, 26f / 255f, 0f / 255f, 1) };
    public static Color[] silverColor = new Color[] { new Color(225f / 255f, 240f / 255f, 225f / 255f, 1), new Color(20f / 255f, 0f / 255f, 21f / 255f, 1) };
    public static Color[] blueColor = new Color[] { new Color(65f / 255f, 177f / 255f, 193f / 255f, 1), new Color(52f / 255f, 43f / 255f, 88f / 255f, 1) };
    public static Color[] pinkColor = new Color[] { new Color(172f / 255f, 72f / 255f, 132f / 255f, 1), new Color(88f / 255f, 84f / 255f, 84f / 255f, 1) };
    public static Color[] redColor = new Color[] { new Color(154f / 255f, 64f / 255f, 64f / 255f, 1), new Color(112f / 255f, 0f / 255f, 0f / 255f, 1) };

    /// <summary>
    /// Colour of the level label on frames the player can use. Basic frames above the player's
    /// level get this colour at half brightness.
    /// </summary>
    public static Color levelColor = new Color(252f / 255f, 126f / 255f, 253f / 255f, 1); 

    /// <summary>
    /// Fits each listed transform to the screen through GameManager.SceneResolution, passing false
    /// only for objects named "Icon" or "Discount". It then scales the boundary fields once.
    /// ChangeAlpha, Motion and UpdateInformation all read these scaled values, so they depend on
    /// Awake having run.
    /// </summary>
    void Awake()
    {
        for (int i = 0; i < resolution_Transforms.Length; i++)
        {
            if (resolution_Transforms[i].name != "Icon" && resolution_Transforms[i].name != "Discount")
            {
                GameManager.SceneResolution(resolution_Transforms[i], true);
            }
            else
            {
                GameManager.SceneResolution(resolution_Transforms[i], false);
            }
        }

        mainBoundary *= GameManager.scale;
        minBoundary *= GameManager.scale;
        checkBoundary *= GameManager.scale;
        // alphaBoundary is derived from the already scaled minBoundary instead of being scaled
        // itself. At scale 2, minBoundary becomes 10 and alphaBoundary becomes 15.
        alphaBoundary = minBoundary + minBoundary / 2f;

        pageBoundary *= GameManager.scale;
    }

    /// <summary>
    /// Builds the frame sprite cache with every sprite empty, so the first ChangeAvatarFrame call
    /// for an id loads its texture from Resources. It also resets coinExchange to five elements for
    /// CoinExchangeCheck to fill.
    /// </summary>
    void Start()
    {
        coinExchange = new ObscuredDouble[5];

        // 21 slots: ten for special frames, then eleven for the empty id and basic groups "1" to
        // "10".
        avatarFrameSprite = new AvatarFrameSprite[21];

        for (int i = 0; i < 10; i++)
        {
            avatarFrameSprite[i] = new AvatarFrameSprite();
            avatarFrameSprite[i].id = "S" + (i + 1);
            avatarFrameSprite[i].sprite = null;
        }

        // The second loop fills slots 10 to 20. Slot 10 gets the empty id when i is 0, and slots
        // 11 to 20 get "1" to "10", the same group prefix that ChangeAvatarFrame cuts from a basic
        // id such as "3_2".
        int iPlus = 10;

        for (int i = 0; i < 11; i++)
        {
            avatarFrameSprite[iPlus] = new AvatarFrameSprite();

            if (i == 0)
            {
                avatarFrameSprite[iPlus].id = string.Empty;
            }
            else
            {
                avatarFrameSprite[iPlus].id = string.Empty + i;
            }

            avatarFrameSprite[i].sprite = null;

            iPlus++;
        }
    }

    /// <summary>
    /// Points each localized tk2d sprite at the language variant of its art, then rewrites the
    /// Diamond and Items text through TextLocalization. A sprite named X normally switches to X
    /// followed by the language code, for example XEN_US.
    /// </summary>
    private void LanguageSetting()
    {
        for (int i = 0; i < localization_Sprites.Length; i++)
        {
            string text = localization_Sprites[i].transform.name;

            // "Btn_View_Word" is the exception. Under EN_US it uses "Btn_GO_Word"; under ZH_TW or
            // any other code it keeps its own name with no language suffix.
            if (text == "Btn_View_Word")
            {
                switch (GameManager.language_Type)
                {
                    case "EN_US":
                        text = "Btn_GO_Word";
                        break;
                    case "ZH_TW":
                        text = localization_Sprites[i].transform.name;
                        break;
                }

                localization_Sprites[i].SetSprite(text);
            }
            else
            {
                localization_Sprites[i].SetSprite(text + GameManager.language_Type);
            }
        }

        TextLocalization(diamond_Transforms, "Diamond");
        TextLocalization(other_Transforms, "Items");
    }

    /// <summary>
    /// Rewrites shop text in place for the chosen language. Only "Diamond" and "Items" are handled;
    /// any other type string changes nothing. Text written in one language is converted by swapping
    /// the word from the other language, so the labels must already hold one of the two known
    /// words.
    /// </summary>
    private void TextLocalization(Transform[] tempTransform, string type)
    {
        switch (type)
        {
            case "Diamond":
                for (int i = 0; i < tempTransform.Length; i++)
                {
                    // Entry 5 of the Diamond list is the daily offer. Its title and content come
                    // from the "Daily"/"Diamond_2" table, not from swapping a word.
                    if (i == 5)
                    {
                        Transform titleTransform = tempTransform[i].FindChild("Title");
                        titleTransform.GetComponent<TextMesh>().text = GameManager.TextString("Daily", "Diamond_2", "Name_" + GameManager.language_Type);
                        titleTransform.FindChild("Outline").GetComponent<TextMesh>().text = GameManager.TextString("Daily", "Diamond_2", "Name_" + GameManager.language_Type);

                        Transform contentTransform = tempTransform[i].FindChild("Content");

                        string content = GameManager.TextString("Daily", "Diamond_2", "Content_" + GameManager.language_Type);
                        // The table stores a literal backslash followed by n; this turns it into a
                        // real line break for TextMesh.
                        content = content.Replace("\\n", "\n");

                        contentTransform.GetComponent<TextMesh>().text = content;
                        contentTransform.FindChild("Outline").GetComponent<TextMesh>().text = content;
                    }
                    else
                    {
                        Transform rewardTransform = tempTransform[i].FindChild("Reward");
                        string rewardContent = rewardTransform.GetComponent<TextMesh>().text;

                        // EN_US swaps the ZH_TW diamond word for the English one. Every other
                        // language code is treated as ZH_TW and swaps the other way.
                        if (GameManager.language_Type == "EN_US")
                        {
                            rewardContent = rewardContent.Replace(GameManager.TextString("Shop", "Diamond_1", "Name_ZH_TW"), GameManager.TextString("Shop", "Diamond_1", "Name_EN_US"));
                        }
                        else
                        {
                            rewardContent = rewardContent.Replace(GameManager.TextString("Shop", "Diamond_1", "Name_EN_US"), GameManager.TextString("Shop", "Diamond_1", "Name_ZH_TW"));
                        }                        

                        rewardTransform.GetComponent<TextMesh>().text = rewardContent;

                        // Direct children of the Reward text carry the same string, such as
                        // outline copies, and are overwritten with it.
                        foreach (Transform child in rewardTransform)
                        {
                            child.GetComponent<TextMesh>().text = rewardContent;
                        }
                    }
                }
                break;
            case "Items":
                // Stops one short of the last Items entry, which keeps its text unchanged.
                for (int i = 0; i < tempTransform.Length - 1; i++)
                {
                    Transform titleTransform = tempTransform[i].FindChild("Title");

                    // The title is looked up by the parent item's object name, so each item object
                    // must be named after its "Shop" table key.
                    titleTransform.GetComponent<TextMesh>().text = GameManager.TextString("Shop", titleTransform.parent.name, "Name_" + GameManager.language_Type);

                    foreach (Transform child in titleTransform)
                    {
                        child.GetComponent<TextMesh>().text = GameManager.TextString("Shop", titleTransform.parent.name, "Name_" + GameManager.language_Type);
                    }

                    string vipType = string.Empty;

                    // Entry 0 uses the singular "Day" key and later entries use "Days".
                    if (i == 0)
                    {
                        vipType = "Day";
                    }
                    else
                    {
                        vipType = "Days";
                    }

                    Transform dayTransform = tempTransform[i].FindChild("Day");

                    string dayContent = dayTransform.GetComponent<TextMesh>().text;

                    if (GameManager.language_Type == "EN_US")
                    {
                        dayContent = dayContent.Replace(GameManager.TextString("Shop", vipType, "Name_ZH_TW"), GameManager.TextString("Shop", vipType, "Name_EN_US"));
                    }
                    else
                    {
                        dayContent = dayContent.Replace(GameManager.TextString("Shop", vipType, "Name_EN_US"), GameManager.TextString("Shop", vipType, "Name_ZH_TW"));
                    }

                    dayTransform.GetComponent<TextMesh>().text = dayContent;

                    foreach (Transform child in dayTransform)
                    {
                        child.GetComponent<TextMesh>().text = dayContent;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Hides the VIP marker on the first diamond entry for VIP players and shows it otherwise. It
    /// relies on diamond_Transforms[0] having a child named "VIP".
    /// </summary>
    public void VIPCheck()
    {
        if (GameManager.isVIP)
        {
            diamond_Transforms[0].FindChild("VIP").gameObject.SetActive(false);
        }
        else
        {
            diamond_Transforms[0].FindChild("VIP").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Opens the shop on inPage. It localizes text, sets goal to 0, refreshes diamond rewards, then
    /// for the chosen page resets the anchors, sets the starting fade of item pairs, swaps the
    /// header icon and plays an intro animation. Unlike SwitchPage it also toggles
    /// GameManager.menu_Manager.icon_Obj and rebuilds the avatar frames.
    /// </summary>
    public void Initialization(Page inPage)
    {
        LanguageSetting();

        goal = 0;

        RewardUpdate();
        
        switch (inPage)
        {
            case Page.MainPurchase:
                PageReset(Page.MainPurchase, false, false, false, false);

                for (int i = 0; i < main_Transforms.Length; i++)
                {
                    // i stays below Length - 3 so that i + 3 is a valid partner, and index 3 is
                    // left out. Each later pair's fade points sit one mainBoundary further left,
                    // matching the spacing of the main items.
                    if (i < main_Transforms.Length - 3 && i != 3)
                    {
                        ChangeAlpha(main_Anchor, main_Transforms[i], main_Transforms[i + 3], -1f * (i * mainBoundary), mainBoundary - i * mainBoundary);
                    }
                }

                GameManager.menu_Manager.icon_Obj.SetActive(true);
                iconSprite.gameObject.SetActive(false);
                purchase_Anim.Play("Main_Purchase_In");
                break;
            case Page.Diamond:
                purchase_Obj.SetActive(true);
                PageReset(Page.Diamond, false, true, false, false);

                VIPCheck();

                // buyTime 99 shows Banner_2 and buyTime 0 shows Banner_1. These are the same two
                // cases in which RewardUpdate writes the raised diamond amounts; any other buyTime
                // hides the banner.
                if (GameManager.gameSave.buyTime == 99)
                {                   
                    discount_Obj.SetActive(true);
                    discount_Obj.transform.FindChild("Word").GetComponent<tk2dSprite>().SetSprite("Banner_2_" + GameManager.language_Type);
                }
                else if (GameManager.gameSave.buyTime == 0)
                {
                    discount_Obj.SetActive(true);
                    discount_Obj.transform.FindChild("Word").GetComponent<tk2dSprite>().SetSprite("Banner_1_" + GameManager.language_Type);
                }
                else
                {
                    discount_Obj.SetActive(false);
                }

                for (int i = 0; i < diamond_Transforms.Length; i++)
                {
                    // Pairs entry i with entry i + 2 and leaves out index 3. Fade points step left
                    // by minBoundary per index, and the right point starts at alphaBoundary rather
                    // than at 0.
                    if (i < diamond_Transforms.Length - 2 && i != 3)
                    {
                        ChangeAlpha(diamond_Anchor, diamond_Transforms[i], diamond_Transforms[i + 2], -1f * (i * minBoundary), alphaBoundary - i * minBoundary);
                    }
                }

                GameManager.menu_Manager.icon_Obj.SetActive(false);
                iconSprite.gameObject.SetActive(true);
                iconSprite.SetSprite("Diamond");
                purchase_Anim.Play("Purchase_In");
                break;
            case Page.Coin:
                // Runs before the coin page is shown so that the coin and price labels hold
                // current values when the intro plays.
                CoinExchangeCheck();

                purchase_Obj.SetActive(true);
                PageReset(Page.Coin, false, false, true, false);
                discount_Obj.SetActive(false);

                for (int i = 0; i < coin_Transforms.Length; i++)
                {
                    if (i < coin_Transforms.Length - 2 && i != 3)
                    {
                        ChangeAlpha(coin_Anchor, coin_Transforms[i], coin_Transforms[i + 2], -1f * (i * minBoundary), alphaBoundary - i * minBoundary);
                    }
                }

                GameManager.menu_Manager.icon_Obj.SetActive(false);
                iconSprite.gameObject.SetActive(true);
                iconSprite.SetSprite("Coin");
                purchase_Anim.Play("Purchase_In");
                break;
            case Page.Other:
                purchase_Obj.SetActive(true);
                PageReset(Page.Other, false, false, false, true);
                discount_Obj.SetActive(false);

                for (int i = 0; i < other_Transforms.Length; i++)
                {
                    // The bound is Length - 4 while the partner is i + 2, so the last four Other
                    // entries are never used as the left item of a pair.
                    if (i < other_Transforms.Length - 4 && i != 3)
                    {
                        ChangeAlpha(other_Anchor, other_Transforms[i], other_Transforms[i + 2], -1f * (i * minBoundary), alphaBoundary - i * minBoundary);
                    }
                }

                GameManager.menu_Manager.icon_Obj.SetActive(false);
                iconSprite.gameObject.SetActive(true);
                iconSprite.SetSprite("Others");
                purchase_Anim.Play("Purchase_In");
                break;
            case Page.AvatarFrame:
                // Opening the frame page always starts from page 0, and PageReset below moves
                // avatarFrame_Anchor back to x 0 to match.
                currentPage = 0;

                purchase_Obj.SetActive(true);
                PageReset(Page.AvatarFrame, true, false, false, false);

                discount_Obj.SetActive(false);
               
                // Returns every child of avatarFrame_Anchor to the CardSpawner pool, reparenting
                // each to spawnerTransform first. The outer while repeats the sweep until the
                // anchor has no children left.
                while (avatarFrame_Anchor.childCount > 0)
                {
                    foreach (Transform child in avatarFrame_Anchor)
                    {
                        child.parent = spawnerTransform;
                        PoolManager.Pools["CardSpawner"].Despawn(child);
                    }
                }

                ChangePage();

                // Frames are placed 3 units apart and wrap into pages of five. Special frames go
                // at -6, -3, 0, 3 and 6; startX then reaches 9, which equals endX + 15, so it
                // jumps to 12 and the next page runs 12 to 24.
                int startX = -6;
                int endX = -6;

                // Every special frame costs a fixed 2000, and that value is written into the
                // matching save entry below.
                long avatarFramePrice = 2000;

                // One sprite built from the player's own texture, with a centre pivot and 100
                // pixels per unit, is shared by every frame's Profile child.
                Sprite profileSprite = Sprite.Create(GameManager.selfTexture, new Rect(0f, 0f, GameManager.selfTexture.width, GameManager.selfTexture.height), new Vector2(0.5f, 0.5f), 100f);

                for (int i = 0; i < 10; i++)
                {
                    Transform frame = PoolManager.Pools["CardSpawner"].Spawn("AvatarFrame", avatarFrame_Anchor);     
                    frame.name = "S" + (i + 1);
                    frame.localScale = new Vector3(1, 1, 1);

                    avatarFrame_Transforms.Add(frame);

                    frame.localPosition = new Vector3(startX, 0.5f, 0);

                    startX += 3;

                    if (startX == endX + 15)
                    {
                        startX += 3;
                        endX = startX;
                    }

                    bool isUnlocked = false;

                    // Finds the save entry whose id equals the frame name. On a match it
                    // overwrites that entry's price and reads its unlocked flag; with no match
                    // isUnlocked stays false and the frame shows as purchasable.
                    for (int j = 0; j < GameManager.gameSave.avatarFrames.Length; j++)
                    {
                        if (GameManager.gameSave.avatarFrames[j].id == frame.name)
                        {
                            GameManager.gameSave.avatarFrames[j].price = avatarFramePrice;
                            isUnlocked = GameManager.gameSave.avatarFrames[j].unlocked;
                        }
                    }

                    foreach (Transform child in frame)
                    {
                        switch (child.name)
                        {
                            case "Profile":
                                child.GetComponent<SpriteRenderer>().sprite = profileSprite;
                                child.GetComponent<SpriteRenderer>().color = Color.white;

                                // Frame art is stored as image bytes in a TextAsset,
                                // SpecialFrame_1 to SpecialFrame_10. LoadImage decodes the bytes
                                // and resizes the 0 × 0 texture, and Apply(false, true) uploads it
                                // without mipmaps and frees the CPU copy.
                                TextAsset textureAsset = Resources.Load("AvatarFrames/SpecialFrame_" + (i + 1)) as TextAsset;

                                Texture2D avatarFrame = new Texture2D(0, 0, TextureFormat.ARGB32, false);
                                avatarFrame.LoadImage(textureAsset.bytes);
                                avatarFrame.Apply(false, true);

                                // Every child of Profile is first activated. Only front_Frame then
                                // receives the frame sprite and the special material; the other
                                // layers are turned off, since special frames use a single layer.
                                foreach (Transform childChild in child)
                                {
                                    childChild.gameObject.SetActive(true);

                                    if (childChild.name == "front_Frame")
                                    {
                                        Sprite addFrameSprite = Sprite.Create(avatarFrame, new Rect(0f, 0f, avatarFrame.width, avatarFrame.height), new Vector2(0.5f, 0.5f), 100f);
                                        childChild.GetComponent<SpriteRenderer>().sprite = addFrameSprite;
                                        childChild.GetComponent<SpriteRenderer>().color = Color.white;
                                        childChild.GetComponent<SpriteRenderer>().material = specialFrame_Material;

                                        // levelReached is passed as true, so special frames are
                                        // never dimmed.
                                        ChangeColor(childChild, Color.white, true);
                                    }
                                    else
                                    {
                                        childChild.gameObject.SetActive(false);
                                    }
                                }
                                break;
                            case "Price":
                                if (isUnlocked)
                                {
                                    child.gameObject.SetActive(false);
                                }
                                else
                                {
                                    child.gameObject.SetActive(true);

                                    TextMesh priceTextMesh = child.FindChild("Price").GetComponent<TextMesh>();
                                    // The price text is hard-coded to match avatarFramePrice; the
                                    // diamond icon is moved to y -0.5 beside it.
                                    priceTextMesh.text = "2000";
                                    priceTextMesh.color = new Color(17f / 255f, 171f / 255f, 255f / 255f, 1);

                                    tk2dSprite priceSprite = child.FindChild("Icon").GetComponent<tk2dSprite>();
                                    priceSprite.SetSprite("icon_s_diamond");

                                    priceSprite.transform.localPosition = new Vector3(priceSprite.transform.localPosition.x, -0.5f, priceSprite.transform.localPosition.z);
                                }
                                break;
                            case "Level":
                                TextMesh levelTextMesh = child.GetComponent<TextMesh>();
                                levelTextMesh.color = levelColor;
                                // Shows the player's current title level, not a requirement.
                                // Special frames have no level requirement, so LevelRequirement is
                                // hidden.
                                levelTextMesh.text = GameManager.gameSave.CurrentTitleLevel + string.Empty;
                                break;
                            case "LevelRequirement":
                                child.gameObject.SetActive(false);
                                break;
                            case "btn_purchase_buyframe":
                                // Special frames are always treated as within the player's level.
                                // Only unlocked state and the equipped frame decide their button.
                                AvatarFrameReset("Special", child, true, isUnlocked, frame);                              
                                break;
                        }
                    }
                }

                // Basic frames start at x 30, the first slot of page 2 (2 × 18 - 6), and keep the
                // same wrap-every-five layout.
                startX = 30;
                endX = 30;

                avatarFramePrice = 0;

                for (int i = 0; i < 10; i++)
                {
                    // Price rises by 100 per group: group 1 costs 100 and group 10 costs 1000. All
                    // five colours in a group share the price.
                    avatarFramePrice += 100;

                    for (int j = 0; j < 5; j++)
                    {
                        Transform frame = PoolManager.Pools["CardSpawner"].Spawn("AvatarFrame", avatarFrame_Anchor);                

                        // Basic ids are "group_colour", such as "3_2" or "10_4". ChangeAvatarFrame
                        // later parses this exact form, and AvatarFrameReset() tells these ids
                        // from special ones by the first character.
                        frame.name = (i + 1) + "_" + (j + 1);
                        frame.localScale = new Vector3(1, 1, 1);

                        avatarFrame_Transforms.Add(frame);

                        frame.localPosition = new Vector3(startX, 0.5f, 0);

                        startX += 3;

                        if (startX == endX + 15)
                        {
                            startX += 3;
                            endX = startX;
                        }

                        // With no matching save entry, unlockLevel stays 0 and the frame counts as
                        // level-reached but not unlocked.
                        int unlockLevel = 0;
                        bool isLevelReached = false;
                        bool isUnlocked = false;

                        for (int k = 0; k < GameManager.gameSave.avatarFrames.Length; k++)
                        {
                            if (GameManager.gameSave.avatarFrames[k].id == frame.name)
                            {
                                GameManager.gameSave.avatarFrames[k].price = avatarFramePrice;
                                unlockLevel = GameManager.gameSave.avatarFrames[k].level;
                                isUnlocked = GameManager.gameSave.avatarFrames[k].unlocked;
                            }
                        }

                        if (GameManager.gameSave.CurrentTitleLevel < unlockLevel)
                        {
                            isLevelReached = false;
                        }
                        else
                        {
                            isLevelReached = true;
                        }

                        foreach (Transform child in frame)
                        {
                            switch (child.name)
                            {
                                case "Profile":
                                    child.GetComponent<SpriteRenderer>().sprite = profileSprite;                                    

                                    if (isLevelReached)
                                    {
                                        child.GetComponent<SpriteRenderer>().color = Color.white;
                                    }
                                    else
                                    {
                                        // A frame above the player's level shows a grey profile
                                        // picture; its frame layers are halved in brightness
                                        // through ChangeColor.
                                        child.GetComponent<SpriteRenderer>().color = Color.grey;
                                    }

                                    // The five colours of a group share one texture, Frame_1 to
                                    // Frame_10. Only the material and tint differ between colours.
                                    TextAsset textureAsset = Resources.Load("AvatarFrames/Frame_" + (i + 1)) as TextAsset;

                                    Texture2D avatarFrame = new Texture2D(0, 0, TextureFormat.ARGB32, false);
                                    avatarFrame.LoadImage(textureAsset.bytes);
                                    avatarFrame.Apply(false, true);

                                    foreach (Transform childChild in child)
                                    {
                                        childChild.gameObject.SetActive(true);

                                        if (childChild.name == "front_Frame")
                                        {
                                            Sprite addFrameSprite = Sprite.Create(avatarFrame, new Rect(0f, 0f, avatarFrame.width, avatarFrame.height), new Vector2(0.5f, 0.5f), 100f);
                                            childChild.GetComponent<SpriteRenderer>().sprite = addFrameSprite;

                                            // front_Frame uses basicFrame_Material_1 with palette
                                            // element 0. Every other child uses
                                            // basicFrame_Material_2 with element 1, so basic
                                            // frames show two tinted layers from the same texture.
                                            childChild.GetComponent<SpriteRenderer>().material = basicFrame_Material_1;

                                            switch (j + 1)
                                            {
                                                case 1:
                                                    ChangeColor(childChild, silverColor[0], isLevelReached);
                                                    break;
                                                case 2:
                                                    ChangeColor(childChild, goldColor[0], isLevelReached);
                                                    break;
                                                case 3:
                                                    ChangeColor(childChild, blueColor[0], isLevelReached);
                                                    break;
                                                case 4:
                                                    ChangeColor(childChild, pinkColor[0], isLevelReached);
                                                    break;
                                                case 5:
                                                    ChangeColor(childChild, redColor[0], isLevelReached);
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            Sprite addFrameSprite = Sprite.Create(avatarFrame, new Rect(0f, 0f, avatarFrame.width, avatarFrame.height), new Vector2(0.5f, 0.5f), 100f);
                                            childChild.GetComponent<SpriteRenderer>().sprite = addFrameSprite;

                                            childChild.GetComponent<SpriteRenderer>().material = basicFrame_Material_2;

                                            switch (j + 1)
                                            {
                                                case 1:
                                                    ChangeColor(childChild, silverColor[1], isLevelReached);
                                                    break;
                                                case 2:
                                                    ChangeColor(childChild, goldColor[1], isLevelReached);
                                                    break;
                                                case 3:
                                                    ChangeColor(childChild, blueColor[1], isLevelReached);
                                                    break;
                                                case 4:
                                                    ChangeColor(childChild, pinkColor[1], isLevelReached);
                                                    break;
                                                case 5:
                                                    ChangeColor(childChild, redColor[1], isLevelReached);
                                                    break;
                                            }
                                        }
                                    }
                                    break;
                                case "Price":
                                    if (isUnlocked)
                                    {
                                        child.gameObject.SetActive(false);
                                    }
                                    else
                                    {
                                        child.gameObject.SetActive(true);

                                        TextMesh priceTextMesh = child.FindChild("Price").GetComponent<TextMesh>();

                                        tk2dSprite priceSprite = child.FindChild("Icon").GetComponent<tk2dSprite>();
                                        priceSprite.SetSprite("icon_s_diamond");

                                        // Shows the group price formatted by
                                        // GameManager.CurrencyType in the same blue as the special
                                        // price.
                                        priceTextMesh.text = GameManager.CurrencyType(avatarFramePrice);
                                        priceTextMesh.color = new Color(17f / 255f, 171f / 255f, 255f / 255f, 1);
                                    }
                                    break;
                                case "Level":
                                    TextMesh levelTextMesh = child.GetComponent<TextMesh>();
                                    levelTextMesh.text = GameManager.gameSave.CurrentTitleLevel + string.Empty;

                                    if (isLevelReached)
                                    {
                                        levelTextMesh.color = levelColor;
                                    }
                                    else
                                    {
                                        // Halves the RGB of levelColor and keeps alpha 1, matching
                                        // the dimming that ChangeColor applies to the frame
                                        // layers.
                                        levelTextMesh.color = new Color(levelColor.r * 0.5f, levelColor.g * 0.5f, levelColor.b * 0.5f, 1);
                                    }
                                    break;
                                case "LevelRequirement":
                                    if (!isLevelReached)
                                    {
                                        // Shows the required level, for example "LV.15", only
                                        // while the player is below it.
                                        child.GetComponent<TextMesh>().text = "LV." + unlockLevel;
                                        child.gameObject.SetActive(true);
                                    }
                                    else
                                    {
                                        child.gameObject.SetActive(false);
                                    }
                                    break;
                                case "btn_purchase_buyframe":
                                    AvatarFrameReset("Basic", child, isLevelReached, isUnlocked, frame);
                                    break;
                            }
                        }
                    }
                }

                // Stops the loading animation once all 60 frames are built.
                GameManager.game_Manager.LoadingAnimation(false);

                GameManager.menu_Manager.icon_Obj.SetActive(false);
                iconSprite.gameObject.SetActive(true);
                iconSprite.SetSprite("Frame");
                purchase_Anim.Play("Purchase_In");
                break;
        }
    }

    /// <summary>
    /// Refreshes the price tag and buy button of every spawned frame from the current save without
    /// rebuilding sprites. Buttons then follow later changes to unlocked flags, CurrentAvatarFrame
    /// or CurrentTitleLevel.
    /// </summary>
    public void AvatarFrameReset()
    {
        foreach (Transform frame in avatarFrame_Transforms)
        {
            bool isLevelReached = false;
            bool isUnlocked = false;

            int unlockLevel = 0;

            for (int i = 0; i < GameManager.gameSave.avatarFrames.Length; i++)
            {
                if (GameManager.gameSave.avatarFrames[i].id == frame.name)
                {
                    unlockLevel = GameManager.gameSave.avatarFrames[i].level;
                    isUnlocked = GameManager.gameSave.avatarFrames[i].unlocked;
                }
            }

            if (GameManager.gameSave.CurrentTitleLevel < unlockLevel)
            {
                isLevelReached = false;
            }
            else
            {
                isLevelReached = true;
            }

            if (isUnlocked)
            {
                frame.FindChild("Price").gameObject.SetActive(false);
            }
            else
            {
                frame.FindChild("Price").gameObject.SetActive(true);
            }

            Transform buyTransform = frame.FindChild("btn_purchase_buyframe");

            // Ids starting with 'S' are special frames and are always passed as level-reached. Any
            // other first character is handled as a basic id.
            switch (frame.name[0])
            {
                case 'S':
                    AvatarFrameReset("Special", buyTransform, true, isUnlocked, frame);
                    break;
                default:
                    AvatarFrameReset("Basic", buyTransform, isLevelReached, isUnlocked, frame);
                    break;
            }
        }
    }

    /// <summary>
    /// Sets a frame's buy button from its state. Unlocked and equipped shows "current" on a black
    /// background with the collider off. Unlocked but not equipped shows "equip" on green. Not
    /// unlocked shows "purchase" on green. Basic frames add a fourth state: below the required
    /// level they show "locked" on black with the collider off.
    /// </summary>
    public void AvatarFrameReset(string type, Transform tempTransform, bool levelReached, bool unlocked, Transform parent)
    {
        switch (type)
        {
            case "Special":
                tempTransform.GetComponent<BoxCollider>().enabled = true;

                string textString = string.Empty;
                string bgString = string.Empty;

                if (unlocked)
                {
                    parent.FindChild("Price").gameObject.SetActive(false);

                    if (GameManager.gameSave.CurrentAvatarFrame == parent.name)
                    {
                        tempTransform.GetComponent<BoxCollider>().enabled = false;
                        textString = "current_" + GameManager.language_Type;
                        bgString = "btn_bg_black";
                    }
                    else
                    {
                        tempTransform.GetComponent<BoxCollider>().enabled = true;
                        textString = "equip_" + GameManager.language_Type;
                        bgString = "btn_bg_green";
                    }
                }
                else
                {
                    parent.FindChild("Price").gameObject.SetActive(true);
                    tempTransform.GetComponent<BoxCollider>().enabled = true;

                    textString = "purchase_" + GameManager.language_Type;
                    bgString = "btn_bg_green";
                }

                // Every child named "Text" takes the label sprite and every other child takes the
                // background sprite, so the button must hold only those two kinds of child.
                foreach (Transform child in tempTransform)
                {
                    if (child.name == "Text")
                    {
                        child.GetComponent<tk2dSprite>().SetSprite(textString);
                    }
                    else
                    {
                        child.GetComponent<tk2dSprite>().SetSprite(bgString);
                    }
                }
                break;
            case "Basic":
                tempTransform.GetComponent<BoxCollider>().enabled = true;

                string text = string.Empty;
                string bg = string.Empty;

                // The price tag is shown first and hidden only when the frame is both
                // level-reached and unlocked. An unlocked frame above the player's level therefore
                // shows its price with a locked button.
                parent.FindChild("Price").gameObject.SetActive(true);

                if (levelReached && unlocked)
                {
                    parent.FindChild("Price").gameObject.SetActive(false);

                    if (GameManager.gameSave.CurrentAvatarFrame == parent.name)
                    {
                        tempTransform.GetComponent<BoxCollider>().enabled = false;
                        text = "current_" + GameManager.language_Type;
                        bg = "btn_bg_black";
                    }
                    else
                    {
                        tempTransform.GetComponent<BoxCollider>().enabled = true;                        
                        text = "equip_" + GameManager.language_Type;
                        bg = "btn_bg_green";
                    }
                }
                else if(levelReached && !unlocked)
                {
                    tempTransform.GetComponent<BoxCollider>().enabled = true;

                    text = "purchase_" + GameManager.language_Type;
                    bg = "btn_bg_green";
                }
                else if (!levelReached)
                {
                    tempTransform.GetComponent<BoxCollider>().enabled = false;
                    text = "locked_" + GameManager.language_Type;
                    bg = "btn_bg_black";
                }

                foreach (Transform child in tempTransform)
                {
                    if (child.name == "Text")
                    {
                        child.GetComponent<tk2dSprite>().SetSprite(text);
                    }
                    else
                    {
                        child.GetComponent<tk2dSprite>().SetSprite(bg);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Applies the frame named by id to the children of profileSprite's transform. It handles three
    /// id forms: null or empty, 'S' followed by a number, and basic "group_colour" ids such as
    /// "3_2" or "10_4". Sprites come from avatarFrameSprite when cached and are otherwise loaded
    /// from Resources.
    /// </summary>
    public void ChangeAvatarFrame(SpriteRenderer profileSprite, string id)
    {
        // An empty id matches cache slot 10 and loads Frame_0 once. A null id matches no slot, so
        // front_Frame keeps its sprite, though colour and material are still set.
        if (string.IsNullOrEmpty(id))
        {
            foreach (Transform child in profileSprite.transform)
            {
                if (child.name == "front_Frame")
                {
                    for (int i = 0; i < avatarFrameSprite.Length; i++)
                    {
                        if (id == avatarFrameSprite[i].id)
                        {
                            if (avatarFrameSprite[i].sprite != null)
                            {
                                child.GetComponent<SpriteRenderer>().sprite = avatarFrameSprite[i].sprite;
                            }
                            else
                            {
                                TextAsset textureAsset = Resources.Load("AvatarFrames/Frame_0") as TextAsset;

                                Texture2D avatarFrame = new Texture2D(0, 0, TextureFormat.ARGB32, false);
                                avatarFrame.LoadImage(textureAsset.bytes);
                                avatarFrame.Apply(false, true);

                                Sprite spriteFrame = Sprite.Create(avatarFrame, new Rect(0f, 0f, avatarFrame.width, avatarFrame.height), new Vector2(0.5f, 0.5f), 100f);
                                child.GetComponent<SpriteRenderer>().sprite = spriteFrame;

                                avatarFrameSprite[i].sprite = spriteFrame;                                                            
                            }
                        }
                    }

                    child.GetComponent<SpriteRenderer>().color = Color.white;
                    child.GetComponent<SpriteRenderer>().material = specialFrame_Material;
                }
                else
                {
                    // Special and empty-id frames use only front_Frame, so every other layer is
                    // turned off.
                    child.gameObject.SetActive(false);
                }
            }
        }
        else if (id[0] == 'S')
        {
            foreach (Transform child in profileSprite.transform)
            {
                if (child.name == "front_Frame")
                {
                    for (int i = 0; i < avatarFrameSprite.Length; i++)
                    {
                        if (id == avatarFrameSprite[i].id)
                        {
                            if (avatarFrameSprite[i].sprite != null)
                            {
                                child.GetComponent<SpriteRenderer>().sprite = avatarFrameSprite[i].sprite;
                            }
                            else
                            {
                                TextAsset textureAsset = null;

                                // Builds the resource name from the digits after 'S': "S10" loads
                                // SpecialFrame_10 and "S3" loads SpecialFrame_3.
                                if (id.Length >= 3)
                                {
                                    textureAsset = Resources.Load("AvatarFrames/SpecialFrame_" + id[1] + id[2]) as TextAsset;
                                }
                                else
                                {
                                    textureAsset = Resources.Load("AvatarFrames/SpecialFrame_" + id[1]) as TextAsset;
                                }

                                Texture2D avatarFrame = new Texture2D(0, 0, TextureFormat.ARGB32, false);
                                avatarFrame.LoadImage(textureAsset.bytes);
                                avatarFrame.Apply(false, true);

                                Sprite spriteFrame = Sprite.Create(avatarFrame, new Rect(0f, 0f, avatarFrame.width, avatarFrame.height), new Vector2(0.5f, 0.5f), 100f);
                                child.GetComponent<SpriteRenderer>().sprite = spriteFrame;

                                avatarFrameSprite[i].sprite = spriteFrame;
                            }
                        }
                    }

                    child.GetComponent<SpriteRenderer>().color = Color.white;
                    child.GetComponent<SpriteRenderer>().material = specialFrame_Material;
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // Placeholder sprite, replaced once the group prefix matches a cache slot.
            Sprite profileSpriteTemp = new Sprite();

            string tempID = id;

            // Keeps the group number: "3_2" (length 3) becomes "3" and "10_4" (length 4) becomes
            // "10". That result is matched against cache slots 11 to 20.
            if (tempID.Length < 4)
            {
                tempID = tempID.Remove(1);
            }
            else
            {
                tempID = tempID.Remove(2);
            }

            for (int i = 0; i < avatarFrameSprite.Length; i++)
            {
                if (tempID == avatarFrameSprite[i].id)
                {
                    if (avatarFrameSprite[i].sprite != null)
                    {
                        profileSpriteTemp = avatarFrameSprite[i].sprite;
                    }
                    else
                    {
                        TextAsset textureAsset = null;

                        // A second character of '0' in a long id marks group 10, so "10_4" loads
                        // Frame_10. Otherwise only the first digit is used, as in "3_2" loading
                        // Frame_3.
                        if (id.Length >= 4 && id[1] == '0')
                        {
                            textureAsset = Resources.Load("AvatarFrames/Frame_" + id[0] + id[1]) as TextAsset;
                        }
                        else
                        {
                            textureAsset = Resources.Load("AvatarFrames/Frame_" + id[0]) as TextAsset;
                        }

                        Texture2D avatarFrame = new Texture2D(0, 0, TextureFormat.ARGB32, false);
                        avatarFrame.LoadImage(textureAsset.bytes);
                        avatarFrame.Apply(false, true);

                        Sprite spriteFrame = Sprite.Create(avatarFrame, new Rect(0f, 0f, avatarFrame.width, avatarFrame.height), new Vector2(0.5f, 0.5f), 100f);

                        profileSpriteTemp = spriteFrame;
                    }
                }
            }

            foreach (Transform child in profileSprite.transform)
            {
                // Unlike the other two branches, every layer is activated here, because basic
                // frames are drawn from two tinted layers.
                child.gameObject.SetActive(true);

                if (child.name == "front_Frame")
                {
                    child.GetComponent<SpriteRenderer>().sprite = profileSpriteTemp;
                    child.GetComponent<SpriteRenderer>().material = basicFrame_Material_1;

                    // The colour digit normally sits at index 2 ("3_2" gives '2', gold). For group
                    // 10 it sits at index 3 ("10_4" gives '4', pink). Any digit outside 1 to 5
                    // leaves the current colour.
                    char colorCode = id[2];

                    if (id.Length >= 4 && id[1] == '0')
                    {
                        colorCode = id[3];
                    }                 

                    switch (colorCode)
                    {
                        case '1':
                            child.GetComponent<SpriteRenderer>().color = silverColor[0];
                            break;
                        case '2':
                            child.GetComponent<SpriteRenderer>().color = goldColor[0];
                            break;
                        case '3':
                            child.GetComponent<SpriteRenderer>().color = blueColor[0];
                            break;
                        case '4':
                            child.GetComponent<SpriteRenderer>().color = pinkColor[0];
                            break;
                        case '5':
                            child.GetComponent<SpriteRenderer>().color = redColor[0];
                            break;
                    }
                }
                else
                {
                    char colorCode = id[2];

                    if (id.Length >= 4 && id[1] == '0')
                    {
                        colorCode = id[3];
                    }

                    child.GetComponent<SpriteRenderer>().sprite = profileSpriteTemp;
                    child.GetComponent<SpriteRenderer>().material = basicFrame_Material_2;

                    switch (colorCode)
                    {
                        case '1':
                            child.GetComponent<SpriteRenderer>().color = silverColor[1];
                            break;
                        case '2':
                            child.GetComponent<SpriteRenderer>().color = goldColor[1];
                            break;
                        case '3':
                            child.GetComponent<SpriteRenderer>().color = blueColor[1];
                            break;
                        case '4':
                            child.GetComponent<SpriteRenderer>().color = pinkColor[1];
                            break;
                        case '5':
                            child.GetComponent<SpriteRenderer>().color = redColor[1];
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the sprite tint, halving red, green and blue when the level is not reached while
    /// keeping alpha. White becomes (0.5, 0.5, 0.5, 1).
    /// </summary>
    private void ChangeColor(Transform tempTransform, Color tempColor, bool levelReached)
    {
        if (levelReached)
        {
            tempTransform.GetComponent<SpriteRenderer>().color = tempColor;
        }
        else
        {
            tempTransform.GetComponent<SpriteRenderer>().color = new Color(tempColor.r * 0.5f, tempColor.g * 0.5f, tempColor.b * 0.5f, tempColor.a);
        }
    }

    /// <summary>
    /// Plays the exit animation for the current page. It then destroys the sprite and the material
    /// main texture of every Profile child on each spawned frame, restores the menu icon and asks
    /// Unity to unload unused assets.
    /// </summary>
    public void Transition()
    {
        if (page == Page.MainPurchase)
        {
            purchase_Anim.Play("Main_Purchase_Out"); 
        }
        else
        {
            purchase_Anim.Play("Purchase_Out"); 
        }  

        for (int i = 0; i < avatarFrame_Transforms.Count; i++)
        {
            if (avatarFrame_Transforms[i] != null)
            {
                Transform profileTransform = avatarFrame_Transforms[i].FindChild("Profile");
                
                foreach (Transform child in profileTransform)
                {
                    Destroy(child.GetComponent<SpriteRenderer>().sprite);
                    Destroy(child.GetComponent<SpriteRenderer>().material.mainTexture);
                }
            }
        }     

        GameManager.menu_Manager.icon_Obj.SetActive(true);
        iconSprite.gameObject.SetActive(false);

        // Runs after the Destroy calls so that assets no longer referenced, such as the frame
        // TextAssets, can be released.
        Resources.UnloadUnusedAssets();        
    }

    /// <summary>
    /// Resets page to MainPurchase and hides the purchase panel. Transition handles the exit
    /// animation and sprite cleanup separately.
    /// </summary>
    public void Close()
    {
        page = Page.MainPurchase;
        purchase_Obj.SetActive(false);
    }

    /// <summary>
    /// Reports whether any clip on purchase_Anim is still running.
    /// </summary>
    public bool IsPlaying()
    {
        return purchase_Anim.isPlaying;
    }

    /// <summary>
    /// Writes the diamond amount for each reward entry named "1" to "5" from buyTime. 99 gives the
    /// doubled amounts, 0 the amounts a fifth higher, and anything else the base constants. Entries
    /// with other names are left alone.
    /// </summary>
    public void RewardUpdate()
    {
        foreach (Transform rewardTransform in diamond_Transforms)
        {
            switch (rewardTransform.name)
            {
                case "1":
                    Transform diamondTransform_1 = rewardTransform.FindChild("Diamond");
                    Transform iconTransform_1 = rewardTransform.FindChild("Icon_Diamond");

                    if (GameManager.gameSave.buyTime == 99)
                    {
                        PriceChange(diamondTransform_1, 400);
                    }
                    else if (GameManager.gameSave.buyTime == 0)
                    {
                        PriceChange(diamondTransform_1, 240);
                    }
                    else
                    {
                        PriceChange(diamondTransform_1, pile);
                    }

                    // Moves the diamond icon left by 0.1 per character of the amount text, so it
                    // stays clear of longer numbers. "3,125" has five characters and puts the icon
                    // at x -0.6.
                    iconTransform_1.localPosition = new Vector3(-0.1f - 0.1f * diamondTransform_1.GetComponent<TextMesh>().text.Length, 0.9f, 0);
                    break;
                case "2":
                    Transform diamondTransform_2 = rewardTransform.FindChild("Diamond");
                    Transform iconTransform_2 = rewardTransform.FindChild("Icon_Diamond");

                    if (GameManager.gameSave.buyTime == 99)
                    {
                        PriceChange(diamondTransform_2, 1300);
                    }
                    else if (GameManager.gameSave.buyTime == 0)
                    {
                        PriceChange(diamondTransform_2, 780);
                    }
                    else
                    {
                        PriceChange(diamondTransform_2, pouch);
                    }

                    iconTransform_2.localPosition = new Vector3(-0.1f - 0.1f * diamondTransform_2.GetComponent<TextMesh>().text.Length, 0.9f, 0);
                    break;
                case "3":
                    Transform diamondTransform_3 = rewardTransform.FindChild("Diamond");
                    Transform iconTransform_3 = rewardTransform.FindChild("Icon_Diamond");

                    if (GameManager.gameSave.buyTime == 99)
                    {
                        PriceChange(diamondTransform_3, 6250);
                    }
                    else if (GameManager.gameSave.buyTime == 0)
                    {
                        PriceChange(diamondTransform_3, 3750);
                    }
                    else
                    {
                        PriceChange(diamondTransform_3, bag);
                    }

                    iconTransform_3.localPosition = new Vector3(-0.1f - 0.1f * diamondTransform_3.GetComponent<TextMesh>().text.Length, 0.9f, 0);
                    break;
                case "4":
                    Transform diamondTransform_4 = rewardTransform.FindChild("Diamond");
                    Transform iconTransform_4 = rewardTransform.FindChild("Icon_Diamond");

                    if (GameManager.gameSave.buyTime == 99)
                    {
                        PriceChange(diamondTransform_4, 16280);
                    }
                    else if (GameManager.gameSave.buyTime == 0)
                    {
                        PriceChange(diamondTransform_4, 9768);
                    }
                    else
                    {
                        PriceChange(diamondTransform_4, box);
                    }

                    iconTransform_4.localPosition = new Vector3(-0.1f - 0.1f * diamondTransform_4.GetComponent<TextMesh>().text.Length, 0.9f, 0);
                    break;
                case "5":
                    Transform diamondTransform_5 = rewardTransform.FindChild("Diamond");
                    Transform iconTransform_5 = rewardTransform.FindChild("Icon_Diamond");
                    
                    if (GameManager.gameSave.buyTime == 99)
                    {
                        // The largest entry's text shifts to x 0.3 for the doubled amount and back
                        // to 0.2 otherwise, so this position is set in every branch.
                        diamondTransform_5.localPosition = new Vector3(0.3f, 0.88f, -2f);
                        PriceChange(diamondTransform_5, 40750);
                    }
                    else if (GameManager.gameSave.buyTime == 0)
                    {
                        diamondTransform_5.localPosition = new Vector3(0.2f, 0.88f, -2f);
                        PriceChange(diamondTransform_5, 24450);
                    }
                    else
                    {
                        diamondTransform_5.localPosition = new Vector3(0.2f, 0.88f, -2f);
                        PriceChange(diamondTransform_5, crate);
                    }

                    iconTransform_5.localPosition = new Vector3(-0.1f - 0.1f * diamondTransform_5.GetComponent<TextMesh>().text.Length, 0.9f, 0);
                    break;
            }
        }
    }

    /// <summary>
    /// Writes value with "N0" formatting, which adds group separators under the current culture
    /// (3125 becomes "3,125" in English cultures). The same text goes on the transform and on its
    /// direct children only.
    /// </summary>
    private void PriceChange(Transform tempTransform, int value)
    {
        tempTransform.GetComponent<TextMesh>().text = value.ToString("N0");

        foreach (Transform child in tempTransform)
        {
            child.GetComponent<TextMesh>().text = value.ToString("N0");
        }
    }

    /// <summary>
    /// Changes page while the shop is already open. It refreshes rewards and anchors like
    /// Initialization but plays no intro and leaves menu_Manager.icon_Obj and goal as they are.
    /// </summary>
    public void SwitchPage(Page inPage)
    {
        RewardUpdate();

        switch (inPage)
        {
            case Page.MainPurchase:
                purchase_Obj.SetActive(false);
                PageReset(Page.MainPurchase, false, false, false, false);

                for (int i = 0; i < main_Transforms.Length; i++)
                {
                    if (i < main_Transforms.Length - 3 && i != 3)
                    {
                        ChangeAlpha(main_Anchor, main_Transforms[i], main_Transforms[i + 3], -1f * (i * mainBoundary), mainBoundary - i * mainBoundary);
                    }
                }

                iconSprite.gameObject.SetActive(false);
                break;
            case Page.Diamond:
                purchase_Obj.SetActive(true);
                PageReset(Page.Diamond, false, true, false, false);

                if (GameManager.gameSave.buyTime == 99)
                {
                    discount_Obj.SetActive(true);
                    discount_Obj.transform.FindChild("Word").GetComponent<tk2dSprite>().SetSprite("Banner_2_" + GameManager.language_Type);
                }
                else if (GameManager.gameSave.buyTime == 0)
                {
                    discount_Obj.SetActive(true);
                    discount_Obj.transform.FindChild("Word").GetComponent<tk2dSprite>().SetSprite("Banner_1_" + GameManager.language_Type);
                }
                else
                {
                    discount_Obj.SetActive(false);
                }

                for (int i = 0; i < diamond_Transforms.Length; i++)
                {
                    // This loop leaves out index 4, where Initialization leaves out index 3, so
                    // the two methods fade different diamond pairs.
                    if (i < diamond_Transforms.Length - 2 && i != 4)
                    {
                        ChangeAlpha(diamond_Anchor, diamond_Transforms[i], diamond_Transforms[i + 2], -1f * (i * minBoundary), alphaBoundary - i * minBoundary);
                    }
                }

                iconSprite.gameObject.SetActive(true);
                iconSprite.SetSprite("Diamond");
                break;
            case Page.Coin:
                CoinExchangeCheck();

                purchase_Obj.SetActive(true);
                PageReset(Page.Coin, false, false, true, false);
                discount_Obj.SetActive(false);

                for (int i = 0; i < coin_Transforms.Length; i++)
                {
                    if (i < coin_Transforms.Length - 2 && i != 3)
                    {
                        // Fade points are shifted one step right by using i - 1. For i = 1 at
                        // scale 1, leftPoint is 0 and rightPoint is 7.5, where Initialization uses
                        // -5 and 2.5.
                        ChangeAlpha(coin_Anchor, coin_Transforms[i], coin_Transforms[i + 2], -1f * ((i - 1) * minBoundary), alphaBoundary - (i - 1) * minBoundary);
                    }
                }

                iconSprite.gameObject.SetActive(true);
                iconSprite.SetSprite("Coin");
                break;
            case Page.Other:
                purchase_Obj.SetActive(true);
                PageReset(Page.Other, false, false, false, true);
                discount_Obj.SetActive(false);

                for (int i = 0; i < other_Transforms.Length; i++)
                {
                    if (i < other_Transforms.Length - 4 && i != 4)
                    {
                        ChangeAlpha(other_Anchor, other_Transforms[i], other_Transforms[i + 2], -1f * ((i - 1) * minBoundary), alphaBoundary - (i - 1) * minBoundary);
                    }
                }

                iconSprite.gameObject.SetActive(true);
                iconSprite.SetSprite("Others");
                break;
            // Only the banner and header icon change here; PageReset is not called, so page and
            // the visible anchors stay as they were.
            case Page.AvatarFrame:
                discount_Obj.SetActive(false);

                iconSprite.gameObject.SetActive(true);
                iconSprite.SetSprite("Frame");
                break;
        }
    }

    /// <summary>
    /// Moves the active page toward goal and applies the page-specific limits. The scrollable width
    /// to the left is -4.45 × scale for the main page, -15 × scale for diamonds and -10 × scale for
    /// coins. For Other it is 0, so that page snaps back to x 0.
    /// </summary>
    public void UpdateInformation()
    {
        switch (page)
        {
            case Page.MainPurchase:
                Motion(main_Anchor, main_Transforms, (-11.1f + 6.65f) * GameManager.scale, true);
                break;
            case Page.Diamond:
                Motion(diamond_Anchor, diamond_Transforms, -15f * GameManager.scale, false);

                // The discount banner is re-evaluated on each call, so a change in buyTime shows
                // without reopening the page.
                if (GameManager.gameSave.buyTime == 99)
                {
                    discount_Obj.SetActive(true);
                    discount_Obj.transform.FindChild("Word").GetComponent<tk2dSprite>().SetSprite("Banner_2_" + GameManager.language_Type);
                }
                else if (GameManager.gameSave.buyTime == 0)
                {
                    discount_Obj.SetActive(true);
                    discount_Obj.transform.FindChild("Word").GetComponent<tk2dSprite>().SetSprite("Banner_1_" + GameManager.language_Type);
                }
                else
                {
                    discount_Obj.SetActive(false);
                }
                break;
            case Page.Coin:
                Motion(coin_Anchor, coin_Transforms, (-8f - 2f) * GameManager.scale, false);
                break;
            case Page.Other:
                Motion(other_Anchor, other_Transforms, ((-9f + 9) * 28f / 20f) * GameManager.scale, false);
                break;
            case Page.AvatarFrame:
                // Limits goal to between the last page (-198 × scale) and boundaryMargin to the
                // right.
                goal = Mathf.Clamp(goal, -198f * GameManager.scale, boundaryMargin);
                
                // While a finger is down the anchor follows goal directly. Page snapping happens
                // only on release.
                if (Input.touchCount > 0)
                {
                    avatarFrame_Anchor.localPosition = new Vector3(goal, avatarFrame_Anchor.localPosition.y, avatarFrame_Anchor.localPosition.z);
                }
                else
                {
                    // A release more than 4 × scale past the current page moves one page. At scale
                    // 1 on page 2 (x -36), a goal of -41 passes -40 and moves to page 3. Reaching
                    // -198 jumps straight to page 11.
                    if (goal <= currentPage * (-pageBoundary) - 4f * GameManager.scale)
                    {
                        if (goal <= -198f * GameManager.scale)
                        {
                            currentPage = 11;
                        }
                        else
                        {
                            currentPage++;
                        }

                        ChangePage();
                    }
                    else if (goal >= currentPage * (-pageBoundary) + 4f * GameManager.scale)
                    {
                        // Dragging back to 0 or beyond always returns to page 0.
                        if (goal >= 0)
                        {
                            currentPage = 0;
                            goal = 0;
                        }
                        else
                        {
                            currentPage--;
                        }

                        ChangePage();
                    }

                    if (currentPage <= 0)
                    {
                        currentPage = 0;
                    }

                    if (currentPage >= 11)
                    {
                        currentPage = 11;
                    }

                    // goal is snapped to the page position, such as -54 × scale for page 3. The
                    // anchor then eases toward it by a Time.deltaTime × 10 fraction per call.
                    goal = currentPage * (-pageBoundary);

                    avatarFrame_Anchor.localPosition = Vector3.Lerp(avatarFrame_Anchor.localPosition, new Vector3(goal, avatarFrame_Anchor.localPosition.y, avatarFrame_Anchor.localPosition.z), Time.deltaTime * 10f);
                }
                break;
        }
    }

    /// <summary>
    /// Scrolls a page's anchor between boundary on the left and 0 on the right, then refreshes item
    /// fades. While dragging, goal may pass either end by boundaryMargin. At scale 1 on the diamond
    /// page, that range is -18 to 3.
    /// </summary>
    private void Motion(Transform main, Transform[] list, float boundary, bool isMain)
    {
        float zeroPoint = boundary;
        goal = Mathf.Clamp(goal, zeroPoint - boundaryMargin, boundaryMargin);

        if (Input.touchCount > 0)
        {
            main.position = new Vector3(goal, main.position.y, main.position.z);
        }
        else
        {
            // On release goal is pulled back inside the range boundary to 0, and the anchor eases
            // toward it by a Time.deltaTime × 10 fraction per call.
            if (goal < zeroPoint || goal > 0)
            {
                if (goal < zeroPoint)
                {
                    goal = zeroPoint;
                }
                else if(goal > 0)
                {
                    goal = 0;
                }

                main.position = Vector3.Lerp(main.position, new Vector3(goal, main.position.y, main.position.z), Time.deltaTime * 10f);
            }
            else
            {
                main.position = Vector3.Lerp(main.position, new Vector3(goal, main.position.y, main.position.z), Time.deltaTime * 10f);
            }
        }

        if (isMain)
        {
            for (int i = 0; i < list.Length; i++)
            {
                if (i < list.Length - 3)
                {
                    // Main-page pairs use partner i + 3 and refresh only once the anchor is at or
                    // below 11.1 × scale minus i × mainBoundary. Other pages use partner i + 2 and
                    // the checkBoundary threshold.
                    if (main.localPosition.x <= (11.1f * GameManager.scale) - i * mainBoundary)
                    {
                        ChangeAlpha(main, list[i], list[i + 3], -1f * (i * mainBoundary), mainBoundary - i * mainBoundary);                           
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < list.Length; i++)
            {
                if (i < list.Length - 2)
                {
                    if (main.localPosition.x <= checkBoundary - i * minBoundary)
                    {
                        ChangeAlpha(main, list[i], list[i + 2], -1f * (i * minBoundary), alphaBoundary - i * minBoundary);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Prices each coin offer from the player's level. The level is clamped to the last levelInfo
    /// entry, that level's condition is divided by 200, and the result is multiplied by each gem
    /// price. The values are then written to the Coin and Price labels of coin_Transforms in order.
    /// </summary>
    public void CoinExchangeCheck()
    {
        int checkLevel = GameManager.CurrentLevel();

        if (checkLevel >= GameManager.levelInfo.Length)
        {
            checkLevel = GameManager.levelInfo.Length - 1;
        }

        // With a condition of 10000, exchange is 50, giving 10000, 30000, 125000, 275000 and
        // 625000 coins for the five gem prices.
        double exchange = GameManager.levelInfo[checkLevel].condition;
        exchange /= 200;

        gemPrice = new ObscuredInt[] { pile, 600, 2500, 5500, 12500 };

        for (int i = 0; i < coinExchange.Length; i++)
        {
            coinExchange[i] = exchange * (int)gemPrice[i];
        }

        // Local counter that indexes coinExchange and gemPrice in step with coin_Transforms. It is
        // separate from the string field of the same name.
        int currentIndex = 0;

        foreach (Transform dataTransform in coin_Transforms)
        {
            foreach (Transform child in dataTransform)
            {
                if (child.name == "Coin")
                {
                    ChildText(child, GameManager.CurrencyType(coinExchange[currentIndex]));
                }
                else if (child.name == "Price")
                {
                    ChildText(child, gemPrice[currentIndex].ToString("N0"));
                }
            }

            currentIndex++;
        }
    }

    /// <summary>
    /// Writes text to root and to every descendant that has a TextMesh, recursing through the whole
    /// subtree.
    /// </summary>
    private void ChildText(Transform root, string text)
    {
        if (root.GetComponent<TextMesh>() != null)
        {
            root.GetComponent<TextMesh>().text = text;
        }

        foreach (Transform child in root)
        {
            ChildText(child, text);
        }
    }

    /// <summary>
    /// Records the page and shows only the chosen anchors, moving each back to local zero. For the
    /// avatar page the anchor's parent is toggled, so the page indicator under it is shown and
    /// hidden together with the frames.
    /// </summary>
    private void PageReset(Page tempPage, bool avatar_On, bool diamond_On, bool coin_On, bool other_On)
    {
        page = tempPage;

        avatarFrame_Anchor.parent.gameObject.SetActive(avatar_On);
        avatarFrame_Anchor.localPosition = Vector3.zero;

        diamond_Anchor.gameObject.SetActive(diamond_On);
        diamond_Anchor.localPosition = Vector3.zero;

        coin_Anchor.gameObject.SetActive(coin_On);
        coin_Anchor.localPosition = Vector3.zero;

        other_Anchor.gameObject.SetActive(other_On);
        other_Anchor.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Page indicator children must be named "1" to "12". The one matching currentPage + 1 turns
    /// yellow and the rest turn blue.
    /// </summary>
    private void ChangePage()
    {
        foreach (Transform child in pageTransform)
        {
            if (child.name == (currentPage + 1) + string.Empty)
            {
                child.GetComponent<tk2dSprite>().SetSprite("Slide_yellow");
            }
            else
            {
                child.GetComponent<tk2dSprite>().SetSprite("Slide_blue");
            }
        }
    }

    /// <summary>
    /// Fades a pair of items from the root's world x. Left alpha is 1 - (leftPoint - x) /
    /// minBoundary, and right alpha is (rightPoint - x) / minBoundary. At scale 1 with rightPoint
    /// 2.5, the right item has alpha 0.5 at x 0 and reaches 1 at x -2.5. Values are not clamped
    /// here.
    /// </summary>
    public void ChangeAlpha(Transform root, Transform left, Transform right, float leftPoint, float rightPoint)
    {
        tk2dSprite leftObj = left.GetComponent<tk2dSprite>();
        leftObj.color = new Color(leftObj.color.r, leftObj.color.g, leftObj.color.b, 1f * (1f - (leftPoint - root.position.x) / (minBoundary)));

        tk2dSprite rightObj = right.GetComponent<tk2dSprite>();
        rightObj.color = new Color(rightObj.color.r, rightObj.color.g, rightObj.color.b, 1f * ((rightPoint - root.position.x) / (minBoundary)));

        ChildAlpha(left, 1f * (1f - (leftPoint - root.position.x) / (minBoundary)));
        ChildAlpha(right, 1f * ((rightPoint - root.position.x) / (minBoundary)));
    }

    /// <summary>
    /// Sets alpha recursively on every tk2d sprite, clipped sprite and TextMesh below root. Sliced
    /// sprites are capped at 0.76, except those named "Left", which take the full alpha.
    /// </summary>
    private void ChildAlpha(Transform root, float alpha)
    {
        foreach (Transform child in root)
        {            
            if (child.GetComponent<tk2dSprite>() != null)
            {
                tk2dSprite tempSprites = child.GetComponent<tk2dSprite>();

                tempSprites.color = new Color(tempSprites.color.r, tempSprites.color.g, tempSprites.color.b, alpha);
            }

            if (child.GetComponent<tk2dSlicedSprite>() != null && child.name != "Left")
            {
                tk2dSlicedSprite tempSlicedSprites = child.GetComponent<tk2dSlicedSprite>();

                tempSlicedSprites.color = new Color(tempSlicedSprites.color.r, tempSlicedSprites.color.g, tempSlicedSprites.color.b, Mathf.Clamp(alpha, 0f, 0.76f));
            }
            else if(child.GetComponent<tk2dSlicedSprite>() != null && child.name == "Left")
            {
                tk2dSlicedSprite tempSlicedSpritesLess = child.GetComponent<tk2dSlicedSprite>();

                tempSlicedSpritesLess.color = new Color(tempSlicedSpritesLess.color.r, tempSlicedSpritesLess.color.g, tempSlicedSpritesLess.color.b, alpha);
            }

            if (child.GetComponent<tk2dClippedSprite>() != null)
            {
                tk2dClippedSprite tempClippedSprites = child.GetComponent<tk2dClippedSprite>();

                tempClippedSprites.color = new Color(tempClippedSprites.color.r, tempClippedSprites.color.g, tempClippedSprites.color.b, alpha);
            }

            if (child.GetComponent<TextMesh>() != null)
            {
                TextMesh tempTextMesh = child.GetComponent<TextMesh>();

                tempTextMesh.color = new Color(tempTextMesh.color.r, tempTextMesh.color.g, tempTextMesh.color.b, alpha);
            }

            ChildAlpha(child, alpha);
        }
    }
}
