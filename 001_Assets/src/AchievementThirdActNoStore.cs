/// <summary>
/// Achievement with value 0 and an empty element-to-unlock ID, completed when the current run shows
/// no store visits and at least two completed acts.
/// </summary>
public class AchievementThirdActNoStore : Achievement
{
	private const string iD = "ach_thirdActNoStore_ID";

	private const string NAME = "ach_thirdActNoStore_name";

	private const string DESCRIPTION = "ach_thirdActNoStore_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementThirdActNoStore()
		: base("ach_thirdActNoStore_ID", "ach_thirdActNoStore_name", "ach_thirdActNoStore_description", 0)
	{
	}

	public override string GetElementToUnlockID => string.Empty;

	public override bool HasCompletedTheObjective()
	{
		// Both parts read the current run; with none, null == 0 is false and && stops there.
		// Example: 0 visits and 2 acts gives true, while 1 visit or only 1 act gives false.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity?.playerRunStatistics.timesVisitedTheStore == 0 && TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity?.playerRunStatistics.completedActs >= 2;
	}
}
