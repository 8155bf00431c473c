/// <summary>
/// Achievement with value 0 that unlocks pilot_LiuMin; with no check of its own it inherits one
/// that always reports completed.
/// </summary>
public class AchievementCompleteRunNoDeath : Achievement
{
	private const string iD = "ach_completeRunNoDeath_ID";

	private const string NAME = "ach_completeRunNoDeath_name";

	private const string DESCRIPTION = "ach_completeRunNoDeath_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementCompleteRunNoDeath()
		: base("ach_completeRunNoDeath_ID", "ach_completeRunNoDeath_name", "ach_completeRunNoDeath_description", 0)
	{
	}

	public override string GetElementToUnlockID => "pilot_LiuMin";
}
