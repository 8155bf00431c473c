using Characters;
using System.Collections.Generic;

/// <summary>
/// This is a constructed event for the <see cref="mapManager"></see>, with this you can easily create a event for the Run.
/// </summary>
public class EventInfo
{
    /// <summary>
    /// Act in which an event can appear (ACT1..ACT3 equal the run's act index).
    /// </summary>
    public enum Acts
    {
        /// <summary>
        /// Saves store this enum as its integer value, so reordering or inserting members changes
        /// what existing saves load as.
        /// </summary>
        ACT1,
        ACT2,
        ACT3,
        ALLACTS
    }

    public string id;
    
    public string initialDescriptionText;
    public List<EventOption> options;
    public EventInfo nextEvent;
    public EventInfo firstEventPart;
    public MechaEntity characterAffected;

    /// <summary>
    /// options, firstEventPart and characterAffected are left null and must be assigned afterwards.
    /// </summary>
    public EventInfo(string _id, string _text, EventInfo _nextEvent)
    {
        id = _id;
        initialDescriptionText = _text;
        nextEvent = _nextEvent;
    }
}
