/*
 * Holds the data a map generator uses to pick events by weight. EventWeightData is a fixed entry
 * that pairs an event id, a base weight and an act with a delegate that builds the event.
 * EventWeights is the changing state for one run: the current weight, whether the event has
 * appeared, and the event instance. EventWeights is saved to and loaded from
 * SaveGameStruct_MapGeneratorEventWeight. Loading looks up the EventWeightData by the saved id, so
 * that id must belong to a registered unlockable.
 */
using Backend;
using System;
using System.Reflection;

public class EventWeightData : Modules.IUnlockable
{
    public readonly string eventId;
    public readonly int baseWeight;
    public readonly EventInfo.Acts acts;

    public readonly Events.EventInfoConstructor EventInfoConstructor;

    public EventWeightData(string eventId, int baseWeight, EventInfo.Acts acts, Events.EventInfoConstructor ctor)
    {
        this.eventId = eventId;
        this.baseWeight = baseWeight;
        this.acts = acts;
        EventInfoConstructor = ctor;
    }

    public string GetID() { return eventId; }
    public string GetName() { return string.Empty; }
    public Backend.IgnitedSteelUnlocks.UnlockType UnlockableType => Backend.IgnitedSteelUnlocks.UnlockType.Event;
}

public class EventWeights : Modules.IUnlockable
{
    /// <summary>
    /// A new Guid is made for each fresh entry, and the saved Guid is restored on load.
    /// </summary>
    public readonly Guid EventWeightGuid;
    private int _currentWeight;
    private int initialWeight;
    private EventInfo _myEvent;
    public readonly EventInfo.Acts myAct;
    public bool haveIAppearedInGame;
    public int eventsPassedSinceMyLastAppearance;
    public bool amICurrentlyASecondPartEvent;

    public int weight
    {
        get { return _currentWeight; }
    }
    public EventInfo myEvent
    {
        get { return _myEvent; }
    }
    public EventWeights(int _baseWeight, EventInfo myEvent, EventInfo.Acts _myAct)
    {
        EventWeightGuid = Guid.NewGuid();
        initialWeight = _baseWeight;
        _currentWeight = initialWeight;
        _myEvent = myEvent;
        myAct = _myAct;
        haveIAppearedInGame = false;
        eventsPassedSinceMyLastAppearance = 0;
    }

    /// <summary>
    /// amICurrentlyASecondPartEvent is not saved, so it is false after loading.
    /// </summary>
    public EventWeights(SaveGameStruct_MapGeneratorEventWeight saveData)
    {
        EventWeightGuid = Guid.Parse(saveData.Guid);
        EventWeightData eventData =
            (EventWeightData)Backend.IgnitedSteelUnlocks.GetUnlockable(saveData.EventId);
        initialWeight = saveData.InitialWeight;
        _currentWeight = saveData.CurrentWeight;
        // Serialize stores the first part's id, so a reloaded entry always holds its first-part
        // event.
        _myEvent = eventData.EventInfoConstructor();
        myAct = (EventInfo.Acts)saveData.Act;
        haveIAppearedInGame = saveData.HaveIAppearedInGame;
        eventsPassedSinceMyLastAppearance = saveData.EventsPassedSinceMyLastAppearance;
    }

    public SaveGameStruct_MapGeneratorEventWeight Serialize()
    {
        return new SaveGameStruct_MapGeneratorEventWeight()
        {
            Guid = EventWeightGuid.ToString(),
            EventId = (myEvent.firstEventPart ?? myEvent).id,
            Act = (uint)myAct,
            CurrentWeight = _currentWeight,
            InitialWeight = initialWeight,
            HaveIAppearedInGame = haveIAppearedInGame,
            EventsPassedSinceMyLastAppearance = eventsPassedSinceMyLastAppearance
        };
    }

    public void SetWeight(int weight)
    {
        _currentWeight = weight;
    }
    /// <summary>
    /// This increases the weight of this event based on the events passed since the last  appearance of this event and the
    /// minimum amount of events that need to appear before getting this event.
    /// </summary>
    public void UpdateWeight()
    {
        // The weight is rebuilt from initialWeight each time, so bonuses do not pile up. For
        // example, with initialWeight 50 and a second-part event after 3 calls, the weight is 50 +
        // 3*20 = 110. Range(9, 12) on integers gives 9 to 11, because the maximum is excluded.
        eventsPassedSinceMyLastAppearance++;
        if (amICurrentlyASecondPartEvent)
            _currentWeight = initialWeight + (eventsPassedSinceMyLastAppearance * 20);
        else
            _currentWeight = initialWeight + (eventsPassedSinceMyLastAppearance * UnityEngine.Random.Range(9, 12));
        // Until the event appears, every update adds 100; with the example above this gives 210.
        if (!haveIAppearedInGame)
            _currentWeight += 100;
    }

    /// <summary>
    /// If an event is the second part of a previous event, it has a <see cref="EventInfo.firstEventPart"></see> variable.
    /// 
    /// This method returns the event to the first part.
    /// </summary>
    public void ReturnToFirstEvent()
    {
        if (myEvent.firstEventPart != null)
        {
            _myEvent = myEvent.firstEventPart;
            amICurrentlyASecondPartEvent = false;
        }
    }

    public string GetID()
    {
        // This returns the current event's id, which may be a second part, while Serialize saves
        // the first part's id.
        return myEvent.id;
    }

    public string GetName()
    {
        return string.Empty;
    }

    public Backend.IgnitedSteelUnlocks.UnlockType UnlockableType => Backend.IgnitedSteelUnlocks.UnlockType.Event;
}
