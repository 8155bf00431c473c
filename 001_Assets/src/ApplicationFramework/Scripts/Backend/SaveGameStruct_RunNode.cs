/*
 * Saved map node: its grid placement, scale and position, links to other nodes as Guid strings, a
 * type code, and combat and store fields. Every node carries both the combat and the store fields,
 * whatever its type.
 */
using System;

namespace Backend
{
    [Serializable]
    public struct SaveGameStruct_RunNode
    {
        public string Guid;
        public int XHeightInLayer;
        public int YLayerInMap;
        public BraraVio.UnityProject.DataStructures.Vec3 LocalSale;
        public BraraVio.UnityProject.DataStructures.Vec3 LocalPosition;
        public string[] GuidsOutgoing;
        public string[] GuidsIncoming;
        public bool CanBeSelected;
        public uint RunNodeType;

        public string Combat_LevelLayoutId;
        public uint Combat_ObjectiveType;
        public uint Combat_BiomeType;
        public bool Combat_IsBoss;
        public bool Combat_IsTutorial;
        public string[] Combat_ModuleRewards;
        public string Combat_ShownEnemyID;
        public SaveGameStruct_EnemyConfig[] Combat_PosibleEnemiesInNode;

        public SaveGameStruct_StoreModuleInfo[] Store_ModulesToPurchase;
        public string[] Store_ContractsToPurchase;
    }

    /// <summary>
    /// A uint-backed enum with implicit values Combat 0, Store 1, Event 2 and Empty 3; reordering
    /// or inserting members changes those numbers.
    /// </summary>
    public enum SaveGameStruct_RunNodeType: uint
    {
        Combat,
        Store,
        Event,
        Empty,
    }
}
