/*
 * Holds the Igret pilot's shared PilotData: id, name, skill, backstory and achievement keys, five
 * bio keys and the numbers 0 and 0; New wraps it in a PilotEntity.
 */
namespace Modules
{
    public static class IgretPilotEntity
    {
        public static readonly PilotData DATA = new PilotData(
            "pilot_Igret", "PT_IgretSoryuName", "PT_IgretSoryuSkill", "PT_IgretSoryuBackstory", "ach_noAttackFlee_description", 
            "PT_IgretBio_Age", "PT_IgretBio_Origin", "PT_Single_CivilState", "PT_IgretBio_Work", "PT_IgretBio_Traits",
            0, 0
        );

        public static PilotEntity New()
        {
            return new PilotEntity(DATA);
        }
    }
}
