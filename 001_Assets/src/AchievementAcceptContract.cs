/// <summary>
/// Achievement with value 0 and an empty element-to-unlock ID, completed once the master entity's
/// player statistics record at least one accepted contract.
/// </summary>
public class AchievementAcceptContract : Achievement
{
	private const string iD = "ach_acceptContract_ID";

	private const string NAME = "ach_acceptContract_name";

	private const string DESCRIPTION = "ach_acceptContract_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementAcceptContract()
		: base("ach_acceptContract_ID", "ach_acceptContract_name", "ach_acceptContract_description", 0)
	{
	}

	public override string GetElementToUnlockID => string.Empty;

	public override bool HasCompletedTheObjective()
	{
		// Reads the master entity's playerStatistics, not a run's, so no current run is needed; a
		// count of 1 passes.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.acceptedContracts > 0;
	}
}
