/// <summary>
/// Achievement with value 0 and an empty element-to-unlock ID; it keeps the base check, which
/// returns true on every call.
/// </summary>
public class AchievementNoAttackFlee : Achievement
{
	private const string iD = "ach_noAttackFlee_ID";

	private const string NAME = "ach_noAttackFlee_name";

	private const string DESCRIPTION = "ach_noAttackFlee_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementNoAttackFlee()
		: base("ach_noAttackFlee_ID", "ach_noAttackFlee_name", "ach_noAttackFlee_description", 0)
	{
	}

	public override string GetElementToUnlockID => string.Empty;
}
