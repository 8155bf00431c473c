/*
 * Holds the Liu Min pilot's shared PilotData: id, name, skill, backstory and achievement keys,
 * five bio keys and the numbers 0 and 0; New wraps it in a PilotEntity.
 */
namespace Modules
{
    public static class LiuMinPilotEntity
    {
        public static readonly PilotData DATA = new PilotData(
            "pilot_LiuMin", "PT_LiuMinJunName", "PT_LiuMinJunSkill", "PT_LiuMinJunBackstory", "ach_completeRunNoDeath_description", 
            "PT_LiuBio_Age", "PT_LiuBio_Origin", "PT_Single_CivilState", "PT_LiuBio_Work", "PT_LiuBio_Traits",
            0, 0
        );

        public static PilotEntity New()
        {
            return new PilotEntity(DATA);
        }
    }
}
