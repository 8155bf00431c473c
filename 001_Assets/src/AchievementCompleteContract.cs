/// <summary>
/// Achievement with value 0 and an empty element-to-unlock ID, completed once the master entity's
/// player statistics count a completed contract.
/// </summary>
public class AchievementCompleteContract : Achievement
{
	private const string iD = "ach_completeContract_ID";

	private const string NAME = "ach_completeContract_name";

	private const string DESCRIPTION = "ach_completeContract_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementCompleteContract()
		: base("ach_completeContract_ID", "ach_completeContract_name", "ach_completeContract_description", 0)
	{
	}

	public override string GetElementToUnlockID => string.Empty;

	public override bool HasCompletedTheObjective()
	{
		// Reads the master entity's playerStatistics rather than the per-run statistics
		// Achievement3ActiveRewards uses; one completed contract is enough.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.completedContracts > 0;
	}
}
