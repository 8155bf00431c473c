/*
 * Achievement with value 0 and no unlock ID that completes exactly when IgnitedSteelUnlocks
 * reports every module unlocked.
 */
using Backend;

public class AchievementUnlockAllModules : Achievement
{
	private const string iD = "ach_unlockAllModules_ID";

	private const string NAME = "ach_unlockAllModules_name";

	private const string DESCRIPTION = "ach_unlockAllModules_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => string.Empty;

	public AchievementUnlockAllModules()
		: base("ach_unlockAllModules_ID", "ach_unlockAllModules_name", "ach_unlockAllModules_description", 0)
	{
	}

	/// <summary>
	/// There is no count or threshold here; the result is whatever AreAllModulesUnlocked returns at
	/// the time of the call.
	/// </summary>
	public override bool HasCompletedTheObjective()
	{
		return IgnitedSteelUnlocks.AreAllModulesUnlocked;
	}
}
