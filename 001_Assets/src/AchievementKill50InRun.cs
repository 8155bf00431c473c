/// <summary>
/// Achievement worth 50 with an empty element-to-unlock ID, completed when the current run's
/// statistics count at least 50 enemies killed in that run.
/// </summary>
public class AchievementKill50InRun : Achievement
{
	private const string iD = "ach_kill50InRun_ID";

	private const string NAME = "ach_kill50InRun_name";

	private const string DESCRIPTION = "ach_kill50InRun_description";

	public const int ACHIEVEMENTVALUE = 50;

	public AchievementKill50InRun()
		: base("ach_kill50InRun_ID", "ach_kill50InRun_name", "ach_kill50InRun_description", 50)
	{
	}

	public override string GetElementToUnlockID => string.Empty;

	public override bool HasCompletedTheObjective()
	{
		// With no current run, the lifted null >= 50 is false; otherwise 49 fails and 50 passes.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity?.playerRunStatistics.enemiesKilledInRun >= 50;
	}
}
