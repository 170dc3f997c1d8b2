/*
 * Reads and writes the saved game through PlayerPrefs under fixed keys. The level, unlock and star
 * keys end in Constants.CurrentMode, so the same call reads a different save for each mode, and
 * CurrentMode has to be set first. Flags are stored as ints, 1 for true and 0 for false, and each
 * is read with its own default for a key that was never saved. Numbers absent from the save read
 * as 0.
 */
using UnityEngine;

/// <summary>
/// The saved game state. The current level, the unlocked levels and the stars are kept per mode
/// (Constants.CurrentMode).
/// </summary>
public static class PlayerPrefsManager
{
    public static int CurrentLevel
    {
        // Mode 2 uses the key "CurrentLevel2".
        get { return PlayerPrefs.GetInt("CurrentLevel" + Constants.CurrentMode); }
        set { PlayerPrefs.SetInt("CurrentLevel" + Constants.CurrentMode, value); }
    }

    public static int GetUnlockLevels()
    {
        return PlayerPrefs.GetInt("UnlockLevels" + Constants.CurrentMode);
    }

    public static void SetUnlockLevels(int level)
    {
        PlayerPrefs.SetInt("UnlockLevels" + Constants.CurrentMode, level);
    }

    public static void incrementUnlockLevel()
    {
        // On a save with no entry yet, this reads 0 and writes 1.
        SetUnlockLevels(GetUnlockLevels() + 1);
    }

    public static int GetLevelStars(int level)
    {
        // Mode 1, level 5 reads the key "Stars1_5".
        return PlayerPrefs.GetInt("Stars" + Constants.CurrentMode + "_" + level);
    }

    // Saves the stars of the current level.
    public static void SetLevelStars(int stars)
    {
        // The level is the saved CurrentLevel of this mode, not Constants.CurrentLevel.
        PlayerPrefs.SetInt("Stars" + Constants.CurrentMode + "_" + CurrentLevel, stars);
    }

    public static bool GetRateUsStatus() { return GetBool("RateUs", false); }
    public static void SetRateUsStatus(bool status) { SetBool("RateUs", status); }

    // True while ads still show; buying Remove Ads sets it false.
    public static bool GetRemoveAdsStatus() { return GetBool("RemoveAds", true); }
    public static void SetRemoveAdsStatus(bool status) { SetBool("RemoveAds", status); }

    // Modes are "Mode1".."Mode3" and characters "Character1", "Character2".
    public static bool GetModeUnlockStatus(string mode) { return GetBool(mode, false); }
    public static void SetModeUnlockStatus(string mode, bool status) { SetBool(mode, status); }
    public static bool GetChracterUnlockStatus(string character) { return GetBool(character, false); }
    public static void SetChracterUnlockStatus(string character, bool status) { SetBool(character, status); }

    public static int AvailableCredit
    {
        get { return PlayerPrefs.GetInt("Credit"); }
    }

    public static void AddCredit(int amount)
    {
        // Adds to the stored value, so a negative amount lowers it.
        PlayerPrefs.SetInt("Credit", AvailableCredit + amount);
    }

    // True until the share bonus has been given.
    public static bool FacebookShareDone
    {
        get { return GetBool("FacebookShareDone", true); }
        set { SetBool("FacebookShareDone", value); }
    }

    public static bool GetMusicStatus() { return GetBool("Music", true); }
    public static void SetMusicStatus(bool status) { SetBool("Music", status); }
    public static bool GetSfxStatus() { return GetBool("Sfx", true); }
    public static void SetSfxStatus(bool status) { SetBool("Sfx", status); }

    public static void SetCanShowTutorial(bool status) { SetBool("CanShowTutorial", status); }

    // Percent of the game's levels cleared.
    public static int GameProgress
    {
        get { return PlayerPrefs.GetInt("GameProgress"); }
        set { PlayerPrefs.SetInt("GameProgress", value); }
    }

    static bool GetBool(string key, bool defaultValue)
    {
        // Only a stored 1 reads true; any other number, such as 2, reads false.
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
}
