/*
 * Achievement that unlocks mod_LaserCanon. It is completed by emptying a collection, kept in the
 * player statistics, of enemy types not yet killed.
 */
using Backend;

public class AchievementKillAllEnemiesOnce : Achievement
{
	private const string iD = "ach_killAllEnemiesOnce_ID";

	private const string NAME = "ach_killAllEnemiesOnce_name";

	private const string DESCRIPTION = "ach_killAllEnemiesOnce_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => "mod_LaserCanon";

	public AchievementKillAllEnemiesOnce()
		: base("ach_killAllEnemiesOnce_ID", "ach_killAllEnemiesOnce_name", "ach_killAllEnemiesOnce_description", 0)
	{
	}

	/// <summary>
	/// Tests Count == 0 rather than any kill total, so progress comes only from removals made
	/// elsewhere. A single remaining enemy type keeps it false.
	/// </summary>
	public override bool HasCompletedTheObjective()
	{
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.nonKilledEnemiesTypes.Count == 0;
	}
}
