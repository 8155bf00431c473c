/*
 * Holds the run's spare modules in three lists (weapons, abilities and cores), the run currency,
 * and the GUIDs of modules still marked as new in the hangar. Adding a module sorts it into its
 * list, records it in the run statistics and marks it as new. Lookups by GUID search the three
 * lists in turn, and the hangar helpers resolve new-module GUIDs back to modules through that
 * search. Currency changes, random upgrades and save/load also pass through here, with Serialize
 * and Deserialize turning modules into save structs and GUIDs into strings.
 */
using System.Collections.Generic;

using Modules;
using Characters;

using System;

using Backend;
using UnityEngine;

public class InventoryEntity
{
    /// <summary>
    /// Filled by AddEquipment and Deserialize. The max…InInventoryInt limits are checked only by
    /// CheckIfFullInventory, never while adding.
    /// </summary>
    public readonly List<AttackModuleEntity> availableWeapons;
    public readonly List<AttackModuleEntity> availableAbilities;
    public readonly List<CoreModuleEntity> availableCores;

    //Currency in run
    private int _currentRunCurrency;
    public int currentRunCurrency
    {
        get
        {
            return _currentRunCurrency;
        }
    }

    //Inventory Limits
    public int maxWeaponsInInventoryInt = 5;
    public int maxAbilitiesInInventoryInt = 5;
    public int maxCoresInInventoryInt = 5;

    //Hangar Stuff
    private readonly List<Guid> newModulesInHangar;
    /// <summary>
    /// Set by AddEquipment and loaded from saves, but RemoveNewInHangar leaves it alone, so it can
    /// still be true after NewModulesInHangarCount reaches zero.
    /// </summary>
    public bool isNewModuleInHangar;
    public int NewModulesInHangarCount
    {
        get
        {
            return newModulesInHangar.Count;
        }
    }

    public InventoryEntity()
    {
        availableWeapons = new List<AttackModuleEntity>();
        availableAbilities = new List<AttackModuleEntity>();
        availableCores = new List<CoreModuleEntity>();
        newModulesInHangar = new List<Guid>();

        // A new inventory starts with 500 currency; Deserialize overwrites it when loading.
        _currentRunCurrency = 500;
    }

    /// <summary>
    /// Searches weapons, then abilities, then cores, and returns the first module whose GUID
    /// matches. On a miss, module is null and the result is false.
    /// </summary>
    public bool TryFindByGuid(Guid guid, out ModuleEntity module)
    {
        for (int index = 0; index < availableWeapons.Count; index++)
        {
            if (availableWeapons[index].ModuleGuid == guid)
            {
                module = availableWeapons[index];
                return true;
            }
        }

        for (int index = 0; index < availableAbilities.Count; index++)
        {
            if (availableAbilities[index].ModuleGuid == guid)
            {
                module = availableAbilities[index];
                return true;
            }
        }

        for (int index = 0; index < availableCores.Count; index++)
        {
            if (availableCores[index].ModuleGuid == guid)
            {
                module = availableCores[index];
                return true;
            }
        }

        module = null;
        return false;
    }

    public void AddEquipment(ModuleEntity newModule) 
    {
        // Counted before the type check, so every call raises the run's obtained-module count
        // whatever the module is.
        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.playerRunStatistics.AddOneObtainedModule();

        if (newModule is AttackModuleEntity)
        {
            AttackModuleEntity attackModuleEntity = newModule as AttackModuleEntity;

            if (attackModuleEntity.attackType == AttackModuleType.Weapon)
            {
                availableWeapons.Add(attackModuleEntity);
            }
            else if (attackModuleEntity.attackType == AttackModuleType.Ability)
            {
                availableAbilities.Add(attackModuleEntity);
            }

            // Level 3 is the highest level UpgradeRandomModule raises a module to, so adding a
            // module already at level 3 or above counts toward the run's max-level modules.
            if (attackModuleEntity.ModuleLevel >= 3)
            {
                TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.playerRunStatistics.AddOneMaxLevelModules();
            }
        }
        else if (newModule is CoreModuleEntity)
        {
            CoreModuleEntity coreModuleEntity = newModule as CoreModuleEntity;

            availableCores.Add(coreModuleEntity);

            if (coreModuleEntity.ModuleLevel >= 3)
            {
                TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.playerRunStatistics.AddOneMaxLevelModules();
            }
        }

        isNewModuleInHangar = true;
        // IsNewInHangar, RemoveNewInHangar and GetNewModuleInHangar all read this list. Adding the
        // same module twice stores its GUID twice.
        newModulesInHangar.Add(newModule.ModuleGuid);
    }

