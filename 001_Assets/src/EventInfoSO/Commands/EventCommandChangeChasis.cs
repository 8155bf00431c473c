/*
 * Swaps the chassis of one mecha in the current run for a different, randomly chosen chassis type,
 * and keeps its equipped weapon, ability, core module and pilot. Execute finds the mecha's slot in
 * the run's list and saves its loadout. It then writes a new mecha object into that same slot and
 * hands the saved loadout to it through ReplaceOldModules. Finally it prints the result and
 * refreshes the run UI. The constructor only stores references, so the list is read when Execute
 * runs, and Revert does nothing.
 */
using Characters;
using Characters.Mechas;
using Modules;
using System;
using UnityEngine;

namespace EventCommandsEffects
{
    public class EventCommandChangeChasis : Command
    {

        EventUIManager eventUIManager;
        MechaEntity characterAffected;

        public EventCommandChangeChasis(float _executeTime, EventUIManager _eventUIManager, MechaEntity _characterAffected) : base(_executeTime)
        {
            this.eventUIManager = _eventUIManager;
            this.characterAffected = _characterAffected;
        }

        public override void Execute()
        {
            // If no list entry is the same object as characterAffected, this stays 0 and the four
            // loadout references stay null, so the code below works on slot 0.
            int mechaToReplaceIndex = 0;
            AttackModuleEntity weaponModule = null;
            AttackModuleEntity abilityModule = null;
            CoreModuleEntity coreModule = null;
            PilotEntity pilot = null;

            // The comparison is by reference and the loop does not stop at a match, so if the same
            // object appears twice the last matching slot wins.
            for (int currentMech = 0; currentMech < eventUIManager.currentRunManager.MyEntity.currentMechasInRun.Count; currentMech++)
            {
                if (eventUIManager.currentRunManager.MyEntity.currentMechasInRun[currentMech] == characterAffected)
                {
                    weaponModule = eventUIManager.currentRunManager.MyEntity.currentMechasInRun[currentMech].equippedWeaponEntity;
                    abilityModule = eventUIManager.currentRunManager.MyEntity.currentMechasInRun[currentMech].equippedAbilityEntity;
                    coreModule = eventUIManager.currentRunManager.MyEntity.currentMechasInRun[currentMech].equippedCoreModuleEntity;
                    pilot = eventUIManager.currentRunManager.MyEntity.currentMechasInRun[currentMech].EquippedPilot;
                    mechaToReplaceIndex = currentMech;
                }
            }
            // Each branch picks one of the other two chassis types with equal odds. Random.Range
            // with int arguments excludes its upper bound, so it yields only 0 or 1. An id that
            // matches none of the three branches leaves the old mecha in its slot, but the saved
            // loadout is still applied to it below.
            if (MechasString.IsBasic(eventUIManager.currentRunManager.MyEntity.currentMechasInRun[mechaToReplaceIndex].iD))
            {
                int myRand = UnityEngine.Random.Range(0, 2);
                if(myRand == 0)
                {
                    eventUIManager.currentRunManager.MyEntity.currentMechasInRun[mechaToReplaceIndex] = new Characters.Mechas.LightMechaEntity();
                }
                else if(myRand == 1)
                {
                    eventUIManager.currentRunManager.MyEntity.currentMechasInRun[mechaToReplaceIndex] = new Characters.Mechas.AdvancedMechaEntity();
                }
            }
            else if (eventUIManager.currentRunManager.MyEntity.currentMechasInRun[mechaToReplaceIndex].iD == "mch_light")
            {
                int myRand = UnityEngine.Random.Range(0, 2);
                if (myRand == 0)
                {
                    eventUIManager.currentRunManager.MyEntity.currentMechasInRun[mechaToReplaceIndex] = new Characters.Mechas.BasicMechaEntity();
                }
                else if (myRand == 1)
                {
                    eventUIManager.currentRunManager.MyEntity.currentMechasInRun[mechaToReplaceIndex] = new Characters.Mechas.AdvancedMechaEntity();
                }
            }
            else if (eventUIManager.currentRunManager.MyEntity.currentMechasInRun[mechaToReplaceIndex].iD == "mch_advanced")
            {
                int myRand = UnityEngine.Random.Range(0, 2);
                if (myRand == 0)
                {
                    eventUIManager.currentRunManager.MyEntity.currentMechasInRun[mechaToReplaceIndex] = new Characters.Mechas.BasicMechaEntity();
                }
                else if (myRand == 1)
                {
                    eventUIManager.currentRunManager.MyEntity.currentMechasInRun[mechaToReplaceIndex] = new Characters.Mechas.LightMechaEntity();
                }
            }
            SoundManager.Instance.PlaySound("EventPositiveEffect_sound");
            // This runs against whatever object now sits in the slot, so the saved weapon,
            // ability, core and pilot move onto the new chassis. The message below reads the pilot
            // name and chassis name from that same object.
            eventUIManager.currentRunManager.MyEntity.currentMechasInRun[mechaToReplaceIndex].ReplaceOldModules(weaponModule, abilityModule, coreModule, pilot);
            eventUIManager.PrintEventOptionEffect("<#56DFE8>" + eventUIManager.currentRunManager.MyEntity.currentMechasInRun[mechaToReplaceIndex].EquippedPilot.GetPilotName(ref eventUIManager.eventText) + "</color> <sprite=13> " + LocalizationManager.GetLocalizedValue("NewChasis", eventUIManager.eventText) + " " + LocalizationManager.GetLocalizedValue(eventUIManager.currentRunManager.MyEntity.currentMechasInRun[mechaToReplaceIndex].characterName, eventUIManager.eventText) + "\n");
            eventUIManager.currentRunManager.currentRunUIManager.RefreshUI();
        }

        public override void Revert()
        {

        }
    }
}
