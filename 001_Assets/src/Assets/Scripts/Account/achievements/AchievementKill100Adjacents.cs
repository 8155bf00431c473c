/*
 * Adjacent-kill achievement that unlocks mod_Sword. It shares the adjacentEnemiesKilled counter
 * with the 250-kill achievement, so both can complete from one running total.
 */
using Backend;

public class AchievementKill100Adjacents : Achievement
{
	private const string iD = "ach_adjacentEnemiesSmall_ID";

	private const string NAME = "ach_adjacentEnemiesSmall_name";

	private const string DESCRIPTION = "ach_adjacentEnemiesSmall_description";

	public const int ACHIEVEMENTVALUE = 100;

	public override string GetElementToUnlockID => "mod_Sword";

	public AchievementKill100Adjacents()
		: base("ach_adjacentEnemiesSmall_ID", "ach_adjacentEnemiesSmall_name", "ach_adjacentEnemiesSmall_description", 100)
	{
	}

	/// <summary>
	/// Completes at 100 adjacent kills. At 250 kills, this check and the larger achievement's check
	/// are both met.
	/// </summary>
	public override bool HasCompletedTheObjective()
	{
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.adjacentEnemiesKilled >= 100;
	}
}
