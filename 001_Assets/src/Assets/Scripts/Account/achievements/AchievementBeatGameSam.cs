/// <summary>
/// Achievement made only of its beatGameSam keys, value 0 and an empty unlock ID. It inherits
/// HasCompletedTheObjective without changing it.
/// </summary>
public class AchievementBeatGameSam : Achievement
{
	private const string iD = "ach_beatGameSam_ID";

	private const string NAME = "ach_beatGameSam_name";

	private const string DESCRIPTION = "ach_beatGameSam_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => string.Empty;

	public AchievementBeatGameSam()
		: base("ach_beatGameSam_ID", "ach_beatGameSam_name", "ach_beatGameSam_description", 0)
	{
	}
}