    /// <summary>
    /// Returns true once the target list has reached its limit. Attack modules that are not weapons
    /// are measured against abilities, and anything that is not an attack module against cores. For
    /// example, with 5 weapons and maxWeaponsInInventoryInt at 5, a new weapon gives true.
    /// </summary>
    public bool CheckIfFullInventory(ModuleEntity newModule)
    {
        if (newModule is AttackModuleEntity) 
        {
            AttackModuleEntity attackModuleEntity = newModule as AttackModuleEntity;

            if (attackModuleEntity.attackType == AttackModuleType.Weapon)
            {
                if (availableWeapons.Count < maxWeaponsInInventoryInt) 
                {
                    return false;
                }
                else 
                {
                    return true;
                }
            }
            else
            {
                if (availableAbilities.Count < maxAbilitiesInInventoryInt)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        else
        {
            if (availableCores.Count < maxCoresInInventoryInt)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    public void AddCurrency(int quantity)
    {
        _currentRunCurrency += quantity;
        // Forwarded so the gain is counted in both the run statistics and the master controller's
        // statistics.
        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.playerRunStatistics.AddCurrencyObtained(quantity);
    }

    public void RemoveCurrency(int quantity)
    {
        _currentRunCurrency -= quantity;

        // Clamped at zero: with 100 currency, removing 150 gives -50 and then 0. Removals are not
        // recorded in statistics.
        if (currentRunCurrency < 0)
        {
            _currentRunCurrency = 0;
        }
    }

    public bool IsNewInHangar(ModuleEntity module)
    {
        return newModulesInHangar.Contains(module.ModuleGuid);
    }

    public void RemoveNewInHangar(ModuleEntity module)
    {
        // List.Remove drops only the first matching GUID and ignores one that is not present.
        newModulesInHangar.Remove(module.ModuleGuid);
    }

    /// <summary>
    /// index must lie in 0..NewModulesInHangarCount-1, or the list indexer throws. Returns null
    /// when the stored GUID matches no module in the three lists.
    /// </summary>
    public ModuleEntity GetNewModuleInHangar(int index)
    {
        if (TryFindByGuid(newModulesInHangar[index], out ModuleEntity module)) 
        {
            return module;
        }

        return null;
    }

    public void UpgradeRandomModule()
    {
        // Pools the inventory modules with the equipped weapon, ability and core of every mecha in
        // the current run, then draws at random until it finds one below level 3.
        List<ILevelable> candidateModules = new List<ILevelable>();
        candidateModules.AddRange(availableWeapons);
        candidateModules.AddRange(availableAbilities);
        candidateModules.AddRange(availableCores);

        // Copies the run's mechas into a new list before reading them.
        List<MechaEntity> mechaEntities = new List<MechaEntity>(TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentMechasInRun);

        for (int i = 0; i < mechaEntities.Count; i++)
        {
            candidateModules.Add(mechaEntities[i].equippedWeaponEntity);
            candidateModules.Add(mechaEntities[i].equippedAbilityEntity);
            candidateModules.Add(mechaEntities[i].equippedCoreModuleEntity);
        }

        while (candidateModules.Count > 0)
        {
            // The int overload of Random.Range excludes its upper bound, so the index is always
            // valid for the current count.
            int random = UnityEngine.Random.Range(0, candidateModules.Count);
            ILevelable level = candidateModules[random];

            // A pick below 3 is raised one level and the method returns. A pick already at 3 is
            // dropped and another is drawn, so if every candidate is at 3 the list empties and
            // nothing changes.
            if (level.ModuleLevel < 3)
            {
                level.SetModuleLevel(level.ModuleLevel + 1);

                // Only the step that lands exactly on 3, such as 2 to 3, is counted, so this
                // method never counts the same module twice.
                if (level.ModuleLevel == 3) 
                {
                    TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.playerRunStatistics.AddOneMaxLevelModules();
                }
                return;
            }
            else
            {
                candidateModules.Remove(level);
            }
        }
    }

    public void Deserialize(SaveGameStruct_Inventory saveData)
    {
        _currentRunCurrency = saveData.CurrentRunCurrency;

        // A null array leaves the current list untouched; any present array, even an empty one,
        // replaces it.
        if (saveData.Weapons != null)
        {
            availableWeapons.Clear();

            for (int i = 0; i < saveData.Weapons.Length; i++)
            {
                SaveGameStruct_AttackModule item = saveData.Weapons[i];

                availableWeapons.Add(AttackModuleEntity.Deserialize(item));
            }
        }

        if (saveData.Abilities != null)
        {
            availableAbilities.Clear();

            for (int i = 0; i < saveData.Abilities.Length; i++)
            {
                SaveGameStruct_AttackModule item = saveData.Abilities[i];

                availableAbilities.Add(AttackModuleEntity.Deserialize(item));
            }
        }

        if (saveData.Cores != null)
        {
            availableCores.Clear();

            for (int i = 0; i < saveData.Cores.Length; i++)
            {
                SaveGameStruct_CoreModule item = saveData.Cores[i];

                availableCores.Add(CoreModuleEntity.Deserialize(item));
            }
        }

        isNewModuleInHangar = saveData.IsNewModuleInHangar;

        if (saveData.NewModulesInHangar != null)
        {
            newModulesInHangar.Clear();

            for (int i = 0; i < saveData.NewModulesInHangar.Length; i++)
            {
                string item = saveData.NewModulesInHangar[i];

                // Guid.Parse throws FormatException on malformed text. Serialize writes
                // Guid.ToString's default form, which parses back.
                newModulesInHangar.Add(Guid.Parse(item));
            }
        }
    }

    public SaveGameStruct_Inventory Serialize()
    {
        // Each list becomes an array in the same order and each GUID a string, so loading restores
        // the same ordering.
        SaveGameStruct_AttackModule[] serializedAvailableWeapons = new SaveGameStruct_AttackModule[availableWeapons.Count];

        for (int i = 0; i < availableWeapons.Count; i++)
        {
            serializedAvailableWeapons[i] = availableWeapons[i].Serialize();
        }

        SaveGameStruct_AttackModule[] serializedAvailableAbilities = new SaveGameStruct_AttackModule[availableAbilities.Count];

        for (int i = 0; i < availableAbilities.Count; i++)
        {
            serializedAvailableAbilities[i] = availableAbilities[i].Serialize();
        }

        SaveGameStruct_CoreModule[] serializedAvailableCores = new SaveGameStruct_CoreModule[availableCores.Count];

        for (int i = 0; i < availableCores.Count; i++)
        {
            serializedAvailableCores[i] = availableCores[i].Serialize();
        }

        string[] serializedNewModulesInHangar = new string[newModulesInHangar.Count];

        for (int i = 0; i < newModulesInHangar.Count; i++)
        {
            serializedNewModulesInHangar[i] = newModulesInHangar[i].ToString();
        }

        return new SaveGameStruct_Inventory()
        {
            CurrentRunCurrency = _currentRunCurrency,

            Weapons = serializedAvailableWeapons,
            Abilities = serializedAvailableAbilities,
            Cores = serializedAvailableCores,

            IsNewModuleInHangar = isNewModuleInHangar,
            NewModulesInHangar = serializedNewModulesInHangar
        };
    }
}
