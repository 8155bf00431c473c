/*
 * Plain value type grouping one event's identifiers, weights, act and appearance counters for
 * serialization.
 */
using System;

namespace Backend
{
    /// <summary>
    /// Marks the struct so serializers that honor this attribute can persist it.
    /// </summary>
    [Serializable]
    public struct SaveGameStruct_MapGeneratorEventWeight
    {
        public string Guid;
        public string EventId;
        public int CurrentWeight;
        public int InitialWeight;
        public uint Act;
        public bool HaveIAppearedInGame;
        public int EventsPassedSinceMyLastAppearance;
    }
}
