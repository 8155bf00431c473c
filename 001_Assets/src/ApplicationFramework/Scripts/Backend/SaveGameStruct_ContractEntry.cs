/*
 * Serializable progress record for one contract, holding two integer progress counters next to its
 * id.
 */
using System;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_ContractEntry
    {
        public string ContractId;
        public int CurrentChallengeProgress;
        public int CurrentDeadlineProgress;
    }
}
