/// <summary>
/// Defines the upg_attackCostLessAP store contract, which is built only through New. It hands the
/// base its text keys, a cost of 1000, a challenge limit of 1, a deadline limit of 2000 and flags.
/// HasEnded turns the progress counters kept by the base into an ended or completed result, and the
/// upgrade effect value is 10.
/// </summary>
public class StoreContractAttackCostLessAP : StoreContractEntity
{
	public const string _ID = "upg_attackCostLessAP";

	private const string NAME_DESCRIPTION = "upg_attackCostLessAP_NameDescription";

	private const string CHALLENGE_DESCRIPTION = "upg_attackCostLessAP_ChallengeDescription";

	private const string REWARD_DESCRIPTION = "upg_attackCostLessAP_RewardDescription";

	private const int COST = 1000;

	private const string CHALLENGE_NUMBER_TEXT = "upg_attackCostLessAP_CallengeNumberText";

	private const string DEADLINE_NUMBER_TEXT = "upg_attackCostLessAP_DeadlineNumberText";

	private const int MAX_CHALLENGE_COUNT = 1;

	private const int MAX_DEADLINE_COUNT = 2000;

	private const int ACTION_POINTS_PERCENTAGE_MODIFIER = 10;

	private const bool usesGetPermanentUpgradeCuantitativeEffectAsReward = true;

	private const bool usesChallengeForParseDescription = false;

	private const bool isPercentaje = true;

	private const int newReward = 0;

	private const bool isRewardNgpModifier = false;

	/// <summary>
	/// The literals 1000, 1 and 2000 equal COST, MAX_CHALLENGE_COUNT and MAX_DEADLINE_COUNT, so
	/// change them together.
	/// </summary>
	private StoreContractAttackCostLessAP()
		: base("upg_attackCostLessAP", "upg_attackCostLessAP_NameDescription", "upg_attackCostLessAP_ChallengeDescription", "upg_attackCostLessAP_RewardDescription", "upg_attackCostLessAP_CallengeNumberText", "upg_attackCostLessAP_DeadlineNumberText", 1000, 1, 2000, true, true, false, 0, false)
	{
	}

	public static StoreContractAttackCostLessAP New()
	{
		return new StoreContractAttackCostLessAP();
	}

	/// <summary>
	/// The deadline is tested before the challenge, so reaching both limits at once counts as ended
	/// without completion. hasBeenCompleted is set to false first so that every path assigns it.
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
		// Same number as ACTION_POINTS_PERCENTAGE_MODIFIER, but written as a literal, so the two
		// must change together.
		return 10;
	}
}
