/*
 * Builds pack data from the rifle, EmergencyDron ability and support engine ids, using the
 * three-argument constructor without achievement key or number; New wraps it.
 */
namespace Modules
{
    /// <summary>
    /// Default pack
    /// </summary>
    public static class HealerPack
    {
        public static readonly PackData DATA = new PackData("pack_Healer_ID", RifleWeaponEntity._ID,
            EmergencyDronAbilityEntity._ID, SupportEngine._ID);

        public static PackEntity New()
        {
            return new PackEntity(DATA);
        }
    }
}
