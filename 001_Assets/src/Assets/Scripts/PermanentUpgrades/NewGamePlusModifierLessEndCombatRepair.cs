/// <summary>
/// A New Game Plus modifier with no challenge or deadline: HasEnded reports it as finished and
/// completed on every call. GetPermanentUpgradeCuantitativeEffect returns the constant 50, which
/// the flags mark as a percentage and as the value the describing text shows as the reward.
/// </summary>
public class NewGamePlusModifierLessEndCombatRepair : StoreContractEntity
{
    public const string _ID = "ngp_modifier_less_end_combat_repair";

    private const string NAME_DESCRIPTION = "ngp_modifier_less_end_combat_repair_name";
    private const string REWARD_DESCRIPTION = "ngp_modifier_less_end_combat_repair_RewardDescription";

    // Upgrade Info
    private const int DIVIDE_HEALTH = 50;

    // Flags to determine behaviour on describing text
    private const bool usesGetPermanentUpgradeCuantitativeEffectAsReward = true;
    private const bool isPercentaje = true;
    private const bool isRewardNgpModifier = true;

    /// <summary>
    /// Cost, challenge count and deadline count are zero, and the challenge and deadline text keys
    /// are empty, because this HasEnded never compares progress with any maximum.
    /// </summary>
    private NewGamePlusModifierLessEndCombatRepair() : base(_ID, NAME_DESCRIPTION, "", REWARD_DESCRIPTION, "", "",
                                                         0, 0, 0, isPercentaje, usesGetPermanentUpgradeCuantitativeEffectAsReward,
                                                         true, 0, isRewardNgpModifier)
    {
    }

    public static NewGamePlusModifierLessEndCombatRepair New()
    {
        return new NewGamePlusModifierLessEndCombatRepair();
    }

    public override bool HasEnded(out bool hasBeenCompleted)
    {
        // It ends as completed on every call, so the modifier can never fail.
        hasBeenCompleted = true;
        return true;
    }

    public override int GetPermanentUpgradeCuantitativeEffect()
    {
        return DIVIDE_HEALTH;
    }
}
