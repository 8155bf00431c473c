/// <summary>
/// Achievement that hands its ID, name and description keys, value 0 and an empty unlock ID to the
/// Achievement base. It overrides no completion test, so the inherited one applies.
/// </summary>
public class AchievementBeatGameAda : Achievement
{
	private const string iD = "ach_beatGameAda_ID";

	private const string NAME = "ach_beatGameAda_name";

	private const string DESCRIPTION = "ach_beatGameAda_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => string.Empty;

	public AchievementBeatGameAda()
		: base("ach_beatGameAda_ID", "ach_beatGameAda_name", "ach_beatGameAda_description", 0)
	{
	}
}
