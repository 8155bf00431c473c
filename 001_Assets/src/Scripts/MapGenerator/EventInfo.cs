using Characters;
using System.Collections.Generic;

/// <summary>
/// This is a constructed event for the <see cref="mapManager"></see>, with this you can easily create a event for the Run.
/// </summary>
public class EventInfo
{
    public string id;
    
    public string initialDescriptionText;
    public List<EventOption> options;
    public EventInfo nextEvent;
    public EventInfo firstEventPart;
    public MechaEntity characterAffected;

    public EventInfo(string _id, string _text, EventInfo _nextEvent)
    {
        id = _id;
        initialDescriptionText = _text;
        nextEvent = _nextEvent;
    }
}
