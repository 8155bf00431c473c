/// <summary>
/// Achievement that passes value 3 to the base and returns an empty unlock ID. The 3 is only handed
/// to the base, and no check in this class reads it.
/// </summary>
public class AchievementBeatGameNGPAtLeast3Modifiers : Achievement
{
	private const string iD = "ach_ngpComplete3_ID";

	private const string NAME = "ach_ngpComplete3_name";

	private const string DESCRIPTION = "ach_ngpComplete3_description";

	public const int ACHIEVEMENTVALUE = 3;

	public override string GetElementToUnlockID => string.Empty;

	public AchievementBeatGameNGPAtLeast3Modifiers()
		: base("ach_ngpComplete3_ID", "ach_ngpComplete3_name", "ach_ngpComplete3_description", 3)
	{
	}
}
