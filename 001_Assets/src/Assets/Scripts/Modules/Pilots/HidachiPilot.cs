/*
 * Holds the Hidachi pilot's shared PilotData, with howto_hidachi in the achievement slot, the
 * plain string unknown for the first two bio fields, and the numbers 3 and 0.
 */
namespace Modules
{
    public static class HidachiPilotEntity
    {
        public static readonly PilotData DATA = new PilotData(
            "pilot_Hidachi", "PT_HidachiName", "PT_HidachiSkill", "PT_HidachiBackstory", "howto_hidachi", 
            "unknown", "unknown", "PT_Single_CivilState", "PT_HidachiBio_Work", "PT_HidachiBio_Traits",
            3, 0
        );

        public static PilotEntity New()
        {
            return new PilotEntity(DATA);
        }
    }
}
