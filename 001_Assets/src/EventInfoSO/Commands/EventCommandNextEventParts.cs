/*
 * Links a chained event to its next part. It also swaps the current event's entry in this act's
 * pool for an entry that points to the next part. All of it runs in the constructor, so Execute
 * and Revert are empty.
 */
using static Events;
using System;
using UnityEngine;

namespace EventCommandsEffects
{
    public class EventCommandUnlockNextEventPart : Command
    {
        public EventCommandUnlockNextEventPart(float _executeTime, EventUIManager _eventUIManager, EventInfo currEvent, EventInfo nextPart) : base(_executeTime)
        {
            var currentActMap = _eventUIManager.currentRunManager.currentMapManager.MyEntity;

            currEvent.nextEvent = nextPart;
            // Keeps firstEventPart pointing at the head of the chain: part two gets part one, and
            // part three inherits part one from part two.
            if (currEvent.firstEventPart != null)
            {
                nextPart.firstEventPart = currEvent.firstEventPart;
            }
            else
            {
                nextPart.firstEventPart = currEvent;
            }

            EventWeights newEvent = new EventWeights(25, currEvent.nextEvent, EventInfo.Acts.ALLACTS);
            _eventUIManager.currentRunManager.MyEntity.secondPartEventsForThisRun.Add(newEvent);
            // The new entry takes the weight of a random entry in the act's pool, replacing the 25
            // it was built with. The draw happens before the removal below, so it may copy the
            // current event's own weight.
            int randSpawn = UnityEngine.Random.Range(0, currentActMap.EventsForThisRunCount);
            int newWeight = currentActMap.GetEventForThisRun(randSpawn).weight;
            newEvent.SetWeight(newWeight);

            // Only the first entry whose event is currEvent is removed.
            for (int i = 0; i < currentActMap.EventsForThisRunCount; i++)
            {
                if (currentActMap.GetEventForThisRun(i).myEvent == currEvent)
                {
                    currentActMap.RemoveEvent(currentActMap.GetEventForThisRun(i));
                    break;
                }
            }

            currentActMap.AddEvent(newEvent);
        }

        public override void Execute()
        {
        }

        public override void Revert()
        {
        }
    }
}
