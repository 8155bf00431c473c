/*
 * Achievement that names pack_CQC_ID to unlock and counts unlocked pilots instead of reading a
 * player statistic.
 */
using Backend;

public class AchievementSomePilots : Achievement
{
	private const string iD = "ach_unlockSomePilots_ID";

	private const string NAME = "ach_unlockSomePilots_name";

	private const string DESCRIPTION = "ach_unlockSomePilots_description";

	public const int ACHIEVEMENTVALUE = 5;

	public override string GetElementToUnlockID => "pack_CQC_ID";

	public AchievementSomePilots()
		: base("ach_unlockSomePilots_ID", "ach_unlockSomePilots_name", "ach_unlockSomePilots_description", 5)
	{
	}

	/// <summary>
	/// Calls GetUnlockedPilots on each check and completes at a count of 5 or more, so 4 pilots
	/// leave it false.
	/// </summary>
	public override bool HasCompletedTheObjective()
	{
		return IgnitedSteelUnlocks.GetUnlockedPilots().Count >= 5;
	}
}
