/*
 * Base visitor for level-up perks, with one virtual Visit overload per concrete perk type. Every
 * overload is empty, so a subclass overrides only the perks it needs and the rest are ignored.
 * Dispatch enters through the abstract LevelUpPerk.Accept, which every concrete perk must
 * implement.
 */
using Entities.LevelUpPerks.Perks;

namespace Entities.LevelUpPerks
{
    public abstract class AbstractPerkVisitor
    {
        public virtual void Visit(LvlPerkAvernus perk)
        {
        }

        public virtual void Visit(LvlPerkBerserker perk)
        {
        }

        public virtual void Visit(LvlPerkFimbulwinter perk)
        {
        }

        public virtual void Visit(LvlPerkGunslinger perk)
        {
        }

        public virtual void Visit(LvlPerkHacker perk)
        {
        }

        public virtual void Visit(LvlPerkHaggler perk)
        {
        }

        public virtual void Visit(LvlPerkOptimizer perk)
        {
        }

        public virtual void Visit(LvlPerkPlatingExpert perk)
        {
        }

        public virtual void Visit(LvlPerkResearcher perk)
        {
        }

        public virtual void Visit(LvlPerkTinkerer perk)
        {
        }

        public virtual void Visit(LvlPerkVentingExpert perk)
        {
        }

        public virtual void Visit(LvlPerkWeakSpotEngineer perk)
        {
        }
    }
}
