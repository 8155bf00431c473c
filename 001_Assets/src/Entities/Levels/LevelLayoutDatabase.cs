/*
 * Builds level layouts by id. The inspector supplies a logic TextAsset and a visual TextAsset for
 * each id. On singleton creation those entries are indexed by Id, and a fixed table maps each
 * known id to the factory for its layout type. GetLayout joins the two: it finds the entry, picks
 * the factory with the same id and passes it the entry's two assets. An id therefore needs both a
 * serialized entry and a table row to build.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BraraVio.Unity.Runtime.Common;
using UnityEngine;

namespace Entities.LevelsEnt
{
    public class LevelLayoutDatabase : SingletonBehaviour<LevelLayoutDatabase>
    {
        [System.Serializable]
        private struct Entry
        {
            [SerializeField] public string Id;
            [SerializeField] public TextAsset LogicLayout;
            [SerializeField] public TextAsset VisualLayout;
        }

        /// <summary>
        /// Serialized layout entries; their Id values are the keys shared with the constructor
        /// table.
        /// </summary>
        [SerializeField] private Entry[] _entries;
            
        /// <summary>
        /// Maps Entry.Id to its index in _entries, filled once in OnSingletonCreate.
        /// </summary>
        private Dictionary<string, int> _indexedEntries;
        /// <summary>
        /// Maps a level id to the factory that turns its two TextAssets into a LevelLayout; the
        /// keys are fixed in code, not taken from the inspector.
        /// </summary>
        private Dictionary<string, LevelLayout.LevelLayoutConstructor> _constructors;

        /// <summary>
        /// Both dictionaries must exist before GetLayout runs, because it reads them without null
        /// checks.
        /// </summary>
        protected override void OnSingletonCreate()
        {
            _indexedEntries = new Dictionary<string, int>();
            for (int i = 0; i < _entries.Length; i++)
            {
                // A duplicate Id throws ArgumentException from Add and a null Id throws
                // ArgumentNullException, either of which stops the indexing partway.
                _indexedEntries.Add(_entries[i].Id, i);
            }

            // Keys here must match the serialized Entry.Id exactly, because string lookups use
            // ordinal equality. A row with no serialized entry is never reached, because GetLayout
            // checks _indexedEntries first.
            _constructors = new Dictionary<string, LevelLayout.LevelLayoutConstructor>()
            {
                { "LevelTest", LevelTest.New },
                { "LevelDeAll_Sm01", LevelDeAll_Sm01.New },
                { "LevelDeAll_Sm02", LevelDeAll_Sm02.New },
                { "LevelDeAll_Sm03", LevelDeAll_Sm03.New },
                { "LevelDeAll_Sm04", LevelDeAll_Sm04.New },
                { "LevelDeAll_Sm05", LevelDeAll_Sm05.New },
                { "LevelDeAll_Sm06", LevelDeAll_Sm06.New },
                { "LevelDeAll_Md01", LevelDeAll_Md01.New },
                { "LevelDeAll_Md02", LevelDeAll_Md02.New },
                { "LevelDeAll_Md03", LevelDeAll_Md03.New },
                { "LevelDeAll_Md04", LevelDeAll_Md04.New },
                { "LevelDeAll_Big01", LevelDeAll_Big01.New },
                { "LevelDeAll_Big02", LevelDeAll_Big02.New },
                { "LevelDeAll_Big03", LevelDeAll_Big03.New },
                { "LevelDeAll_Big04", LevelDeAll_Big04.New },
                { "LevelDef_Sm01", LevelDef_Sm01.New },
                { "LevelDef_Sm02", LevelDef_Sm02.New },
                { "LevelDef_Sm03", LevelDef_Sm03.New },
                { "LevelDef_Sm04", LevelDef_Sm04.New },
                { "LevelDef_Md01", LevelDef_Md01.New },
                { "LevelDef_Md02", LevelDef_Md02.New },
                { "LevelDef_Md03", LevelDef_Md03.New },
                { "LevelDef_Big01", LevelDef_Big01.New },
                { "LevelDef_Big02", LevelDef_Big02.New },
                { "LevelDef_Big03", LevelDef_Big03.New },
                { "LevelDeObj_Sm01", LevelDeObj_Sm01.New },
                { "LevelDeObj_Sm02", LevelDeObj_Sm02.New },
                { "LevelDeObj_Sm03", LevelDeObj_Sm03.New },
                { "LevelDeObj_Sm04", LevelDeObj_Sm04.New },
                { "LevelDeObj_Md01", LevelDeObj_Md01.New },
                { "LevelDeObj_Md02", LevelDeObj_Md02.New },
                { "LevelDeObj_Md03", LevelDeObj_Md03.New },
                { "LevelDeObj_Md04", LevelDeObj_Md04.New },
                { "LevelDeObj_Md05", LevelDeObj_Md05.New },
                { "LevelDeObj_Md06", LevelDeObj_Md06.New },
                { "LevelDeObj_Md07", LevelDeObj_Md07.New },
                { "LevelDeObj_Md08", LevelDeObj_Md08.New },
                { "LevelDeObj_Big01", LevelDeObj_Big01.New },
                { "LevelDeObj_Big02", LevelDeObj_Big02.New },
                { "LevelDeObj_Big03", LevelDeObj_Big03.New },
                { "LevelDeObj_Big04", LevelDeObj_Big04.New },
                { "LevelFlee_Sm01", LevelFlee_Sm01.New },
                { "LevelFlee_Sm02", LevelFlee_Sm02.New },
                { "LevelFlee_Md01", LevelFlee_Md01.New },
                { "LevelFlee_Md02", LevelFlee_Md02.New },
                { "LevelFlee_Md03", LevelFlee_Md03.New },
                { "LevelFlee_Md04", LevelFlee_Md04.New },
                { "LevelFlee_Big01", LevelFlee_Big01.New },
                { "LevelFlee_Big02", LevelFlee_Big02.New },
                { "LevelFlee_Big03", LevelFlee_Big03.New },
                { "LevelFlee_Big04", LevelFlee_Big04.New },
                { "LevelFlee_Big05", LevelFlee_Big05.New },
                { "BossFight1_01", BossFight1_01.New },
                { "BossFight1_02", BossFight1_02.New },
                { "BossFight1_03", BossFight1_03.New },
                { "BossFight2_01", BossFight2_01.New },
                { "BossFight2_02", BossFight2_02.New },
                { "BossFight2_03", BossFight2_03.New },
                { "BossFight3_01", BossFight3_01.New },
                { "BossFight3_02", BossFight3_02.New },
                { "BossFight3_03", BossFight3_03.New },
                { "TutorialCombat1", TutorialCombat1.New },
                { "TutorialCombat2", TutorialCombat2.New },
                { "TutorialEndCombat", TutorialEndCombat.New },
            };
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool GetLayout(string id, out LevelLayout layout)
        {
            // An id absent from the serialized entries yields false and a null layout, even if the
            // constructor table knows it.
            if (_indexedEntries.TryGetValue(id, out int index))
            {
                var entry = _entries[index];
                // An id that has a serialized entry but no table row throws KeyNotFoundException
                // here instead of returning false.
                var constructor = _constructors[id];
                // The factory is invoked on every call; nothing here caches its result.
                layout = constructor(entry.LogicLayout, entry.VisualLayout);
                return true;
            }
            layout = null;
            return false;
        }
    }
}
