/*
 * Lays out the gameplay screen to fit the current screen shape, and swaps its localized art. Awake
 * measures the screen's width-to-height ratio against 16:9 and widens the background by that
 * factor. It pins each UI group to a fixed viewport point and scales it by the same factor or a
 * multiple of it. It then hides the bet panel and the parent object. LanguageSetting runs later:
 * it rebuilds sprite names from GameManager.language_Type, shows the matching bet text, and ends
 * with BetNumberCheck.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class GamePlayManager : MonoBehaviour {    
    private int simulationCounts = 7;
	private float luckStarModePercentage = 50;

    private string spriteName = "GameUI_Button_";    
    public string lastWinner = "None";
    private int suitType = 2;

    void Awake() {
        // The float cast avoids integer division, and the result is 1 at exactly 16:9. For
        // example, 1920x1080 gives 1.0, 2560x1080 gives 2.370/1.778 = 1.333, and 1024x768 gives
        // 1.333/1.778 = 0.75.
        float aspectRatio = ((float)Screen.width / Screen.height) / (16f / 9f);

		// Awake sets 2 again here, so the value is 2 when Awake finishes.
		suitType = 2;                   // 牌種類
        // mainBackground
        mainBackgroundSprite.dimensions = new Vector2(1920 * aspectRatio, 1080);

        // mask
        mask_Obj.SetActive(false);

        // corner
        Vector3 newPos;
        // Children are matched by exact name, and any other child keeps its position and scale.
        // Viewport (0,1) is the top-left of the screen and (1,0) the bottom-right, with z = 100 as
        // the distance from the camera. Camera.main needs a camera tagged MainCamera.
        foreach (Transform child in corner_Transform) {
            switch (child.name) {
                case "u_Left":
                    child.position = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, 100));
                    child.localScale = new Vector3(aspectRatio, aspectRatio, 1);
                    break;
                case "b_Left":
                    child.position = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 100));
                    child.localScale = new Vector3(aspectRatio, aspectRatio, 1);
                    break;
                case "u_Right":
                    child.position = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, 100));
                    child.localScale = new Vector3(aspectRatio, aspectRatio, 1);
                    break;
                case "b_Right":
                    child.position = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 100));
                    child.localScale = new Vector3(aspectRatio, aspectRatio, 1);                    
                    break;
            }
        }

        // curtain
        foreach (Transform child in curtain_Transform) {
            // The two curtain halves both sit on the top edge, one at each top corner.
            switch (child.name) {
                case "Left":
                    child.position = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, 100));
                    child.localScale = new Vector3(aspectRatio, aspectRatio, 1);                    
                    break;
                case "Right":
                    child.position = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, 100));
                    child.localScale = new Vector3(aspectRatio, aspectRatio, 1);                    
                    break;
            }
        }


        // first_Light
        foreach (Transform child in first_Transform) {
            switch (child.name) {
                case "Left":
                    // The fractional viewport values keep these lights at the same proportional
                    // screen spot at any resolution.
                    child.position = Camera.main.ViewportToWorldPoint(new Vector3(0.15792254f, 0.13968751f, 100));
                    child.localScale = new Vector3(aspectRatio, aspectRatio, 1);                    
                    break;
                case "Right":
                    child.position = Camera.main.ViewportToWorldPoint(new Vector3(0.84119713f, 0.13968751f, 100));
                    child.localScale = new Vector3(aspectRatio, aspectRatio, 1);                    
                    break;
            }
        }

        // second_Light
        foreach (Transform child in second_Transform) {
            switch (child.name) {
                case "Left":
                    child.position = Camera.main.ViewportToWorldPoint(new Vector3(0.13441901f, 0.014687499f, 100));
                    child.localScale = new Vector3(aspectRatio, aspectRatio, 1);
                    break;
                case "Right":
                    child.position = Camera.main.ViewportToWorldPoint(new Vector3(0.8647007f, 0.014687499f, 100));
                    child.localScale = new Vector3(aspectRatio, aspectRatio, 1);
                    break;
            }
        }

        // third_Light
        foreach (Transform child in third_Transform) {
            // This uses the same four corner names and points as the corner group.
            switch (child.name) {
                case "u_Left":
                    child.position = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, 100));
                    child.localScale = new Vector3(aspectRatio, aspectRatio, 1); 
                    break;
                case "b_Left":
                    child.position = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 100));
                    child.localScale = new Vector3(aspectRatio, aspectRatio, 1); 
                    break;
                case "u_Right":
                    child.position = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, 100));
                    child.localScale = new Vector3(aspectRatio, aspectRatio, 1);                     
                    break;
                case "b_Right":
                    child.position = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 100));
                    child.localScale = new Vector3(aspectRatio, aspectRatio, 1);                     
                    break;
            }
        }

        // noHand
        noHand_Transform.localScale = new Vector3(aspectRatio, aspectRatio, 1);

        // light
        light_Transform.localScale = new Vector3(10 * aspectRatio, 10 * aspectRatio, 1);

        // bet
        bet_Transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, 100));
        // The bet panel is anchored at the top-left, the same point as the u_Left corner.
        bet_Transform.localScale = new Vector3(aspectRatio, aspectRatio, 1);

        // bottom
        newPos = new Vector3(0.21681339f, 0.00078125f, 85);
        // Depth 85 puts the bottom bar 15 units nearer the camera than the groups placed at 100.
        newPos = Camera.main.ViewportToWorldPoint(newPos);
        bottom_Transform.position = newPos;        
        bottom_Transform.localScale = new Vector3(aspectRatio, aspectRatio, 1);        

        // bottom_Left
        newPos = new Vector3(1, 0, 100);
        // This transform is anchored at viewport (1,0), the bottom-right corner.
        newPos = Camera.main.ViewportToWorldPoint(newPos);
        bottom_Left_Transform.position = newPos;
        bottom_Left_Transform.localScale = new Vector3(aspectRatio, aspectRatio, 1);

        // player
        newPos = new Vector3(0, 0.00078125f, 100);
        newPos = Camera.main.ViewportToWorldPoint(newPos);
        playerCurrency_Transform.position = newPos;
        playerCurrency_Transform.localScale = new Vector3(aspectRatio, aspectRatio, 1);

        // cpu_1
        newPos = new Vector3(0.23873241f, 0.7496875f, 100);
        // cpu_1 and cpu_3 share height 0.7496875, near the left and right edges, while cpu_2 sits
        // higher at 0.898.
        newPos = Camera.main.ViewportToWorldPoint(newPos);
        cpu_1_Transform.position = newPos;
        cpu_1_Transform.localScale = new Vector3(aspectRatio, aspectRatio, 1);

        // cpu_2
        newPos = new Vector3(0.5919014f, 0.89796877f, 100);
        newPos = Camera.main.ViewportToWorldPoint(newPos);
        cpu_2_Transform.position = newPos;
        cpu_2_Transform.localScale = new Vector3(aspectRatio, aspectRatio, 1);

        // cpu_3
        newPos = new Vector3(0.98987675f, 0.7496875f, 100);
        newPos = Camera.main.ViewportToWorldPoint(newPos);
        cpu_3_Transform.position = newPos;
        cpu_3_Transform.localScale = new Vector3(aspectRatio, aspectRatio, 1);

        // tableCards
        newPos = new Vector3(0.5f, 0.5f, 100);
        newPos = Camera.main.ViewportToWorldPoint(newPos);
        tableCards_Transform.position = newPos;
        // The table cards get an extra 1.4 factor, so at 16:9 their scale is 1.4, and at 21:9 it
        // is 1.4 × 1.333 ≈ 1.87.
        tableCards_Transform.localScale = new Vector3(1.4f * aspectRatio, 1.4f * aspectRatio, 1);

        // bet text
        bet_Transform.FindChild("ZH_TW").localScale = Vector3.zero;
        bet_Transform.FindChild("EN_US").localScale = Vector3.zero;

        // Deactivating the parent at the end of Awake means the gameplay screen starts hidden
        // until something activates it.
        bet_Transform.gameObject.SetActive(false);
        transform.parent.gameObject.SetActive(false);        
    }

    public void LanguageSetting() {        
        // Each cleared marker gets a name such as "finished_EN_US" when language_Type is "EN_US".
        ChangeSprite(playerClearedSprite, "finished_" + GameManager.language_Type);
        ChangeSprite(cpu_1_ClearedSprite, "finished_" + GameManager.language_Type);
        ChangeSprite(cpu_2_ClearedSprite, "finished_" + GameManager.language_Type);
        ChangeSprite(cpu_3_ClearedSprite, "finished_" + GameManager.language_Type);        

        for(int i = 0;i < localization_Sprites.Length;i++){
            // The base name is the object's own name, with the language appended. An object named
            // "btn_start_" becomes "btn_start_ZH_TW" under ZH_TW.
            string currentSpriteName = localization_Sprites[i].name;

            // If the sprite shows the card2 variant in either language, the base is reset to
            // "btn_word_card_". So "btn_word_card2_EN_US" under ZH_TW becomes
            // "btn_word_card_ZH_TW".
            if (localization_Sprites[i].CurrentSprite.name == "btn_word_card2_ZH_TW" || localization_Sprites[i].CurrentSprite.name == "btn_word_card2_EN_US") {
                currentSpriteName = "btn_word_card_";
            }

            localization_Sprites[i].SetSprite(currentSpriteName + GameManager.language_Type);
        }

        // Only EN_US and ZH_TW toggle the bet texts. Any other language value leaves both texts as
        // they were.
        switch (GameManager.language_Type) {
            case "EN_US":
                bet_Transform.FindChild("EN_US").gameObject.SetActive(true);
                bet_Transform.FindChild("ZH_TW").gameObject.SetActive(false);
                break;
            case "ZH_TW":
                bet_Transform.FindChild("EN_US").gameObject.SetActive(false);
                bet_Transform.FindChild("ZH_TW").gameObject.SetActive(true);
                break;
        }
        // BetNumberCheck is called only after the active bet text matches the chosen language.
        BetNumberCheck();
    }
}
