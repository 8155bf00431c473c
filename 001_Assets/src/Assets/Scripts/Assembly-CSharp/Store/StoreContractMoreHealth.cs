/// <summary>
/// Defines the upg_health store contract, created through New, with a cost of 750 and challenge and
/// deadline limits of 1. HasEnded checks the base's progress counters to decide ended or completed,
/// and the permanent upgrade effect is 20.
/// </summary>
public class StoreContractMoreHealth : StoreContractEntity
{
	public const string _ID = "upg_health";

	private const string NAME_DESCRIPTION = "upg_health_NameDescription";

	private const string CHALLENGE_DESCRIPTION = "upg_health_ChallengeDescription";

	private const string REWARD_DESCRIPTION = "upg_health_RewardDescription";

	private const int COST = 750;

	private const string CHALLENGE_NUMBER_TEXT = "upg_health_ChallengeNumberText";

	private const string DEADLINE_NUMBER_TEXT = "upg_health_DeadlineNumberText";

	private const int MAX_CHALLENGE_COUNT = 1;

	private const int MAX_DEADLINE_COUNT = 1;

	private const int HEALTH_MODIFIER = 20;

	private const bool usesGetPermanentUpgradeCuantitativeEffectAsReward = true;

	private const bool usesChallengeForParseDescription = true;

	private const bool isPercentaje = true;

	private const int newReward = 0;

	private const bool isRewardNgpModifier = false;

	private StoreContractMoreHealth()
		: base("upg_health", "upg_health_NameDescription", "upg_health_ChallengeDescription", "upg_health_RewardDescription", "upg_health_ChallengeNumberText", "upg_health_DeadlineNumberText", 750, 1, 1, true, true, true, 0, false)
	{
	}

	public static StoreContractMoreHealth New()
	{
		return new StoreContractMoreHealth();
	}

	/// <summary>
	/// If both limits are 1, a single deadline tick ends the contract uncompleted even when the
	/// challenge was also reached, because the deadline test comes first. A challenge tick alone
	/// ends it as completed.
	/// </summary>
	public override bool HasEnded(out bool hasBeenCompleted)
	{
		hasBeenCompleted = false;
		if (base.currentDeadlineProgress >= base.maxDeadlineCount)
		{
			return true;
		}
		if (base.currentChallengeProgress >= base.maxChallengeCount)
		{
			hasBeenCompleted = true;
			return true;
		}
		return false;
	}

	public override int GetPermanentUpgradeCuantitativeEffect()
	{
		// Equals HEALTH_MODIFIER; keep both in step when changing either.
		return 20;
	}
}
