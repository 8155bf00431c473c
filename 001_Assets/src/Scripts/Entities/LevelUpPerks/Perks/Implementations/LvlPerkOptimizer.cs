/*
 * Defines the Optimizer level-up perk with its id, exclusion id and localization keys; Accept
 * calls the visitor's Optimizer overload.
 */
using Entities.LevelUpPerks.Visitors;

namespace Entities.LevelUpPerks.Perks
{
    public class LvlPerkOptimizer: LevelUpPerk
    {
        public const string ID = "PERK_OPTIMIZER";
        public const string EXCLUSION_ID = "optimizer";
        public const string LOC_NAME = "perk_optimizer_name";
        public const string LOC_DESCRIPTION = "perk_optimizer_description";
        /// <summary>
        /// ApplyPerksVisitor writes its own literal 20 as the action point bonus rather than this
        /// constant.
        /// </summary>
        public const int EXTRA_AP = 20;

        public LvlPerkOptimizer() 
            : base(ID, EXCLUSION_ID, LOC_NAME, LOC_DESCRIPTION)
        {
        }
        
        public override void Accept(AbstractPerkVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
