/*
 * Base for store contracts and the NewGamePlusModifier types. Each subclass fixes its texts, cost,
 * challenge and deadline limits and reward value, while instances track progress toward the
 * challenge and the deadline. A static table maps contract ID strings to subclass factory methods:
 * NewInstance builds a contract from its ID, and Deserialize uses it to rebuild a saved contract
 * before restoring its two progress counters. Subclasses decide completion through HasEnded and
 * supply a number through GetPermanentUpgradeCuantitativeEffect.
 */
using System.Collections.Generic;
using UnityEngine;

using Backend;

public abstract class StoreContractEntity
{
    private delegate StoreContractEntity ConstructorMethod();
    private static Dictionary<string, ConstructorMethod> _factory;
    /// <summary>
    /// Runs once, before the type's first use. Keys must be unique, because Dictionary.Add throws
    /// on a repeat and a failing static constructor leaves the whole type unusable.
    /// </summary>
    static StoreContractEntity()
    {
        Dictionary<string, ConstructorMethod> factory = new Dictionary<string, ConstructorMethod>();

        factory.Add("upg_health", StoreContractMoreHealth.New);
        factory.Add("upg_damage", StoreContractMoreDamage.New);
        factory.Add("upg_attackCostLessAP", StoreContractAttackCostLessAP.New);
        factory.Add("upg_upgradedModule", StoreContractUpgradeTwoModules.New);
        factory.Add("upg_currencyReward", StoreContractCurrencyReward.New);
        factory.Add("upg_upgradedModulesRewards", StoreContractUpgradedModulesLevelRewards.New);
        factory.Add("upg_ShopSales", StoreContractShopSales.New);
        factory.Add("upg_combatEndRepair", StoreContractCombatEndRepair.New);
        factory.Add("upg_moreCurrency", StoreContractMoreCurrencyReward.New);
        factory.Add("upg_pilotEjection", StoreContractPilotEjection.New);
        factory.Add("upg_randomAttackRoot", StoreContractRandomAttackRoot.New);
        factory.Add("upg_initialRandomStunt", StoreContractInitialRandomStunt.New);
        factory.Add("upg_movementCostLessAP", StoreContractMovementCostLessAP.New);
        factory.Add("ngp_modifier_double_heat", NewGamePlusModifierDoubleHeat.New);
        factory.Add("ngp_modifier_higher_price", NewGamePlusModifierHigherPrice.New);
        factory.Add("ngp_modifier_more_enemies", NewGamePlusModifierMoreEnemies.New);
        factory.Add("ngp_modifier_extra_enemy_health", NewGamePlusModifierExtraHealth.New);
        factory.Add("ngp_modifier_less_end_combat_repair", NewGamePlusModifierLessEndCombatRepair.New);

        // Published only after every entry has been added.
        _factory = factory;
    }
    public readonly string ID;

    public readonly string name;
    public readonly string challengeDecription;
    public readonly string rewardDescription;

    public readonly string challengeNumberText;
    public readonly string deadlineNumberText;

    public readonly int cost;

    /// <summary>
    /// Besides ID, these two counters are the only instance state written to saves. Nothing here
    /// caps them at maxChallengeCount or maxDeadlineCount.
    /// </summary>
    public int currentChallengeProgress;
    public int currentDeadlineProgress;

    public readonly int maxChallengeCount;
    public readonly int maxDeadlineCount;

    public readonly bool isPercentaje;

    public readonly bool usesGetPermanentUpgradeCuantitativeEffect;
    public readonly bool usesChallengeForParseDescription;

    public readonly int newReward;

    public readonly bool isRewardNGPModifier;

    public abstract bool HasEnded(out bool hasBeenCompleted);

    public abstract int GetPermanentUpgradeCuantitativeEffect();

    protected StoreContractEntity(string _ID, string _name, string _challengeDecription, string _rewardDescription, string _challengeNumberText, string _deadlineNumberText, int _cost, int _maxChallengeCount, int _maxDeadlineCount, bool _isPercentaje, bool _usesGetPermanentUpgradeCuantitativeEffect, bool _usesChallengeForParseDescription, int _newReward, bool _isRewardNGPModifier)
    {
        isPercentaje = _isPercentaje;
        usesGetPermanentUpgradeCuantitativeEffect = _usesGetPermanentUpgradeCuantitativeEffect;
        usesChallengeForParseDescription = _usesChallengeForParseDescription;

        newReward = _newReward;

        ID = _ID;

        name = _name;
        challengeDecription = _challengeDecription;
        rewardDescription = _rewardDescription;

        challengeNumberText = _challengeNumberText;
        deadlineNumberText = _deadlineNumberText;

        cost = _cost;

        maxChallengeCount = _maxChallengeCount;
        maxDeadlineCount = _maxDeadlineCount;

        isRewardNGPModifier = _isRewardNGPModifier;
    }

    /// <summary>
    /// Adds any quantity, including negatives, with no bounds check.
    /// </summary>
    public void ProgressInChallenge(int quantity)
    {
        currentChallengeProgress += quantity;
    }

    public void ProgressInDeadLine(int quantity)
    {
        currentDeadlineProgress += quantity;
    }

    /// <summary>
    /// Only the ID and the two counters are saved; every other field comes back from the subclass
    /// constructor on load.
    /// </summary>
    public SaveGameStruct_ContractEntry Serialize()
    {
        SaveGameStruct_ContractEntry result = new SaveGameStruct_ContractEntry();

        result.ContractId = ID;

        result.CurrentChallengeProgress = currentChallengeProgress;
        result.CurrentDeadlineProgress = currentDeadlineProgress;

        return result;
    }

    public static StoreContractEntity Deserialize(SaveGameStruct_ContractEntry saveData)
    {
        // An ID missing from the table makes NewInstance throw KeyNotFoundException.
        StoreContractEntity storeContractEntity = NewInstance(saveData.ContractId);

        storeContractEntity.currentChallengeProgress = saveData.CurrentChallengeProgress;
        storeContractEntity.currentDeadlineProgress = saveData.CurrentDeadlineProgress;

        return storeContractEntity;
    }

    public static StoreContractEntity NewInstance(string contractId)
    {
        // Calls the registered method for the ID, so "upg_health" returns whatever
        // StoreContractMoreHealth.New builds.
        return _factory[contractId]();
    }
}
