/*
 * Groups contract state: one active entry, the ids of available contracts, and an array of reward
 * entries.
 */
using System;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_Contracts
    {
        public SaveGameStruct_ContractEntry ActiveContract;
        public string[] AllContractsAvailable;
        public SaveGameStruct_ContractEntry[] ActiveContractRewards;
    }
}
