/*
 * Holds the Aaliyah pilot's shared PilotData: id, name, skill, backstory and achievement keys,
 * five bio keys (work key shared with Hayase and Silver Dingo) and the numbers 0 and 50.
 */
namespace Modules
{
    public static class AaliyahPilotEntity
    {
        public static readonly PilotData DATA = new PilotData(
            "pilot_Aaliyah", "PT_AaliyahKName", "PT_AaliyahKSkill", "PT_AaliyahKBackstory", "ach_killFirstBossNoDeaths_description", 
            "PT_AaliyahBio_Age", "PT_AaliyahBio_Origin", "PT_AaliyahBio_CivilState", "PT_AaliyahHayaseSilverBio_Work", "PT_AaliyahBio_Traits",
            0, 50
        );
        
        public static PilotEntity New()
        {
            return new PilotEntity(DATA);
        }
    }
}
