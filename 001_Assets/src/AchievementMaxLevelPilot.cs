/// <summary>
/// Achievement with value 0 that unlocks pilot_MarcoAznable once the current run's statistics count
/// any max-level pilot.
/// </summary>
public class AchievementMaxLevelPilot : Achievement
{
	private const string iD = "ach_maxLevelPilot_ID";

	private const string NAME = "ach_maxLevelPilot_name";

	private const string DESCRIPTION = "ach_maxLevelPilot_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementMaxLevelPilot()
		: base("ach_maxLevelPilot_ID", "ach_maxLevelPilot_name", "ach_maxLevelPilot_description", 0)
	{
	}

	public override string GetElementToUnlockID => "pilot_MarcoAznable";

	public override bool HasCompletedTheObjective()
	{
		// With no current run, null > 0 is false; otherwise a count of 1 is enough.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity?.playerRunStatistics.maxLevelPilots > 0;
	}
}
