/*
 * Does its work in the constructor, so Execute and Revert are empty. It stores the current event's
 * id in the player statistics field lastIsaacEventID, and unlocks the chain's second event when
 * the first one is played. It then blocks the current event's id.
 */
using static Events;
using UnityEngine;

namespace EventCommandsEffects
{
    public class EventCommandUnlockIsaacInderNextEvent : Command
    {
        public EventCommandUnlockIsaacInderNextEvent(float _executeTime, EventInfo currEvent) : base (_executeTime)
        {
            TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.lastIsaacEventID = currEvent.id;
            Debug.Log(currEvent.id);

            // Only the first part unlocks another event; the second part only logs a message and
            // unlocks nothing.
            if (currEvent.id == Event09IsaacInder01.ID)
            {
                Debug.Log("Event Unlock 2");
                Backend.IgnitedSteelUnlocks.Unlock(Event10IsaacInder02.ID);
            }
            else if (currEvent.id == Event10IsaacInder02.ID)
            {
                Debug.Log("Event Unlock 3");
            }
            Backend.IgnitedSteelUnlocks.Block(currEvent.id);
        }

        public override void Execute()
        {
        }

        public override void Revert()
        {
        }
    }
}
