/*
 * Adds levels to the pilot of a random mecha in the run whose pilot is below level 4, or prints
 * that no level changed if every pilot is at level 4 or above.
 */
using Characters;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace EventCommandsEffects
{
    public class EventCommandLevelUpPilot : Command
    {
        int levelsToAdd;

        EventUIManager eventUIManager;
        private List<MechaEntity> allMechs = new List<MechaEntity>();

        public EventCommandLevelUpPilot(float _executeTime, EventUIManager _eventUIManager, int _levelsAdded) : base(_executeTime)
        {
            this.eventUIManager = _eventUIManager;
            // Takes a snapshot of the run's mechas at construction; Execute removes entries from
            // this copy only.
            this.allMechs.AddRange(eventUIManager.currentRunManager.MyEntity.currentMechasInRun);
            this.levelsToAdd = _levelsAdded;
        }

        public override void Execute()
        {
            // The counter nets to zero on each pass, so the loop ends only on return or when the
            // copy is empty. Each pilot at level 4 or above is dropped after it is drawn.
            for (int currentTries = 0; currentTries < allMechs.Count; currentTries--, currentTries++)
            {
                MechaEntity mech = allMechs[UnityEngine.Random.Range(0, allMechs.Count)];
                if(mech.EquippedPilot.pilotLevel < 4)
                {
                    // The message shows the count that AddLevels returns rather than levelsToAdd.
                    int levelsAdded = mech.EquippedPilot.AddLevels(levelsToAdd);
                    eventUIManager.PrintEventOptionEffect("<#56DFE8>" + mech.EquippedPilot.GetPilotName(ref eventUIManager.eventText) + "</color> <sprite=13> +" + levelsAdded + " LVL\n");
                    eventUIManager.currentRunManager.currentRunUIManager.RefreshUI();
                    return;
                }
                else
                {
                    allMechs.Remove(mech);
                }
            }

            SoundManager.Instance.PlaySound("EventPositiveEffect_sound");
            eventUIManager.PrintEventOptionEffect(LocalizationManager.GetLocalizedValue("NoLevelModified", eventUIManager.eventText) + "\n");
            eventUIManager.currentRunManager.currentRunUIManager.RefreshUI();
        }
        public override void Revert()
        {

        }
    }
}
