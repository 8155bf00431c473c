/*
 * Pack achievement that returns pilot_SilverDingo as the element to unlock. Its completion is
 * delegated entirely to an IgnitedSteelUnlocks flag.
 */
using Backend;

public class AchievementUnlockAllPacks : Achievement
{
	private const string iD = "ach_unlockAllPacks_ID";

	private const string NAME = "ach_unlockAllPacks_name";

	private const string DESCRIPTION = "ach_unlockAllPacks_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => "pilot_SilverDingo";

	public AchievementUnlockAllPacks()
		: base("ach_unlockAllPacks_ID", "ach_unlockAllPacks_name", "ach_unlockAllPacks_description", 0)
	{
	}

	/// <summary>
	/// Uses no counter of its own: the result is true only while AreAllPacksUnlocked reports true
	/// at call time.
	/// </summary>
	public override bool HasCompletedTheObjective()
	{
		return IgnitedSteelUnlocks.AreAllPacksUnlocked;
	}
}
