/*
 * Store-spending achievement with a target of 30000 and an empty unlock ID. It is completed from
 * the creditsUsedInModulesInStore player statistic on the MasterController singleton.
 */
using Backend;

public class AchievementUse30000CreditsInStore : Achievement
{
	private const string iD = "ach_Use30000CreditsStore_ID";

	private const string NAME = "ach_Use30000CreditsStore_name";

	private const string DESCRIPTION = "ach_Use30000CreditsStore_description";

	public const int ACHIEVEMENTVALUE = 30000;

	public override string GetElementToUnlockID => string.Empty;

	public AchievementUse30000CreditsInStore()
		: base("ach_Use30000CreditsStore_ID", "ach_Use30000CreditsStore_name", "ach_Use30000CreditsStore_description", 30000)
	{
	}

	/// <summary>
	/// True from 30000 credits spent on store modules upward. Spending that only reaches 29999
	/// keeps it false.
	/// </summary>
	public override bool HasCompletedTheObjective()
	{
		return TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.creditsUsedInModulesInStore >= 30000;
	}
}
