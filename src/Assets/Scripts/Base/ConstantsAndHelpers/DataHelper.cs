/*
 * Static helpers that read and write the game's persisted values in Unity PlayerPrefs and build or
 * parse the text exchanged with the server. Per-level star counts live under keys made of a prefix
 * plus the level number, with a separate "User" prefixed set holding another player's data.
 * Currency, rank and date counters use fixed keys. GetDataValue pulls one field out of server
 * records shaped like key:value|, and the level-detail builders produce the matching
 * l<n>:<stars>|; string that the server stores. GetCurrentLevelsDetail also recomputes and saves
 * the collected-star total as a side effect.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DataHelper
{



    public static string winnerAnounce = "false";
    /// <summary>
    /// Returns the text after the first occurrence of index, cut at the next '|' if there is one.
    /// Example: data "Name:Bob|Email:b" with index "Name:" gives "Bob", while the last field of a
    /// record with no trailing '|' runs to the end of the string. Expects index to occur in data.
    /// </summary>
    public static string GetDataValue(string data, string index)
    {
        string value = data.Substring(data.IndexOf(index) + index.Length);
        if (value.Contains("|"))
            value = value.Remove(value.IndexOf("|"));
        return value;
    }

    /// <summary>
    /// Builds the level string for a new account: 229 entries, l1 to l229, each with -1 stars, as
    /// "l1:-1|;l2:-1|;..." with a trailing ';'.
    /// </summary>
    public static string GetDefaultLevelsDetail()
    {
        string level = string.Empty;
        for (int i = 1; i < 230; i++)
        {
            int result = -1;
            level = level + "l" + i + ":" + result + "|;";
        }
        return level;
    }

    public static string GetNameFromEmail(string email)
    {
        int index = email.IndexOf("@");
        return email.Substring(0, index);
    }
    /// <summary>
    /// Serializes the locally stored stars for levels 1 to 229 in the same format as
    /// GetDefaultLevelsDetail. Levels never saved read as 0 from PlayerPrefs.
    /// </summary>
    public static string GetCurrentLevelsDetail()
    {
        int noOfStarsCollected = 0;
        string levelData = string.Empty;

        for (int i = 1; i < 230; i++)
        {
            int result = PlayerPrefs.GetInt("NoOfStarForLevel"+i+string.Empty);
            
            levelData = levelData + "l" + i + ":" + result + "|;";

            // Only values 1 to 4 add to the total, so -1 and 0 contribute nothing; e.g. stars 3, 4
            // and -1 give 7.
            if (result > 0 && result < 5)
            {
                noOfStarsCollected = noOfStarsCollected + result;
            }

        }
        // Saving here means any caller that reads GetNoOfStarCollected after this method sees the
        // recomputed total.
        SaveNOOfStarCollected(noOfStarsCollected);
        Debug.Log(noOfStarsCollected);
        return levelData;
    }
    #region Get

    public static string GetPreviousPlayerName()
    {
        return PlayerPrefs.GetString("RecentPlayer");
    }

    public static void SetPreviousPlayerName(string name)
    {
        PlayerPrefs.SetString("RecentPlayer", name);
        Debug.Log("Pref Saved");
    }

    public static int GetCurrentDiamonds()
    {
        return PlayerPrefs.GetInt("Diamonds");
    }

    public static int GetCurrentGiftsCards()
    {
        return PlayerPrefs.GetInt("Gifts");
    }
    public static int GetUserCurrentGiftsCards()
    {
        return PlayerPrefs.GetInt("UserGifts");
    }
    /// <summary>
    /// Returns 0 for a level whose key was never written, because PlayerPrefs.GetInt defaults to 0.
    /// </summary>
    public static int GetSingleLevelStar(int level)
    {
        return PlayerPrefs.GetInt("NoOfStarForLevel" + level + string.Empty);
    }
    /// <summary>
    /// Starting diamond count that PlayerManager sends when it creates a new account, together with
    /// NO_OF_GIFTS_CART as the starting gift count.
    /// </summary>
    public const int NO_OF_DIAMONDS = 20;
    public const int NO_OF_GIFTS_CART = 0;
    public const int RANK = 0;
    public const string EMAIL = "guest@mail.example";
    public static int GetNoOfStarCollected()
    {
        return PlayerPrefs.GetInt("NoOfStarCollected");
    }

    public static int GetTotalDaysLeft()
    {
        return PlayerPrefs.GetInt("TotalDaysLeftForGift");
    }


    public static int GetUserRank()
    {
        return PlayerPrefs.GetInt("UserRank");
    }
    #endregion

    #region Save

    public static void SaveNOOfStarCollected(int value)
    {
        PlayerPrefs.SetInt("NoOfStarCollected", value);
    }

    public static string GetUserNikeName()
    {
        return PlayerPrefs.GetString("UserNike");
    }

    public static void SaveUserNikeName(string value)
    {
        PlayerPrefs.SetString("UserNike", value);
    }
    public static void SaveUserRank(int value)
    {
        PlayerPrefs.SetInt("UserRank", value);
    }

    public static void SavePrefForStars(int levelNo, int value)
    {
        PlayerPrefs.SetInt("NoOfStarForLevel"+levelNo+string.Empty, value);
    }

    /// <summary>
    /// Writes the separate User-prefixed star set, which holds another player's progress and leaves
    /// the local player's keys untouched.
    /// </summary>
    public static void SaveUserPrefForStars(int levelNo, int value)
    {
        PlayerPrefs.SetInt("UserNoOfStarForLevel" + levelNo + string.Empty, value);
    }

    /// <summary>
    /// Keyed by the level number held in LevelProfile.main, so that object must be set before this
    /// is called.
    /// </summary>
    public static void SaveSingleLevelStars(int value)
    {
        PlayerPrefs.SetInt("NoOfStarForLevel" + LevelProfile.main.level + string.Empty, value);
    }

    public static void SaveUserSingleLevelStars(int value)
    {
        PlayerPrefs.SetInt("UserNoOfStarForLevel" + LevelProfile.main.level + string.Empty, value);
    }

    public static void SaveSingleGift(int value)
    {
        PlayerPrefs.SetInt("Gifts", value);
    }

    public static void SaveUserSigleGift(int value)
    {
        PlayerPrefs.SetInt("UserGifts", value);
    }
    public static void SaveSingleDiamond(int value)
    {
        PlayerPrefs.SetInt("Diamonds", value);
    }

    public static void SaveUserSingleDiamond(int value)
    {
        PlayerPrefs.SetInt("UserDiamonds", value);
    }

    public static void SaveDiamondsAndGifts(int diamonds, int giftcards)
    {
        PlayerPrefs.SetInt("Diamonds", diamonds);
        PlayerPrefs.SetInt("Gifts", giftcards);

    }
    /// <summary>
    /// The third value is stored under the LastMonthOfServerG key, which GetLastDayServerG reads
    /// back.
    /// </summary>
    public static void SetServerDays(int days, int month, int lasdayofMonth)
    {
        PlayerPrefs.SetInt("DaysOfServerG", days);
        PlayerPrefs.SetInt("MonthOfServerG", month);
        PlayerPrefs.SetInt("LastMonthOfServerG", lasdayofMonth);


    }
    public static int GetDaysServerG()
    {
        return PlayerPrefs.GetInt("DaysOfServerG");
    }

    public static int GetMonthServerG()
    {
        return PlayerPrefs.GetInt("MonthOfServerG");
    }
    public static int GetLastDayServerG()
    {
        return PlayerPrefs.GetInt("LastMonthOfServerG");
    }

    /// <summary>
    /// Counts the days from today to the end of December, taking 31 for October, 30 for November
    /// and lastdayofMonth for December. Today's date comes from the device clock.
    /// </summary>
    public static void SetGiftDaysLeft(int days, int month, int lastdayofMonth)
    {
        int MonthOctday = 31;
        int MonthNovday = 30;
        int MonthDecday = lastdayofMonth;
        int totalDaysLeft = 0;






        int currentDay = DateTime.Now.Date.Day;
        int currentMonth = DateTime.Now.Date.Month;

        // Example: on 10 November with lastdayofMonth 31 the result is 31 + (30 - 10) = 51. In any
        // month outside October to December no case matches and 0 is stored.
        switch (currentMonth)
        {
            case 10:
                totalDaysLeft = MonthDecday + MonthNovday + (MonthOctday - currentDay);
                break;
            case 11:
                totalDaysLeft = MonthDecday + (MonthNovday - currentDay);
                break;
            case 12:
                totalDaysLeft = (MonthDecday - currentDay);
                break;
        }
      
        PlayerPrefs.SetInt("TotalDaysLeftForGift", totalDaysLeft);
    }
    #endregion
}
