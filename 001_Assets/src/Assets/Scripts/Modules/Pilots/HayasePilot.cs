/*
 * Holds the Hayase pilot's shared PilotData: id, name, skill, backstory and achievement keys, bio
 * keys with the plain string unknown as origin, and the numbers 0 and 20.
 */
namespace Modules
{
    public static class HayasePilotEntity
    {
        public static readonly PilotData DATA = new PilotData(
            "pilot_Hayase", "PT_HayaseName", "PT_HayaseSkill", "PT_HayaseBackstory", "ach_killSecondBossNoDeaths_description", 
            "PT_HayaseBio_Age", "unknown", "PT_Single_CivilState", "PT_AaliyahHayaseSilverBio_Work", "PT_HayaseBio_Traits",
            0, 20
        );

        public static PilotEntity New()
        {
            return new PilotEntity(DATA);
        }
    }
}
