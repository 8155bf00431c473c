/// <summary>
/// Achievement with the ngpEnemyNumberUp keys and value 0 that returns pilot_Hidachi as its unlock
/// ID. Its completion test is inherited from the Achievement base unchanged.
/// </summary>
public class AchievementBeatGameNGPMoreEnemies : Achievement
{
	private const string iD = "ach_ngpEnemyNumberUp_ID";

	private const string NAME = "ach_ngpEnemyNumberUp_name";

	private const string DESCRIPTION = "ach_ngpEnemyNumberUp_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => "pilot_Hidachi";

	public AchievementBeatGameNGPMoreEnemies()
		: base("ach_ngpEnemyNumberUp_ID", "ach_ngpEnemyNumberUp_name", "ach_ngpEnemyNumberUp_description", 0)
	{
	}
}
