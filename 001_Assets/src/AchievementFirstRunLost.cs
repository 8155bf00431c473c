/// <summary>
/// Achievement with value 0 that unlocks pilot_SamJehuty; it keeps the base check, which returns
/// true on every call.
/// </summary>
public class AchievementFirstRunLost : Achievement
{
	private const string iD = "ach_firstRunLost_ID";

	private const string NAME = "ach_firstRunLost_name";

	private const string DESCRIPTION = "ach_firstRunLost_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementFirstRunLost()
		: base("ach_firstRunLost_ID", "ach_firstRunLost_name", "ach_firstRunLost_description", 0)
	{
	}

	public override string GetElementToUnlockID => "pilot_SamJehuty";
}
