/*
 * Holds the Edi Asaju pilot's shared PilotData: id, name, skill, backstory and achievement keys,
 * five bio keys and the numbers 3 and 50; New wraps it in a PilotEntity.
 */
namespace Modules
{
    public static class EdiAsajuPilotEntity
    {
        public static readonly PilotData DATA = new PilotData(
            "pilot_EdiAsaju", "PT_EdiAsajuName", "PT_EdiAsajuSkill", "PT_EdiAsajuBackstory", "ach_adjacentEnemiesBig_description", 
            "PT_EdiAsajuBio_Age", "PT_EdiAsajuBio_Origin", "PT_Single_CivilState", "PT_EdiBio_Work", "PT_EdiAsajuBio_Traits",
            3, 50
        );

        public static PilotEntity New()
        {
            return new PilotEntity(DATA);
        }
    }
}
