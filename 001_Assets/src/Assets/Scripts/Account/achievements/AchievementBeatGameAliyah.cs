/// <summary>
/// Passes its beatGameAliyah keys and a value of 0 to the base and returns an empty unlock ID. No
/// completion check is overridden, so the base class decides completion.
/// </summary>
public class AchievementBeatGameAliyah : Achievement
{
	private const string iD = "ach_beatGameAliyah_ID";

	private const string NAME = "ach_beatGameAliyah_name";

	private const string DESCRIPTION = "ach_beatGameAliyah_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => string.Empty;

	public AchievementBeatGameAliyah()
		: base("ach_beatGameAliyah_ID", "ach_beatGameAliyah_name", "ach_beatGameAliyah_description", 0)
	{
	}
}
