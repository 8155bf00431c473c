/// <summary>
/// Achievement worth 3 that unlocks pilot_ADA once the current run's statistics show at least three
/// completed contracts.
/// </summary>
public class Achievement3ActiveRewards : Achievement
{
	private const string iD = "ach_3ActiveRewards_ID";

	private const string NAME = "ach_3ActiveRewards_name";

	private const string DESCRIPTION = "ach_3ActiveRewards_description";

	public const int ACHIEVEMENTVALUE = 3;

	public Achievement3ActiveRewards()
		: base("ach_3ActiveRewards_ID", "ach_3ActiveRewards_name", "ach_3ActiveRewards_description", 3)
	{
	}

	public override string GetElementToUnlockID => "pilot_ADA";

	public override bool HasCompletedTheObjective()
	{
		// With no current run, ?. yields null and null >= 3 is false, so the check fails instead
		// of throwing; changing ACHIEVEMENTVALUE does not change this literal.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity?.playerRunStatistics.completedContracts >= 3;
	}
}
