/// <summary>
/// Achievement worth 3 with an empty element-to-unlock ID, completed when the current run's
/// statistics count at least three max-level pilots.
/// </summary>
public class AchievementMaxLevelAllPilots : Achievement
{
	private const string iD = "ach_maxLevelAllPilots_ID";

	private const string NAME = "ach_maxLevelAllPilots_name";

	private const string DESCRIPTION = "ach_maxLevelAllPilots_description";

	public const int ACHIEVEMENTVALUE = 3;

	public AchievementMaxLevelAllPilots()
		: base("ach_maxLevelAllPilots_ID", "ach_maxLevelAllPilots_name", "ach_maxLevelAllPilots_description", 3)
	{
	}

	public override string GetElementToUnlockID => string.Empty;

	public override bool HasCompletedTheObjective()
	{
		// With no current run the lifted comparison is false; otherwise 2 fails and 3 passes.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity?.playerRunStatistics.maxLevelPilots >= 3;
	}
}
