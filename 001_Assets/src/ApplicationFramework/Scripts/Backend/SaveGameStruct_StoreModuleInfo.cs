/*
 * One store offer: module id, integer price and module level.
 */
using System;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_StoreModuleInfo
    {
        public string ModuleID;
        public int Price;
        public int Level;
    }
}
