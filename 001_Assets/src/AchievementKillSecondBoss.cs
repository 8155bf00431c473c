/// <summary>
/// Achievement with value 0 that unlocks mod_AtomicHeavyMG once the master entity's player
/// statistics record the second boss killed.
/// </summary>
public class AchievementKillSecondBoss : Achievement
{
	private const string iD = "ach_killSecondBoss_ID";

	private const string NAME = "ach_killSecondBoss_name";

	private const string DESCRIPTION = "ach_killSecondBoss_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementKillSecondBoss()
		: base("ach_killSecondBoss_ID", "ach_killSecondBoss_name", "ach_killSecondBoss_description", 0)
	{
	}

	public override string GetElementToUnlockID => "mod_AtomicHeavyMG";

	public override bool HasCompletedTheObjective()
	{
		// Strictly greater than zero, so a single kill is enough and a count of 0 fails.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.timesKilledSecondBoss > 0;
	}
}
