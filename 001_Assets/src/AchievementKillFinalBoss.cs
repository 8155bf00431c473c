/// <summary>
/// Achievement with value 0 that unlocks mod_AtomicRepeater once the master entity's player
/// statistics record the final boss killed.
/// </summary>
public class AchievementKillFinalBoss : Achievement
{
	private const string iD = "ach_killFinalBoss_ID";

	private const string NAME = "ach_killFinalBoss_name";

	private const string DESCRIPTION = "ach_killFinalBoss_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementKillFinalBoss()
		: base("ach_killFinalBoss_ID", "ach_killFinalBoss_name", "ach_killFinalBoss_description", 0)
	{
	}

	public override string GetElementToUnlockID => "mod_AtomicRepeater";

	public override bool HasCompletedTheObjective()
	{
		// Strictly greater than zero, so a single kill is enough and a count of 0 fails.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.timesKilledFinalBoss > 0;
	}
}
