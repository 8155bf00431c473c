/*
 * Lowers by one the level of a random module on a random mecha of the current run. Execute fills
 * the candidate list with that mecha's weapon, ability and core, then draws from it at random. The
 * first drawn module above level 1 is downgraded and reported, and that ends the search. If no
 * draw succeeds, a not-modified message is printed instead. The negative sound plays only when the
 * flag is set. The constructor only stores the UI manager and clears the flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modules;
using UnityEngine;
using Characters;

namespace EventCommandsEffects
{
    public class EventCommandLevelDownModule : Command
    {
        EventUIManager eventUIManager;
        ModuleEntity moduleModified;
        /// <summary>
        /// Holds the chosen mecha's three modules in the order weapon, ability, core. The list is
        /// public and is cleared and refilled at the start of each Execute.
        /// </summary>
        public List<ModuleEntity> allModulesThatCanBeModified = new List<ModuleEntity>();
        /// <summary>
        /// This is set to false only in the constructor, so once one Execute downgrades a module it
        /// stays true for later calls on the same instance.
        /// </summary>
        bool wasAnyModuleModified;

        public EventCommandLevelDownModule(float _executeTime, EventUIManager _eventUIManager) : base(_executeTime)
        {
            this.eventUIManager = _eventUIManager;
            wasAnyModuleModified = false;

        }

        public override void Execute()
        {
            allModulesThatCanBeModified.Clear();

            // Picks a mecha index from 0 to Count - 1, because the int overload excludes its upper
            // bound.
            int r = UnityEngine.Random.Range(0, eventUIManager.currentRunManager.MyEntity.currentMechasInRun.Count);
            allModulesThatCanBeModified.Add(eventUIManager.currentRunManager.MyEntity.currentMechasInRun[r].equippedWeaponEntity);
            allModulesThatCanBeModified.Add(eventUIManager.currentRunManager.MyEntity.currentMechasInRun[r].equippedAbilityEntity);
            allModulesThatCanBeModified.Add(eventUIManager.currentRunManager.MyEntity.currentMechasInRun[r].equippedCoreModuleEntity);

            // Makes Count (three) random draws with replacement rather than visiting each module
            // once. The same module can therefore be drawn again, and a module that could be
            // downgraded can be missed. With levels 1, 1, 2 for weapon, ability and core, the core
            // is skipped whenever all three draws land on the first two.
            for (int currentTries = 0; currentTries < allModulesThatCanBeModified.Count; currentTries++)
            {
                moduleModified = allModulesThatCanBeModified[UnityEngine.Random.Range(0, allModulesThatCanBeModified.Count)];
                // The branch is chosen by runtime type and attack type. The printed name is read
                // from the matching slot of the mecha, which holds the same object that was drawn.
                if (moduleModified is AttackModuleEntity && (moduleModified as AttackModuleEntity).attackType == AttackModuleType.Weapon)
                {
                    moduleModified = (moduleModified as AttackModuleEntity);
                    // Level 1 is the floor; a module already at 1 is left as it is and the loop
                    // draws again.
                    if (moduleModified.ModuleLevel > 1)
                    {
                        ModuleEntity equipedModuleInTheCurrentMech = eventUIManager.currentRunManager.MyEntity.currentMechasInRun[r].equippedWeaponEntity;
                        moduleModified.SetModuleLevel(moduleModified.ModuleLevel - 1);
                        eventUIManager.PrintEventOptionEffect("<#56DFE8>" + LocalizationManager.GetLocalizedValue(equipedModuleInTheCurrentMech.Data.moduleName, eventUIManager.eventText) + "</color> " + LocalizationManager.GetLocalizedValue("ModuleDowngraded", eventUIManager.eventText) + " V." + moduleModified.ModuleLevel + "\n");
                        wasAnyModuleModified = true;
                        break;
                    }
                }
                else if (moduleModified is AttackModuleEntity && (moduleModified as AttackModuleEntity).attackType == AttackModuleType.Ability)
                {
                    moduleModified = (moduleModified as AttackModuleEntity);
                    if (moduleModified.ModuleLevel > 1)
                    {
                        ModuleEntity equipedModuleInTheCurrentMech = eventUIManager.currentRunManager.MyEntity.currentMechasInRun[r].equippedAbilityEntity;
                        moduleModified.SetModuleLevel(moduleModified.ModuleLevel - 1);
                        eventUIManager.PrintEventOptionEffect("<#56DFE8>" + LocalizationManager.GetLocalizedValue(equipedModuleInTheCurrentMech.Data.moduleName, eventUIManager.eventText) + "</color> " + LocalizationManager.GetLocalizedValue("ModuleDowngraded", eventUIManager.eventText) + " V." + moduleModified.ModuleLevel + "\n");
                        wasAnyModuleModified = true;
                        break;
                    }
                }
                else if (moduleModified is CoreModuleEntity)
                {
                    moduleModified = (moduleModified as CoreModuleEntity);
                    if (moduleModified.ModuleLevel > 1)
                    {
                        ModuleEntity equipedModuleInTheCurrentMech = eventUIManager.currentRunManager.MyEntity.currentMechasInRun[r].equippedCoreModuleEntity;
                        moduleModified.SetModuleLevel(moduleModified.ModuleLevel - 1);
                        eventUIManager.PrintEventOptionEffect("<#56DFE8>" + LocalizationManager.GetLocalizedValue(equipedModuleInTheCurrentMech.Data.moduleName, eventUIManager.eventText) + "</color> " + LocalizationManager.GetLocalizedValue("ModuleDowngraded", eventUIManager.eventText) + " V." + moduleModified.ModuleLevel + "\n");
                        wasAnyModuleModified = true;
                        break;
                    }
                }

            }

            if (!wasAnyModuleModified)
            {
                eventUIManager.PrintEventOptionEffect(LocalizationManager.GetLocalizedValue("ModuleNotModified", eventUIManager.eventText) + "\n");
            }
            else
            {
                SoundManager.Instance.PlaySound("EventNegativeEffect_sound");
            }
        }
        public override void Revert()
        {

        }
    }
}
