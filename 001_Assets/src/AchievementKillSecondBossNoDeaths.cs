/// <summary>
/// Achievement with value 0 that unlocks pilot_Hayase; with no check of its own, the inherited one
/// reports it completed whenever it is called.
/// </summary>
public class AchievementKillSecondBossNoDeaths : Achievement
{
	private const string iD = "ach_killSecondBossNoDeaths_ID";

	private const string NAME = "ach_killSecondBossNoDeaths_name";

	private const string DESCRIPTION = "ach_killSecondBossNoDeaths_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementKillSecondBossNoDeaths()
		: base("ach_killSecondBossNoDeaths_ID", "ach_killSecondBossNoDeaths_name", "ach_killSecondBossNoDeaths_description", 0)
	{
	}

	public override string GetElementToUnlockID => "pilot_Hayase";
}
