/// <summary>
/// A store contract with one challenge step and a one-step deadline, labelled with battles_left in
/// the challenge-number slot and its own key in the deadline-number slot.
/// GetPermanentUpgradeCuantitativeEffect returns 10, which the flags mark as a percentage and as
/// the reward value in the describing text. HasEnded reads only the inherited counters.
/// </summary>
public class StoreContractUpgradedModulesLevelRewards : StoreContractEntity
{
	//Contract Info
	public const string _ID = "upg_upgradedModulesRewards";
	private const string NAME_DESCRIPTION = "upg_upgradedModulesRewards_NameDescription";
	private const string CHALLENGE_DESCRIPTION = "upg_upgradedModulesRewards_ChallengeDescription";
	private const string REWARD_DESCRIPTION = "upg_upgradedModulesRewards_RewardDescription";

	private const int COST = 1250;

	private const string CHALLENGE_NUMBER_TEXT = "battles_left";
	private const string DEADLINE_NUMBER_TEXT = "upg_upgradedModulesRewards_DeadlineNumberText";
	private const int MAX_CHALLENGE_COUNT = 1;
	private const int MAX_DEADLINE_COUNT = 1;

	// Upgrade Info
	private const int UPGRADE_MODIFIER = 10;

	// Flags to determine behaviour on describing text
	private const bool usesGetPermanentUpgradeCuantitativeEffectAsReward = true;
	private const bool usesChallengeForParseDescription = true;
	private const bool isPercentaje = true;
	private const int newReward = 0;
    private const bool isRewardNgpModifier = false;

    private StoreContractUpgradedModulesLevelRewards() : base(_ID, NAME_DESCRIPTION, CHALLENGE_DESCRIPTION, REWARD_DESCRIPTION, CHALLENGE_NUMBER_TEXT, DEADLINE_NUMBER_TEXT,
                                                         COST, MAX_CHALLENGE_COUNT, MAX_DEADLINE_COUNT, isPercentaje, usesGetPermanentUpgradeCuantitativeEffectAsReward,
                                                         usesChallengeForParseDescription, newReward, isRewardNgpModifier)
    {
    }

	public static StoreContractUpgradedModulesLevelRewards New()
	{
		return new StoreContractUpgradedModulesLevelRewards();
	}

	public override bool HasEnded(out bool hasBeenCompleted)
	{
		hasBeenCompleted = false;

		// The deadline is checked first, so deadline 1 with challenge 1 ends the contract as not
		// completed.
		if (currentDeadlineProgress >= maxDeadlineCount)
		{
			return true;
		}

		// While the deadline is at 0, challenge progress of 1 reaches the maximum and ends the
		// contract as completed.
		if (currentChallengeProgress >= maxChallengeCount)
		{
			hasBeenCompleted = true;
			return true;
		}

		// Neither counter has reached its maximum of 1, so the contract is not over.
		return false;
	}

	public override int GetPermanentUpgradeCuantitativeEffect()
	{
		return UPGRADE_MODIFIER;
	}
}
