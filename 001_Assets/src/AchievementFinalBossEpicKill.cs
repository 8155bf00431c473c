/// <summary>
/// Achievement with value 0 and an empty element-to-unlock ID; without its own check, the inherited
/// one reports it completed whenever asked.
/// </summary>
public class AchievementFinalBossEpicKill : Achievement
{
	private const string iD = "ach_finalBossEpicKill_ID";

	private const string NAME = "ach_finalBossEpicKill_name";

	private const string DESCRIPTION = "ach_finalBossEpicKill_description";

	public const int ACHIEVEMENTVALUE = 0;

	public AchievementFinalBossEpicKill()
		: base("ach_finalBossEpicKill_ID", "ach_finalBossEpicKill_name", "ach_finalBossEpicKill_description", 0)
	{
	}

	public override string GetElementToUnlockID => string.Empty;
}
