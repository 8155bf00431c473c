/// <summary>
/// A store contract with a challenge maximum of 6 and a one-step deadline, whose text keys are the
/// upg_rewardPeek ones. GetPermanentUpgradeCuantitativeEffect returns 15, which the flags mark as a
/// percentage and as the reward value in the describing text. HasEnded decides the outcome from the
/// inherited counters alone.
/// </summary>
public class StoreContractRandomAttackRoot : StoreContractEntity
{
	public const string _ID = "upg_randomAttackRoot";

	private const string NAME_DESCRIPTION = "upg_rewardPeek_NameDescription";
	private const string CHALLENGE_DESCRIPTION = "upg_rewardPeek_ChallengeDescription";
	private const string REWARD_DESCRIPTION = "upg_rewardPeek_RewardDescription";

	// Store
	private const int COST = 1150;

	// Challenge
	private const string CHALLENGE_NUMBER_TEXT = "upg_rewardPeek_ChallengeNumberText";
	private const string DEADLINE_NUMBER_TEXT = "upg_rewardPeek_DeadlineNumberText";
	private const int MAX_CHALLENGE_COUNT = 6;
	private const int MAX_DEADLINE_COUNT = 1;

	// Upgrade
	private const int RANDOM_PERCENTAGE = 15;

	// Flags to determine behaviour on describing text
	private const bool usesGetPermanentUpgradeCuantitativeEffectAsReward = true;
	private const bool usesChallengeForParseDescription = true;
	private const bool isPercentaje = true;
	private const int newReward = 0;
    private const bool isRewardNgpModifier = false;

    private StoreContractRandomAttackRoot() : base(_ID, NAME_DESCRIPTION, CHALLENGE_DESCRIPTION, REWARD_DESCRIPTION, CHALLENGE_NUMBER_TEXT, DEADLINE_NUMBER_TEXT,
                                                         COST, MAX_CHALLENGE_COUNT, MAX_DEADLINE_COUNT, isPercentaje, usesGetPermanentUpgradeCuantitativeEffectAsReward,
                                                         usesChallengeForParseDescription, newReward, isRewardNgpModifier)
    {
    }

	public static StoreContractRandomAttackRoot New()
	{
		return new StoreContractRandomAttackRoot();
	}

	public override bool HasEnded(out bool hasBeenCompleted)
	{
		hasBeenCompleted = false;

		// The deadline check runs first, so deadline 1 with challenge 6 returns true and leaves
		// hasBeenCompleted false.
		if (currentDeadlineProgress >= maxDeadlineCount)
		{
			return true;
		}

		// Reached only before the deadline, where challenge progress of 6 or more ends the
		// contract as completed.
		if (currentChallengeProgress >= maxChallengeCount)
		{
			hasBeenCompleted = true;
			return true;
		}

		// Both counters are below their maxima, so the contract stays open.
		return false;
	}

	public override int GetPermanentUpgradeCuantitativeEffect()
	{
		return RANDOM_PERCENTAGE;
	}
}
