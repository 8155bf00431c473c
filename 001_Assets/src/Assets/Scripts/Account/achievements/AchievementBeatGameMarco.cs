/// <summary>
/// Achievement passing its beatGameMarco keys and value 0 to the base, with no element to unlock by
/// ID. Completion is left to the inherited check.
/// </summary>
public class AchievementBeatGameMarco : Achievement
{
	private const string iD = "ach_beatGameMarco_ID";

	private const string NAME = "ach_beatGameMarco_name";

	private const string DESCRIPTION = "ach_beatGameMarco_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => string.Empty;

	public AchievementBeatGameMarco()
		: base("ach_beatGameMarco_ID", "ach_beatGameMarco_name", "ach_beatGameMarco_description", 0)
	{
	}
}
