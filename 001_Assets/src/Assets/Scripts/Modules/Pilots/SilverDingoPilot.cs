/*
 * Holds the Silver Dingo pilot's shared PilotData: id, name, skill, backstory and achievement
 * keys, five bio keys (origin shared with Noah, work with Aaliyah and Hayase) and 0 and 0.
 */
namespace Modules
{
    public static class SilverDingoPilotEntity
    {
        public static readonly PilotData DATA = new PilotData(
            "pilot_SilverDingo", "PT_SilverDingoName", "PT_SilverDingoSkill", "PT_SilverDingoBackstory", "ach_unlockAllPacks_description", 
            "PT_SilverDingoBio_Age", "PT_NoahSilverBio_Origin", "PT_Single_CivilState", "PT_AaliyahHayaseSilverBio_Work", "PT_SilverDingoBio_Traits",
            0, 0
        );
        public static PilotEntity New()
        {
            return new PilotEntity(DATA);
        }
    }
}
