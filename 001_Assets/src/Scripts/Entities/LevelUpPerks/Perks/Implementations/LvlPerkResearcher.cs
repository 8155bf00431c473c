/*
 * Defines the Researcher level-up perk, passing its id, exclusion id and localization keys to
 * LevelUpPerk; Accept calls the visitor's Researcher overload, which in ApplyPerksVisitor only
 * sets a flag.
 */
using Entities.LevelUpPerks.Visitors;

namespace Entities.LevelUpPerks.Perks
{
    public class LvlPerkResearcher: LevelUpPerk
    {
        public const string ID = "PERK_RESEARCHER";
        public const string EXCLUSION_ID = "researcher";
        public const string LOC_NAME = "perk_researcher_name";
        public const string LOC_DESCRIPTION = "perk_researcher_description";

        public LvlPerkResearcher() 
            : base(ID, EXCLUSION_ID, LOC_NAME, LOC_DESCRIPTION)
        {
        }
        
        public override void Accept(AbstractPerkVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
