/*
 * Undoes the perk effects that ApplyPerksVisitor sets, walking the same perk list of the mecha's
 * equipped pilot and dispatching through Accept. Flags go back to false and bonus fields go back
 * to zero. Weapon and ability stats are restored by their own reset-to-base methods instead of
 * dividing out the multipliers, so the rounding done on apply leaves no drift. Only perks the
 * pilot holds at call time are visited.
 */
using Entities.LevelUpPerks.Perks;
using UnityEngine;

namespace Entities.LevelUpPerks.Visitors
{
    public class ClearPerksVisitor: AbstractPerkVisitor
    {
        private Characters.MechaEntity _mecha;
        public void ClearPerkEffects(Characters.MechaEntity mecha)
        {
            _mecha = mecha;
            var perksAmount = _mecha.EquippedPilot.CountPerks();
            for (var a = 0; a < perksAmount; a++)
            {
                _mecha.EquippedPilot.GetPerk(a).Accept(this);
            }
        }

        public override void Visit(LvlPerkAvernus perk)
        {
            _mecha.HasAvernusPerk = false;
        }
        
        public override void Visit(LvlPerkBerserker perk)
        {
            _mecha.ExtraOverheatDamagePerAttackReductionFromPerk = 0;
        }

        public override void Visit(LvlPerkFimbulwinter perk)
        {
            _mecha.HasFimbulwinterPerk = false;
        }

        public override void Visit(LvlPerkGunslinger perk)
        {
            _mecha.EquippedWeapon.ResetDamageToBase();
            _mecha.EquippedAbility.ResetDamageToBase();
        }

        public override void Visit(LvlPerkHacker perk)
        {
            // Hacker and WeakSpotEngineer both restore base heat through the same reset methods.
            _mecha.EquippedWeapon.ResetHeatToAddToTargetToBase();
            _mecha.EquippedAbility.ResetHeatToAddToTargetToBase();
            _mecha.HasHackerPerk = false;
        }
        
        public override void Visit(LvlPerkHaggler perk)
        {
            _mecha.ExtraPercentageDiscountInStoresFromPerk = 0f;
        }
        
        public override void Visit(LvlPerkOptimizer perk)
        {
            _mecha.ExtraMaxActionPointsFromPerk = 0;
        }

        public override void Visit(LvlPerkPlatingExpert perk)
        {
            _mecha.ExtraMaxHealthFromPerk = 0;
            // With the health bonus removed, current health may exceed MaxHealth, so it is clamped
            // to between 1 and MaxHealth. For example, 460 with MaxHealth 400 becomes 400, and 0
            // becomes 1.
            _mecha.CurrentHealth = Mathf.Clamp(_mecha.CurrentHealth, 1, _mecha.MaxHealth);
        }

        public override void Visit(LvlPerkResearcher perk)
        {
            _mecha.HasResearcherPerk = false;
        }
        public override void Visit(LvlPerkTinkerer perk)
        {
            _mecha.ExtraHealthPercentageRepairedAtBattleEndFromPerk = 0f;
        }
        public override void Visit(LvlPerkVentingExpert perk)
        {
            _mecha.ExtraMaxHeatFromPerk = 0;
        }

        public override void Visit(LvlPerkWeakSpotEngineer perk)
        {
            _mecha.EquippedWeapon.ResetHeatToAddToTargetToBase();
            _mecha.EquippedAbility.ResetHeatToAddToTargetToBase();
        }
    }
}
