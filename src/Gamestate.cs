/*
 * Keeps progress and rating counters in PlayerPrefs so they survive restarts, and every setter
 * saves immediately. Missing keys fall back to defaults: level 1, zero counts and not rated.
 */
using UnityEngine;

public static class Gamestate
{
    public static int CurrentLevel  
    {
        get
        {
            return PlayerPrefs.GetInt("currentLevel", 1);
        }
        set
        {
            PlayerPrefs.SetInt("currentLevel", value);
            PlayerPrefs.Save();
        }
    }

    public static int NumLevelLoads
    {
        get
        {
            return PlayerPrefs.GetInt("numLevelLoads", 0);
        }
        set
        {
            PlayerPrefs.SetInt("numLevelLoads", value);
            PlayerPrefs.Save();
        }
    }

    public static int NumRaterShown
    {
        get
        {
            return PlayerPrefs.GetInt("numRaterShown", 0);
        }
        set
        {
            PlayerPrefs.SetInt("numRaterShown", value);
            PlayerPrefs.Save();
        }
    }

    public static bool Rated
    {
        get
        {
            // Stored as an int because PlayerPrefs has no bool type, so any stored value other
            // than 1 reads as false.
            return PlayerPrefs.GetInt("rated", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("rated", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }
}
