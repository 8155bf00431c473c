/// <summary>
/// Store contract identifiers as const strings, each with the upg_ prefix; some values are shorter
/// than, or worded differently from, their constant names.
/// </summary>
public static class StoreContractsStrings
{
    public const string STORE_CONTRACT_MORE_HEALTH_ID = "upg_health";
    public const string STORE_CONTRACT_MORE_DAMAGE_ID = "upg_damage";
    public const string STORE_CONTRACT_ATTACK_COST_LESS_AP_ID = "upg_attackCostLessAP";
    /// <summary>
    /// The value is upg_upgradedModule and does not mention two, so match data on the value rather
    /// than the name.
    /// </summary>
    public const string STORE_CONTRACT_UPGRADE_TWO_MODULES_ID = "upg_upgradedModule";
    public const string STORE_CONTRACT_CURRENCY_REWARD_ID = "upg_currencyReward";
    public const string STORE_CONTRACT_UPGRADED_MODULES_REWARD_ID = "upg_upgradedModulesRewards";
    /// <summary>
    /// ShopSales is capitalised here, unlike the other camelCase upg_ values, and string equality
    /// is case-sensitive.
    /// </summary>
    public const string STORE_CONTRACT_SHOP_SALES_ID = "upg_ShopSales";
    public const string STORE_CONTRACT_COMBAT_END_REPAIR_ID = "upg_combatEndRepair";
    public const string STORE_CONTRACT_MORE_CURRENCY_REWARD_ID = "upg_moreCurrency";
    public const string STORE_CONTRACT_PILOT_EJECTION_ID = "upg_pilotEjection";
    public const string STORE_CONTRACT_RANDOM_ATTACK_ROOT_ID = "upg_randomAttackRoot";
    public const string STORE_CONTRACT_INITIAL_RANDOM_STUNT_ID = "upg_initialRandomStunt";
    public const string STORE_CONTRACT_MOVEMENT_COST_LESS_AP_ID = "upg_movementCostLessAP";
}
