/// <summary>
/// Achievement worth 3 with an empty element-to-unlock ID; it has no check of its own, so the
/// inherited one reports it completed on every call.
/// </summary>
public class AchievementAllMechsOverheated : Achievement
{
	private const string iD = "ach_allMechsOverheated_ID";

	private const string NAME = "ach_allMechsOverheated_name";

	private const string DESCRIPTION = "ach_allMechsOverheated_description";

	public const int ACHIEVEMENTVALUE = 3;

	public AchievementAllMechsOverheated()
		: base("ach_allMechsOverheated_ID", "ach_allMechsOverheated_name", "ach_allMechsOverheated_description", 3)
	{
	}

	public override string GetElementToUnlockID => string.Empty;
}
