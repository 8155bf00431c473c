/*
 * Meta-achievement whose completion compares the achievement system's unlocked count with its
 * total count. It passes value 0 to the base and has an empty unlock ID.
 */
using BraraVio.Unity.Runtime.Achievements;

public class AchievementUnlockAllAchievements : Achievement
{
	private const string iD = "ach_unlockAllAchievements_ID";

	private const string NAME = "ach_unlockAllAchievements_name";

	private const string DESCRIPTION = "ach_unlockAllAchievements_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => string.Empty;

	public AchievementUnlockAllAchievements()
		: base("ach_unlockAllAchievements_ID", "ach_unlockAllAchievements_name", "ach_unlockAllAchievements_description", 0)
	{
	}

	/// <summary>
	/// The minus one lets the check pass while one achievement is still locked. For example, with a
	/// total of 30, 29 unlocked achievements are enough.
	/// </summary>
	public override bool HasCompletedTheObjective()
	{
		return SellarioAchievements.GetUnlockedCount() >= SellarioAchievements.GetTotalCount() - 1;
	}
}
