/// <summary>
/// Achievement with value 0 that unlocks mod_AtomicCannon once the master entity's player
/// statistics record the first boss killed.
/// </summary>
public class AchievementKillFirstBoss : Achievement
{
	private const string iD = "ach_killFirstBoss_ID";

	private const string NAME = "ach_killFirstBoss_name";

	private const string DESCRIPTION = "ach_killFirstBoss_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementKillFirstBoss()
		: base("ach_killFirstBoss_ID", "ach_killFirstBoss_name", "ach_killFirstBoss_description", 0)
	{
	}

	public override string GetElementToUnlockID => "mod_AtomicCannon";

	public override bool HasCompletedTheObjective()
	{
		// Strictly greater than zero, so a single kill is enough and a count of 0 fails.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.timesKilledFirstBoss > 0;
	}
}
