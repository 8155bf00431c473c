/// <summary>
/// Forwards its ngpLessRepairs keys and value 0 to the base and names pilot_Hidachi as the element
/// to unlock. It has no completion override.
/// </summary>
public class AchievementBeatGameNGPLessRepair : Achievement
{
	private const string iD = "ach_ngpLessRepairs_ID";

	private const string NAME = "ach_ngpLessRepairs_name";

	private const string DESCRIPTION = "ach_ngpLessRepairs_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => "pilot_Hidachi";

	public AchievementBeatGameNGPLessRepair()
		: base("ach_ngpLessRepairs_ID", "ach_ngpLessRepairs_name", "ach_ngpLessRepairs_description", 0)
	{
	}
}
