/// <summary>
/// Achievement worth 25 that unlocks pack_IceRay_ID based on the completed-contract count in the
/// master entity's player statistics.
/// </summary>
public class AchievementCompleteContractsMultipleRuns : Achievement
{
	private const string iD = "ach_completeContractsMultipleRuns_ID";

	private const string NAME = "ach_completeContractsMultipleRuns_name";

	private const string DESCRIPTION = "ach_completeContractsMultipleRuns_description";

	public const int ACHIEVEMENTVALUE = 25;

	public AchievementCompleteContractsMultipleRuns()
		: base("ach_completeContractsMultipleRuns_ID", "ach_completeContractsMultipleRuns_name", "ach_completeContractsMultipleRuns_description", 25)
	{
	}

	public override string GetElementToUnlockID => "pack_IceRay_ID";

	public override bool HasCompletedTheObjective()
	{
		// The test is strict: 25 completed contracts gives false and 26 gives true, so the count
		// must pass ACHIEVEMENTVALUE rather than reach it.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.completedContracts > 25;
	}
}
