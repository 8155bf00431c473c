/*
 * Removes one random module from the run's inventory. It tries the weapon, ability and core
 * categories in random order and skips any that are empty. It then prints the lost module's name,
 * or a not-lost message if all three categories are empty.
 */
using Modules;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace EventCommandsEffects
{
    public class EventCommandLoseModule : Command
    {
        EventUIManager eventUIManager;

        public EventCommandLoseModule(float _executeTime, EventUIManager _eventUIManager) : base(_executeTime)
        {
            this.eventUIManager = _eventUIManager;
        }

        public override void Execute()
        {
            ModuleEntity moduleToLose = null;

            // As the checks below show, codes 1, 2 and 3 stand for weapon, ability and core.
            List<int> weaponAbilityCore = new List<int>() { 1, 2, 3 };
            int n = weaponAbilityCore.Count;

            // Fisher-Yates shuffle: for each i from 0 to n - 2, swap with a random j in [i, n -
            // 1], since the int Random.Range excludes its upper bound. For example, i = 0 with j =
            // 2 turns 1, 2, 3 into 3, 2, 1, then i = 1 with j = 1 leaves it unchanged.
            for (int i = 0; i < (n - 1); i++)
            {
                int j = UnityEngine.Random.Range(i, n);

                int temp = weaponAbilityCore[i];
                weaponAbilityCore[i] = weaponAbilityCore[j];
                weaponAbilityCore[j] = temp;
            }

            // Tries the categories in shuffled order. The first one with any item loses a random
            // entry and stops the loop, so a category is reached only when all earlier ones were
            // empty.
            for (int currentTries = 0; currentTries < 3; currentTries++)
            {

                if(weaponAbilityCore[currentTries] == 1 && eventUIManager.currentRunManager.MyEntity.currentInventory.availableWeapons.Count > 0)
                {
                    moduleToLose = eventUIManager.currentRunManager.MyEntity.currentInventory.availableWeapons[UnityEngine.Random.Range(0, eventUIManager.currentRunManager.MyEntity.currentInventory.availableWeapons.Count)];
                    eventUIManager.currentRunManager.MyEntity.currentInventory.availableWeapons.Remove(moduleToLose as AttackModuleEntity);
                    break;
                }
                else if (weaponAbilityCore[currentTries] == 2 && eventUIManager.currentRunManager.MyEntity.currentInventory.availableAbilities.Count > 0)
                {
                    moduleToLose = eventUIManager.currentRunManager.MyEntity.currentInventory.availableAbilities[UnityEngine.Random.Range(0, eventUIManager.currentRunManager.MyEntity.currentInventory.availableAbilities.Count)];
                    eventUIManager.currentRunManager.MyEntity.currentInventory.availableAbilities.Remove(moduleToLose as AttackModuleEntity);
                    break;
                }
                else if (weaponAbilityCore[currentTries] == 3 && eventUIManager.currentRunManager.MyEntity.currentInventory.availableCores.Count > 0)
                {
                    moduleToLose = eventUIManager.currentRunManager.MyEntity.currentInventory.availableCores[UnityEngine.Random.Range(0, eventUIManager.currentRunManager.MyEntity.currentInventory.availableCores.Count)];
                    eventUIManager.currentRunManager.MyEntity.currentInventory.availableCores.Remove(moduleToLose as CoreModuleEntity);
                    break;
                }

            }

            // This is null only when every category was empty, because each successful branch
            // assigns it before breaking.
            if (moduleToLose != null)
            {
                SoundManager.Instance.PlaySound("EventNegativeEffect_sound");
                eventUIManager.PrintEventOptionEffect(LocalizationManager.GetLocalizedValue("ModuleLost", eventUIManager.eventText) + " <#56DFE8>" + LocalizationManager.GetLocalizedValue(moduleToLose.Data.moduleName, eventUIManager.eventText) + "</color>\n");
            }
            else
            {
                eventUIManager.PrintEventOptionEffect(LocalizationManager.GetLocalizedValue("ModuleNotLost", eventUIManager.eventText) + "\n");
            }
        }
        public override void Revert()
        {
        }
    }
}
