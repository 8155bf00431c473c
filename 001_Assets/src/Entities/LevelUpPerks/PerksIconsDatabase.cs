/*
 * Maps perk ids to icon sprites set up in the inspector. On singleton creation it indexes the
 * serialized entries by PerkId, and TryGetPerkIcon resolves an id through that index.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BraraVio.Unity.Runtime.Common;
using UnityEngine;

namespace Entities.LevelUpPerks
{
    public class PerksIconsDatabase : SingletonBehaviour<PerksIconsDatabase>
    {
        [System.Serializable]
        private struct Entry
        {
            [SerializeField] public string PerkId;
            [SerializeField] public Sprite Icon;
        }

        [SerializeField] private Entry[] _entries;
            
        private Dictionary<string, int> _indexedEntries;

        /// <summary>
        /// A duplicate or null PerkId makes Dictionary.Add throw here. TryGetPerkIcon needs this
        /// index to exist before it is called.
        /// </summary>
        protected override void OnSingletonCreate()
        {
            _indexedEntries = new Dictionary<string, int>();
            for (int i = 0; i < _entries.Length; i++)
            {
                _indexedEntries.Add(_entries[i].PerkId, i);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool TryGetPerkIcon(string perkId, out Sprite icon)
        {
            if (_indexedEntries.TryGetValue(perkId, out int index))
            {
                icon = _entries[index].Icon;
                return true;
            }
            icon = null;
            return false;
        }
    }
}
