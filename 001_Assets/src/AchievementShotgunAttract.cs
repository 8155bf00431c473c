/// <summary>
/// Achievement with value 0 and an empty element-to-unlock ID; without its own check, the inherited
/// one reports it completed whenever asked.
/// </summary>
public class AchievementShotgunAttract : Achievement
{
	private const string iD = "ach_shotgunAttract_ID";

	private const string NAME = "ach_shotgunAttract_name";

	private const string DESCRIPTION = "ach_shotgunAttract_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementShotgunAttract()
		: base("ach_shotgunAttract_ID", "ach_shotgunAttract_name", "ach_shotgunAttract_description", 0)
	{
	}

	public override string GetElementToUnlockID => string.Empty;
}
