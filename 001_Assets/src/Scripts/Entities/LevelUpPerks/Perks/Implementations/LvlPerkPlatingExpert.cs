/*
 * Defines the Plating Expert perk's id, exclusion id and localization keys; Accept calls the
 * matching visitor overload.
 */
using Entities.LevelUpPerks.Visitors;

namespace Entities.LevelUpPerks.Perks
{
    public class LvlPerkPlatingExpert: LevelUpPerk
    {
        public const string ID = "PERK_PLATING_EXPERT";
        public const string EXCLUSION_ID = "plating";
        public const string LOC_NAME = "perk_plating_expert_name";
        public const string LOC_DESCRIPTION = "perk_plating_expert_description";
        /// <summary>
        /// ApplyPerksVisitor reads this for the max health bonus (0.15 of MaxHealth) but scales
        /// current health with a separate 1.15f literal.
        /// </summary>
        public const float MAX_HEALTH_MULTIPLIER = 1.15f;

        public LvlPerkPlatingExpert() 
            : base(ID, EXCLUSION_ID, LOC_NAME, LOC_DESCRIPTION)
        {
        }
        
        public override void Accept(AbstractPerkVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
