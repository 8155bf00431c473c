/// <summary>
/// Passes the beatGameNoah keys and value 0 to the base and returns an empty unlock ID. The
/// completion check comes from the base class.
/// </summary>
public class AchievementBeatGameNoah : Achievement
{
	private const string iD = "ach_beatGameNoah_ID";

	private const string NAME = "ach_beatGameNoah_name";

	private const string DESCRIPTION = "ach_beatGameNoah_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => string.Empty;

	public AchievementBeatGameNoah()
		: base("ach_beatGameNoah_ID", "ach_beatGameNoah_name", "ach_beatGameNoah_description", 0)
	{
	}
}
