/// <summary>
/// Achievement with value 0 that unlocks pilot_Aaliyah; with no check of its own, the inherited one
/// reports it completed on every call.
/// </summary>
public class AchievementKillFirstBossNoDeaths : Achievement
{
	private const string iD = "ach_killFirstBossNoDeaths_ID";

	private const string NAME = "ach_killFirstBossNoDeaths_name";

	private const string DESCRIPTION = "ach_killFirstBossNoDeaths_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementKillFirstBossNoDeaths()
		: base("ach_killFirstBossNoDeaths_ID", "ach_killFirstBossNoDeaths_name", "ach_killFirstBossNoDeaths_description", 0)
	{
	}

	public override string GetElementToUnlockID => "pilot_Aaliyah";
}
