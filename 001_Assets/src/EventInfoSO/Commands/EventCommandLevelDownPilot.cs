/*
 * Removes levels from the pilot of a random mecha in the run whose pilot is above level 1, or
 * prints that no level changed when no pilot qualifies.
 */
using Characters;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace EventCommandsEffects
{
    public class EventCommandLevelDownPilot : Command
    {
        int levelsRemoved;

        EventUIManager eventUIManager;
        private List<CharacterEntity> allMechs = new List<CharacterEntity>();

        public EventCommandLevelDownPilot(float _executeTime, EventUIManager _eventUIManager, int _levelsRemoved) : base(_executeTime)
        {
            this.eventUIManager = _eventUIManager;
            // Copies the run's mecha list when the command is built; Execute removes entries from
            // this copy, not from the run.
            this.allMechs.AddRange(eventUIManager.currentRunManager.MyEntity.currentMechasInRun);
            this.levelsRemoved = _levelsRemoved;
        }

        public override void Execute()
        {
            // The counter is decremented and incremented on each pass, so it stays 0 and the loop
            // runs until a pilot is changed or the copy is empty. Each pass draws a random mech,
            // and a mech whose pilot is at level 1 or below is dropped so it cannot be drawn
            // again.
            for (int currentTries = 0; currentTries < allMechs.Count; currentTries--, currentTries++)
            {
                MechaEntity mech = allMechs[UnityEngine.Random.Range(0, allMechs.Count)] as MechaEntity;
                if (mech.EquippedPilot.pilotLevel > 1)
                {
                    // The message uses the count that RemoveLevel returns, not the requested
                    // amount.
                    int levelsRemoved = mech.EquippedPilot.RemoveLevel(this.levelsRemoved);
                    eventUIManager.PrintEventOptionEffect("<#56DFE8>" + mech.EquippedPilot.GetPilotName(ref eventUIManager.eventText) + "</color> <sprite=13> -" + levelsRemoved + " LVL\n");
                    eventUIManager.currentRunManager.currentRunUIManager.RefreshUI();
                    return;
                }
                else
                {
                    allMechs.Remove(mech);
                }
            }

            SoundManager.Instance.PlaySound("EventNegativeEffect_sound");
            eventUIManager.PrintEventOptionEffect(LocalizationManager.GetLocalizedValue("NoLevelModified", eventUIManager.eventText) + "\n");
            eventUIManager.currentRunManager.currentRunUIManager.RefreshUI();
        }
        public override void Revert()
        {

        }
    }
}
