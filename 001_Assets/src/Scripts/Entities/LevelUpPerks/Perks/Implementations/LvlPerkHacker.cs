/*
 * Defines the Hacker level-up perk with its id, exclusion id and localization keys; Accept calls
 * the visitor's Hacker overload. WeakSpotEngineer shares its exclusion id changeHeat.
 */
using Entities.LevelUpPerks.Visitors;

namespace Entities.LevelUpPerks.Perks
{
    public class LvlPerkHacker: LevelUpPerk
    {
        public const string ID = "PERK_HACKER";
        public const string EXCLUSION_ID = "changeHeat";
        public const string LOC_NAME = "perk_hacker_name";
        public const string LOC_DESCRIPTION = "perk_hacker_description";

        public LvlPerkHacker() 
            : base(ID, EXCLUSION_ID, LOC_NAME, LOC_DESCRIPTION)
        {
        }
        
        public override void Accept(AbstractPerkVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
