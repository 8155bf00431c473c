/*
 * Defines the Avernus level-up perk, passing its id, exclusion id and localization keys to
 * LevelUpPerk; Accept calls the visitor's Avernus overload. Fimbulwinter shares its exclusion id
 * walkTile.
 */
using Entities.LevelUpPerks.Visitors;

namespace Entities.LevelUpPerks.Perks
{
    public class LvlPerkAvernus: LevelUpPerk
    {
        public const string ID = "PERK_AVERNUS";
        public const string EXCLUSION_ID = "walkTile";
        public const string LOC_NAME = "perk_avernus_name";
        public const string LOC_DESCRIPTION = "perk_avernus_description";

        public LvlPerkAvernus() 
            : base(ID, EXCLUSION_ID, LOC_NAME, LOC_DESCRIPTION)
        {
        }
        
        public override void Accept(AbstractPerkVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
