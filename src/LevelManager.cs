/*
 * Shows a level screen with three panels: the previous, current and next level around the player's
 * current level, taken from the array returned by GameManager.GetLevelInfo, indexed by level minus
 * one. Initialization activates the object, loads the data and fills the panels, then applies
 * localized sprites and plays the intro animation. The previous panel is hidden at level 1 and the
 * next panel at level 280 or above.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class LevelManager : MonoBehaviour
{

    public Transform level_Anchor;
    public Transform[] level_Transforms;
    public GameObject level_Obj;
    public Animation level_Anim;

    public int currentLevel;
    public tk2dSprite[] localization_Sprites;

    public Transform resolution_Transform;
    // Use this for initialization
    void Start()
    {
        GameManager.SceneResolution(resolution_Transform, true);
    }

    private LevelInfo[] levelInfo;

    private void RetrieveLevelInfo()
    {
        levelInfo = GameManager.GetLevelInfo();
        currentLevel = GameManager.CurrentLevel();

        DisplayLevel();
    }

    /// <summary>
    /// For current level 5 this shows indices 3, 4 and 5. The levelInfo array must hold at least
    /// currentLevel + 1 entries while the level is below 280.
    /// </summary>
    private void DisplayLevel()
    {
        if (currentLevel > 1)
        {
            UpdateText(level_Transforms[0].FindChild("Texts"), levelInfo[currentLevel - 2]);
        }
        else if (currentLevel <= 1)
        {
            UpdateText(level_Transforms[0].FindChild("Texts"), null);
        }

        UpdateText(level_Transforms[1].FindChild("Texts"), levelInfo[currentLevel - 1]);
        if (currentLevel < 280)
        {
            UpdateText(level_Transforms[2].FindChild("Texts"), levelInfo[currentLevel]);
        }
        else if (currentLevel >= 280)
        {
            UpdateText(level_Transforms[2].FindChild("Texts"), null);
        }
    }

    public void Initialization()
    {
        level_Obj.SetActive(true);
        RetrieveLevelInfo();
        LanguageSetting();
        level_Anim.Play("Level_In");
    }

    public bool IsPlaying()
    {
        return level_Anim.isPlaying;
    }

    public void Transition()
    {
        level_Anim.Play("Level_Out");
    }

    public void Close()
    {
        level_Obj.SetActive(false);
    }

    public void LanguageSetting()
    {
        for (int i = 0; i < localization_Sprites.Length; i++)
        {
            string name = localization_Sprites[i].transform.name;
            // Each sprite's name plus the language type gives the localized sprite name, so sprite
            // names in the collection must follow that pattern.
            localization_Sprites[i].SetSprite(name + GameManager.language_Type);
        }
    }

    /// <summary>
    /// Passing null hides the panel; otherwise the panel is shown, renamed to the level ID, and
    /// each named text child is filled. Children with other names are left unchanged.
    /// </summary>
    public void UpdateText(Transform root, LevelInfo level)
    {
        if (level != null)
        {
            root.parent.gameObject.SetActive(true);
            // The panel is renamed to the level ID, so other code can read the level from the
            // object's name.
            root.parent.name =  level.levelID.ToString();
            foreach (Transform child in root)
            {
                switch (child.name)
                {
                    case "Price":
                        ChildText(child, GameManager.CurrencyType(level.price), 0);
                        break;
                    case "Entry":
                        ChildText(child, GameManager.TextString("Others", "Condition", GameManager.language_Type), 0);
                        break;
                    case "Condition":
                        ChildText(child, GameManager.CurrencyType(level.condition), 0);
                        break;
                    case "PerCard":
                        ChildText(child, GameManager.TextString("Others", "PerPoint", GameManager.language_Type), 0);
                        break;
                    case "Section":
                        ChildText(child, GameManager.TextString("Others", "Section", GameManager.language_Type), (int)level.levelID);
                        break;
                }
            }
        }
        else
        {
            root.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Replaces "%" with value only when value is positive; only "Section" passes the level ID, so
    /// the other texts keep any "%" unchanged. Children without a TextMesh are skipped.
    /// </summary>
    private void ChildText(Transform root, string text, int value)
    {
        if (root.GetComponent<TextMesh>() != null)
        {
            if (value > 0)
            {
                text = text.Replace("%", value.ToString());
            }
            root.GetComponent<TextMesh>().text = text;
        }
    }
}
