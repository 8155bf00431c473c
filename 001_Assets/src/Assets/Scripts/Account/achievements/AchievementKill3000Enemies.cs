/// <summary>
/// Kill-count achievement with a target of 500 that names mod_TankEngineVariation1Level to unlock.
/// HasCompletedTheObjective is true once the enemiesKilled statistic on the MasterController
/// singleton reaches 500 or more.
/// </summary>
public class AchievementKill500 : Achievement
{
	private const string iD = "ach_kill500_ID";

	private const string NAME = "ach_kill500_name";

	private const string DESCRIPTION = "ach_kill500_description";

	public const int ACHIEVEMENTVALUE = 500;

	public override string GetElementToUnlockID => "mod_TankEngineVariation1Level";

	public AchievementKill500()
		: base("ach_kill500_ID", "ach_kill500_name", "ach_kill500_description", 500)
	{
	}

	public override bool HasCompletedTheObjective()
	{
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.enemiesKilled >= 500;
	}
}
