/// <summary>
/// Achievement worth 100 that unlocks mod_HeatAbsorber once the master entity's player statistics
/// count at least 100 times cooling mechs.
/// </summary>
public class AchievementCoolDown : Achievement
{
	private const string iD = "ach_coolDown_ID";

	private const string NAME = "ach_coolDown_name";

	private const string DESCRIPTION = "ach_coolDown_description";

	public const int ACHIEVEMENTVALUE = 100;

	public AchievementCoolDown()
		: base("ach_coolDown_ID", "ach_coolDown_name", "ach_coolDown_description", 100)
	{
	}

	public override string GetElementToUnlockID => "mod_HeatAbsorber";

	public override bool HasCompletedTheObjective()
	{
		// Inclusive bound: 99 fails and 100 passes.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.timesCoolingMechs >= 100;
	}
}
