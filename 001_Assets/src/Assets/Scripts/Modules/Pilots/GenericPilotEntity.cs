/*
 * Holds the generic pilot's shared PilotData, with an empty string in the achievement slot, one
 * bio key repeated for all five bio fields, and both numbers 0.
 */
namespace Modules
{
    public static class GenericPilotEntity
    {
        public static readonly PilotData DATA = new PilotData(
            "pilot_Generic", "PT_GenericName", "PT_GenericSkill", "PT_GenericBackstory", "", 
            "PT_GenericBio", "PT_GenericBio", "PT_GenericBio", "PT_GenericBio", "PT_GenericBio",
            0, 0
        );

        public static PilotEntity New()
        {
            return new PilotEntity(DATA);
        }
    }
}
