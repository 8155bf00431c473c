/*
 * Builds pack data from the shotgun, steel attractor and tank engine ids, an achievement
 * description key and 100; New wraps it.
 */
namespace Modules
{
    public static class CloseQuarterCombatPack
    {
        public static readonly PackData DATA = new PackData("pack_CQC_ID", ShotgunWeaponEntity._ID,
            SteelAttractorAbilityEntity._ID, TankEngine._ID, "ach_unlockSomePilots_description", 100);

        public static PackEntity New()
        {
            return new PackEntity(DATA);
        }
    }
}
