/// <summary>
/// Achievement with value 0 that unlocks mod_DoubleCannon; it keeps the base check, which returns
/// true on every call.
/// </summary>
public class AchievementDoublekill : Achievement
{
	private const string iD = "ach_doublekill_ID";

	private const string NAME = "ach_doublekill_name";

	private const string DESCRIPTION = "ach_doublekill_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementDoublekill()
		: base("ach_doublekill_ID", "ach_doublekill_name", "ach_doublekill_description", 0)
	{
	}

	public override string GetElementToUnlockID => "mod_DoubleCannon";
}
