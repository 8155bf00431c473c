/// <summary>
/// A store contract with a challenge maximum of 10 and a one-step deadline. Unlike the simpler
/// HasEnded checks, it decides success at the exact moment the deadline is reached.
/// GetPermanentUpgradeCuantitativeEffect returns 10, marked as a percentage and used as the reward
/// value in the describing text.
/// </summary>
public class StoreContractMovementCostLessAP : StoreContractEntity
{
	//Contract Info
	public const string _ID = "upg_movementCostLessAP";
	private const string NAME_DESCRIPTION = "upg_movementCostLessAP_NameDescription";
	private const string CHALLENGE_DESCRIPTION = "upg_movementCostLessAP_ChallengeDescription";
	private const string REWARD_DESCRIPTION = "upg_movementCostLessAP_RewardDescription";

	private const int COST = 1000;

	private const string CHALLENGE_NUMBER_TEXT = "upg_movementCostLessAP_ChallengeNumberText";
	private const string DEADLINE_NUMBER_TEXT = "battles_left";
	private const int MAX_CHALLENGE_COUNT = 10;
	private const int MAX_DEADLINE_COUNT = 1;

	// Upgrade Info
	private const int ACTION_POINTS_PERCENTAGE_MODIFIER = 10;

	// Flags to determine behaviour on describing text
	private const bool usesGetPermanentUpgradeCuantitativeEffectAsReward = true;
	private const bool usesChallengeForParseDescription = true;
	private const bool isPercentaje = true;
	private const int newReward = 0;
    private const bool isRewardNgpModifier = false;

    private StoreContractMovementCostLessAP() : base(_ID, NAME_DESCRIPTION, CHALLENGE_DESCRIPTION, REWARD_DESCRIPTION, CHALLENGE_NUMBER_TEXT, DEADLINE_NUMBER_TEXT,
                                                        COST, MAX_CHALLENGE_COUNT, MAX_DEADLINE_COUNT, isPercentaje, usesGetPermanentUpgradeCuantitativeEffectAsReward,
                                                         usesChallengeForParseDescription, newReward, isRewardNgpModifier)
    {
    }

	public static StoreContractMovementCostLessAP New()
	{
		return new StoreContractMovementCostLessAP();
	}

	public override bool HasEnded(out bool hasBeenCompleted)
	{
		hasBeenCompleted = false;

		// Exactly at the deadline, the challenge decides the outcome. Deadline 1 with challenge 10
		// gives ended and completed, while deadline 1 with challenge 9 gives ended and not
		// completed.
		if (currentDeadlineProgress == maxDeadlineCount)
		{
			hasBeenCompleted = currentChallengeProgress >= maxChallengeCount;
			return true;
		}

        // Past the deadline, for example at deadline progress 2, the contract ends as not
        // completed whatever the challenge count.
        if (currentDeadlineProgress > maxDeadlineCount)
        {
            return true;
        }

        // Before the deadline, reaching 10 ends the contract early as completed.
        if (currentChallengeProgress >= maxChallengeCount)
		{
			hasBeenCompleted = true;
			return true;
		}

		// Deadline progress is 0 and challenge progress is below 10, so the contract is still
		// running.
		return false;
	}

	public override int GetPermanentUpgradeCuantitativeEffect()
	{
		return ACTION_POINTS_PERCENTAGE_MODIFIER;
	}
}
