/*
 * Builds pack data under the id pack_Basic_ID from missile launcher, space warper and basic engine
 * ids, using the three-argument constructor; New wraps it.
 */
namespace Modules
{
    /// <summary>
    /// Default pack
    /// </summary>
    public static class ShockPack
    {
        public static readonly PackData DATA = new PackData("pack_Basic_ID", MissileLauncherWeaponEntity._ID,
            SpaceWarperAbilityEntity._ID, BasicEngine._ID);

        public static PackEntity New()
        {
            return new PackEntity(DATA);
        }
    }
}
