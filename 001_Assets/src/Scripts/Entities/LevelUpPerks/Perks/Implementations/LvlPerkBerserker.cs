/*
 * Defines the Berserker level-up perk with its id, exclusion id and localization keys; Accept
 * calls the visitor's Berserker overload.
 */
using Entities.LevelUpPerks.Visitors;

namespace Entities.LevelUpPerks.Perks
{
    public class LvlPerkBerserker: LevelUpPerk
    {
        public const string ID = "PERK_BERSERKER";
        public const string EXCLUSION_ID = "berseker";
        public const string LOC_NAME = "perk_berserker_name";
        public const string LOC_DESCRIPTION = "perk_berserker_description";
        /// <summary>
        /// ApplyPerksVisitor writes its own 0.75f literal rather than reading this constant, so
        /// changing one does not change the other.
        /// </summary>
        public const float OVERHEAT_SELF_DAMAGE_PERCENTAGE_REDUCTION = 0.75f;
        public LvlPerkBerserker() 
            : base(ID, EXCLUSION_ID, LOC_NAME, LOC_DESCRIPTION)
        {
        }
        
        public override void Accept(AbstractPerkVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
