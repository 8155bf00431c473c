/*
 * Applies a pilot's level-up perks to a mecha by double dispatch. ApplyPerkEffects stores the
 * mecha, then asks each perk of the equipped pilot to Accept this visitor, and Accept calls back
 * the Visit overload for that perk type. Each overload sets a flag, writes a fixed bonus field, or
 * rescales the current weapon and ability stats in place. The rescaling overloads start from
 * whatever values are present, so a second call without ClearPerksVisitor in between multiplies
 * them again.
 */
using Entities.LevelUpPerks.Perks;
using BraraVio.Unity.Runtime.Utils;

namespace Entities.LevelUpPerks.Visitors
{
    public class ApplyPerksVisitor: AbstractPerkVisitor
    {
        /// <summary>
        /// Set only by ApplyPerkEffects and read by every Visit, so a Visit called before it would
        /// find null.
        /// </summary>
        private Characters.MechaEntity _mecha;
        public void ApplyPerkEffects(Characters.MechaEntity mecha)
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
            _mecha.HasAvernusPerk = true;
        }

        public override void Visit(LvlPerkBerserker perk)
        {
            _mecha.ExtraOverheatDamagePerAttackReductionFromPerk = 0.75f;
        }

        public override void Visit(LvlPerkFimbulwinter perk)
        {
            _mecha.HasFimbulwinterPerk = true;
        }

        public override void Visit(LvlPerkGunslinger perk)
        {
            // Example: damage 100 times 1.15 gives 115, which RoundToTheNearestX snaps to a step
            // of 10 before the int cast. The 1.15f literal is not read from
            // LvlPerkGunslinger.DAMAGE_MULTIPLIER.
            _mecha.EquippedWeapon.Damage = (int)(_mecha.EquippedWeapon.Damage * 1.15f).RoundToTheNearestX(10);
            _mecha.EquippedAbility.Damage = (int)(_mecha.EquippedAbility.Damage * 1.15f).RoundToTheNearestX(10);
        }

        public override void Visit(LvlPerkHacker perk)
        {
            // Only positive heat is zeroed; zero or negative values are kept as they are.
            if (_mecha.EquippedWeapon.HeatToAddToTarget > 0)
                _mecha.EquippedWeapon.HeatToAddToTarget = 0;
            if (_mecha.EquippedAbility.HeatToAddToTarget > 0)
                _mecha.EquippedAbility.HeatToAddToTarget = 0;
            _mecha.HasHackerPerk = true;
        }

        public override void Visit(LvlPerkHaggler perk)
        {
            _mecha.ExtraPercentageDiscountInStoresFromPerk = 10f;
        }
        
        public override void Visit(LvlPerkOptimizer perk)
        {
            _mecha.ExtraMaxActionPointsFromPerk = 20;
        }

        /// <summary>
        /// Don´t forget to change also localization keys to reflect the values changed here!
        /// </summary>
        public override void Visit(LvlPerkPlatingExpert perk)
        {
            // Example: MaxHealth 400 times 0.15 gives 60, snapped to a step of 50. Current health
            // is also scaled by a 1.15f literal on the next line.
            _mecha.ExtraMaxHealthFromPerk = (int)(_mecha.MaxHealth * (LvlPerkPlatingExpert.MAX_HEALTH_MULTIPLIER - 1f)).RoundToTheNearestX(50);
            _mecha.CurrentHealth = (int)(_mecha.CurrentHealth * 1.15f).RoundToTheNearestX(50);
        }
        
        public override void Visit(LvlPerkResearcher perk)
        {
            _mecha.HasResearcherPerk = true;
        }
        
        public override void Visit(LvlPerkTinkerer perk)
        {
            _mecha.ExtraHealthPercentageRepairedAtBattleEndFromPerk = 10f;
        }

        /// <summary>
        /// Don´t forget to change also localization keys to reflect the values changed here!
        /// </summary>
        public override void Visit(LvlPerkVentingExpert perk)
        {
            _mecha.ExtraMaxHeatFromPerk = (int)(_mecha.MaxHeat * (LvlPerkVentingExpert.MAX_HEAT_MULTIPLIER - 1f)).RoundToTheNearestX(50);
        }
        
        public override void Visit(LvlPerkWeakSpotEngineer perk)
        {
            // Example: heat 50 times 1.3 gives 65, snapped to a step of 10.
            _mecha.EquippedWeapon.HeatToAddToTarget = (int)(_mecha.EquippedWeapon.HeatToAddToTarget * 1.3f).RoundToTheNearestX(10);
            _mecha.EquippedAbility.HeatToAddToTarget = (int)(_mecha.EquippedAbility.HeatToAddToTarget * 1.3f).RoundToTheNearestX(10);
        }
    }
}
