/// <summary>
/// Achievement with value 0 that unlocks mod_RailGun; it keeps the base check, which returns true
/// on every call.
/// </summary>
public class AchievementMassiveDamage : Achievement
{
	private const string iD = "ach_massiveDamage_ID";

	private const string NAME = "ach_massiveDamage_name";

	private const string DESCRIPTION = "ach_massiveDamage_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementMassiveDamage()
		: base("ach_massiveDamage_ID", "ach_massiveDamage_name", "ach_massiveDamage_description", 0)
	{
	}

	public override string GetElementToUnlockID => "mod_RailGun";
}
