/// <summary>
/// Achievement worth 500 that unlocks mod_CoolCanon once the master entity's player statistics
/// count at least 500 times overheating mechs.
/// </summary>
public class AchievementOverheatMechs : Achievement
{
	private const string iD = "ach_overheatMechs_ID";

	private const string NAME = "ach_overheatMechs_name";

	private const string DESCRIPTION = "ach_overheatMechs_description";

	public const int ACHIEVEMENTVALUE = 500;

	public AchievementOverheatMechs()
		: base("ach_overheatMechs_ID", "ach_overheatMechs_name", "ach_overheatMechs_description", 500)
	{
	}

	public override string GetElementToUnlockID => "mod_CoolCanon";

	public override bool HasCompletedTheObjective()
	{
		// Inclusive bound: 499 fails and 500 passes.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.timesOverheatedMechs >= 500;
	}
}
