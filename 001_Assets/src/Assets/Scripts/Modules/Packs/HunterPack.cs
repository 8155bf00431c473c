/*
 * Builds pack data from the machine gun, CineticPunch ability and light engine ids, an achievement
 * description key and 0; New wraps it.
 */
namespace Modules
{
    public static class HunterPack
    {
        public static readonly PackData DATA = new PackData("pack_Hunter_ID", MachineGunWeaponEntity._ID,
            CineticPunchAbilityEntity._ID, LightEngine._ID, "ach_completeFirstAct_description", 0);

        public static PackEntity New()
        {
            return new PackEntity(DATA);
        }
    }
}
