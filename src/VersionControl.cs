/*
 * Converts a save whose game data version is below 1 in three steps: coin levels, then titles,
 * then unlocked levels. Each step changes gameSave and saves it. If a step refunds anything, it
 * shows a one-button popup tagged 15, 16 or 17 and returns without calling the next step.
 * Otherwise it calls the next step directly. Only the level step sets the version to 1, and a save
 * already at version 1 or above goes straight to the menu state.
 */
using UnityEngine;

public class VersionControl : MonoBehaviour
{
  public void VersionUpdate()
  {
    if (ZendeNex.GetGameDataVersion() < 1)
    {
      CoinLevelCheck();
    }
    else
    {
      GameManager.sceneState = State.EnteringMenu;
    }
  }

  public void CoinLevelCheck()
  {
    double coins = 0;
    int level = (int)GameManager.gameSave.CurrencyLevel;

    // Level 0 or 1 needs no conversion, so coins stays 0 and the title step runs.
    if (level > 1)
    {
      double backupCoin = GameManager.gameSave.Currency;

      if ((double)GameManager.gameSave.Currency > 0)
      {
        // The balance is scaled by 100000 per level above 1. For example, level 3 with 2 coins
        // gives 2 × 10^10, and the refund reported is that amount minus the original 2.
        coins += backupCoin * System.Math.Pow(100000d, level - 1) - backupCoin;
        GameManager.gameSave.Currency = (double)GameManager.gameSave.Currency * System.Math.Pow(100000d, level - 1);
      }
      else
      {
        // With a zero or negative balance, the level's multiplier is added as a flat amount
        // instead of scaling the balance.
        coins += System.Math.Pow(100000d, level - 1);
        GameManager.gameSave.Currency = (double)GameManager.gameSave.Currency + System.Math.Pow(100000d, level - 1);
      }
    }

    // The level resets to 1 on every path, so a second run of this step adds nothing.
    GameManager.gameSave.CurrencyLevel = 1;
    GameManager.SaveGame();

    if (coins > 0)
    {
      string content = GameManager.TextString("Message", "TEXT_RETURN_COINLEVEL", GameManager.language_Type);
      content = content.Replace("%", GameManager.CurrencyType(coins));
      GameManager.popUp_Manager.Initialization(content, new string[] { "Yes" }, 15);
    }
    else
    {
      TitleCheck();
    }
  }

  public void TitleCheck()
  {
    double ruby = 0;
    double coins = 0;
    int backupNumber = (int)GameManager.gameSave.CurrentTitle;

    // For CurrentTitle 3, i runs 0 to 2 and refunds Title_1 through Title_3. Each table value is
    // parsed with long.Parse or int.Parse, which throws on non-numeric text.
    for (int i = 0; i < backupNumber; i++)
    {
      if (long.Parse(GameManager.TextString("Title", "Title_" + (i + 1), "Coin")) > 0)
      {
        GameManager.CoinUpdate(long.Parse(GameManager.TextString("Title", "Title_" + (i + 1), "Coin")), false);
        coins += long.Parse(GameManager.TextString("Title", "Title_" + (i + 1), "Coin"));
      }

      if (int.Parse(GameManager.TextString("Title", "Title_" + (i + 1), "Diamond")) > 0)
      {
        GameManager.DiamondUpdate(int.Parse(GameManager.TextString("Title", "Title_" + (i + 1), "Diamond")), false);
        ruby += int.Parse(GameManager.TextString("Title", "Title_" + (i + 1), "Diamond"));
      }
    }

    GameManager.gameSave.CurrentTitle = 1;
    GameManager.SaveGame();

    if (ruby > 0 || coins > 0)
    {
      string content = GameManager.TextString("Message", "TEXT_RETURN_TITLE", GameManager.language_Type);
      content = content.Replace("%", GameManager.CurrencyType(coins));
      content = content.Replace("$", GameManager.CurrencyType(ruby));
      GameManager.popUp_Manager.Initialization(content, new string[] { "Yes" }, 16);
    }
    else if (ruby == 0 && coins == 0)
    {
      LevelCheck();
    }
  }

  public void LevelCheck()
  {
    double ruby = 0;
    // Rewards double from level 5 to level 10, so a save with all six unlocked gets 6300 diamonds
    // back.
    ruby += DiamondUpdate(100, GameManager.gameSave.Level_5_Unlocked);
    ruby += DiamondUpdate(200, GameManager.gameSave.Level_6_Unlocked);
    ruby += DiamondUpdate(400, GameManager.gameSave.Level_7_Unlocked);
    ruby += DiamondUpdate(800, GameManager.gameSave.Level_8_Unlocked);
    ruby += DiamondUpdate(1600, GameManager.gameSave.Level_9_Unlocked);
    ruby += DiamondUpdate(3200, GameManager.gameSave.Level_10_Unlocked);

    GameManager.gameSave.Level_5_Unlocked = false;
    GameManager.gameSave.Level_6_Unlocked = false;
    GameManager.gameSave.Level_7_Unlocked = false;
    GameManager.gameSave.Level_8_Unlocked = false;
    GameManager.gameSave.Level_9_Unlocked = false;
    GameManager.gameSave.Level_10_Unlocked = false;

    // The version is stored before the popup or menu switch, so the migration runs only once.
    ZendeNex.SetGameDataVersion(1);
    GameManager.SaveGame();

    if (ruby > 0)
    {
      string content = GameManager.TextString("Message", "TEXT_RETURN_LEVEL", GameManager.language_Type);
      content = content.Replace("%", GameManager.CurrencyType(ruby));
      GameManager.popUp_Manager.Initialization(content, new string[] { "Yes" }, 17);
    }
    else
    {
      GameManager.sceneState = State.EnteringMenu;
    }
  }

  /// <summary>
  /// Grants the diamonds only when the level was unlocked and returns the amount granted, so
  /// LevelCheck can total it.
  /// </summary>
  private int DiamondUpdate(int value, bool isUnlocked)
  {
    if (isUnlocked)
    {
      GameManager.DiamondUpdate(value, false);
      return value;
    }

    return 0;
  }
}
