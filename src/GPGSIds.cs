/// <summary>
/// Holds string constants for achievements and leaderboards, keyed by level milestones and the
/// tutorial. Const values are compiled into each calling assembly, so a changed value only reaches
/// callers once those callers are rebuilt.
/// </summary>
public static class GPGSIds
{
	public const string achievement_5_levels_completed = "ACHIEVEMENT_ID_5_LEVELS_COMPLETED";

	public const string achievement_30_levels_completed = "ACHIEVEMENT_ID_30_LEVELS_COMPLETED";

	public const string leaderboard_level_1020 = "LEADERBOARD_ID_LEVEL_1020";

	public const string achievement_10_levels_completed = "ACHIEVEMENT_ID_10_LEVELS_COMPLETED";

	public const string achievement_20_levels_completed = "ACHIEVEMENT_ID_20_LEVELS_COMPLETED";

	public const string leaderboard_level_2030 = "LEADERBOARD_ID_LEVEL_2030";

	public const string achievement_tutorial_passed = "ACHIEVEMENT_ID_TUTORIAL_PASSED";

	public const string leaderboard_level_110 = "LEADERBOARD_ID_LEVEL_110";
}
