/// <summary>
/// Passes its ngpHeatUp keys and value 0 to the base and returns pilot_Hidachi as the element to
/// unlock. Completion is left to the inherited test.
/// </summary>
public class AchievementBeatGameNGPDoubleHeat : Achievement
{
	private const string iD = "ach_ngpHeatUp_ID";

	private const string NAME = "ach_ngpHeatUp_name";

	private const string DESCRIPTION = "ach_ngpHeatUp_description";

	public const int ACHIEVEMENTVALUE = 0;

	public override string GetElementToUnlockID => "pilot_Hidachi";

	public AchievementBeatGameNGPDoubleHeat()
		: base("ach_ngpHeatUp_ID", "ach_ngpHeatUp_name", "ach_ngpHeatUp_description", 0)
	{
	}
}
