/*
 * Builds pack data from the ice piercer, cool ability and light engine ids, an achievement
 * description key and 25; New wraps it.
 */
namespace Modules
{
    public static class IceRayPack
    {
        public static readonly PackData DATA = new PackData("pack_IceRay_ID", IcePiercerWeaponEntity._ID,
            CoolAbilityEntity._ID, LightEngine._ID, "ach_completeContractsMultipleRuns_description", 25);

        public static PackEntity New()
        {
            return new PackEntity(DATA);
        }
    }
}
