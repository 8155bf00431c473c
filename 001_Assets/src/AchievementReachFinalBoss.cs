/// <summary>
/// Achievement with value 0 that uses the completeThirdAct keys and unlocks pack_Tank_ID once the
/// master entity's player statistics record a completed third act.
/// </summary>
public class AchievementReachFinalBoss : Achievement
{
	private const string iD = "ach_completeThirdAct_ID";

	private const string NAME = "ach_completeThirdAct_name";

	private const string DESCRIPTION = "ach_completeThirdAct_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementReachFinalBoss()
		: base("ach_completeThirdAct_ID", "ach_completeThirdAct_name", "ach_completeThirdAct_description", 0)
	{
	}

	public override string GetElementToUnlockID => "pack_Tank_ID";

	public override bool HasCompletedTheObjective()
	{
		// Strictly greater than zero: one completed third act is enough.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.timesCompletedThirdAct > 0;
	}
}
