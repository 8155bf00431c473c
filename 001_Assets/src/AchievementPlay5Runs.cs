/// <summary>
/// Achievement worth 5 with an empty element-to-unlock ID, completed once the master entity's
/// player statistics count at least five runs played.
/// </summary>
public class AchievementPlay5Runs : Achievement
{
	private const string iD = "ach_play5Runs_ID";

	private const string NAME = "ach_play5Runs_name";

	private const string DESCRIPTION = "ach_play5Runs_description";

	public const int ACHIEVEMENTVALUE = 5;

	public AchievementPlay5Runs()
		: base("ach_play5Runs_ID", "ach_play5Runs_name", "ach_play5Runs_description", 5)
	{
	}

	public override string GetElementToUnlockID => string.Empty;

	public override bool HasCompletedTheObjective()
	{
		// Inclusive bound: 4 runs fail and 5 pass.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.runsPlayed >= 5;
	}
}
