/// <summary>
/// A New Game Plus modifier that needs no progress: HasEnded reports it as ended and completed on
/// every call. GetPermanentUpgradeCuantitativeEffect returns the constant 40, which the flags mark
/// as a percentage that the describing text uses as the reward.
/// </summary>
public class NewGamePlusModifierExtraHealth : StoreContractEntity
{
    public const string _ID = "ngp_modifier_extra_enemy_health";

    private const string NAME_DESCRIPTION = "ngp_modifier_extra_enemy_health_name";
    private const string REWARD_DESCRIPTION = "ngp_modifier_extra_enemy_health_RewardDescription";

    // Upgrade Info
    private const int EXTRA_ENEMIES_MAX_HEALTH = 40;

    // Flags to determine behaviour on describing text
    private const bool usesGetPermanentUpgradeCuantitativeEffectAsReward = true;
    private const bool isPercentaje = true;
    private const bool isRewardNgpModifier = true;

    /// <summary>
    /// The challenge and deadline text keys are empty strings, and cost, challenge count, deadline
    /// count and newReward are all zero, because nothing here has to be earned or paid.
    /// </summary>
    private NewGamePlusModifierExtraHealth() : base(_ID, NAME_DESCRIPTION, "", REWARD_DESCRIPTION, "", "",
                                                         0, 0, 0, isPercentaje, usesGetPermanentUpgradeCuantitativeEffectAsReward,
                                                         true, 0, isRewardNgpModifier)
    {
    }

    public static NewGamePlusModifierExtraHealth New()
    {
        return new NewGamePlusModifierExtraHealth();
    }

    public override bool HasEnded(out bool hasBeenCompleted)
    {
        // No counters are checked, so the modifier is fulfilled from the start.
        hasBeenCompleted = true;
        return true;
    }

    public override int GetPermanentUpgradeCuantitativeEffect()
    {
        return EXTRA_ENEMIES_MAX_HEALTH;
    }
}
