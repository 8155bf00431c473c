/*
 * Defines the Tinkerer level-up perk with its id, exclusion id and localization keys; Accept calls
 * the visitor's Tinkerer overload.
 */
using Entities.LevelUpPerks.Visitors;

namespace Entities.LevelUpPerks.Perks
{
    public class LvlPerkTinkerer: LevelUpPerk
    {
        public const string ID = "PERK_TINKERER";
        public const string EXCLUSION_ID = "tinkerer";
        public const string LOC_NAME = "perk_tinkerer_name";
        public const string LOC_DESCRIPTION = "perk_tinkerer_description";
        /// <summary>
        /// ApplyPerksVisitor sets the repair bonus from its own 10f literal, not from this
        /// constant.
        /// </summary>
        public const float EXTRA_HEALTH_REPAIRED_PERCENTAGE = 10f;

        public LvlPerkTinkerer() 
            : base(ID, EXCLUSION_ID, LOC_NAME, LOC_DESCRIPTION)
        {
        }
        
        public override void Accept(AbstractPerkVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
