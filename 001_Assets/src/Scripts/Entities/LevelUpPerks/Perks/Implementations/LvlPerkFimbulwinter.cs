/*
 * Defines the Fimbulwinter level-up perk, passing its id, exclusion id and localization keys to
 * LevelUpPerk; Accept calls the visitor's Fimbulwinter overload. Avernus shares its exclusion id
 * walkTile.
 */
using Entities.LevelUpPerks.Visitors;

namespace Entities.LevelUpPerks.Perks
{
    public class LvlPerkFimbulwinter: LevelUpPerk
    {
        public const string ID = "PERK_FIMBULWINTER";
        public const string EXCLUSION_ID = "walkTile";
        public const string LOC_NAME = "perk_fimbulwinter_name";
        public const string LOC_DESCRIPTION = "perk_fimbulwinter_description";

        public LvlPerkFimbulwinter() 
            : base(ID, EXCLUSION_ID, LOC_NAME, LOC_DESCRIPTION)
        {
        }
        
        public override void Accept(AbstractPerkVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
