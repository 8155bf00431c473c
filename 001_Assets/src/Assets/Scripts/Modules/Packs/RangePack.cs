/*
 * Builds pack data from the sniper, target rifle and light engine ids, an achievement description
 * key and 0; New wraps it.
 */
namespace Modules
{
    public static class RangePack
    {
        public static readonly PackData DATA = new PackData("pack_Range_ID", SniperWeaponEntity._ID,
            TargetRifleAbilityEntity._ID, LightEngine._ID, "ach_completeSecondAct_description", 0);

        public static PackEntity New()
        {
            return new PackEntity(DATA);
        }
    }
}
