/*
 * Holds the Marco Aznable pilot's shared PilotData: id, name, skill, backstory and achievement
 * keys, and five bio keys (origin shared with ADA, civil state with Noah Baker), then 0 and 0.
 */
namespace Modules
{
    public static class MarcoAznablePilotEntity
    {
        public static readonly PilotData DATA = new PilotData(
            "pilot_MarcoAznable", "PT_MarcoAznableName", "PT_MarcoAznableSkill", "PT_MarcoAznableBackstory", "ach_maxLevelPilot_description", 
            "PT_MarcoBio_Age", "PT_MarcoADABio_Origin", "PT_MarcoNoah_CivilState", "PT_MarcoBio_Work", "PT_MarcoBio_Traits",
            0, 0
        );

        public static PilotEntity New()
        {
            return new PilotEntity(DATA);
        }
    }
}
