/// <summary>
/// Forwards its beatGameSilver ID, name and description keys and value 0 to the base, with an empty
/// unlock ID. Completion is decided by the inherited check.
/// </summary>
public class AchievementBeatGameSilver : Achievement
{
	private const string iD = "ach_beatGameSilver_ID";

	private const string NAME = "ach_beatGameSilver_name";

	private const string DESCRIPTION = "ach_beatGameSilver_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => string.Empty;

	public AchievementBeatGameSilver()
		: base("ach_beatGameSilver_ID", "ach_beatGameSilver_name", "ach_beatGameSilver_description", 0)
	{
	}
}
