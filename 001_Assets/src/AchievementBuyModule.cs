/// <summary>
/// Achievement with value 0 and an empty element-to-unlock ID, completed once the master entity's
/// player statistics count a module bought in the store.
/// </summary>
public class AchievementBuyModule : Achievement
{
	private const string iD = "ach_buyModule_ID";

	private const string NAME = "ach_buyModule_name";

	private const string DESCRIPTION = "ach_buyModule_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementBuyModule()
		: base("ach_buyModule_ID", "ach_buyModule_name", "ach_buyModule_description", 0)
	{
	}

	public override string GetElementToUnlockID => string.Empty;

	public override bool HasCompletedTheObjective()
	{
		// Strictly greater than zero: a count of 0 fails and 1 passes, and no current run is
		// needed.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.boughtModulesInStore > 0;
	}
}
