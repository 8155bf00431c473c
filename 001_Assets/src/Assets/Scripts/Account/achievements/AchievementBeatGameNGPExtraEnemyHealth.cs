/// <summary>
/// Passes its ngpEnemyHealthUp keys and value 0 to the base and returns pilot_Hidachi to unlock,
/// like several other achievements here. It overrides no completion check.
/// </summary>
public class AchievementBeatGameNGPExtraEnemyHealth : Achievement
{
	private const string iD = "ach_ngpEnemyHealthUp_ID";

	private const string NAME = "ach_ngpEnemyHealthUp_name";

	private const string DESCRIPTION = "ach_ngpEnemyHealthUp_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => "pilot_Hidachi";

	public AchievementBeatGameNGPExtraEnemyHealth()
		: base("ach_ngpEnemyHealthUp_ID", "ach_ngpEnemyHealthUp_name", "ach_ngpEnemyHealthUp_description", 0)
	{
	}
}
