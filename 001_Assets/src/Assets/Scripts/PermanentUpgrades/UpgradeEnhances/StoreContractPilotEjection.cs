/// <summary>
/// A store contract that needs two challenge steps before a one-step deadline. Its reward comes
/// through newReward, 1, rather than a quantity, because the quantity flag is off. HasEnded
/// compares the inherited counters with these maxima.
/// </summary>
public class StoreContractPilotEjection : StoreContractEntity
{
    //Contract Info
    public const string _ID = "upg_pilotEjection";
    private const string NAME_DESCRIPTION = "upg_pilotEjection_NameDescription";
    private const string CHALLENGE_DESCRIPTION = "upg_pilotEjection_ChallengeDescription";
    private const string REWARD_DESCRIPTION = "upg_pilotEjection_RewardDescription";

    private const int COST = 1500;

    private const string CHALLENGE_NUMBER_TEXT = "upg_pilotEjection_ChallengeNumberText";
    private const string DEADLINE_NUMBER_TEXT = "upg_pilotEjection_DeadlineNumberText";
    private const int MAX_CHALLENGE_COUNT = 2;
    private const int MAX_DEADLINE_COUNT = 1;

    // Flags to determine behaviour on describing text
    private const bool usesGetPermanentUpgradeCuantitativeEffectAsReward = false;
    private const bool usesChallengeForParseDescription = true;
    private const bool isPercentaje = false;
    private const int newReward = 1;
    private const bool isRewardNgpModifier = false;

    private StoreContractPilotEjection() : base(_ID, NAME_DESCRIPTION, CHALLENGE_DESCRIPTION, REWARD_DESCRIPTION, CHALLENGE_NUMBER_TEXT, DEADLINE_NUMBER_TEXT,
                                                        COST, MAX_CHALLENGE_COUNT, MAX_DEADLINE_COUNT, isPercentaje, usesGetPermanentUpgradeCuantitativeEffectAsReward,
                                                        usesChallengeForParseDescription, newReward, isRewardNgpModifier)
    {
    }

    public static StoreContractPilotEjection New()
    {
        return new StoreContractPilotEjection();
    }

    public override bool HasEnded(out bool hasBeenCompleted)
    {
        hasBeenCompleted = false;

        // The deadline wins over the challenge: with deadline progress 1 and challenge progress 2,
        // this returns true and hasBeenCompleted stays false.
        if (currentDeadlineProgress >= maxDeadlineCount)
        {
            return true;
        }

        // Before the deadline, challenge progress of 2 ends the contract as completed, while 1
        // leaves it open.
        if (currentChallengeProgress >= maxChallengeCount)
        {
            hasBeenCompleted = true;
            return true;
        }

        return false;
    }

    public override int GetPermanentUpgradeCuantitativeEffect()
    {
        // No quantitative effect is defined, so 0 is returned.
        return 0;
    }
}
