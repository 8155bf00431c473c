/*
 * Defines the Gunslinger level-up perk with its id, exclusion id and localization keys; Accept
 * calls the visitor's Gunslinger overload.
 */
using Entities.LevelUpPerks.Visitors;

namespace Entities.LevelUpPerks.Perks
{
    public class LvlPerkGunslinger: LevelUpPerk
    {
        public const string ID = "PERK_GUNSLINGER";
        public const string EXCLUSION_ID = "gunslinger";
        public const string LOC_NAME = "perk_gunslinger_name";
        public const string LOC_DESCRIPTION = "perk_gunslinger_description";
        /// <summary>
        /// ApplyPerksVisitor scales weapon and ability damage by its own 1.15f literal, not by this
        /// constant.
        /// </summary>
        public const float DAMAGE_MULTIPLIER = 1.15f;
        
        public LvlPerkGunslinger() 
            : base(ID, EXCLUSION_ID, LOC_NAME, LOC_DESCRIPTION)
        {
        }
        
        public override void Accept(AbstractPerkVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
