/*
 * Defines the Haggler level-up perk with its id, exclusion id and localization keys; Accept calls
 * the visitor's Haggler overload.
 */
using Entities.LevelUpPerks.Visitors;

namespace Entities.LevelUpPerks.Perks
{
    public class LvlPerkHaggler: LevelUpPerk
    {
        public const string ID = "PERK_HAGGLER";
        public const string EXCLUSION_ID = "haggler";
        public const string LOC_NAME = "perk_haggler_name";
        public const string LOC_DESCRIPTION = "perk_haggler_description";
        /// <summary>
        /// ApplyPerksVisitor sets the store discount from its own 10f literal, not from this
        /// constant.
        /// </summary>
        public const float SHOP_DISCOUNT_PERCENTAGE = 10f;

        public LvlPerkHaggler() 
            : base(ID, EXCLUSION_ID, LOC_NAME, LOC_DESCRIPTION)
        {
        }
        
        public override void Accept(AbstractPerkVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
