/*
 * Holds the Noah Baker pilot's shared PilotData: id, name, skill, backstory and achievement keys,
 * and five bio keys (origin shared with Silver Dingo, civil state with Marco), then 25 and 0.
 */
namespace Modules
{
    public static class NoahBakerPilotEntity
    {
        public static readonly PilotData DATA = new PilotData(
            "pilot_NoahBaker", "PT_NoahBakkerName", "PT_NoahBakkerSkill", "PT_NoahBakkerBackstory", "ach_50Events_description", 
            "PT_NoahBakkerBio_Age", "PT_NoahSilverBio_Origin", "PT_MarcoNoah_CivilState", "PT_NoahBakkerBio_Work", "PT_NoahBakkerBio_Traits",
            25, 0
        );

        public static PilotEntity New()
        {
            return new PilotEntity(DATA);
        }
    }
}
