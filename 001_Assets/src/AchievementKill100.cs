/// <summary>
/// Achievement worth 100 that unlocks mod_TankEngineLevel once the master entity's player
/// statistics count at least 100 enemies killed.
/// </summary>
public class AchievementKill100 : Achievement
{
	private const string iD = "ach_kill100_ID";

	private const string NAME = "ach_kill100_name";

	private const string DESCRIPTION = "ach_kill100_description";

	public const int ACHIEVEMENTVALUE = 100;

	public AchievementKill100()
		: base("ach_kill100_ID", "ach_kill100_name", "ach_kill100_description", 100)
	{
	}

	public override string GetElementToUnlockID => "mod_TankEngineLevel";

	public override bool HasCompletedTheObjective()
	{
		// Inclusive bound: 99 fails and 100 passes; no current run is needed.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.enemiesKilled >= 100;
	}
}
