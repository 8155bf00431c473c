/*
 * Builds pack data from the shotgun, propulsion gauntlet and basic engine ids, using the
 * three-argument constructor without achievement key or number; New wraps it.
 */
namespace Modules
{
    /// <summary>
    /// Default pack
    /// </summary>
    public static class TutorialPack
    {
        public static readonly PackData DATA = new PackData("pack_tutorial_ID", ShotgunWeaponEntity._ID,
            PropulsionGauntletAbilityEntity._ID, BasicEngine._ID);

        public static PackEntity New()
        {
            return new PackEntity(DATA);
        }
    }
}
