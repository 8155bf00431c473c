/*
 * Builds pack data from the grenade launcher, ballistic shield and tank engine ids, an achievement
 * description key and 0; New wraps it.
 */
namespace Modules
{
    public static class TankPack
    {
        public static readonly PackData DATA = new PackData("pack_Tank_ID", GrenadeLauncherWeaponEntity._ID,
            BallisticShieldAbilityEntity._ID, TankEngine._ID, "ach_completeThirdAct_description", 0);

        public static PackEntity New()
        {
            return new PackEntity(DATA);
        }
    }
}
