/// <summary>
/// A New Game Plus modifier that is treated as complete as soon as it exists. Its quantitative
/// effect is the constant 33, marked as a percentage, and the describing text uses it as the reward
/// because the flag for that is set.
/// </summary>
public class NewGamePlusModifierHigherPrice : StoreContractEntity
{
    public const string _ID = "ngp_modifier_higher_price";

    private const string NAME_DESCRIPTION = "ngp_modifier_higher_price_name";
    private const string REWARD_DESCRIPTION = "ngp_modifier_higher_price_RewardDescription";

    // Upgrade Info
    private const int EXTRA_PRICE_PERCENTAGE = 33;

    // Flags to determine behaviour on describing text
    private const bool usesGetPermanentUpgradeCuantitativeEffectAsReward = true;
    private const bool isPercentaje = true;
    private const bool isRewardNgpModifier = true;

    /// <summary>
    /// The slots that store contracts use for challenge text, deadline text, cost and counts get
    /// empty strings and zeros, since completion never depends on them.
    /// </summary>
    private NewGamePlusModifierHigherPrice() : base(_ID, NAME_DESCRIPTION, "", REWARD_DESCRIPTION, "", "",
                                                         0, 0, 0, isPercentaje, usesGetPermanentUpgradeCuantitativeEffectAsReward,
                                                         true, 0, isRewardNgpModifier)
    {
    }

    public static NewGamePlusModifierHigherPrice New()
    {
        return new NewGamePlusModifierHigherPrice();
    }

    public override bool HasEnded(out bool hasBeenCompleted)
    {
        // Every call reports ended and completed, whatever the inherited progress fields hold.
        hasBeenCompleted = true;
        return true;
    }

    public override int GetPermanentUpgradeCuantitativeEffect()
    {
        return EXTRA_PRICE_PERCENTAGE;
    }
}
