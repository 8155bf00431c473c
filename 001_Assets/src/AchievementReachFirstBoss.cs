/// <summary>
/// Achievement with value 0 that uses the completeFirstAct keys and unlocks pack_Hunter_ID once the
/// master entity's player statistics record a completed first act.
/// </summary>
public class AchievementReachFirstBoss : Achievement
{
	private const string iD = "ach_completeFirstAct_ID";

	private const string NAME = "ach_completeFirstAct_name";

	private const string DESCRIPTION = "ach_completeFirstAct_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementReachFirstBoss()
		: base("ach_completeFirstAct_ID", "ach_completeFirstAct_name", "ach_completeFirstAct_description", 0)
	{
	}

	public override string GetElementToUnlockID => "pack_Hunter_ID";

	public override bool HasCompletedTheObjective()
	{
		// Strictly greater than zero: one completed first act is enough.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.timesCompletedFirstAct > 0;
	}
}
