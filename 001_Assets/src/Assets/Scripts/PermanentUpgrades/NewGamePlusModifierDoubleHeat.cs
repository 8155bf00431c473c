/// <summary>
/// A New Game Plus modifier with nothing to earn: it counts as finished and completed whenever it
/// is asked. GetPermanentUpgradeCuantitativeEffect reports a fixed 100, which the flags mark as a
/// percentage for the describing text.
/// </summary>
public class NewGamePlusModifierDoubleHeat : StoreContractEntity
{
    public const string _ID = "ngp_modifier_double_heat";

    private const string NAME_DESCRIPTION = "ngp_modifier_double_heat_name";
    private const string REWARD_DESCRIPTION = "ngp_modifier_double_RewardDescription";

    // Upgrade Info
    private const int DOUBLE_HEAT = 100;

	// Flags to determine behaviour on describing text
	private const bool usesGetPermanentUpgradeCuantitativeEffectAsReward = true;
	private const bool isPercentaje = true;
    private const bool isRewardNgpModifier = true;

    /// <summary>
    /// Empty strings and zeros go into the challenge, deadline, cost and count slots that the store
    /// contracts fill, because HasEnded never reads any progress.
    /// </summary>
    private NewGamePlusModifierDoubleHeat() : base(_ID, NAME_DESCRIPTION, "", REWARD_DESCRIPTION, "", "",
                                                         0, 0, 0, isPercentaje, usesGetPermanentUpgradeCuantitativeEffectAsReward,
                                                         true, 0, isRewardNgpModifier)
    {
    }

    public static NewGamePlusModifierDoubleHeat New()
    {
        return new NewGamePlusModifierDoubleHeat();
    }

    public override bool HasEnded(out bool hasBeenCompleted)
    {
        // Both results are always true, so no call can leave this modifier pending or failed.
        hasBeenCompleted = true;
        return true;
    }

    public override int GetPermanentUpgradeCuantitativeEffect()
    {
        return DOUBLE_HEAT;
    }
}
