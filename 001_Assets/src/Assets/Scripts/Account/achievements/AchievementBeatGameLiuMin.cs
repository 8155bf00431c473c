/// <summary>
/// Forwards the beatGameLiuMin ID, name and description keys and value 0 to the base and returns an
/// empty unlock ID. It inherits its completion test.
/// </summary>
public class AchievementBeatGameLiuMin : Achievement
{
	private const string iD = "ach_beatGameLiuMin_ID";

	private const string NAME = "ach_beatGameLiuMin_name";

	private const string DESCRIPTION = "ach_beatGameLiuMin_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => string.Empty;

	public AchievementBeatGameLiuMin()
		: base("ach_beatGameLiuMin_ID", "ach_beatGameLiuMin_name", "ach_beatGameLiuMin_description", 0)
	{
	}
}
