/// <summary>
/// Achievement that only forwards its beatGameEdi keys and value 0 to the base, with an empty
/// unlock ID. It inherits the completion test unchanged.
/// </summary>
public class AchievementBeatGameEdi : Achievement
{
	private const string iD = "ach_beatGameEdi_ID";

	private const string NAME = "ach_beatGameEdi_name";

	private const string DESCRIPTION = "ach_beatGameEdi_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => string.Empty;

	public AchievementBeatGameEdi()
		: base("ach_beatGameEdi_ID", "ach_beatGameEdi_name", "ach_beatGameEdi_description", 0)
	{
	}
}
