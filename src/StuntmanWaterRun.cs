/*
 * Groups string identifiers for achievements and one leaderboard as constants, so callers refer to
 * them by name rather than repeating literals.
 */
using UnityEngine;

/// <summary>
/// Static, so it is never instantiated and holds no state.
/// </summary>
public static class StuntmanWaterRun
{
    /// <summary>
    /// Const values are compiled into every referencing assembly, so changing one requires
    /// rebuilding those callers.
    /// </summary>
    public const string achievement_jungle_mode_champion = "ACHIEVEMENT_JUNGLE_MODE_CHAMPION_ID";

	public const string achievement_pro_mode_unlocked = "ACHIEVEMENT_PRO_MODE_UNLOCKED_ID";

	public const string achievement_jhonsan_unlocked = "ACHIEVEMENT_JHONSAN_UNLOCKED_ID";

	public const string achievement_you_are_champion = "ACHIEVEMENT_YOU_ARE_CHAMPION_ID";

	public const string achievement_pro_mode_champion = "ACHIEVEMENT_PRO_MODE_CHAMPION_ID";

	/// <summary>
	/// This is the only leaderboard identifier; every other constant here is an achievement.
	/// </summary>
	public const string leaderboard_top_scores = "LEADERBOARD_TOP_SCORES_ID";

	public const string achievement_super_baboon_unlocked = "ACHIEVEMENT_SUPER_BABOON_UNLOCKED_ID";

	public const string achievement_boat_mode_unlocked = "ACHIEVEMENT_BOAT_MODE_UNLOCKED_ID";

	public const string achievement_jungle_mode_unlocked = "ACHIEVEMENT_JUNGLE_MODE_UNLOCKED_ID";

	public const string achievement_water_mode_champion = "ACHIEVEMENT_WATER_MODE_CHAMPION_ID";

	public const string achievement_boat_mode_champion = "ACHIEVEMENT_BOAT_MODE_CHAMPION_ID";
}
