/*
 * Removes every entry for the given event from the current act's list of events still to load. All
 * the work happens in the constructor, so Execute and Revert are empty.
 */
using UnityEngine;

namespace EventCommandsEffects
{
    public class EventCommandDeleteThisEventForever : Command
    {
        public EventCommandDeleteThisEventForever(float _executeTime, RunManagerBehaviour _runManager, EventInfo currEvent) : base (_executeTime)
        {
            var currentActEntity = _runManager.MyEntity.currentActMapGeneratorEntity;
            // The loop walks backwards so that a removal never shifts an index it has not visited
            // yet; with matches at 2 and 4, removing 4 first leaves 2 in place.
            for (int i = currentActEntity.EventsToLoadThisActCount - 1; i >= 0; i--)
            {
                if (currentActEntity.GetEventToLoadThisAct(i).myEvent == currEvent)
                {
                    currentActEntity.RemoveEventToLoadThisAct(i);
                }
            }
        }

        public override void Execute()
        {
        }

        public override void Revert()
        {
        }
    }
}
