/*
 * Cooling achievement with a target of 40000 and an empty unlock ID. It is completed from the
 * coolingDone statistic.
 */
using Backend;

public class AchievementCool40000 : Achievement
{
	private const string iD = "ach_cool40000_ID";

	private const string NAME = "ach_cool40000_name";

	private const string DESCRIPTION = "ach_cool40000_description";

	public const int ACHIEVEMENTVALUE = 40000;

	public override string GetElementToUnlockID => string.Empty;

	public AchievementCool40000()
		: base("ach_cool40000_ID", "ach_cool40000_name", "ach_cool40000_description", 40000)
	{
	}

	/// <summary>
	/// True at 40000 or more coolingDone, so 39999 keeps it incomplete. The value is read live from
	/// the MasterController singleton.
	/// </summary>
	public override bool HasCompletedTheObjective()
	{
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.coolingDone >= 40000;
	}
}
