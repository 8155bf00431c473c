/// <summary>
/// Achievement worth 500 that unlocks mod_Jump once the master entity's player statistics count at
/// least 500 tiles walked.
/// </summary>
public class AchievementWalk500Tiles : Achievement
{
	private const string iD = "ach_walkTiles_ID";

	private const string NAME = "ach_walkTiles_name";

	private const string DESCRIPTION = "ach_walkTiles_description";

	public const int ACHIEVEMENTVALUE = 500;

	public AchievementWalk500Tiles()
		: base("ach_walkTiles_ID", "ach_walkTiles_name", "ach_walkTiles_description", 500)
	{
	}

	public override string GetElementToUnlockID => "mod_Jump";

	public override bool HasCompletedTheObjective()
	{
		// Inclusive bound: 499 tiles fail and 500 pass.
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.tilesWalked >= 500;
	}
}
