/// <summary>
/// Achievement built only from its beatGameIsaac keys and value 0, with an empty unlock ID. It has
/// no completion override, so the base behaviour holds.
/// </summary>
public class AchievementBeatGameIsaac : Achievement
{
	private const string iD = "ach_beatGameIsaac_ID";

	private const string NAME = "ach_beatGameIsaac_name";

	private const string DESCRIPTION = "ach_beatGameIsaac_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => string.Empty;

	public AchievementBeatGameIsaac()
		: base("ach_beatGameIsaac_ID", "ach_beatGameIsaac_name", "ach_beatGameIsaac_description", 0)
	{
	}
}
