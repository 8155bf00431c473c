/*
 * Defines the Venting Expert perk's id, exclusion id and localization keys; Accept calls the
 * matching visitor overload.
 */
using Entities.LevelUpPerks.Visitors;

namespace Entities.LevelUpPerks.Perks
{
    public class LvlPerkVentingExpert: LevelUpPerk
    {
        public const string ID = "PERK_VENTING_EXPERT";
        public const string EXCLUSION_ID = "venting";
        public const string LOC_NAME = "perk_venting_expert_name";
        public const string LOC_DESCRIPTION = "perk_venting_expert_description";
        /// <summary>
        /// ApplyPerksVisitor reads this: MaxHeat 200 times (1.3 minus 1) gives 60 extra heat before
        /// snapping to a step of 50.
        /// </summary>
        public const float MAX_HEAT_MULTIPLIER = 1.3f;

        public LvlPerkVentingExpert() 
            : base(ID, EXCLUSION_ID, LOC_NAME, LOC_DESCRIPTION)
        {
        }
        
        public override void Accept(AbstractPerkVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
