/// <summary>
/// The game's shared state and data. CurrentMode is 0 water, 1 jungle, 2 pro, 3 boat; scenetoload
/// is the build index the loading screen opens (0 the main menu, mode + 1 a world).
/// </summary>
public static class Constants
{
    public static int CurrentMode;
    /// <summary>
    /// Zero-based: the example prints it plus one as the level number.
    /// </summary>
    public static int CurrentLevel;
    public static int CurrentCharacter;
    public static int scenetoload = 0;

    public static int Score;
    public static int TotalLives = 3;
    public static int LivesLeft;
    public static int totalHealth;
    /// <summary>
    /// The example prints it rounded to whole seconds.
    /// </summary>
    public static float LevelTimeLeft;   // in seconds
    public static int gameOverReason;    // 0 time up, 1 no lives left
    public static int rateUsManagerShowingLevel = 2;

    /// <summary>
    /// Set by PlayerController.GameOver, which returns early while it is true; while it is true,
    /// reaching the finish does not clear the level.
    /// </summary>
    public static bool isGameOver;
    public static bool isGamePause;
    /// <summary>
    /// Set by PlayerController on reaching the finish; while it is true, touching the finish again
    /// opens no second level-clear menu.
    /// </summary>
    public static bool isParkingComplete;
    public static bool isCameraAnimation;

    public static float steeringInput;
    public static float reverseInput;
    public static float brakeInput;
    public static float accelInput;
    public static int gearInput;

    public static bool modeSpecificCharacterSelection;
    public static bool ModeSelectedCharacters;
    public static string modeSelectedCharacterName;
    public static int activePlayer;

    // Seconds per level for each mode: water has 30 levels, the others 20.
    public static int[] timePerLevel0 = { 60, 60, 65, 65, 70, 70, 75, 75, 80, 80, 85, 85, 90, 90, 95, 95, 100, 100, 105, 105, 110, 110, 115, 115, 120, 120, 125, 125, 130, 130 };
    /// <summary>
    /// Twenty entries each for jungle, pro and boat; every pro time is 10 seconds below the
    /// matching jungle or boat time.
    /// </summary>
    public static int[] timePerLevel1 = { 60, 60, 65, 65, 70, 70, 75, 75, 80, 80, 85, 85, 90, 90, 95, 95, 100, 100, 105, 105 };
    public static int[] timePerLevel2 = { 50, 50, 55, 55, 60, 60, 65, 65, 70, 70, 75, 75, 80, 80, 85, 85, 90, 90, 95, 95 };
    public static int[] timePerLevel3 = { 60, 60, 65, 65, 70, 70, 75, 75, 80, 80, 85, 85, 90, 90, 95, 95, 100, 100, 105, 105 };
    /// <summary>
    /// Nothing in this class assigns it, so it stays null until it is set.
    /// </summary>
    public static int[] timePerLevel;
    public static int[] starsPerLevel;
    /// <summary>
    /// Static fields are set in written order, so this must stay below the four tables; with them
    /// in place it gives 30 + 20 + 20 + 20 = 90.
    /// </summary>
    public static int totalLevelsInGame = timePerLevel0.Length + timePerLevel1.Length + timePerLevel2.Length + timePerLevel3.Length;

    // The boat world's starting vehicle per level, an index into GameManager.Players.
    public static int[] startingPlayerPerLevel = { 0, 0, 1, 0, 1, 1, 0, 1, 0, 1, 0, 1, 1, 0, 1, 0, 1, 0, 1, 1 };

    /// <summary>
    /// These fields copy the ids once, when Constants is first used.
    /// </summary>
    public static string LeaderBoard_Key = StuntmanWaterRun.leaderboard_top_scores;
    public static string Achievment_JungleModeUnlocked = StuntmanWaterRun.achievement_jungle_mode_unlocked;
    public static string Achievment_ProModeUnlocked = StuntmanWaterRun.achievement_pro_mode_unlocked;
    public static string Achievment_BoatModeUnlocked = StuntmanWaterRun.achievement_boat_mode_unlocked;
    public static string Achievment_JhonsonUnlocked = StuntmanWaterRun.achievement_jhonsan_unlocked;
    public static string Achievment_BaboonUnlocked = StuntmanWaterRun.achievement_super_baboon_unlocked;
    public static string Achievment_WaterModeChampion = StuntmanWaterRun.achievement_water_mode_champion;
    public static string Achievment_JungleModeChampion = StuntmanWaterRun.achievement_jungle_mode_champion;
    public static string Achievment_ProModeChampion = StuntmanWaterRun.achievement_pro_mode_champion;
    public static string Achievment_BoatModeChampion = StuntmanWaterRun.achievement_boat_mode_champion;
}
