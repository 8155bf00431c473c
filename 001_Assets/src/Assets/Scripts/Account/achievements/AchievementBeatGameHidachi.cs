/// <summary>
/// Achievement forwarding its beatGameHidachi keys and a zero value to the base, with an empty
/// unlock ID. It defines no completion test of its own.
/// </summary>
public class AchievementBeatGameHidachi : Achievement
{
	private const string iD = "ach_beatGameHidachi_ID";

	private const string NAME = "ach_beatGameHidachi_name";

	private const string DESCRIPTION = "ach_beatGameHidachi_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => string.Empty;

	public AchievementBeatGameHidachi()
		: base("ach_beatGameHidachi_ID", "ach_beatGameHidachi_name", "ach_beatGameHidachi_description", 0)
	{
	}
}
