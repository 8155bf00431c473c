/*
 * Achievement whose completion target of 50 is passed to the base and tested against the
 * warCrimesDone statistic. It returns an empty unlock ID.
 */
using Backend;

public class AchievementDestroy50Cities : Achievement
{
	private const string iD = "ach_destroy100Cities_ID";

	private const string NAME = "ach_destroy100Cities_name";

	private const string DESCRIPTION = "ach_destroy100Cities_description";

	public const int ACHIEVEMENTVALUE = 50;

	public override string GetElementToUnlockID => string.Empty;

	public AchievementDestroy50Cities()
		: base("ach_destroy100Cities_ID", "ach_destroy100Cities_name", "ach_destroy100Cities_description", 50)
	{
	}

	/// <summary>
	/// Completes once warCrimesDone is 50 or more, read from the MasterController singleton on each
	/// call, so 49 is not enough.
	/// </summary>
	public override bool HasCompletedTheObjective()
	{
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.warCrimesDone >= 50;
	}
}
