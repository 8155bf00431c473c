/*
 * Larger adjacent-kill achievement that returns pilot_EdiAsaju as its unlock ID. It reads the same
 * adjacentEnemiesKilled counter as the 100-kill achievement.
 */
using Backend;

public class AchievementKill250Adjacents : Achievement
{
	private const string iD = "ach_adjacentEnemiesBig_ID";

	private const string NAME = "ach_adjacentEnemiesBig_name";

	private const string DESCRIPTION = "ach_adjacentEnemiesBig_description";

	public const int ACHIEVEMENTVALUE = 250;

	public override string GetElementToUnlockID => "pilot_EdiAsaju";

	public AchievementKill250Adjacents()
		: base("ach_adjacentEnemiesBig_ID", "ach_adjacentEnemiesBig_name", "ach_adjacentEnemiesBig_description", 250)
	{
	}

	/// <summary>
	/// Needs at least 250 adjacent kills, so a count of 249 leaves it false even though the
	/// 100-kill check already passes.
	/// </summary>
	public override bool HasCompletedTheObjective()
	{
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.adjacentEnemiesKilled >= 250;
	}
}
