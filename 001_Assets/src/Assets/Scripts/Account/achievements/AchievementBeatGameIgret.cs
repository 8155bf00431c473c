/// <summary>
/// Passes the beatGameIgret keys and value 0 to the base and returns an empty unlock ID. The
/// completion check comes unchanged from Achievement.
/// </summary>
public class AchievementBeatGameIgret : Achievement
{
	private const string iD = "ach_beatGameIgret_ID";

	private const string NAME = "ach_beatGameIgret_name";

	private const string DESCRIPTION = "ach_beatGameIgret_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => string.Empty;

	public AchievementBeatGameIgret()
		: base("ach_beatGameIgret_ID", "ach_beatGameIgret_name", "ach_beatGameIgret_description", 0)
	{
	}
}
