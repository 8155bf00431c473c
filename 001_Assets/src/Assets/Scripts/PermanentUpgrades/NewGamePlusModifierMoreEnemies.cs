/// <summary>
/// A New Game Plus modifier that is complete without any progress.
/// GetPermanentUpgradeCuantitativeEffect reports the constant 20, which the flags mark as a
/// percentage and as the value the describing text shows as the reward.
/// </summary>
public class NewGamePlusModifierMoreEnemies : StoreContractEntity
{
    public const string _ID = "ngp_modifier_more_enemies";

    private const string NAME_DESCRIPTION = "ngp_modifier_more_enemies_name";
    private const string REWARD_DESCRIPTION = "ngp_modifier_more_enemies_RewardDescription";

    // Upgrade Info
    private const int EXTRA_ENEMIES_PERCENTAGE = 20;
    
    // Flags to determine behaviour on describing text
    private const bool usesGetPermanentUpgradeCuantitativeEffectAsReward = true;
    private const bool isPercentaje = true;
    private const bool isRewardNgpModifier = true;

    /// <summary>
    /// Empty strings stand where store contracts pass challenge and deadline text keys, and zeros
    /// where they pass cost and counts, since this HasEnded reads none of them.
    /// </summary>
    private NewGamePlusModifierMoreEnemies() : base(_ID, NAME_DESCRIPTION, "", REWARD_DESCRIPTION, "", "",
                                                         0, 0, 0, isPercentaje, usesGetPermanentUpgradeCuantitativeEffectAsReward,
                                                         true, 0, isRewardNgpModifier)
    {
    }

    public static NewGamePlusModifierMoreEnemies New()
    {
        return new NewGamePlusModifierMoreEnemies();
    }

    public override bool HasEnded(out bool hasBeenCompleted)
    {
        // HasEnded returns ended and completed on every call, whatever the counters hold.
        hasBeenCompleted = true;
        return true;
    }

    public override int GetPermanentUpgradeCuantitativeEffect()
    {
        return EXTRA_ENEMIES_PERCENTAGE;
    }
}
