/// <summary>
/// A store contract in which challenge progress must reach 8000 before a one-step deadline.
/// GetPermanentUpgradeCuantitativeEffect returns 15, marked as a percentage and used as the reward
/// value in the describing text. HasEnded reads only the inherited counters.
/// </summary>
public class StoreContractShopSales : StoreContractEntity
{
	//Contract Info
	public const string _ID = "upg_ShopSales";
	private const string NAME_DESCRIPTION = "upg_ShopSales_NameDescription";
	private const string CHALLENGE_DESCRIPTION = "upg_ShopSales_ChallengeDescription";
	private const string REWARD_DESCRIPTION = "upg_ShopSales_RewardDescription";

	private const int COST = 1600;

	private const string CHALLENGE_NUMBER_TEXT = "upg_ShopSales_ChallengeNumberText";
	private const string DEADLINE_NUMBER_TEXT = "battles_left";
	private const int MAX_CHALLENGE_COUNT = 8000;
	private const int MAX_DEADLINE_COUNT = 1;

	// Upgrade Info
	private const int UPGRADE_MODIFIER = 15;

	// Flags to determine behaviour on describing text
	private const bool usesGetPermanentUpgradeCuantitativeEffectAsReward = true;
	private const bool usesChallengeForParseDescription = true;
	private const bool isPercentaje = true;
	private const int newReward = 0;
    private const bool isRewardNgpModifier = false;

    private StoreContractShopSales() : base(_ID, NAME_DESCRIPTION, CHALLENGE_DESCRIPTION, REWARD_DESCRIPTION, CHALLENGE_NUMBER_TEXT, DEADLINE_NUMBER_TEXT,
                                                         COST, MAX_CHALLENGE_COUNT, MAX_DEADLINE_COUNT, isPercentaje, usesGetPermanentUpgradeCuantitativeEffectAsReward,
                                                         usesChallengeForParseDescription, newReward, isRewardNgpModifier)
    {
    }

	public static StoreContractShopSales New()
	{
		return new StoreContractShopSales();
	}

	public override bool HasEnded(out bool hasBeenCompleted)
	{
		hasBeenCompleted = false;

		// The deadline is checked first: deadline progress 1 ends the contract as not completed,
		// even with challenge progress at 8000.
		if (currentDeadlineProgress >= maxDeadlineCount)
		{
			return true;
		}

		// With the deadline still at 0, progress of 8000 ends the contract as completed, while
		// 7999 keeps it open.
		if (currentChallengeProgress >= maxChallengeCount)
		{
			hasBeenCompleted = true;
			return true;
		}

		// The contract is still running, because neither maximum has been reached.
		return false;
	}

	public override int GetPermanentUpgradeCuantitativeEffect()
	{
		return UPGRADE_MODIFIER;
	}
}
