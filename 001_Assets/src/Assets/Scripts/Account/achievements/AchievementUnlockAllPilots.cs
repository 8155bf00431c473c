/*
 * Achievement with value 0 and an empty unlock ID that completes once IgnitedSteelUnlocks reports
 * all pilots unlocked.
 */
using Backend;

public class AchievementUnlockAllPilots : Achievement
{
	private const string iD = "ach_unlockAllPilots_ID";

	private const string NAME = "ach_unlockAllPilots_name";

	private const string DESCRIPTION = "ach_unlockAllPilots_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => string.Empty;

	public AchievementUnlockAllPilots()
		: base("ach_unlockAllPilots_ID", "ach_unlockAllPilots_name", "ach_unlockAllPilots_description", 0)
	{
	}

	/// <summary>
	/// The decision rests wholly on AreAllPilotsUnlocked, evaluated fresh on each call, with no
	/// threshold kept in this class.
	/// </summary>
	public override bool HasCompletedTheObjective()
	{
		return IgnitedSteelUnlocks.AreAllPilotsUnlocked;
	}
}
