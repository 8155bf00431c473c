/// <summary>
/// Achievement with value 0 that uses the completeSecondAct keys and unlocks pack_Range_ID once the
/// master entity's player statistics record a completed second act.
/// </summary>
public class AchievementReachSecondBoss : Achievement
{
	private const string iD = "ach_completeSecondAct_ID";

	private const string NAME = "ach_completeSecondAct_name";

	private const string DESCRIPTION = "ach_completeSecondAct_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementReachSecondBoss()
		: base("ach_completeSecondAct_ID", "ach_completeSecondAct_name", "ach_completeSecondAct_description", 0)
	{
	}

	public override string GetElementToUnlockID => "pack_Range_ID";

	public override bool HasCompletedTheObjective()
	{
		// Strictly greater than zero: one completed second act is enough.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.timesCompletedSecondAct > 0;
	}
}
