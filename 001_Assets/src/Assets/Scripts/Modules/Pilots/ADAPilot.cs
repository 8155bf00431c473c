/*
 * Holds the ADA pilot's shared PilotData: id, name, skill, backstory and achievement keys, five
 * bio keys (origin shared with Marco Aznable) and the numbers 0 and 10.
 */
namespace Modules
{
    public static class ADAPilotEntity
    {
        public static readonly PilotData DATA = new PilotData(
            "pilot_ADA", "PT_ADAName", "PT_ADASkill", "PT_ADABackstory", "ach_3ActiveRewards_description",
            "PT_ADABio_Age", "PT_MarcoADABio_Origin", "PT_Single_CivilState", "PT_ADABio_Work", "PT_ADABio_Traits",
            0, 10
        );
        
        public static PilotEntity New()
        {
            return new PilotEntity(DATA);
        }
    }
}
