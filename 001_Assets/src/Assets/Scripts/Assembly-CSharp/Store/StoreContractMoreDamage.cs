/// <summary>
/// Sets up the upg_damage store contract, costing 900, with challenge and deadline limits of 2
/// each. HasEnded reports its state from progress counters kept by the base, and the permanent
/// upgrade effect is 10.
/// </summary>
public class StoreContractMoreDamage : StoreContractEntity
{
	public const string _ID = "upg_damage";

	private const string NAME_DESCRIPTION = "upg_damage_NameDescription";

	private const string CHALLENGE_DESCRIPTION = "upg_damage_ChallengeDescription";

	private const string REWARD_DESCRIPTION = "upg_damage_RewardDescription";

	private const int COST = 900;

	private const string CHALLENGE_NUMBER_TEXT = "upg_damage_ChallengeNumberText";

	private const string DEADLINE_NUMBER_TEXT = "turns_left";

	private const int MAX_CHALLENGE_COUNT = 2;

	private const int MAX_DEADLINE_COUNT = 2;

	private const int DAMAGE_MODIFIER = 10;

	private const bool USES_GET_PERMANENT_UPGRADE_CUANTITATIVE_EFFECT_AS_REWARD = true;

	private const bool USES_CHALLENGE_FOR_PARSE_DESCRIPTION = true;

	private const bool IS_PERCENTAGE = true;

	private const int NEW_REWARD = 0;

	private const bool isRewardNgpModifier = false;

	private StoreContractMoreDamage()
		: base("upg_damage", "upg_damage_NameDescription", "upg_damage_ChallengeDescription", "upg_damage_RewardDescription", "upg_damage_ChallengeNumberText", "turns_left", 900, 2, 2, true, true, true, 0, false)
	{
	}

	public static StoreContractMoreDamage New()
	{
		return new StoreContractMoreDamage();
	}

	/// <summary>
	/// If the base holds the 2 and 2 passed in: deadline progress 1 with challenge progress 2
	/// returns true and completed. Deadline progress 2 returns true and not completed, whatever the
	/// challenge progress.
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
		// Matches DAMAGE_MODIFIER but is returned as a literal, so edit both.
		return 10;
	}
}
