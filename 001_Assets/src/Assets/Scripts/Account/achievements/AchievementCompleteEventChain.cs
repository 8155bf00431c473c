/// <summary>
/// Achievement that passes its completeEventChain keys and value 0 to the base and returns
/// pilot_Isaac as the element to unlock. It defines no completion test of its own.
/// </summary>
public class AchievementCompleteEventChain : Achievement
{
	private const string iD = "ach_completeEventChain_ID";

	private const string NAME = "ach_completeEventChain_name";

	private const string DESCRIPTION = "ach_completeEventChain_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => "pilot_Isaac";

	public AchievementCompleteEventChain()
		: base("ach_completeEventChain_ID", "ach_completeEventChain_name", "ach_completeEventChain_description", 0)
	{
	}
}
