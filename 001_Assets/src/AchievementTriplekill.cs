/// <summary>
/// Achievement with value 0 that unlocks mod_TankEngineVariation2Level; it keeps the base check,
/// which returns true on every call.
/// </summary>
public class AchievementTriplekill : Achievement
{
	private const string iD = "ach_triplekill_ID";

	private const string NAME = "ach_triplekill_name";

	private const string DESCRIPTION = "ach_triplekill_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementTriplekill()
		: base("ach_triplekill_ID", "ach_triplekill_name", "ach_triplekill_description", 0)
	{
	}

	public override string GetElementToUnlockID => "mod_TankEngineVariation2Level";
}
