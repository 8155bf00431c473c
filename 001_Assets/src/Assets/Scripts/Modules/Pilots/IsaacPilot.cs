/*
 * Holds the Isaac pilot's shared PilotData: id, name, skill, backstory and achievement keys, five
 * bio keys under the IsaacInder prefix, and the numbers 0 and 100; New wraps it in a PilotEntity.
 */
namespace Modules
{
    public static class IsaacPilotEntity
    {
        public static readonly PilotData DATA = new PilotData(
            "pilot_Isaac", "PT_IsaacInderName", "PT_IsaacInderSkill", "PT_IsaacInderBackstory", "ach_completeEventChain_description", 
            "PT_IsaacInderBio_Age", "PT_IsaacInderBio_Origin", "PT_IsaacInderBio_CivilState", "PT_IsaacInderBio_Work", "PT_IsaacInderBio_Traits",
            0, 100
        );

        public static PilotEntity New()
        {
            return new PilotEntity(DATA);
        }
    }
}
