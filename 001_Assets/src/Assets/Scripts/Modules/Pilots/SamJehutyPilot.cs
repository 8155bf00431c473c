/*
 * Holds the Sam Jehuty pilot's shared PilotData: id, name, skill, backstory and achievement keys,
 * five bio keys and the numbers 3 and 20; New wraps it in a PilotEntity.
 */
namespace Modules
{
    public static class SamJehutyPilotEntity
    {
        public static readonly PilotData DATA = new PilotData(
            "pilot_SamJehuty", "PT_SamJehutyName", "PT_SamJehutySkill", "PT_SamJehutyBackstory", "ach_firstRunLost_description", 
            "PT_SamBio_Age", "PT_SamBio_Origin", "PT_SamBio_CivilState", "PT_SamBio_Work", "PT_SamBio_Traits",
            3, 20
        );

        public static PilotEntity New()
        {
            return new PilotEntity(DATA);
        }
    }
}
