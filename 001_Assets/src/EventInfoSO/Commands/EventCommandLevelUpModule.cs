/*
 * Raises by one the level of a random module below level 3 on a random mecha of the current run,
 * and adds to a run statistic when a module reaches 3. The mecha's three equipped modules go into
 * a list and are drawn at random. Modules already at 3 are removed until one can be raised or the
 * list is empty, in which case a not-modified message is printed.
 */
using Characters;
using Modules;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace EventCommandsEffects
{
    public class EventCommandLevelUpModule : Command
    {
        EventUIManager eventUIManager;
        ModuleEntity moduleModified;
        public EventCommandLevelUpModule(float _executeTime, EventUIManager _eventUIManager) : base(_executeTime)
        {
            this.eventUIManager = _eventUIManager;
        }

        public override void Execute()
        {
            List<ILevelable> allMechaModules = new List<ILevelable>();
            int r = UnityEngine.Random.Range(0, eventUIManager.currentRunManager.MyEntity.currentMechasInRun.Count);
            allMechaModules.Add(eventUIManager.currentRunManager.MyEntity.currentMechasInRun[r].equippedWeaponEntity);
            allMechaModules.Add(eventUIManager.currentRunManager.MyEntity.currentMechasInRun[r].equippedAbilityEntity);
            allMechaModules.Add(eventUIManager.currentRunManager.MyEntity.currentMechasInRun[r].equippedCoreModuleEntity);
            // The loop ends within three passes, because each pass either upgrades a module and
            // returns or removes one module; with levels 3, 3, 2 the module at 2 is always found.
            do
            {
                int r2 = UnityEngine.Random.Range(0, allMechaModules.Count);
                ILevelable randomModule = allMechaModules[r2];

                if (randomModule.ModuleLevel < 3)
                {
                    randomModule.SetModuleLevel(randomModule.ModuleLevel + 1);
                    // This is checked after the increment, so only a step from 2 to 3 adds to the
                    // max-level count.
                    if(randomModule.ModuleLevel == 3)
                    {
                        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.playerRunStatistics.AddOneMaxLevelModules();
                    }
                    eventUIManager.PrintEventOptionEffect("<#56DFE8>" + LocalizationManager.GetLocalizedValue(randomModule.GetName(), eventUIManager.eventText) + "</color> " + LocalizationManager.GetLocalizedValue("ModuleUpgraded", eventUIManager.eventText) + " V." + randomModule.ModuleLevel + "\n");
                    return;
                }
                else
                {
                    allMechaModules.Remove(randomModule);               
                }
            } while (allMechaModules.Count > 0);

            SoundManager.Instance.PlaySound("EventPositiveEffect_sound");

            eventUIManager.PrintEventOptionEffect(LocalizationManager.GetLocalizedValue("ModuleNotModified", eventUIManager.eventText) + "\n");
        }
        public override void Revert()
        {
        }
    }
}
