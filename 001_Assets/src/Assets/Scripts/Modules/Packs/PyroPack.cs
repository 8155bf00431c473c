/*
 * Builds pack data from the FireMonger, flame thrower and light engine ids, using the
 * three-argument constructor without achievement key or number; New wraps it.
 */
namespace Modules
{
    /// <summary>
    /// Default pack
    /// </summary>
    public static class PyroPack
    {
        public static readonly PackData DATA = new PackData("pack_Pyro_ID", FireMongerWeaponEntity._ID,
            FlameThrowerAbilityEntity._ID, LightEngine._ID);

        public static PackEntity New()
        {
            return new PackEntity(DATA);
        }
    }
}
