/// <summary>
/// Hands the beatGameHayase keys and value 0 to the Achievement base and returns no unlock ID.
/// Completion is whatever the inherited HasCompletedTheObjective decides.
/// </summary>
public class AchievementBeatGameHayase : Achievement
{
	private const string iD = "ach_beatGameHayase_ID";

	private const string NAME = "ach_beatGameHayase_name";

	private const string DESCRIPTION = "ach_beatGameHayase_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => string.Empty;

	public AchievementBeatGameHayase()
		: base("ach_beatGameHayase_ID", "ach_beatGameHayase_name", "ach_beatGameHayase_description", 0)
	{
	}
}
