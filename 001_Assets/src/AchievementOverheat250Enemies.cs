/// <summary>
/// Achievement worth 250 that unlocks mod_IcePiercer once the master entity's player statistics
/// count at least 250 times overheating enemies.
/// </summary>
public class AchievementOverheat250Enemies : Achievement
{
	private const string iD = "ach_overheatEnemies_ID";

	private const string NAME = "ach_overheatEnemies_name";

	private const string DESCRIPTION = "ach_overheatEnemies_description";

	public const int ACHIEVEMENTVALUE = 250;

	public AchievementOverheat250Enemies()
		: base("ach_overheatEnemies_ID", "ach_overheatEnemies_name", "ach_overheatEnemies_description", 250)
	{
	}

	public override string GetElementToUnlockID => "mod_IcePiercer";

	public override bool HasCompletedTheObjective()
	{
		// Inclusive bound: 249 fails and 250 passes; no current run is needed.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.timesOverheatedEnemies >= 250;
	}
}
