/*
 * Base class for level-up perks. It holds an id, an exclusion group shared with perks that cannot
 * be held together, and the string ids of its name and description, and it routes visitors through
 * Accept.
 */
using TMPro;
using UnityEngine.Assertions;

namespace Entities.LevelUpPerks
{
    public abstract class LevelUpPerk
    {
        public readonly string Id;
        public readonly string ExclusionId;

        private readonly string name;
        private readonly string description;
        
        /// <summary>
        /// Looked up through LocalizationManager on every read; NameStringId gives the raw key.
        /// </summary>
        public string Name => LocalizationManager.GetLocalizedValue(name);
        
        public string NameStringId => name;
        
        public string Description => LocalizationManager.GetLocalizedValue(description);
        
        public string DescriptionStringId => description;
        
        protected LevelUpPerk(string id, string exclusionId, string name, string description)
        {
            Id = id;
            ExclusionId = exclusionId;
            this.name = name;
            this.description = description;
        }

        public abstract void Accept(AbstractPerkVisitor visitor);
    }
}
