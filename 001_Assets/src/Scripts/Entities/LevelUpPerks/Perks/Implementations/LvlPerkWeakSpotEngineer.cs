/*
 * Defines the Weak Spot Engineer perk's id, exclusion id and localization keys; Accept calls the
 * matching visitor overload. Hacker shares its exclusion id changeHeat.
 */
using Entities.LevelUpPerks.Visitors;

namespace Entities.LevelUpPerks.Perks
{
    public class LvlPerkWeakSpotEngineer: LevelUpPerk
    {
        public const string ID = "PERK_WEAK_SPOT_ENGINEER";
        public const string EXCLUSION_ID = "changeHeat";
        public const string LOC_NAME = "perk_weak_spot_engineer_name";
        public const string LOC_DESCRIPTION = "perk_weak_spot_engineer_description";
        /// <summary>
        /// ApplyPerksVisitor multiplies heat by its own 1.3f literal, not by this constant.
        /// </summary>
        public const float ENEMY_HEAT_MULTIPLIER = 1.3f;

        public LvlPerkWeakSpotEngineer() 
            : base(ID, EXCLUSION_ID, LOC_NAME, LOC_DESCRIPTION)
        {
        }
        
        public override void Accept(AbstractPerkVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
